/*
 * Stores receivables and their payment-mode links and tax exemptions in MySQL through a Connexion
 * wrapper that supplies a command and its connection. Each database method opens its own
 * Connexion, binds the object's properties as parameters, opens the connection, runs one statement
 * or batch and closes it. Insert numbers a new receivable one above the highest stored numero and
 * keeps the generated key, while InsertMigration stores the number it is given. Insert and Update
 * first turn the two nullable account ids into null when they are zero or negative.
 */
using System;
using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// Description, IdCompteARecevoir and IdDevise are get-only and set only by the constructor,
    /// and Update's statement never writes those columns, so they stay as first inserted.
    /// </summary>
    public class Recevable
    {
        /// <summary>
        /// Database key of the row: Insert and InsertMigration fill it from the generated id, and
        /// Update, Delete and EstUtilise use it as their key.
        /// </summary>
        public int IdRecevable { get; set; }
        /// <summary>
        /// Insert overwrites this with the highest stored numero plus one, and InsertMigration
        /// writes it unchanged.
        /// </summary>
        public int Numero { get; set; }
        public string Description { get; }
        public int IdCompteARecevoir { get; }
        public int IdCompteEscPaiement { get; set; }
        public int IdCompteChargeInteret { get; set; }
        public int IdCompteDepot { get; set; }
        public int IdCompteArrondissement { get; set; }
        public int IdDevise { get; }
        public bool Actif { get; set; }

        /// <summary>
        /// Optional account: a value of zero or below is treated as none and replaced by null
        /// before Insert, InsertMigration or Update.
        /// </summary>
        public int? IdCompteDepotEchantillon { get; set; }

        public int IdGroupeTaxeDefaut { get; set; }

        public int IdTermePaiementDefaut { get; set; }

        /// <summary>
        /// Optional account, with the same zero-or-below-to-null rule as IdCompteDepotEchantillon.
        /// </summary>
        public int? IdCompteRetenueContractuelle { get; set; }

        /// <summary>
        /// Interpolating a null Description yields an empty string, not null.
        /// </summary>
        public string ComboBoxDisplayMember => $"{Description}";

        /// <summary>
        /// Copies every argument as given, with no checks; the zero-to-null rule for the two
        /// optional accounts runs only when the object is saved.
        /// </summary>
        public Recevable(int idRec, int num, string descrip, int idCompteARec, int idCompteEscPaiement, int idCompteInteret,
            int idCompteDepot, int idCompteArrondissement, int idDevise, bool actif, int? idCompteDepotEchantillon,
            int idGroupeTaxeDefaut, int idTermePaiementDefaut, int? idCompteRetenue)
        {
            IdRecevable = idRec;
            Numero = num;
            Description = descrip;
            IdCompteARecevoir = idCompteARec;
            IdCompteEscPaiement = idCompteEscPaiement;
            IdCompteChargeInteret = idCompteInteret;
            IdCompteDepot = idCompteDepot;
            IdCompteArrondissement = idCompteArrondissement;
            IdDevise = idDevise;
            Actif = actif;
            IdCompteDepotEchantillon = idCompteDepotEchantillon;
            IdGroupeTaxeDefaut = idGroupeTaxeDefaut;
            IdTermePaiementDefaut = idTermePaiementDefaut;
            IdCompteRetenueContractuelle = idCompteRetenue;
        }

        /// <summary>
        /// Runs the numbering query and the insert on the same command and connection. Example: if
        /// the highest stored numero is 41, the row is saved with 42. On an empty table Read
        /// returns false, so Numero keeps its prior value and is incremented from there, so 0
        /// becomes 1.
        /// </summary>
        public void Insert()
        {
            // A null value compares false with <= 0, so null stays null; only 0 or negative values
            // are cleared.
            if (IdCompteDepotEchantillon <= 0)
            {
                IdCompteDepotEchantillon = null;
            }

            if (IdCompteRetenueContractuelle <= 0)
            {
                IdCompteRetenueContractuelle = null;
            }

            using (Connexion con = new Connexion(true))
            {
                MySqlCommand cmd = con.MySqlCommande;
                // Only the single highest numero is needed, so the rows are sorted descending and
                // cut to one.
                cmd.CommandText = "select numero from recevable order by numero desc limit 1;";
                cmd.Connection.Open();
                // Reads once; the reader is always disposed and any exception is passed on to the
                // caller.
                using (MySqlDataReader myReader = cmd.ExecuteReader())
                {
                    if (myReader.Read())
                        Numero = myReader.GetInt32(0);
                }

                Numero++;
                // The parameters are added only after the select has run, so the select itself
                // carries none.
                cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                cmd.Parameters.Add("@idCompteARecevoir", MySqlDbType.Int32).Value = IdCompteARecevoir;
                cmd.Parameters.Add("@IdCompteEscPaiement", MySqlDbType.Int32).Value = IdCompteEscPaiement;
                cmd.Parameters.Add("@IdCompteChargeInteret", MySqlDbType.Int32).Value = IdCompteChargeInteret;
                cmd.Parameters.Add("@IdCompteDepot", MySqlDbType.Int32).Value = IdCompteDepot;
                cmd.Parameters.Add("@IdCompteArrondissement", MySqlDbType.Int32).Value = IdCompteArrondissement;
                cmd.Parameters.Add("@IdDevise", MySqlDbType.Int32).Value = IdDevise;
                cmd.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
                cmd.Parameters.Add("@idCompteDepotEchan", MySqlDbType.Int32).Value = IdCompteDepotEchantillon;
                cmd.Parameters.Add("@idGrTxDefaut", MySqlDbType.Int32).Value = IdGroupeTaxeDefaut;
                cmd.Parameters.Add("@idTermePaiementDefaut", MySqlDbType.Int32).Value = IdTermePaiementDefaut;
                // This parameter is typed through System.Data.DbType while the others use
                // MySqlDbType; both give a 32-bit integer.
                cmd.Parameters.Add("@idCompteRetenue", System.Data.DbType.Int32).Value = IdCompteRetenueContractuelle;
                // The values are positional, so their order must match the table's column order.
                // The leading null lets the database generate the key that LastInsertedId reads
                // back.
                cmd.CommandText =
                    "insert into recevable values(null, @num, @descrip, @idCompteARecevoir, @IdCompteEscPaiement, @IdCompteChargeInteret, @IdCompteDepot, @IdCompteArrondissement, @IdDevise, @actif, @idCompteDepotEchan, @idGrTxDefaut, @idTermePaiementDefaut, @idCompteRetenue);";
                cmd.ExecuteNonQuery();
                // LastInsertedId is a long; Convert.ToInt32 throws OverflowException if it exceeds
                // the int range.
                IdRecevable = Convert.ToInt32(cmd.LastInsertedId);
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same insert as Insert but without the numbering query, so the caller must supply a
        /// Numero.
        /// </summary>
        public void InsertMigration()
        {
            if (IdCompteDepotEchantillon <= 0)
            {
                IdCompteDepotEchantillon = null;
            }

            if (IdCompteRetenueContractuelle <= 0)
            {
                IdCompteRetenueContractuelle = null;
            }

            using (Connexion con = new Connexion(true))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                cmd.Parameters.Add("@idCompteARecevoir", MySqlDbType.Int32).Value = IdCompteARecevoir;
                cmd.Parameters.Add("@IdCompteEscPaiement", MySqlDbType.Int32).Value = IdCompteEscPaiement;
                cmd.Parameters.Add("@IdCompteChargeInteret", MySqlDbType.Int32).Value = IdCompteChargeInteret;
                cmd.Parameters.Add("@IdCompteDepot", MySqlDbType.Int32).Value = IdCompteDepot;
                cmd.Parameters.Add("@IdCompteArrondissement", MySqlDbType.Int32).Value = IdCompteArrondissement;
                cmd.Parameters.Add("@IdDevise", MySqlDbType.Int32).Value = IdDevise;
                cmd.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
                cmd.Parameters.Add("@idCompteDepotEchan", MySqlDbType.Int32).Value = IdCompteDepotEchantillon;
                cmd.Parameters.Add("@idGrTxDefaut", MySqlDbType.Int32).Value = IdGroupeTaxeDefaut;
                cmd.Parameters.Add("@idTermePaiementDefaut", MySqlDbType.Int32).Value = IdTermePaiementDefaut;
                cmd.Parameters.Add("@idCompteRetenue", System.Data.DbType.Int32).Value = IdCompteRetenueContractuelle;
                cmd.CommandText =
                    "insert into recevable values(null, @num, @descrip, @idCompteARecevoir, @IdCompteEscPaiement, @IdCompteChargeInteret, @IdCompteDepot, @IdCompteArrondissement, @IdDevise, @actif, @idCompteDepotEchan, @idGrTxDefaut, @idTermePaiementDefaut, @idCompteRetenue);";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                // Unlike Insert, the key is read after the connection is closed and the parameters
                // cleared, from the command's last executed statement.
                IdRecevable = Convert.ToInt32(cmd.LastInsertedId);
            }
        }

        /// <summary>
        /// Writes the active flag, the default tax group and payment term, and the six mutable
        /// account columns for IdRecevable. If no row has that id, nothing changes and no error is
        /// raised.
        /// </summary>
        public void Update()
        {
            if (IdCompteDepotEchantillon <= 0)
            {
                IdCompteDepotEchantillon = null;
            }

            if (IdCompteRetenueContractuelle <= 0)
            {
                IdCompteRetenueContractuelle = null;
            }

            using (Connexion con = new Connexion(true))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdRecevable;
                cmd.Parameters.Add("@idGrTxDefaut", MySqlDbType.Int32).Value = IdGroupeTaxeDefaut;
                cmd.Parameters.Add("@idTermePaiementDefaut", MySqlDbType.Int32).Value = IdTermePaiementDefaut;
                cmd.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
                cmd.Parameters.Add("@IdCompteEscPaiement", MySqlDbType.Int32).Value = IdCompteEscPaiement;
                cmd.Parameters.Add("@IdCompteChargeInteret", MySqlDbType.Int32).Value = IdCompteChargeInteret;
                cmd.Parameters.Add("@IdCompteDepot", MySqlDbType.Int32).Value = IdCompteDepot;
                cmd.Parameters.Add("@IdCompteArrondissement", MySqlDbType.Int32).Value = IdCompteArrondissement;
                cmd.Parameters.Add("@idCompteDepotEchan", MySqlDbType.Int32).Value = IdCompteDepotEchantillon;
                cmd.Parameters.Add("@idCompteRetenue", System.Data.DbType.Int32).Value = IdCompteRetenueContractuelle;
                cmd.CommandText =
                    "update recevable set actif = @actif, idgroupe_taxe_defaut = @idGrTxDefaut, idterme_paiement_defaut = @idTermePaiementDefaut, idcompte_esc_paiement = @IdCompteEscPaiement, idcompte_charge_interet = @IdCompteChargeInteret, idcompte_depot = @IdCompteDepot, idcompte_arrondissement = @IdCompteArrondissement, idcompte_depot_echantillon = @idCompteDepotEchan, idcompte_retenue_contractuelle = @idCompteRetenue where idrecevable = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// One batch of three deletes, all keyed on the same id: the receivable row first, then its
        /// payment-mode links and exemptions. Nothing here calls EstUtilise, so references from
        /// other tables are not checked before deleting.
        /// </summary>
        public void Delete()
        {
            using (Connexion con = new Connexion(true))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                cmd.CommandText =
                    "delete from recevable where idrecevable = @idRec;" +
                    "delete from recevable_mode_paiement where idrecevable = @idRec;" +
                    "delete from recevable_exemption where idrecevable = @idRec;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns true when at least one of seven tables refers to this receivable. Example: a
        /// single transactions row with idrecevable 7 makes the result true for IdRecevable 7.
        /// </summary>
        public bool EstUtilise()
        {
            using (Connexion con = new Connexion(true))
            {
                MySqlCommand cmd = con.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdRecevable;
                // Each branch selects a different column, but only the existence of a row matters.
                // The final limit 1 applies to the whole union, so at most one row comes back.
                cmd.CommandText =
                    "select idclient from client_s where idrecevable = @id " +
                    "union all " +
                    "select idechantillons from echantillons_paiement where idrecevable = @id " +
                    "union all " +
                    "select idrecevable from inscription_client where idrecevable = @id " +
                    "union all " +
                    "select idtransactions from transactions where idrecevable = @id " +
                    "union all " +
                    "select idpaiement from transactions_paiement where idrecevable = @id " +
                    "union all " +
                    "select idpaiement from transactions_reglement_depot where idrecevable = @id " +
                    "union all " +
                    "select idrecevable_defaut from parametre_comptabilite where idrecevable_defaut = @id " +
                    "limit 1;";
                cmd.Connection.Open();
                MySqlDataReader ret = cmd.ExecuteReader();
                // HasRows is checked without reading, because the value of the returned row is
                // never needed.
                bool exist = ret.HasRows;
                cmd.Connection.Close();
                cmd.Parameters.Clear();

                return exist;
            }
        }

        /// <summary>
        /// Same numbering as Insert, but on its own connection and starting from 0, so an empty
        /// table gives 1 and a highest numero of 9 gives 10.
        /// </summary>
        private int GetNextNumber()
        {
            using (Connexion con = new Connexion(true))
            {
                int numero = 0;
                MySqlCommand cmd = con.MySqlCommande;
                cmd.CommandText =
                    "select numero from recevable order by numero desc limit 1;";
                cmd.Connection.Open();
                MySqlDataReader myReader = cmd.ExecuteReader();
                if (myReader.Read())
                    numero = myReader.GetInt32(0);
                cmd.Connection.Close();
                numero++;
                return numero;
            }
        }

        /// <summary>
        /// One link between a receivable and a payment mode, with its GL account and active flag.
        /// The name, account number, account description, types and default value are carried for
        /// display and are never written by Insert.
        /// </summary>
        public class ModePaiement
        {
            public int IdRecevable { get; set; }

            public int IdModePaiement { get; set; }

            public int IdCompteGL { get; set; }

            public bool Actif { get; set; }

            /// <summary>
            /// Null when the object was built with the four-argument or parameterless constructor,
            /// because only the longer constructor sets NomModePaiement.
            /// </summary>
            public string ComboBoxDisplayMember => NomModePaiement;
            /// <summary>
            /// Takes the receivable id first. The longer constructor below takes the payment-mode
            /// id first, so arguments must not be swapped between the two.
            /// </summary>
            public ModePaiement(int idRec, int idMd, int idCompte, bool actif)
            {
                IdRecevable = idRec;
                IdModePaiement = idMd;
                IdCompteGL = idCompte;
                Actif = actif;
            }

            public string NomModePaiement { get; set; }

            public string NumeroCompte;

            public string DescriptionCompte;

            public bool Selectionner;

            public RENSATIX.Comptabilite.ModePaiement.Type TypeModePaiement;

            public RENSATIX.Comptabilite.ModePaiement.TypeDeCarte TypeDeCarte;

            public decimal? ValeurDefaut { get; set; }

            /// <summary>
            /// The first argument is the payment-mode id and the second the receivable id.
            /// ValeurDefaut stays null when it is omitted.
            /// </summary>
            public ModePaiement(int idMp, int idRec, int idCompteGl, string nomMd, string numCompte, string descripCompte, bool actif, RENSATIX.Comptabilite.ModePaiement.Type typeModePaiement, RENSATIX.Comptabilite.ModePaiement.TypeDeCarte typecarte, decimal? valeurdefaut = null)
            {
                IdModePaiement = idMp;
                IdRecevable = idRec;
                IdCompteGL = idCompteGl;
                NomModePaiement = nomMd;
                NumeroCompte = numCompte;
                DescriptionCompte = descripCompte;
                Actif = actif;
                TypeModePaiement = typeModePaiement;
                TypeDeCarte = typecarte;
                ValeurDefaut = valeurdefaut;
            }

            /// <summary>
            /// Leaves every member at its default: 0 ids, false flags and null text.
            /// </summary>
            public ModePaiement()
            {
            }

            /// <summary>
            /// The stored active column is always 1, whatever Actif holds; the values follow the
            /// table's column order of receivable, mode, account.
            /// </summary>
            public void Insert()
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    cmd.Parameters.Add("@idMd", MySqlDbType.Int32).Value = IdModePaiement;
                    cmd.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = IdCompteGL;
                    cmd.CommandText = "insert into recevable_mode_paiement values(@idRec, @idMd, @idCompte, 1);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes only the link for this receivable and mode pair; other receivables using the
            /// same mode keep their links.
            /// </summary>
            public void Delete()
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = IdModePaiement;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    cmd.CommandText = "delete from recevable_mode_paiement where idrecevable = @idRec and idmode_paiement = @idMP;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Filters on the payment-mode id alone, not on IdRecevable, so it returns true if any
            /// receivable's data uses this mode. Limit 1 covers the whole union, so at most one row
            /// is read.
            /// </summary>
            public bool EstUtilise()
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdModePaiement;
                    cmd.CommandText =
                        "select idechantillons from echantillons where mode_paiement = @id " +
                        "union all " +
                        "select idechantillons from echantillons_paiement where idmode_paiement = @id " +
                        "union all " +
                        "select idmode_paiement from echantillons_reglement where idmode_paiement = @id " +
                        "union all " +
                        "select idpaiement from transactions_paiement where idmode_paiement = @id " +
                        "limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader ret = cmd.ExecuteReader();
                    bool exist = ret.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return exist;
                }
            }

            /// <summary>
            /// Changes only the stored flag for this pair; the Actif property of this object keeps
            /// its old value.
            /// </summary>
            public void Desactiver()
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    cmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = IdModePaiement;
                    cmd.CommandText = "update recevable_mode_paiement set actif = 0 where idrecevable = @idRec and idmode_paiement = @idMP;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets the stored flag back to 1 for this pair only, again leaving the Actif property
            /// unchanged.
            /// </summary>
            public void Reactiver()
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    cmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = IdModePaiement;
                    cmd.CommandText = "update recevable_mode_paiement set actif = 1 where idrecevable = @idRec and idmode_paiement = @idMP;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// A row in pos_mode_paiement that holds nothing but a payment-mode id. Its methods
            /// pass the database and address through to Connexion, so they can target a database
            /// other than the one the parameterless calls use.
            /// </summary>
            public class PosModePaiement
            {
                public int IdModePaiement { get; set; }

                public PosModePaiement(int idmodepaiement)
                {
                    IdModePaiement = idmodepaiement;
                }

                /// <summary>
                /// Both arguments default to null, and Connexion receives them as given.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    using (Connexion con = new Connexion(database, address, true))
                    {
                        MySqlCommand cmd = con.MySqlCommande;
                        cmd.Parameters.Add("@idMd", MySqlDbType.Int32).Value = IdModePaiement;
                        cmd.CommandText = "insert into pos_mode_paiement values(@idMd);";
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Deletes every pos_mode_paiement row with this mode id on the chosen database.
                /// </summary>
                public void Delete(string database = null, string address = null)
                {
                    using (Connexion con = new Connexion(database, address, true))
                    {
                        MySqlCommand cmd = con.MySqlCommande;
                        cmd.Parameters.Add("@idMP", MySqlDbType.Int32).Value = IdModePaiement;
                        cmd.CommandText = "delete from pos_mode_paiement where idmode_paiement = @idMP;";
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Link between a tax and a receivable. Only IdTaxe and IdRecevable, both get-only, are
        /// stored; the tax code, description, currency and rate are display data filled by the
        /// longer constructor.
        /// </summary>
        public class Exemption
        {
            public int IdTaxe { get; }

            public int IdRecevable { get; }

            public string Taxe;

            public string DescriptionTaxe;

            public string Devise;

            public decimal Taux;

            /// <summary>
            /// Builds only the key pair, enough for Insert, Delete and Exist; the display fields
            /// stay null and Taux stays 0.
            /// </summary>
            public Exemption(int idTaxe, int idRec)
            {
                IdTaxe = idTaxe;
                IdRecevable = idRec;
            }

            public Exemption(int idTx, int idRec, string taxe, string descripTaxe, decimal taux, string devise)
            {
                IdTaxe = idTx;
                IdRecevable = idRec;
                Taxe = taxe;
                DescriptionTaxe = descripTaxe;
                Taux = taux;
                Devise = devise;
            }

            /// <summary>
            /// Does not call Exist first, so whether a duplicate pair can be inserted depends on
            /// the table's own constraints. The values follow the column order tax then receivable.
            /// </summary>
            public void Insert()
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idTaxe", MySqlDbType.Int32).Value = IdTaxe;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    cmd.CommandText = "insert into recevable_exemption values(@idTaxe, @idRec);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Deletes only the row matching both ids, leaving the receivable's other exemptions in
            /// place.
            /// </summary>
            public void Delete()
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxe;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    cmd.CommandText = "delete from recevable_exemption where idtaxe = @idTx and idrecevable = @idRec;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns true when a row for this tax and receivable pair is already stored.
            /// </summary>
            public bool Exist()
            {
                using (Connexion con = new Connexion(true))
                {
                    MySqlCommand cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxe;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    cmd.CommandText = "select idtaxe from recevable_exemption where idtaxe = @idTx and idrecevable = @idRec;";
                    cmd.Connection.Open();
                    MySqlDataReader ret = cmd.ExecuteReader();
                    bool exist = ret.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return exist;
                }
            }
        }
    }
}
