/*
 * Models an accounting entry and its related records, and saves them to MySQL tables through
 * MySqlConnector. EcritureComptable holds the header row of ecriture_comptable. The nested Detail,
 * Cheque, Modele and Archive classes each map to their own table, and Archive.Detail maps to the
 * archive detail table. Most methods open a new Connexion, run one parameterised statement, then
 * close the connection and clear the parameters. The overloads that take a MySqlCommand reuse the
 * caller's connection and transaction, and leave opening and committing to the caller.
 */
using MySqlConnector;
using System;
using System.Linq;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// Holds one accounting entry header. The three constructors fill different sets of fields. The
    /// first two carry what Insert and Update write, and the second adds the branch id. The third
    /// carries cheque display data (cheque number, amount, currency text) and leaves period,
    /// currency id, rate, module and branch at their defaults.
    /// </summary>
    public class EcritureComptable
    {
        #region Constructeur
        /// <summary>
        /// Devise, NumCheque and Montant are filled only by the third constructor, and no method in
        /// this class reads them or writes them to the database.
        /// </summary>
        public string Devise;
        public string NumCheque;
        public decimal Montant;
        /// <summary>
        /// IdSuccursale stays at 0 here, so an Insert after this constructor stores branch 0 unless
        /// the property is set first.
        /// </summary>
        public EcritureComptable(int idEcriture, int num, int idPer, int idDev, DateTime date, string descrip, decimal? exchangeRate, EcritureComptable.Module module, EcritureComptable.TypeEcritureComptable type, bool annule, bool renverser)
        {
            IdEcritureComptable = idEcriture;
            Numero = num;
            IdPeriode = idPer;
            IdDevise = idDev;
            Date = date;
            Description = descrip;
            ExchangeRate = exchangeRate;
            this.ModuleEcriture = module;
            TypeEcriture = type;
            Annule = annule;
            Renverser = renverser;
        }
        #endregion Constructeur

        /// <summary>
        /// Same as the first constructor, plus the branch id that Insert,
        /// InsertAvecMySqlTransaction and Update write to idsuccursale.
        /// </summary>
        public EcritureComptable(int idEcriture, int num, int idPer, int idDev, DateTime date, string descrip, decimal? exchangeRate, EcritureComptable.Module module, EcritureComptable.TypeEcritureComptable type, bool annule, bool renverser, int idSuccursale)
        {
            IdEcritureComptable = idEcriture;
            Numero = num;
            IdPeriode = idPer;
            IdDevise = idDev;
            Date = date;
            Description = descrip;
            ExchangeRate = exchangeRate;
            this.ModuleEcriture = module;
            TypeEcriture = type;
            Annule = annule;
            Renverser = renverser;
            IdSuccursale = idSuccursale;
        }
        #region Constructeur
        /// <summary>
        /// ModuleEcriture is get-only and is not set here, so it stays at the enum default
        /// comptabilite (0). Renverser stays false, and IdPeriode, IdDevise and IdSuccursale stay
        /// 0.
        /// </summary>
        public EcritureComptable(int idEcriture, int num, DateTime date, string descrip, string numCheque, decimal mtn, string devise, EcritureComptable.TypeEcritureComptable type, bool annule)
        {
            IdEcritureComptable = idEcriture;
            Numero = num;
            Date = date;
            Description = descrip;
            NumCheque = numCheque;
            Montant = mtn;
            Devise = devise;
            TypeEcriture = type;
            Annule = annule;
        }
        #endregion Constructeur

        #region Accesseurs
        /// <summary>
        /// Database key of the header row. Insert and InsertAvecMySqlTransaction overwrite it with
        /// the generated id. The update, flag and delete methods use it to find their row.
        /// </summary>
        public int IdEcritureComptable { get; set; }
        /// <summary>
        /// Sequential entry number. Insert and InsertAvecMySqlTransaction replace any value set
        /// here with the highest stored number plus one, while InsertPourMigration stores it
        /// exactly as given.
        /// </summary>
        public int Numero { get; set; }
        public int IdPeriode { get; set; }
        public int IdDevise { get; set; }
        public DateTime Date { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// A rate of exactly zero is turned into null by Insert, InsertAvecMySqlTransaction,
        /// InsertPourMigration and Update before it is written.
        /// </summary>
        public decimal? ExchangeRate { get; set; }
        /// <summary>
        /// Get-only and set by the constructor. Update never writes the module column, so through
        /// this class an entry keeps the module it was inserted with.
        /// </summary>
        public EcritureComptable.Module ModuleEcriture { get; }
        public EcritureComptable.TypeEcritureComptable TypeEcriture { get; set; }
        /// <summary>
        /// Get-only copy of the stored flag. AnnuleEcriture sets the flag in the database but does
        /// not change this property on the object.
        /// </summary>
        public bool Annule { get; }
        /// <summary>
        /// RenverserEcriture writes the database flag without changing this property, and the
        /// insert methods never write it.
        /// </summary>
        public bool Renverser { get; set; }
        /// <summary>
        /// Written by Insert, InsertAvecMySqlTransaction and Update. InsertPourMigration writes the
        /// literal 1 in its place.
        /// </summary>
        public int IdSuccursale { get; set; }
        #endregion Accesseurs

        #region Méthodes
        /// <summary>
        /// Stored as its integer value (ecriture 0 through transfertFournisseur 6) by Insert and
        /// Update, so reordering or inserting members changes the meaning of rows already saved.
        /// </summary>
        public enum TypeEcritureComptable
        {
            ecriture,
            ecritureOuverture,
            cheque,
            depot,
            ajustement,
            transfertClient,
            transfertFournisseur
        }
        /// <summary>
        /// Returns the English label when Langue.IsAnglais() is true, and the French one otherwise.
        /// The annule flag only matters for cheque: cheque with annule true gives Canceled check or
        /// Chèque annulé. An integer cast to the enum that matches no member gives an empty string.
        /// </summary>
        public static string TypeEcritureToString(EcritureComptable.TypeEcritureComptable type, bool annule)
        {
            switch (type)
            {
                case EcritureComptable.TypeEcritureComptable.ajustement:
                    return Langue.IsAnglais() ? "Adjustment" : "Ajustement";
                case EcritureComptable.TypeEcritureComptable.cheque:
                    if (annule)
                        return Langue.IsAnglais() ? "Canceled check" : "Chèque annulé";
                    else
                        return Langue.IsAnglais() ? "Check" : "Chèque";
                case EcritureComptable.TypeEcritureComptable.depot:
                    return Langue.IsAnglais() ? "Deposit" : "Dépôt";
                case EcritureComptable.TypeEcritureComptable.ecriture:
                    return Langue.IsAnglais() ? "Entry" : "Écriture";
                case EcritureComptable.TypeEcritureComptable.ecritureOuverture:
                    return Langue.IsAnglais() ? "Opening entry" : "Écriture d'ouverture";
                case EcritureComptable.TypeEcritureComptable.transfertClient:
                    return Langue.IsAnglais() ? "Customer transfer" : "Transfert client";
                case EcritureComptable.TypeEcritureComptable.transfertFournisseur:
                    return Langue.IsAnglais() ? "Supplier transfer" : "Transfert fournisseur";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Not written by the header class. Archive.Detail stores it by integer value in its type
        /// column, so member order is part of the stored data.
        /// </summary>
        public enum TypeInscription
        {
            ajustement, chargeInteret, facture, credit, depot, paiement, remboursement, paiementAnnule, echantillon, ecartCaisse
        }
        /// <summary>
        /// Follows the same language rule as TypeEcritureToString. A value outside the ten members
        /// returns an empty string.
        /// </summary>
        public static string TypeInscriptionToString(EcritureComptable.TypeInscription type)
        {
            switch (type)
            {
                case EcritureComptable.TypeInscription.ajustement:
                    return Langue.IsAnglais() ? "Adjustment" : "Ajustement";
                case EcritureComptable.TypeInscription.chargeInteret:
                    return Langue.IsAnglais() ? "Interest" : "intérêt";
                case EcritureComptable.TypeInscription.credit:
                    return Langue.IsAnglais() ? "Credit" : "Crédit";
                case EcritureComptable.TypeInscription.facture:
                    return Langue.IsAnglais() ? "Invoice" : "Facture";
                case EcritureComptable.TypeInscription.depot:
                    return Langue.IsAnglais() ? "Deposit" : "Dépôt";
                case EcritureComptable.TypeInscription.paiement:
                    return Langue.IsAnglais() ? "Payment" : "Paiement";
                case EcritureComptable.TypeInscription.remboursement:
                    return Langue.IsAnglais() ? "Refund" : "Remboursement";
                case EcritureComptable.TypeInscription.paiementAnnule:
                    return Langue.IsAnglais() ? "Canceled payment" : "Paiement annulé";
                case EcritureComptable.TypeInscription.echantillon:
                    return Langue.IsAnglais() ? "Sample" : "Échantillon";
                case TypeInscription.ecartCaisse:
                    return Langue.IsAnglais() ? "Cash discrepancy" : "Écart de caisse";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Stored as its integer value (comptabilite 0, client 1, fournisseur 2) in the module
        /// column by Insert, InsertAvecMySqlTransaction and InsertPourMigration.
        /// </summary>
        public enum Module
        {
            comptabilite, client, fournisseur
        }
        public static string ModuleToString(EcritureComptable.Module module)
        {
            switch (module)
            {
                case EcritureComptable.Module.client:
                    return Langue.IsAnglais() ? "Customer" : "Client";
                case EcritureComptable.Module.comptabilite:
                    return Langue.IsAnglais() ? "Accounting" : "Comptabilité";
                case EcritureComptable.Module.fournisseur:
                    return Langue.IsAnglais() ? "Supplier" : "Fournisseur";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Sets the stored annule flag to 1 on the row matching IdEcritureComptable, on its own
        /// connection. Detail and cheque rows are left unchanged, and an id that matches no row
        /// updates nothing.
        /// </summary>
        public void AnnuleEcriture()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idEcri", MySqlDbType.Int32).Value = IdEcritureComptable;
                commande.CommandText = "update ecriture_comptable set annule = 1 where idecriture_comptable = @idEcri;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Inserts the header as a new row and assigns both its entry number and its database id.
        /// Everything runs in one transaction on a new connection: the locked select reads the
        /// current highest number, Numero becomes that plus one, and the insert uses it. Example: a
        /// highest stored numero of 41 gives Numero 42.
        /// </summary>
        public void Insert()
        {
            // Blank or whitespace-only descriptions are passed as null instead of as spaces.
            if (string.IsNullOrWhiteSpace(Description))
                Description = null;
            // A rate of exactly 0 is passed as null, the same as a missing rate.
            if (ExchangeRate != null && ExchangeRate == decimal.Zero)
                ExchangeRate = null;

            // A new connection is used here, so this insert cannot join a transaction the caller
            // already has open. InsertAvecMySqlTransaction covers that case.
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Connection.Open();

                using (MySqlTransaction transaction = commande.Connection.BeginTransaction())
                {

                    // Takes the highest numero by sorting in descending order with limit 1. The
                    // for update clause locks what it reads until Commit, so reading the number
                    // and inserting the next one happen under the same lock.
                    string Command = "select numero from ecriture_comptable order by numero desc limit 1 for update;";
                    using (MySqlCommand command = new MySqlCommand(Command, commande.Connection, transaction))
                    {
                        object result = command.ExecuteScalar();

                        // With an empty table, ExecuteScalar returns null and Numero keeps its
                        // current value, so an object built with number 0 gets 1 after the
                        // increment. Otherwise the stored maximum replaces any number set
                        // beforehand.
                        if (result != null)
                            Numero = Convert.ToInt32(result);
                    }
                    Numero++;
                    // Positional insert. The leading null leaves the key to the database, and the
                    // two literal zeros fill the two columns before the branch id, so the object's
                    // Annule and Renverser values are not written.
                    Command = "insert into ecriture_comptable values(null, @num, @idPer, @idDev, @date, @descrip, @rate, @module, @type, 0, 0, @idSucc);";
                    using (MySqlCommand command = new MySqlCommand(Command, commande.Connection, transaction))
                    {
                        command.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                        command.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                        command.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;
                        command.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                        command.Parameters.Add("@descrip", MySqlDbType.VarChar).Value = Description;
                        command.Parameters.Add("@rate", MySqlDbType.Decimal).Value = ExchangeRate;
                        // Enums are sent as their integer values; for example, Module.fournisseur
                        // is sent as 2 and TypeEcritureComptable.cheque as 2.
                        command.Parameters.Add("@module", MySqlDbType.Int16).Value = (int)ModuleEcriture;
                        command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeEcriture;
                        command.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                        command.ExecuteNonQuery();

                        // LastInsertedId holds the key generated by this insert. It becomes the
                        // object's id, which the update, flag and delete methods then use.
                        IdEcritureComptable = Convert.ToInt32(command.LastInsertedId);
                    }

                    // If Commit is not reached, disposing the transaction rolls back both the lock
                    // read and the insert, and Numero and IdEcritureComptable on the object keep
                    // the values already assigned.
                    transaction.Commit();
                }

                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same numbering and insert as Insert, but on the caller's connection and transaction. The
        /// caller must open the connection beforehand and commit afterwards, and the lock taken by
        /// for update lasts until the caller's transaction ends. Several records can then be saved
        /// and rolled back together.
        /// </summary>
        public void InsertAvecMySqlTransaction(MySqlCommand commande)
        {
            if (string.IsNullOrWhiteSpace(Description))
                Description = null;
            if (ExchangeRate != null && ExchangeRate == decimal.Zero)
                ExchangeRate = null;

            string mySqlCommand = "select numero from ecriture_comptable order by numero desc limit 1 for update;";
            // Both inner commands use commande.Connection and commande.Transaction, so they run
            // inside whatever transaction the caller attached to its command.
            using (MySqlCommand command = new MySqlCommand(mySqlCommand, commande.Connection, commande.Transaction))
            {
                object result = command.ExecuteScalar();

                if (result != null)
                    Numero = Convert.ToInt32(result);
            }

            // Example: a stored maximum of 7 gives 8. With no rows, Numero is incremented from its
            // current value.
            Numero++;
            mySqlCommand = "insert into ecriture_comptable values(null, @num, @idPer, @idDev, @date, @descrip, @rate, @module, @type, 0, 0, @idSucc);";
            using (MySqlCommand command = new MySqlCommand(mySqlCommand, commande.Connection, commande.Transaction))
            {
                command.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                command.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                command.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;
                command.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                command.Parameters.Add("@descrip", MySqlDbType.VarChar).Value = Description;
                command.Parameters.Add("@rate", MySqlDbType.Decimal).Value = ExchangeRate;
                command.Parameters.Add("@module", MySqlDbType.Int16).Value = (int)ModuleEcriture;
                command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeEcriture;
                command.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                command.ExecuteNonQuery();

                IdEcritureComptable = Convert.ToInt32(command.LastInsertedId);
            }
            // Only the caller's command parameters are cleared here. The two inner commands are
            // separate objects, disposed by their using blocks.
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Inserts the header with the Numero already on the object instead of computing the next
        /// one. It runs without a transaction and writes the literal 1 as branch id instead of
        /// IdSuccursale.
        /// </summary>
        public void InsertPourMigration()
        {
            if (string.IsNullOrWhiteSpace(Description))
                Description = null;
            if (ExchangeRate != null && ExchangeRate == decimal.Zero)
                ExchangeRate = null;

            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                commande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                commande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                commande.Parameters.Add("@descrip", MySqlDbType.VarChar).Value = Description;
                commande.Parameters.Add("@rate", MySqlDbType.Decimal).Value = ExchangeRate;
                commande.Parameters.Add("@module", MySqlDbType.Int16).Value = (int)ModuleEcriture;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeEcriture;
                commande.CommandText = "insert into ecriture_comptable values(null, @num, @idPer, @idDev, @date, @descrip, @rate, @module, @type, 0, 0,1);";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();

                // The generated key is read back from the command after the insert has run and
                // becomes IdEcritureComptable.
                IdEcritureComptable = Convert.ToInt32(commande.LastInsertedId);
            }
        }

        /// <summary>
        /// Rewrites period, currency, date, description, rate, type and branch on the row matching
        /// IdEcritureComptable. Numero, module and the two flags are not touched, and neither are
        /// the detail rows.
        /// </summary>
        public void Update()
        {
            if (string.IsNullOrWhiteSpace(Description))
                Description = null;
            if (ExchangeRate != null && ExchangeRate == decimal.Zero)
                ExchangeRate = null;

            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdEcritureComptable;
                commande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                commande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                commande.Parameters.Add("@descrip", MySqlDbType.VarChar).Value = Description;
                commande.Parameters.Add("@rate", MySqlDbType.Decimal).Value = ExchangeRate;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeEcriture;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                commande.CommandText = "update ecriture_comptable set idperiode = @idPer, iddevise = @idDev, date = @date, description = @descrip, exchange_rate = @rate, type = @type, idsuccursale = @idSucc where idecriture_comptable = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Sets the stored renverser flag to 1 for this entry. It does not create an opposite entry
        /// or change any detail rows.
        /// </summary>
        public void RenverserEcriture()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdEcritureComptable;
                commande.CommandText = "update ecriture_comptable set renverser = 1 where idecriture_comptable = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Runs four statements in one command text on a new connection. It removes the header, its
        /// detail rows and its cheque rows. It then sets idecriture_comptable to null in
        /// transactions_depense rows that pointed to this entry, so those rows remain but lose the
        /// link.
        /// </summary>
        public void Delete()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idEcri", MySqlDbType.Int32).Value = IdEcritureComptable;
                commande.CommandText = "delete from ecriture_comptable where idecriture_comptable = @idEcri; delete from ecriture_comptable_detail where idecriture = @idEcri; delete from ecriture_comptable_cheque where idecriture_comptable = @idEcri;" +
                    "update transactions_depense set idecriture_comptable = null where idecriture_comptable = @idEcri;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        public void Delete(MySqlCommand commande)
        {
            commande.Parameters.Add("@idEcri", MySqlDbType.Int32).Value = IdEcritureComptable;
            commande.CommandText = "delete from ecriture_comptable where idecriture_comptable = @idEcri; delete from ecriture_comptable_detail where idecriture = @idEcri; delete from ecriture_comptable_cheque where idecriture_comptable = @idEcri;" +
                "update transactions_depense set idecriture_comptable = null where idecriture_comptable = @idEcri;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Removes every ecriture_modele row that refers to this entry. The entry itself and its
        /// details stay in place.
        /// </summary>
        public void DeleteModele()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idEcriture", MySqlDbType.Int32).Value = IdEcritureComptable;
                commande.CommandText = "delete from ecriture_modele where idecriture_comptable = @idEcriture;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns true when at least one ecriture_modele row refers to IdEcritureComptable. Only
        /// HasRows is checked; no row is actually read.
        /// </summary>
        public bool ModeleExist()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idEcriture", MySqlDbType.Int32).Value = IdEcritureComptable;
                commande.CommandText = "select idecriture_modele from ecriture_modele where idecriture_comptable = @idEcriture;";
                commande.Connection.Open();
                MySqlDataReader reader = commande.ExecuteReader();
                bool hasRows = reader.HasRows;
                commande.Connection.Close();
                commande.Parameters.Clear();
                return hasRows;
            }
        }
        /// <summary>
        /// Sets montant and montant_etranger to 0 on every detail row of this entry, keeping the
        /// rows, their accounts and the header.
        /// </summary>
        public void ChequeAZero()
        {
            using (Connexion connexion = new Connexion(true))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdEcritureComptable;
                commande.CommandText = "update ecriture_comptable_detail set montant = 0, montant_etranger = 0 where idecriture = @id;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }
        #endregion Methodes
        #region Sous-classe
        /// <summary>
        /// One debit or credit line of an entry, stored in ecriture_comptable_detail. The signed
        /// amount lives in the private montant field, which is set by the constructors or
        /// SetMontant and read through GetMontant. Compte, DescriptionCompte, TotalDebit,
        /// TotalCredit and TypeDeLigne are held in memory only; none of the methods write them.
        /// </summary>
        public class Detail
        {
            #region Accesseurs
            /// <summary>
            /// Stored by integer value in debit_credit: debit is 0 and credit is 1.
            /// </summary>
            public enum DebitCredit
            {
                debit, credit
            }
            /// <summary>
            /// Set only by the second constructor and never written to the database by this class.
            /// </summary>
            public enum TypeLigne
            {
                detail, total, supprimer
            }

            /// <summary>
            /// Signed amount. Under SetMontant, its sign follows the account category together with
            /// the debit or credit side, not the side alone.
            /// </summary>
            decimal montant;
            public string Compte;
            public string DescriptionCompte;
            public decimal TotalDebit;
            public decimal TotalCredit;
            public Detail.TypeLigne TypeDeLigne;
            public int IdDetail { get; set; }
            public int IdEcriture { get; set; }
            public int IdCompte { get; set; }
            public Detail.DebitCredit EcritureDebitCredit { get; set; }
            public int Ordre { get; set; }
            /// <summary>
            /// Zero is turned into null by both Insert overloads and by Update before
            /// montant_etranger is written.
            /// </summary>
            public decimal? MtnDeviseEtrangere { get; set; }
            #endregion Accesseurs

            #region Constructeur
            /// <summary>
            /// Stores mtn unchanged, without the sign rule that SetMontant applies.
            /// </summary>
            public Detail(int idDtl, int idEcriture, int idCompte, decimal mtn, Detail.DebitCredit debitCredit, int ordre, decimal? mtnEtranger = null)
            {
                IdDetail = idDtl;
                IdEcriture = idEcriture;
                IdCompte = idCompte;
                montant = mtn;
                EcritureDebitCredit = debitCredit;
                Ordre = ordre;
                MtnDeviseEtrangere = mtnEtranger;
            }
            public Detail(int idDtl, int idEcriture, int idCompte, decimal mtn, Detail.DebitCredit debitCredit, int ordre, decimal? mtnDeviseEtrangere, string compte, string descrip, TypeLigne type)
            {
                IdDetail = idDtl;
                IdEcriture = idEcriture;
                IdCompte = idCompte;
                montant = mtn;
                EcritureDebitCredit = debitCredit;
                Ordre = ordre;
                MtnDeviseEtrangere = mtnDeviseEtrangere;
                Compte = compte;
                DescriptionCompte = descrip;
                TypeDeLigne = type;
            }
            #endregion Constructeur

            #region Méthodes
            /// <summary>
            /// Inserts the line on a new connection and stores the generated key in IdDetail.
            /// IdEcriture is written as given; the header's key is only known after
            /// EcritureComptable.Insert or InsertAvecMySqlTransaction has run.
            /// </summary>
            public void Insert()
            {
                if (MtnDeviseEtrangere != null && MtnDeviseEtrangere == decimal.Zero)
                    MtnDeviseEtrangere = null;

                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idEcriture", MySqlDbType.Int32).Value = IdEcriture;
                    commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                    commande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value = (int)EcritureDebitCredit;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                    commande.Parameters.Add("@mtnEtranger", MySqlDbType.Decimal).Value = MtnDeviseEtrangere;
                    commande.CommandText = "insert into ecriture_comptable_detail values(null, @idEcriture, @idCompte, @mtn, @dbtCdt, @ordre, @mtnEtranger);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    IdDetail = Convert.ToInt32(commande.LastInsertedId);
                }
            }
            /// <summary>
            /// Same insert on the caller's command and on whatever connection and transaction it
            /// carries. The connection must be open and the command text is overwritten. Parameters
            /// are cleared before LastInsertedId is read, and that property still gives this
            /// insert's key.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (MtnDeviseEtrangere != null && MtnDeviseEtrangere == decimal.Zero)
                    MtnDeviseEtrangere = null;

                commande.Parameters.Add("@idEcriture", MySqlDbType.Int32).Value = IdEcriture;
                commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                commande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value = (int)EcritureDebitCredit;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                commande.Parameters.Add("@mtnEtranger", MySqlDbType.Decimal).Value = MtnDeviseEtrangere;
                commande.CommandText = "insert into ecriture_comptable_detail values(null, @idEcriture, @idCompte, @mtn, @dbtCdt, @ordre, @mtnEtranger);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdDetail = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Rewrites account, amount, side and foreign amount on the row matching IdDetail.
            /// IdEcriture and Ordre are not changed.
            /// </summary>
            public void Update()
            {
                if (MtnDeviseEtrangere != null && MtnDeviseEtrangere == decimal.Zero)
                    MtnDeviseEtrangere = null;

                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDetail;
                    commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompte;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                    commande.Parameters.Add("@dbtCdt", MySqlDbType.Int16).Value = (int)EcritureDebitCredit;
                    commande.Parameters.Add("@mtnEtranger", MySqlDbType.Decimal).Value = MtnDeviseEtrangere;
                    commande.CommandText = "update ecriture_comptable_detail set idcompte = @idCompte, montant = @mtn, debit_credit = @dbtCdt, montant_etranger = @mtnEtranger where idecriture_comptable_detail = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Removes the line and, in the same command text, any conciliation_bancaire_detail
            /// rows that refer to it.
            /// </summary>
            public void Delete()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                    commande.CommandText = "delete from ecriture_comptable_detail where idecriture_comptable_detail = @idDtl;" +
                        "delete from conciliation_bancaire_detail where idecriture_comptable_detail = @idDtl;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// With pos true it returns the absolute value; with pos false, the stored signed
            /// amount. Example: a montant of -150 gives 150 with pos true and -150 with pos false.
            /// </summary>
            public decimal GetMontant(bool pos)
            {
                if (pos)
                    return Math.Abs(montant);
                else
                    return montant;
            }
            /// <summary>
            /// Removes only the conciliation_bancaire_detail rows for this line; the line itself is
            /// kept.
            /// </summary>
            public void RetirerDesConciliations()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                    commande.CommandText = "delete from conciliation_bancaire_detail where idecriture_comptable_detail = @idDtl;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets montant from an amount, a side and an account category; EcritureDebitCredit is
            /// not changed here. A debit on actif or depenses, or a credit on capitaux, passif or
            /// revenus, is stored as a positive absolute value. Every other combination is stored
            /// as negative: a positive input is negated, and zero or a negative input is kept. A
            /// side value other than the two members leaves montant unchanged.
            /// </summary>
            public void SetMontant(decimal mtn, Detail.DebitCredit debitcredit, CompteGL.Categorie categorie)
            {
                if (debitcredit == Detail.DebitCredit.debit)
                {
                    // Examples: a debit of 100 on actif gives 100, and a debit of 100 on passif
                    // gives -100.
                    if (categorie == CompteGL.Categorie.actif || categorie == CompteGL.Categorie.depenses)
                        montant = Math.Abs(mtn);
                    else
                        if (mtn > decimal.Zero)
                        montant = mtn * decimal.MinusOne;
                    else
                        montant = mtn;
                }
                else
                    if (debitcredit == Detail.DebitCredit.credit)
                {
                    // Examples: a credit of -40 on revenus gives 40, and a credit of -40 on actif
                    // stays -40.
                    if (categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif || categorie == CompteGL.Categorie.revenus)
                        montant = Math.Abs(mtn);
                    else if (mtn > decimal.Zero)
                        montant = mtn * decimal.MinusOne;
                    else
                        montant = mtn;
                }
            }
            #endregion Methodes
        }
        /// <summary>
        /// Payee details attached to an entry, stored in ecriture_comptable_cheque. IdCheque and
        /// IdEcriture are get-only and keep their constructor values. Insert does not read back the
        /// generated key, so Update and Delete work on the row whose id was given to the
        /// constructor.
        /// </summary>
        public class Cheque
        {
            #region Accesseurs
            public int IdCheque { get; }
            public int IdEcriture { get; }
            public int NumeroCheque { get; set; }
            public string Nom { get; set; }
            public string PersRess { get; set; }
            public string Adresse { get; set; }
            public string Ville { get; set; }
            public int IdPays { get; set; }
            public int IdProvince { get; set; }
            public string CodePostal { get; set; }
            public string Telephone { get; set; }
            public string Commentaire { get; set; }
            #endregion Accesseurs

            #region Constructeur
            public Cheque(int idCheque, int idEcriture, int numCheque, string nom, string persRess, string adr, string ville, int idPays, int idProv, string codePostal, string tel, string comment)
            {
                IdCheque = idCheque;
                IdEcriture = idEcriture;
                NumeroCheque = numCheque;
                Nom = nom;
                PersRess = persRess;
                Adresse = adr;
                Ville = ville;
                IdPays = idPays;
                IdProvince = idProv;
                CodePostal = codePostal;
                Telephone = tel;
                Commentaire = comment;
            }
            #endregion Constructeur

            #region Méthodes
            /// <summary>
            /// Blank text fields are passed as null. IdPays and IdProvince are written as given,
            /// including 0.
            /// </summary>
            public void Insert()
            {
                if (string.IsNullOrWhiteSpace(Nom))
                    Nom = null;
                if (string.IsNullOrWhiteSpace(PersRess))
                    PersRess = null;
                if (string.IsNullOrWhiteSpace(Adresse))
                    Adresse = null;
                if (string.IsNullOrWhiteSpace(Ville))
                    Ville = null;
                if (string.IsNullOrWhiteSpace(CodePostal))
                    CodePostal = null;
                if (string.IsNullOrWhiteSpace(Telephone))
                    Telephone = null;
                if (string.IsNullOrWhiteSpace(Commentaire))
                    Commentaire = null;

                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idEcri", MySqlDbType.Int32).Value = IdEcriture;
                    commande.Parameters.Add("@numCheque", MySqlDbType.Int32).Value = NumeroCheque;
                    commande.Parameters.Add("@nom", MySqlDbType.VarChar).Value = Nom;
                    commande.Parameters.Add("@persRess", MySqlDbType.VarChar).Value = PersRess;
                    commande.Parameters.Add("@adr", MySqlDbType.VarChar).Value = Adresse;
                    commande.Parameters.Add("@ville", MySqlDbType.VarChar).Value = Ville;
                    commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
                    commande.Parameters.Add("@idProv", MySqlDbType.Int32).Value = IdProvince;
                    commande.Parameters.Add("@postal", MySqlDbType.VarChar).Value = CodePostal;
                    commande.Parameters.Add("@tel", MySqlDbType.VarChar).Value = Telephone;
                    commande.Parameters.Add("@comment", MySqlDbType.VarChar).Value = Commentaire;
                    commande.CommandText = "insert into ecriture_comptable_cheque values(null, @idEcri, @numCheque, @nom, @persRess, @adr, @ville, @idPays, @idProv, @postal, @tel, @comment);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Applies the same blank-to-null step, then rewrites every payee field on the row
            /// matching IdCheque. The link to the entry is not changed.
            /// </summary>
            public void Update()
            {
                if (string.IsNullOrWhiteSpace(Nom))
                    Nom = null;
                if (string.IsNullOrWhiteSpace(PersRess))
                    PersRess = null;
                if (string.IsNullOrWhiteSpace(Adresse))
                    Adresse = null;
                if (string.IsNullOrWhiteSpace(Ville))
                    Ville = null;
                if (string.IsNullOrWhiteSpace(CodePostal))
                    CodePostal = null;
                if (string.IsNullOrWhiteSpace(Telephone))
                    Telephone = null;
                if (string.IsNullOrWhiteSpace(Commentaire))
                    Commentaire = null;

                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idCheque", MySqlDbType.Int32).Value = IdCheque;
                    commande.Parameters.Add("@numCheque", MySqlDbType.Int32).Value = NumeroCheque;
                    commande.Parameters.Add("@nom", MySqlDbType.VarChar).Value = Nom;
                    commande.Parameters.Add("@persRess", MySqlDbType.VarChar).Value = PersRess;
                    commande.Parameters.Add("@adr", MySqlDbType.VarChar).Value = Adresse;
                    commande.Parameters.Add("@ville", MySqlDbType.VarChar).Value = Ville;
                    commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
                    commande.Parameters.Add("@idProv", MySqlDbType.Int32).Value = IdProvince;
                    commande.Parameters.Add("@postal", MySqlDbType.VarChar).Value = CodePostal;
                    commande.Parameters.Add("@tel", MySqlDbType.VarChar).Value = Telephone;
                    commande.Parameters.Add("@comment", MySqlDbType.VarChar).Value = Commentaire;
                    commande.CommandText = "update ecriture_comptable_cheque set numero_cheque = @numCheque, nom = @nom, pers_ress = @persRess, adresse = @adr, ville = @ville, idpays = @idPays, idprovince = @idProv, code_postal = @postal, telephone = @tel, commentaire = @comment where idecriture_comptable_cheque = @idCheque;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Removes only the cheque row matching IdCheque; the entry and its details stay.
            /// </summary>
            public void Delete()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idCheque", MySqlDbType.Int32).Value = IdCheque;
                    commande.CommandText = "delete from ecriture_comptable_cheque where idecriture_comptable_cheque = @idCheque;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            #endregion Méthodes
        }

        /// <summary>
        /// Marks an entry as a model by inserting an ecriture_modele row that points to it.
        /// EcritureComptable.ModeleExist and DeleteModele query and remove these rows by entry id.
        /// </summary>
        public class Modele
        {
            #region Acsesseurs
            public int IdModele { get; set; }
            public int IdEcriture { get; }
            #endregion Accesseurs

            #region Constructeur
            public Modele(int idModele, int idEcriture)
            {
                IdModele = idModele;
                IdEcriture = idEcriture;
            }
            #endregion

            #region Méthodes
            /// <summary>
            /// Inserts the row on a new connection and stores the generated key in IdModele. No
            /// check is made for an existing row with the same entry before inserting.
            /// </summary>
            public void Insert()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Parameters.Add("@idEcriture", MySqlDbType.Int32).Value = IdEcriture;
                    commande.CommandText = "insert into ecriture_modele values(null, @idEcriture);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    IdModele = Convert.ToInt32(commande.LastInsertedId);
                }
            }
            #endregion Méthodes
        }

        /// <summary>
        /// Header of an archive record in ecriture_comptable_archive, numbered in its own sequence,
        /// separate from entry numbers. The first constructor carries the ids that Insert writes.
        /// The second carries text for display (receivable, period, branch and the linked entry
        /// number) and leaves those ids at their defaults.
        /// </summary>
        public class Archive
        {
            #region Accesseurs
            public int IdArchive { get; set; }
            public int? IdEcriture { get; }
            public int IdRecevable { get; }
            public int IdPayable { get; }
            public int? IdPeriode { get; }
            public int Numero { get; set; }
            public DateTime Date { get; }
            public string Description { get; }
            public int? IdSuccursale { get; }
            /// <summary>
            /// Recevable, Periode, Succursale and NumeroEcritureComptable are filled only by the
            /// second constructor and are never written by either Insert method.
            /// </summary>
            public string Recevable;
            public string Periode;
            public string Succursale;
            public int? NumeroEcritureComptable { get; }
            #endregion Accesseurs

            #region Constructeur
            public Archive(int idArch, int? idEcri, int idRec, int idPay, int? idPer, int num, DateTime date, string descrip, int? idSucc)
            {
                IdArchive = idArch;
                IdEcriture = idEcri;
                IdRecevable = idRec;
                IdPayable = idPay;
                IdPeriode = idPer;
                Numero = num;
                Date = date;
                Description = descrip;
                IdSuccursale = idSucc;
            }
            public Archive(int idArch, int num, DateTime date, string descrip, string recevable, string periode, string succ, int? numEcriture)
            {
                IdArchive = idArch;
                Numero = num;
                Date = date;
                Description = descrip;
                Recevable = recevable;
                Periode = periode;
                Succursale = succ;
                NumeroEcritureComptable = numEcriture;
            }
            #endregion Constructeur

            #region Méthodes
            /// <summary>
            /// Follows the same pattern as EcritureComptable.Insert, on ecriture_comptable_archive.
            /// In one transaction it reads the highest archive numero with for update, sets Numero
            /// to that plus one, inserts the row and reads back IdArchive. Example: a highest
            /// archive number of 12 gives 13; on an empty table, Numero is incremented from its
            /// current value.
            /// </summary>
            public void Insert()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;
                    commande.Connection.Open();

                    using (MySqlTransaction transaction = commande.Connection.BeginTransaction())
                    {
                        string Command = "select numero from ecriture_comptable_archive order by numero desc limit 1 for update;";
                        using (MySqlCommand command = new MySqlCommand(Command, commande.Connection, transaction))
                        {
                            object result = command.ExecuteScalar();

                            if (result != null)
                                Numero = Convert.ToInt32(result);
                        }

                        Numero++;
                        Command = "insert into ecriture_comptable_archive values(null, @idEcri, @idRec, @idPay, @idPer, @num, @date, @descrip, @idSucc);";
                        using (MySqlCommand command = new MySqlCommand(Command, commande.Connection, transaction))
                        {
                            // IdEcriture, IdPeriode and IdSuccursale are nullable, so an unset
                            // value is passed as a null parameter.
                            command.Parameters.Add("@idEcri", MySqlDbType.Int32).Value = IdEcriture;
                            command.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                            command.Parameters.Add("@idPay", MySqlDbType.Int32).Value = IdPayable;
                            command.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                            command.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                            command.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                            command.Parameters.Add("@descrip", MySqlDbType.VarChar).Value = Description;
                            command.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                            command.ExecuteNonQuery();
                            IdArchive = Convert.ToInt32(command.LastInsertedId);
                        }
                        transaction.Commit();
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Variant that runs on the caller's connection and transaction. The connection must be
            /// open, and the caller commits. At the end it clears only the caller's command
            /// parameters.
            /// </summary>
            public void InsertAvecMySqlTransaction(MySqlCommand commande)
            {
                string mySqlCommand = "select numero from ecriture_comptable_archive order by numero desc limit 1 for update;";
                using (MySqlCommand command = new MySqlCommand(mySqlCommand, commande.Connection, commande.Transaction))
                {
                    object result = command.ExecuteScalar();

                    if (result != null)
                        Numero = Convert.ToInt32(result);
                }

                Numero++;
                mySqlCommand = "insert into ecriture_comptable_archive values(null, @idEcri, @idRec, @idPay, @idPer, @num, @date, @descrip, @idSucc);";
                using (MySqlCommand command = new MySqlCommand(mySqlCommand, commande.Connection, commande.Transaction))
                {
                    command.Parameters.Add("@idEcri", MySqlDbType.Int32).Value = IdEcriture;
                    command.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    command.Parameters.Add("@idPay", MySqlDbType.Int32).Value = IdPayable;
                    command.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                    command.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                    command.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                    command.Parameters.Add("@descrip", MySqlDbType.VarChar).Value = Description;
                    command.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    command.ExecuteNonQuery();
                    IdArchive = Convert.ToInt32(command.LastInsertedId);
                }
                commande.Parameters.Clear();
            }
            #endregion Méthodes

            /// <summary>
            /// Snapshot line of an archive, stored in ecriture_comptable_archive_detail, with both
            /// the ids and their text (receivable, currency, client, account) copied in. All
            /// properties are get-only and set once by the constructor. ModuleClient and
            /// TypeInscription are stored by their integer values.
            /// </summary>
            public class Detail
            {
                #region Accesseurs
                public int IdDetail { get; }
                public int IdArchive { get; }
                public int IdInscription { get; }
                public int? IdFacture { get; }
                public int IdRecevable { get; }
                public string Recevable { get; }
                public int IdDevise { get; }
                public string Devise { get; }
                public string Numero { get; }
                public DateTime Date { get; }
                public int IdClient { get; }
                public string Client { get; }
                public int IdCompteGL { get; }
                public string NoCompte { get; }
                public string Compte { get; }
                public decimal Montant { get; }
                public decimal? MontantDeviseEtrangere { get; }
                public int Ordre { get; }
                public Client.TransfertClient.InscriptionGL.Module ModuleClient { get; }
                public EcritureComptable.TypeInscription TypeInscription { get; }
                public int? IdReglement { get; }
                #endregion
                #region Constructeur
                public Detail(int idDtl, int idArchive, int idIns, int? idFact, int idRec, string rec, int idDev, string dev, string num, DateTime date, int idClient, string client, int idCompteGL, string noCompte, string compte, decimal mtn, decimal? mtnDeviseEtrangere, int ordre, Client.TransfertClient.InscriptionGL.Module module, EcritureComptable.TypeInscription type, int? idReg = null)
                {
                    IdDetail = idDtl;
                    IdArchive = idArchive;
                    IdInscription = idIns;
                    IdFacture = idFact;
                    IdRecevable = idRec;
                    Recevable = rec;
                    IdDevise = idDev;
                    Devise = dev;
                    Numero = num;
                    Date = date;
                    IdClient = idClient;
                    Client = client;
                    IdCompteGL = idCompteGL;
                    NoCompte = noCompte;
                    Compte = compte;
                    Montant = mtn;
                    MontantDeviseEtrangere = mtnDeviseEtrangere;
                    Ordre = ordre;
                    ModuleClient = module;
                    TypeInscription = type;
                    IdReglement = idReg;
                }
                #endregion
                #region Méthodes
                /// <summary>
                /// Inserts on a new connection. No key is read back, so IdDetail keeps its
                /// constructor value.
                /// </summary>
                public void Insert()
                {
                    using (Connexion connexion = new Connexion(true))
                    {
                        MySqlCommand commande = connexion.MySqlCommande;
                        commande.Parameters.Add("@idArch", MySqlDbType.Int32).Value = IdArchive;
                        commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscription;
                        commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                        commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                        commande.Parameters.Add("@rec", MySqlDbType.VarChar).Value = Recevable;
                        commande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;
                        commande.Parameters.Add("@dev", MySqlDbType.VarChar).Value = Devise;
                        commande.Parameters.Add("@num", MySqlDbType.VarChar).Value = Numero;
                        commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                        commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                        // Client names are cut to their first 500 characters, while null or empty
                        // names pass unchanged. Example: a 620-character name is sent as its
                        // characters 0 to 499.
                        commande.Parameters.Add("@client", MySqlDbType.VarChar).Value = (Client != null && Client.Length > 0) ? Client.Substring(0, Math.Min(Client.Length, 500)) : Client;
                        commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompteGL;
                        commande.Parameters.Add("@noCompte", MySqlDbType.VarChar).Value = NoCompte;
                        commande.Parameters.Add("@compte", MySqlDbType.VarChar).Value = Compte;
                        commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                        commande.Parameters.Add("@mtnDevEtran", MySqlDbType.Decimal).Value = MontantDeviseEtrangere;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                        commande.Parameters.Add("@mod", MySqlDbType.Int16).Value = (int)ModuleClient;
                        commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeInscription;
                        commande.Parameters.Add("@idReg", MySqlDbType.Int32).Value = IdReglement;
                        commande.CommandText = "insert into ecriture_comptable_archive_detail values(null, @idArch, @idIns, @idFact, @idRec, @rec, @idDev, @dev, @num, @date, @idClient, @client, @idCompte, @noCompte, @compte, @mtn, @mtnDevEtran, @ordre, @mod, @type, @idReg);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Same insert on the caller's command. The connection must be open, the
                /// CommandText is overwritten, and the parameters are cleared afterwards.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idArch", MySqlDbType.Int32).Value = IdArchive;
                    commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscription;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    commande.Parameters.Add("@rec", MySqlDbType.VarChar).Value = Recevable;
                    commande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;
                    commande.Parameters.Add("@dev", MySqlDbType.VarChar).Value = Devise;
                    commande.Parameters.Add("@num", MySqlDbType.VarChar).Value = Numero;
                    commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = Date;
                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    // Applies the same 500-character cut to the client name as the other Insert.
                    commande.Parameters.Add("@client", MySqlDbType.VarChar).Value = (Client != null && Client.Length > 0) ? Client.Substring(0, Math.Min(Client.Length, 500)) : Client;
                    commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompteGL;
                    commande.Parameters.Add("@noCompte", MySqlDbType.VarChar).Value = NoCompte;
                    commande.Parameters.Add("@compte", MySqlDbType.VarChar).Value = Compte;
                    commande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = Montant;
                    commande.Parameters.Add("@mtnDevEtran", MySqlDbType.Decimal).Value = MontantDeviseEtrangere;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                    commande.Parameters.Add("@mod", MySqlDbType.Int16).Value = (int)ModuleClient;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeInscription;
                    commande.Parameters.Add("@idReg", MySqlDbType.Int32).Value = IdReglement;
                    commande.CommandText = "insert into ecriture_comptable_archive_detail values(null, @idArch, @idIns, @idFact, @idRec, @rec, @idDev, @dev, @num, @date, @idClient, @client, @idCompte, @noCompte, @compte, @mtn, @mtnDevEtran, @ordre, @mod, @type, @idReg);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                #endregion
            }
        }

        /// <summary>
        /// Plain row holding an account number, a description and optional debit and credit
        /// amounts. Debit and Credit are nullable, so either can be absent, and nothing in this
        /// class saves or loads it.
        /// </summary>
        public class Imp
        {
            public string NumeroCompte { get; set; }
            public string DescriptionCompte { get; set; }
            public decimal? Debit { get; set; }
            public decimal? Credit { get; set; }
            public Imp()
            {

            }
        }
        #endregion Sous-classe
    }
}
