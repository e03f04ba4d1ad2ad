#pragma warning disable 0219 
using System;
using System.Windows.Forms;

using MySqlConnector;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class InscriptionClient
        {
            // inscription_client : table parent. inscription_client_detail : table enfant.
            // Les 'paiements' sont des inscription_client de type paiement.
#if false // déjà déclaré dans Client.InscriptionEcartCaisse.cs
            public enum Type
            {
                /// <summary>
                /// The numeric values are stored in the type column as integers, so existing
                /// members must keep their numbers and new ones need new values.
                /// </summary>
                Standard = 0, // La table inscription_client_detail représente le détail d'une facture.
                Paiement = 1, // La table inscription_client_detail représente le paiement d'une facture (une ou plusieurs) à l'aide de pmts-tps / chq / etc.
                Compensation = 2, // La table inscription_client_detail représente quoi payé par le recevable à qui (un ou plusieurs).
                Recevable = 3 // Une facture sans détail (la facture provient de l'externe - aucun détail, plus simple).
            }
#endif

            /// <summary>
            /// Pour l'appel de l'asynchrone pour 'Afficher les totaux d'une liste de client' (CRMVentes). Mis au meme format que la methode de lecture synchrone(ConsulterInscriptionClient(int idTransaction)).
            /// </summary>
            public InscriptionClient(int idIns, string num, DateTime date, Type type, int? idTerme, decimal mtn, decimal paye, decimal paiement, decimal esc,
                int? idFact, int? idTransac, int idDevise, string isoCode)
            {
                // This constructor fills the amounts and currency that the totals display needs,
                // and leaves the client, period and GL fields at their defaults.
                IdInscriptionClient = idIns;
                StrNumero = num;
                Date = date;
                TypeInscription = type;
                IdTermePaiement = idTerme;
                Montant = mtn;
                Paye = paye;
                PaiementEnCours = paiement;
                EscompteEnCours = esc;
                IdFacture = idFact;
                IdTransaction = idTransac;
                // Rows built for the totals display start selected.
                Selectionner = true;
                IdDevise = idDevise;
                IsoCode = isoCode;
            }

            /// <summary>
            /// Pour un parcours de l'historique.
            /// </summary>
            public InscriptionClient(int idIns, int num, DateTime date, Type type, int? idTerme, decimal mtn, decimal paye, int? idFact, int? idTransac, int idClient)
            {
                // This constructor takes the number as an int, leaves StrNumero unset, and sets no
                // payment, discount or currency amounts.
                IdInscriptionClient = idIns;
                Numero = num;
                Date = date;
                TypeInscription = type;
                IdTermePaiement = idTerme;
                Montant = mtn;
                Paye = paye;
                IdFacture = idFact;
                IdTransaction = idTransac;
                IdClient = idClient;
            }

            /// <summary>
            /// This method opens its own connection and transaction, numbers the entry, inserts it
            /// and commits. On return Numero and IdInscriptionClient hold the stored values.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // An id of zero or less is written as NULL, so a form that uses 0 for "none" never
                // stores a reference to a row that does not exist.
                if (IdFacture != null && IdFacture <= 0)
                {
                    IdFacture = null;
                }
                if (IdTermePaiement != null && IdTermePaiement <= 0)
                {
                    IdTermePaiement = null;
                }
                // An empty or blank description is stored as NULL rather than as an empty string.
                if (string.IsNullOrWhiteSpace(Description))
                    Description = null;
                // A zero or negative rate is stored as NULL, so the entry is saved with no rate at
                // all.
                if (ExchangeRate != null && ExchangeRate <= 0)
                {
                    ExchangeRate = null;
                }

                using (Connexion c = new Connexion(database, address, true))
                {
                    // Il faut absolument que le select suivi de l'insert soit atomique!

                    MySqlCommand commande = c.MySqlCommande;
                    commande.Connection.Open();

                    using (MySqlTransaction transaction = commande.Connection.BeginTransaction())
                    {
                        // The row lock on the highest number makes a second caller wait here until
                        // this transaction commits. That stops two entries from reading the same
                        // maximum and getting the same number.
                        string req = "select numero from inscription_client order by numero desc limit 1 for update;"; // for update : blocage exclusif.
                        using (MySqlCommand cmdNumero = new MySqlCommand(req, commande.Connection, transaction))
                        {
                            object value = cmdNumero.ExecuteScalar();
                            // On an empty table nothing is read and Numero keeps its current
                            // value. The first entry gets 1 only if Numero is still 0 at this
                            // point.
                            if (value != null)
                                Numero = Convert.ToInt32(value);
                        }

                        Numero++; // Premier inscription_client à venir = 1. S'il n'y a pas (encore) de facture, passe directement à 1
                        // The values are positional, so their order must match the table's columns
                        // exactly. The fixed 0 and the trailing null fill two columns this method
                        // never sets.
                        req = "insert into inscription_client values(null, @num, @idCli, @idFact, @idPer, @idTerme, @idFactA, @idRec, @date, @descrip, @impactGL, @inscritGL, @exchRate, @type, 0, @idSucc,null);";

                        using (MySqlCommand cmd = new MySqlCommand(req, commande.Connection, transaction))
                        {
                            cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                            cmd.Parameters.Add("@idCli", MySqlDbType.Int32).Value = IdClient;
                            cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                            cmd.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                            cmd.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
                            cmd.Parameters.Add("@idFactA", MySqlDbType.Int32).Value = IdFactureA;
                            cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                            cmd.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
                            cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                            cmd.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToBoolean(ImpactAuGL);
                            cmd.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToBoolean(InscritAuGL);
                            cmd.Parameters.Add("@exchRate", MySqlDbType.Decimal).Value = ExchangeRate;
                            cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeInscription;
                            cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                            cmd.ExecuteNonQuery();
                            // LastInsertedId belongs to this insert on this connection. It is read
                            // before the commit, while the lock is still held.
                            IdInscriptionClient = Convert.ToInt32(cmd.LastInsertedId);
                        }
                        // The commit releases the lock on the number. If anything throws before
                        // this line, disposing the transaction rolls it back and no number is
                        // used.
                        transaction.Commit();
                    }

                    commande.Connection.Close();
                    // Clearing the parameters leaves the shared command empty for the next use.
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// The caller supplies the command and its connection, and the connection must already
            /// be open. This method starts and commits its own transaction, so the connection must
            /// not already have one active.
            /// </summary>
            public void Insert2(MySqlCommand commande, string database = null, string address = null)
            {
                if (IdFacture != null && IdFacture <= 0)
                {
                    IdFacture = null;
                }
                if (IdTermePaiement != null && IdTermePaiement <= 0)
                {
                    IdTermePaiement = null;
                }
                if (string.IsNullOrWhiteSpace(Description))
                    Description = null;
                if (ExchangeRate != null && ExchangeRate <= 0)
                {
                    ExchangeRate = null;
                }

                // From here on the numbering works as in Insert: lock the highest number, add one,
                // insert, then commit.
                using (MySqlTransaction transaction = commande.Connection.BeginTransaction())
                {
                    string req = "select numero from inscription_client order by numero desc limit 1 for update;"; // for update : blocage exclusif.
                    using (MySqlCommand cmdNumero = new MySqlCommand(req, commande.Connection, transaction))
                    {
                        object value = cmdNumero.ExecuteScalar();
                        if (value != null)
                            Numero = Convert.ToInt32(value);
                    }

                    Numero++; // Premier inscription_client à venir = 1. S'il n'y a pas (encore) de facture, passe directement à 1
                    req = "insert into inscription_client values(null, @num, @idCli, @idFact, @idPer, @idTerme, @idFactA, @idRec, @date, @descrip, @impactGL, @inscritGL, @exchRate, @type, 0, @idSucc,null);";

                    using (MySqlCommand cmd = new MySqlCommand(req, commande.Connection, transaction))
                    {
                        cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                        cmd.Parameters.Add("@idCli", MySqlDbType.Int32).Value = IdClient;
                        cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                        cmd.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                        cmd.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
                        cmd.Parameters.Add("@idFactA", MySqlDbType.Int32).Value = IdFactureA;
                        cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                        cmd.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
                        cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                        cmd.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToBoolean(ImpactAuGL);
                        cmd.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToBoolean(InscritAuGL);
                        cmd.Parameters.Add("@exchRate", MySqlDbType.Decimal).Value = ExchangeRate;
                        cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeInscription;
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                        cmd.ExecuteNonQuery();
                        IdInscriptionClient = Convert.ToInt32(cmd.LastInsertedId);
                    }
                    transaction.Commit();
                }
                commande.Parameters.Clear();
            }

            /// <summary>
            /// This variant runs inside the caller's transaction, so nothing is committed here. The
            /// lock on the highest number stays held until the caller commits or rolls back, which
            /// keeps numbering sequential across several inserts in one unit of work.
            /// </summary>
            public void Insert2AvecMySqlTransaction(MySqlCommand commande, string database = null, string address = null)
            {
                string req = "";

                if (IdFacture != null && IdFacture <= 0)
                {
                    IdFacture = null;
                }
                if (IdTermePaiement != null && IdTermePaiement <= 0)
                {
                    IdTermePaiement = null;
                }
                if (string.IsNullOrWhiteSpace(Description))
                    Description = null;
                if (ExchangeRate != null && ExchangeRate <= 0)
                {
                    ExchangeRate = null;
                }

                req = "select numero from inscription_client order by numero desc limit 1 for update;"; // for update : blocage exclusif.
                // commande.Transaction must be the transaction already open on this connection.
                // The number query and the insert both run in that transaction.
                using (MySqlCommand cmdNumero = new MySqlCommand(req, commande.Connection, commande.Transaction))
                {
                    object value = cmdNumero.ExecuteScalar();
                    if (value != null)
                        Numero = Convert.ToInt32(value);
                }

                Numero++; // Premier inscription_client à venir = 1. S'il n'y a pas (encore) de facture, passe directement à 1
                req = "insert into inscription_client values(null, @num, @idCli, @idFact, @idPer, @idTerme, @idFactA, @idRec, @date, @descrip, @impactGL, @inscritGL, @exchRate, @type, 0, @idSucc,null);";

                using (MySqlCommand cmd = new MySqlCommand(req, commande.Connection, commande.Transaction))
                {
                    cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                    cmd.Parameters.Add("@idCli", MySqlDbType.Int32).Value = IdClient;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    cmd.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                    cmd.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
                    cmd.Parameters.Add("@idFactA", MySqlDbType.Int32).Value = IdFactureA;
                    cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    cmd.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
                    cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                    cmd.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToBoolean(ImpactAuGL);
                    cmd.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToBoolean(InscritAuGL);
                    cmd.Parameters.Add("@exchRate", MySqlDbType.Decimal).Value = ExchangeRate;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeInscription;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    cmd.ExecuteNonQuery();
                    IdInscriptionClient = Convert.ToInt32(cmd.LastInsertedId);
                }
                // Only the caller's parameters are cleared. The transaction and the connection
                // stay open for the caller.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Migration keeps the Numero given by the caller. No number is read, no lock is taken
            /// and no increment is done, so the caller is responsible for unique numbers.
            /// </summary>
            public void InsertPourMigration()
            {
                if (IdFacture != null && IdFacture <= 0)
                {
                    IdFacture = null;
                }
                if (IdTermePaiement != null && IdTermePaiement <= 0)
                {
                    IdTermePaiement = null;
                }
                if (string.IsNullOrWhiteSpace(Description))
                    Description = null;
                if (ExchangeRate != null && ExchangeRate <= 0)
                {
                    ExchangeRate = null;
                }

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@num", MySqlDbType.Int32).Value = Numero;
                    commande.Parameters.Add("@idCli", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    commande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                    commande.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
                    commande.Parameters.Add("@idFactA", MySqlDbType.Int32).Value = IdFactureA;
                    commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
                    commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                    commande.Parameters.Add("@impactGL", MySqlDbType.Int16).Value = Convert.ToBoolean(ImpactAuGL);
                    commande.Parameters.Add("@inscritGL", MySqlDbType.Int16).Value = Convert.ToBoolean(InscritAuGL);
                    commande.Parameters.Add("@exchRate", MySqlDbType.Decimal).Value = ExchangeRate;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeInscription;
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    commande.CommandText = "insert into inscription_client values(null, @num, @idCli, @idFact, @idPer, @idTerme, @idFactA, @idRec, @date, @descrip, @impactGL, @inscritGL, @exchRate, @type, 0, @idSucc,null);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();

                    // LastInsertedId is kept on the command after the insert, so reading it after
                    // the connection is closed still returns this row's id.
                    IdInscriptionClient = Convert.ToInt32(commande.LastInsertedId);
                }
            }

            /// <summary>
            /// Update never changes numero, idfacture, the GL flags or the reversal state. Those
            /// change only through their own methods.
            /// </summary>
            public void Update()
            {
                if (IdFacture != null && IdFacture <= 0)
                {
                    IdFacture = null;
                }
                if (IdTermePaiement != null && IdTermePaiement <= 0)
                {
                    IdTermePaiement = null;
                }
                if (string.IsNullOrWhiteSpace(Description))
                    Description = null;
                if (ExchangeRate != null && ExchangeRate <= 0)
                {
                    ExchangeRate = null;
                }

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                    commande.Parameters.Add("@idCli", MySqlDbType.Int32).Value = IdClient;
                    commande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = IdPeriode;
                    commande.Parameters.Add("@idTerme", MySqlDbType.Int32).Value = IdTermePaiement;
                    commande.Parameters.Add("@idFactA", MySqlDbType.Int32).Value = IdFactureA;
                    commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = IdRecevable;
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
                    commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                    commande.Parameters.Add("@exchRate", MySqlDbType.Decimal).Value = ExchangeRate;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeInscription;
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    // A row whose id does not match changes nothing and raises no error.
                    commande.CommandText = "update inscription_client set idclient = @idCli, idperiode = @idPer, idterme_paiement = @idTerme, idfacture_a = @idFactA, idrecevable = @idRec, date = @date, description = @descrip, exchange_rate = @exchRate, type = @type, idsuccursale = @idSucc where idinscription_client = @idIns;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// The rate is written exactly as given. Null clears it, and zero or negative values
            /// are not turned into NULL as they are in Insert.
            /// </summary>
            public void UpdateTauxChange(decimal? taux, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                    commande.Parameters.Add("@taux", MySqlDbType.Decimal).Value = taux;
                    commande.CommandText = "update inscription_client set exchange_rate = @taux where idinscription_client = @idIns;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// This uses the caller's open connection and any transaction attached to the command.
            /// It does not commit.
            /// </summary>
            public void UpdateTauxChange2(MySqlCommand commande, decimal? taux, string database = null, string address = null)
            {
                commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                commande.Parameters.Add("@taux", MySqlDbType.Decimal).Value = taux;
                commande.CommandText = "update inscription_client set exchange_rate = @taux where idinscription_client = @idIns;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Only the type column changes. Existing detail rows keep the meaning of the old type.
            /// </summary>
            public void UpdateType(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeInscription;
                    commande.CommandText = "update inscription_client set type = @type where idinscription_client = @idIns;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// This runs on the caller's command, connection and transaction.
            /// </summary>
            public void UpdateType2(MySqlCommand commande, string database = null, string address = null)
            {
                commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeInscription;
                commande.CommandText = "update inscription_client set type = @type where idinscription_client = @idIns;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// One batch deletes the entry and then its detail rows. On its own connection there is
            /// no transaction, so if the second statement fails the parent row is already gone.
            /// </summary>
            public void Delete()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                    commande.CommandText = "delete from inscription_client where idinscription_client = @idIns; delete from inscription_client_detail where idinscription_client = @idIns;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// This runs inside whatever transaction the caller attached, so both deletes succeed
            /// or fail together only when such a transaction exists.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                commande.CommandText = "delete from inscription_client where idinscription_client = @idIns; delete from inscription_client_detail where idinscription_client = @idIns;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
            /// <summary>
            /// This removes only the child detail rows. The inscription_client row stays, for
            /// example so its detail can be rebuilt.
            /// </summary>
            public void DeleteDetail(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                    commande.CommandText = "delete from inscription_client_detail where idinscription_client = @idIns;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// This uses the caller's command and its transaction, if there is one.
            /// </summary>
            public void DeleteDetail2(MySqlCommand commande, string database = null, string address = null)
            {
                commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                commande.CommandText = "delete from inscription_client_detail where idinscription_client = @idIns;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// This only sets the flag. Writing the GL entries themselves is done elsewhere, and
            /// running it twice leaves the same state.
            /// </summary>
            public void InscrireAuGL()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                    commande.CommandText = "update inscription_client set inscrit_au_gl = 1 where idinscription_client = @idIns;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// This runs on the caller's connection so the flag is set in the same unit of work as
            /// the GL entries.
            /// </summary>
            public void InscrireAuGL(MySqlCommand commande)
            {
                commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                commande.CommandText = "update inscription_client set inscrit_au_gl = 1 where idinscription_client = @idIns;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// The reversal only sets the renverser flag. The entry and its detail rows stay in
            /// place and keep their number.
            /// </summary>
            public void RenverserInscription()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                    commande.CommandText = "update inscription_client set renverser = 1 where idinscription_client = @idIns;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// This unlinks the invoice by setting idfacture to NULL, and the row itself stays.
            /// Update cannot do this because it never writes idfacture.
            /// </summary>
            public void RemoveFacture()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = IdInscriptionClient;
                    commande.CommandText = "update inscription_client set idfacture = null where idinscription_client = @idIns;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }
        }
    }
}
