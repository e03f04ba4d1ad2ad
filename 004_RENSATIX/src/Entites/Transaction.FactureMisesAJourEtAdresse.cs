/*
 * Saves invoices and their billing-address rows to MySQL, and declares the data carried by a
 * priority line. Most operations come in pairs. One overload opens its own Connexion, opens the
 * connection, runs one statement and closes it. The other runs on a MySqlCommand supplied by the
 * caller and never opens or closes it, so several calls can share that connection. Every method
 * adds its parameters, sets CommandText, executes and then clears the parameters so the same
 * command can be reused. InsertMobile inserts the invoice row, reads back its generated id, and
 * then writes an address row built from shipping lines or from the client record.
 */
using System;
using System.Linq;
using MySqlConnector;
using RENSATIX.Comptabilite;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Facture
        {
            /// <summary>
            /// The (int) cast in InsertMobile stores these members as numbers: globale is 0,
            /// progressive 1, and so on up to multiFacturationParMontant at 5. Reordering or
            /// inserting members would change how existing rows are read.
            /// </summary>
            public enum TypeDeFacture
            {
                globale,
                progressive,
                forfaitaire,
                multiFacturationParQuantite,
                multiFacturationParPourcentage,
                multiFacturationParMontant
            }

            /// <summary>
            /// The command must already have an open connection, because nothing here opens one.
            /// The caller must set IdTransaction or IdMultiTransaction beforehand, since that
            /// choice decides where the address comes from. On return, IdFacture holds the new
            /// row's id and at most one address row has been written for it.
            /// </summary>
            public void InsertMobile(MySqlCommand commande, bool isAnglais)
            {
                // A blank or whitespace-only note is bound as null, the same rule UpdateNote
                // applies.
                if (string.IsNullOrWhiteSpace(this.Note))
                    this.Note = null;
                // A retention that is zero or negative is bound as null. For example, 0 and -5
                // both become null while 12.5 is kept. UpdateRetenue does not apply this rule.
                if (this.RetenueContractuelle != null && this.RetenueContractuelle <= 0)
                    this.RetenueContractuelle = null;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = this.Numero;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.Date.Date;
                commande.Parameters.Add("@st", MySqlDbType.Decimal).Value = this.SousTotal;
                commande.Parameters.Add("@tx1", MySqlDbType.Decimal).Value = this.Taxe1;
                commande.Parameters.Add("@tx2", MySqlDbType.Decimal).Value = this.Taxe2;
                commande.Parameters.Add("@lblTx1", MySqlDbType.String).Value = this.LibelleTaxe1;
                commande.Parameters.Add("@lblTx2", MySqlDbType.String).Value = this.LibelleTaxe2;
                // The enum value is bound as a small integer, so the stored number follows the
                // member order of TypeDeFacture.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)this.Type;
                commande.Parameters.Add("@note", MySqlDbType.String).Value = this.Note;
                commande.Parameters.Add("@retenue", MySqlDbType.Decimal).Value = this.RetenueContractuelle;
                commande.Parameters.Add("@idMulti", DbType.Int32).Value = this.IdMultiTransaction;

                // Values are listed by position, so they must match the column order of
                // transactions_facture. The leading null lets the database generate the id that is
                // read back below.
                commande.CommandText = "insert into transactions_facture values(null, @idTransac, @num, null, @date, @st" + ", @tx1, @tx2, @lblTx1, @lblTx2, @note, @type, null, @retenue,0, @idMulti);";
                commande.ExecuteNonQuery();
                // The parameters are cleared before the lookups below, which reuse this same
                // command. Otherwise they would still carry @idTransac and the other names added
                // above.
                commande.Parameters.Clear();
                // IdFacture has to be set at this point because each Adresse built below is keyed
                // on it.
                this.IdFacture = Convert.ToInt32(commande.LastInsertedId);

                GetDatabase2 getDatabase = new GetDatabase2();

                // IdTransaction takes precedence. When both ids are positive, only the
                // single-transaction path runs. When neither is positive, no address row is
                // written.
                if (IdTransaction > 0)
                {
                    Transaction transaction = getDatabase.GetFacturation.GetTransactionParId(commande, IdTransaction);
                    // The shipping lines are used when either of the first two is non-blank. For
                    // example, an empty ExpedieA1 with a filled ExpedieA2 still takes this branch.
                    // Only when both are blank does the code fall back to the client's own
                    // address.
                    if (!string.IsNullOrWhiteSpace(transaction.ExpedieA1) || !string.IsNullOrWhiteSpace(transaction.ExpedieA2))
                    {
                        Facture.Adresse adresse = new Facture.Adresse(this.IdFacture, transaction.ExpedieA1, transaction.ExpedieA2,
                       transaction.ExpedieA3, transaction.ExpedieA4);
                        adresse.Insert2(commande);
                    }
                    else
                    {
                        Client client = getDatabase.GetClient.GetClientParId(commande, transaction.IdClient);
                        // A company is addressed by Nom alone, and any other client by "Prenom
                        // Nom".
                        string nom = client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                        string adr = client.Adresse;
                        // The three parts are combined on one line. For example, city X, province
                        // name P and postal code C give "X (P), C". The province name is fetched
                        // in English or French according to isAnglais.
                        string nomVille = client.Ville + " (" + getDatabase.GetProvince.GetNomProvinceParIdMobile(commande, client.IdProvince, isAnglais) + "), " + client.CodePostal;

                        // The fourth line is passed as an empty string, which the Adresse
                        // constructor turns into null.
                        Facture.Adresse adresse = new Facture.Adresse(this.IdFacture, nom, adr, nomVille, string.Empty);
                        adresse.Insert2(commande);
                    }
                }
                else if (IdMultiTransaction > 0)
                {
                    // This follows the same rule as the single-transaction path, but the
                    // multi-transaction supplies only three shipping lines. Its fourth address
                    // line is therefore always empty and stored as null.
                    MultiTransaction multiT = getDatabase.GetMultiTransaction.GetTransaction(commande, IdMultiTransaction);
                    if (!string.IsNullOrWhiteSpace(multiT.ExpedieA1) || !string.IsNullOrWhiteSpace(multiT.ExpedieA2))
                    {
                        Facture.Adresse adresse = new Facture.Adresse(this.IdFacture, multiT.ExpedieA1, multiT.ExpedieA2,
                       multiT.ExpedieA3, string.Empty);
                        adresse.Insert2(commande);
                    }
                    else
                    {
                        Client client = getDatabase.GetClient.GetClientParId(commande, multiT.IdClient);
                        string nom = client.TypeDeClient == RENSATIX.Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                        string adr = client.Adresse;
                        string nomVille = client.Ville + " (" + getDatabase.GetProvince.GetNomProvinceParIdMobile(commande, client.IdProvince, isAnglais) + "), " + client.CodePostal;

                        Facture.Adresse adresse = new Facture.Adresse(this.IdFacture, nom, adr, nomVille, string.Empty);
                        adresse.Insert2(commande);
                    }
                }

            }

            /// <summary>
            /// The time part of the date is dropped with .Date before binding, so only the calendar
            /// day is stored.
            /// </summary>
            public void UpdateDate(DateTime date)
            {
                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    commande.CommandText = "update transactions_facture set date = @date where idtransactions_facture = @idFact;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// This does the same as the overload above but on the caller's already-open command.
            /// </summary>
            public void UpdateDate(MySqlCommand commande, DateTime date)
            {

                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                commande.CommandText = "update transactions_facture set date = @date where idtransactions_facture = @idFact;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// This updates every inscription_client row tied to this invoice, setting both its
            /// date and its period id.
            /// </summary>
            public void UpdateDateInscription(MySqlCommand commande, DateTime date, int idPeriode)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                commande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = idPeriode;
                commande.CommandText = "update inscription_client set date = @date, idperiode = @idPer where idfacture = @idFact;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// This reassigns the client and the idfacture_a value on every inscription_client row
            /// of this invoice. The database and address arguments are handed to Connexion to
            /// choose the target.
            /// </summary>
            public void UpdateClient(int idClient, int idFactureA, string database = null, string address = null)
            {
                using (Connexion connect = new Connexion(database, address, true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    commande.Parameters.Add("@idFactureA", MySqlDbType.Int32).Value = idFactureA;
                    commande.CommandText = "update inscription_client set idclient = @idClient, idfacture_a = @idFactureA where idfacture = @idFact;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// This does the same as the overload above on the caller's open command, so it can run
            /// alongside other statements on that connection.
            /// </summary>
            public void UpdateClient(MySqlCommand commande, int idClient, int idFactureA)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.Parameters.Add("@idFactureA", MySqlDbType.Int32).Value = idFactureA;
                commande.CommandText = "update inscription_client set idclient = @idClient, idfacture_a = @idFactureA where idfacture = @idFact;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// This sets renverse to 1 for this invoice. No method here sets it back to 0.
            /// </summary>
            public void UpdateRenverser(string database = null, string address = null)
            {
                using (Connexion connect = new Connexion(database, address, true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                    commande.CommandText = "update transactions_facture set renverse = 1 where idtransactions_facture = @idFact;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// This sets the renverse flag on the caller's open command instead of on a connection
            /// of its own.
            /// </summary>
            public void UpdateRenverser(MySqlCommand commande)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                commande.CommandText = "update transactions_facture set renverse = 1 where idtransactions_facture = @idFact;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// The retention is stored exactly as given. Unlike InsertMobile, a value of zero is
            /// written as 0, not null.
            /// </summary>
            public void UpdateRetenue(decimal retenue)
            {
                using (Connexion connect = new Connexion(true)){
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                    commande.Parameters.Add("@ret", DbType.Decimal).Value = retenue;
                    commande.CommandText = "update transactions_facture set retenue_contractuelle = @ret where idtransactions_facture = @idFact;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// This stores the retention as given, on the caller's open command.
            /// </summary>
            public void UpdateRetenue(MySqlCommand commande, decimal retenue)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                commande.Parameters.Add("@ret", DbType.Decimal).Value = retenue;
                commande.CommandText = "update transactions_facture set retenue_contractuelle = @ret where idtransactions_facture = @idFact;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// The four amounts and two labels are overwritten together. A null label is stored as
            /// an empty string, while a blank note becomes null.
            /// </summary>
            public void UpdateTotaux(decimal st, decimal tx1, decimal tx2, string lblTx1, string lblTx2, string database = null, string address = null)
            {
                if (lblTx1 == null)
                    lblTx1 = string.Empty;
                if (lblTx2 == null)
                    lblTx2 = string.Empty;

                using (Connexion connect = new Connexion(database, address, true))
                {
                    MySqlCommand commande = connect.MySqlCommande;

                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                    commande.Parameters.Add("@st", MySqlDbType.Decimal).Value = st;
                    commande.Parameters.Add("@tx1", MySqlDbType.Decimal).Value = tx1;
                    commande.Parameters.Add("@tx2", MySqlDbType.Decimal).Value = tx2;
                    commande.Parameters.Add("@lblTx1", MySqlDbType.String).Value = lblTx1;
                    commande.Parameters.Add("@lblTx2", MySqlDbType.String).Value = lblTx2;

                    commande.CommandText = "update transactions_facture set sous_total = @st, taxe1 = @tx1, taxe2 = @tx2, " +
                        "libelle_taxe1 = @lblTx1, libelle_taxe2 = @lblTx2 where idtransactions_facture = @idFact;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// This runs the same update as UpdateTotaux on the caller's open command.
            /// </summary>
            public void UpdateTotaux2(MySqlCommand commande, decimal st, decimal tx1, decimal tx2, string lblTx1, string lblTx2, string database = null, string address = null)
            {
                if (lblTx1 == null)
                    lblTx1 = string.Empty;
                if (lblTx2 == null)
                    lblTx2 = string.Empty;


                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                commande.Parameters.Add("@st", MySqlDbType.Decimal).Value = st;
                commande.Parameters.Add("@tx1", MySqlDbType.Decimal).Value = tx1;
                commande.Parameters.Add("@tx2", MySqlDbType.Decimal).Value = tx2;
                commande.Parameters.Add("@lblTx1", MySqlDbType.String).Value = lblTx1;
                commande.Parameters.Add("@lblTx2", MySqlDbType.String).Value = lblTx2;

                commande.CommandText = "update transactions_facture set sous_total = @st, taxe1 = @tx1, taxe2 = @tx2, " +
                    "libelle_taxe1 = @lblTx1, libelle_taxe2 = @lblTx2 where idtransactions_facture = @idFact;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

            }

            /// <summary>
            /// A blank or whitespace-only note is stored as null, so an emptied note clears the
            /// column.
            /// </summary>
            public void UpdateNote(MySqlCommand commande, string note)
            {
                if (string.IsNullOrWhiteSpace(note))
                    note = null;

                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                commande.Parameters.Add("@note", MySqlDbType.String).Value = note;
                commande.CommandText = "update transactions_facture set note = @note where idtransactions_facture = @idFact;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// This sets the payment term on every inscription_client row tied to this invoice,
            /// using a connection of its own.
            /// </summary>
            public void UpdateTermePaiement(int? idTermePmt, string database = null, string address = null)
            {
                using (Connexion connect = new Connexion(database, address, true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                    commande.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = idTermePmt;
                    commande.CommandText = "update inscription_client set idterme_paiement = @idTerme where idfacture = @idFact;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// This sets the payment term on the caller's open command.
            /// </summary>
            public void UpdateTermePaiement(MySqlCommand commande, int? idTermePmt)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                commande.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = idTermePmt;
                commande.CommandText = "update inscription_client set idterme_paiement = @idTerme where idfacture = @idFact;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// The invoice row is deleted first. Its address is then looked up and deleted on a
            /// separate connection obtained through Singleton, so the two deletions are separate
            /// operations. If no address row exists, only the invoice row is removed.
            /// </summary>
            public void Delete()
            {
                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                    commande.CommandText = "delete from transactions_facture where idtransactions_facture = @idFact;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }

                Facture.Adresse adresse = Singleton.GetInstance.GetDatabase.GetFacturation.GetAdresseFacture(this.IdFacture);
                if (adresse != null)
                    adresse.Delete();
            }

            /// <summary>
            /// The order is the same as in the parameterless overload, but the delete, the address
            /// lookup and the address delete all go through the caller's command.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                GetDatabase2 getDatabase = new GetDatabase2();

                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                commande.CommandText = "delete from transactions_facture where idtransactions_facture = @idFact;";
                commande.ExecuteNonQuery();
                // The parameters are cleared before GetAdresseFacture reuses the command.
                // Otherwise @idFact would already be present.
                commande.Parameters.Clear();

                Facture.Adresse adresse = getDatabase.GetFacturation.GetAdresseFacture(commande, this.IdFacture);
                if (adresse != null)
                    adresse.Delete(commande);
            }

            /// <summary>
            /// Two statements run in one execution. The first removes the detail lines linked to
            /// this invoice's unbilled retention rows (retenue_facturer = 0) through the join. The
            /// second removes those retention rows. The order matters because the join needs the
            /// retention rows to still exist.
            /// </summary>
            public void DeleteRetenueContractuelle(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdFacture;
                commande.CommandText = "delete dtl from transactions_detail as dtl join transactions_retenue_contractuelle as r " +
                    "on r.idlignetransaction = dtl.idtransactions_detail and r.idfacture_original = @id and r.retenue_facturer = 0;" +

                    "delete from transactions_retenue_contractuelle where idfacture_original = @id and retenue_facturer = 0;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// This first removes every multi-transaction detail row flagged retenue_contractuelle
            /// = 1 for the whole multi-transaction, not only those of this invoice. It then removes
            /// this invoice's unbilled retention rows.
            /// </summary>
            public void DeleteRetenueContractuelleMultiFacturation(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdFacture;
                commande.Parameters.Add("@idMultiTransac", DbType.Int32).Value = this.IdMultiTransaction;
                commande.CommandText = "delete from facturation_multitransaction_detail where idmultitransaction = @idMultiTransac and retenue_contractuelle = 1;" +
                    "delete from transactions_retenue_contractuelle where idfacture_original = @id and retenue_facturer = 0;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// The labels for forfaitaire and globale depend on Langue.IsAnglais. The
            /// quantity-based and percentage-based multi-billing types both show
            /// "Multi-transaction". Any other value, including multiFacturationParMontant, yields
            /// an empty string.
            /// </summary>
            public string TypeFactureToString()
            {
                switch (this.Type)
                {
                    case Facture.TypeDeFacture.forfaitaire:
                        return Langue.IsAnglais() ? "Flat-rate" : "Forfaitaire";
                    case Facture.TypeDeFacture.multiFacturationParQuantite:
                    case Facture.TypeDeFacture.multiFacturationParPourcentage:
                        return "Multi-transaction";
                    case Facture.TypeDeFacture.progressive:
                        return "Progressive";
                    case Facture.TypeDeFacture.globale:
                        return Langue.IsAnglais() ? "Global" : "Globale";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// An Adresse holds up to four address lines for one invoice, keyed by IdFacture in
            /// transactions_facture_adresse. All its properties are get-only, so a changed address
            /// means building a new instance and calling Update.
            /// </summary>
            public class Adresse
            {

                public int IdFacture
                {
                    get;
                }

                public string Adresse1
                {
                    get;
                }

                public string Adresse2
                {
                    get;
                }

                public string Adresse3
                {
                    get;
                }

                public string Adresse4
                {
                    get;
                }

                /// <summary>
                /// Each line that is null, empty or whitespace is stored as null. For example, "  "
                /// becomes null while "A" is kept. The insert and update methods therefore write
                /// NULL rather than blanks.
                /// </summary>
                public Adresse(int idFact, string adr, string adr2, string adr3, string adr4)
                {
                    this.IdFacture = idFact;
                    this.Adresse1 = adr;
                    this.Adresse2 = adr2;
                    this.Adresse3 = adr3;
                    this.Adresse4 = adr4;
                    if (string.IsNullOrWhiteSpace(Adresse1))
                        this.Adresse1 = null;
                    if (string.IsNullOrWhiteSpace(Adresse2))
                        this.Adresse2 = null;
                    if (string.IsNullOrWhiteSpace(Adresse3))
                        this.Adresse3 = null;
                    if (string.IsNullOrWhiteSpace(Adresse4))
                        this.Adresse4 = null;
                }

                /// <summary>
                /// This opens its own connection through Connexion, using the given database and
                /// address when they are supplied.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    using (Connexion connect = new Connexion(database, address, true))
                    {
                        MySqlCommand commande = connect.MySqlCommande;
                        commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                        commande.Parameters.Add("@adr", MySqlDbType.String).Value = this.Adresse1;
                        commande.Parameters.Add("@adr2", MySqlDbType.String).Value = this.Adresse2;
                        commande.Parameters.Add("@adr3", MySqlDbType.String).Value = this.Adresse3;
                        commande.Parameters.Add("@adr4", MySqlDbType.String).Value = this.Adresse4;
                        // Values are listed by position, with the invoice id first and then the
                        // four lines, so they must match the table's column order.
                        commande.CommandText = "insert into transactions_facture_adresse values(@idFact, @adr, @adr2, @adr3, @adr4);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// This does the same as Insert but on the caller's already-open command, as
                /// InsertMobile uses it.
                /// </summary>
                public void Insert2(MySqlCommand commande, string database = null, string address = null)
                {
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                    commande.Parameters.Add("@adr", MySqlDbType.String).Value = this.Adresse1;
                    commande.Parameters.Add("@adr2", MySqlDbType.String).Value = this.Adresse2;
                    commande.Parameters.Add("@adr3", MySqlDbType.String).Value = this.Adresse3;
                    commande.Parameters.Add("@adr4", MySqlDbType.String).Value = this.Adresse4;
                    commande.CommandText = "insert into transactions_facture_adresse values(@idFact, @adr, @adr2, @adr3, @adr4);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// All four columns are overwritten. A property that is null clears the matching
                /// column rather than keeping the old value. If no row exists for this invoice,
                /// nothing is changed.
                /// </summary>
                public void Update(string database = null, string address = null)
                {
                    using (Connexion connect = new Connexion(database, address, true))
                    {
                        MySqlCommand commande = connect.MySqlCommande;
                        commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                        commande.Parameters.Add("@adr", MySqlDbType.String).Value = this.Adresse1;
                        commande.Parameters.Add("@adr2", MySqlDbType.String).Value = this.Adresse2;
                        commande.Parameters.Add("@adr3", MySqlDbType.String).Value = this.Adresse3;
                        commande.Parameters.Add("@adr4", MySqlDbType.String).Value = this.Adresse4;
                        commande.CommandText = "update transactions_facture_adresse set adresse = @adr, adresse2 = @adr2, adresse3 = @adr3, adresse4 = @adr4 where " +
                            "idtransactions_facture = @idFact;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// This runs the same full overwrite as the overload above, on the caller's open
                /// command.
                /// </summary>
                public void Update(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                    commande.Parameters.Add("@adr", MySqlDbType.String).Value = this.Adresse1;
                    commande.Parameters.Add("@adr2", MySqlDbType.String).Value = this.Adresse2;
                    commande.Parameters.Add("@adr3", MySqlDbType.String).Value = this.Adresse3;
                    commande.Parameters.Add("@adr4", MySqlDbType.String).Value = this.Adresse4;
                    commande.CommandText = "update transactions_facture_adresse set adresse = @adr, adresse2 = @adr2, adresse3 = @adr3, adresse4 = @adr4 where " +
                        "idtransactions_facture = @idFact;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// This always uses the connection Connexion(true) creates, with no database or
                /// address override, unlike Insert and Update.
                /// </summary>
                public void Delete()
                {
                    using (Connexion connect = new Connexion(true))
                    {
                        MySqlCommand commande = connect.MySqlCommande;
                        commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                        commande.CommandText = "delete from transactions_facture_adresse where idtransactions_facture = @idFact;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// This removes the address row on the caller's open command, as
                /// Facture.Delete(commande) uses it.
                /// </summary>
                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = this.IdFacture;
                    commande.CommandText = "delete from transactions_facture_adresse where idtransactions_facture = @idFact;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }
        }

        public partial class Priorite
        {
            /// <summary>
            /// IdPriorite is settable, while IdLigneTransaction, IdSuccursale, Date and Ordre are
            /// get-only. Only constructors of this partial class can assign those four.
            /// </summary>
            public int IdPriorite
            {
                get;
                set;
            }

            public int IdLigneTransaction
            {
                get;
            }

            /// <summary>
            /// These two ids are nullable, so a priority line can exist without a command line or a
            /// transfer line.
            /// </summary>
            public int? IdLigneCommande
            {
                get;
                set;
            }

            public int? IdLigneTransfert
            {
                get;
                set;
            }

            public int IdSuccursale
            {
                get;
            }

            public DateTime Date
            {
                get;
            }

            public int Ordre
            {
                get;
            }

            /// <summary>
            /// Quantite stays settable after construction, unlike the identifying properties above.
            /// </summary>
            public decimal Quantite
            {
                get;
                set;
            }

            public string Vendeur;

            public string Succursale;

            public string Commande;

            public string UM;

            public string Produit;

            public string Description;

            public string Instruction;

            public string Transfert;
           
            public int Ligne;

            public int Reference;

            public int IdProduit;

            public int IdStock;

            public int IdSuccursaleTransaction;

            public DateTime DateRequise;

            public decimal QteRestantALivrer;

            public decimal QteVendue;

            public decimal QteATransferer;

            public decimal QteDesiree;

            public TypeLigne TypeDeLigne;

            public bool Selectionner;
        }
    }
}
