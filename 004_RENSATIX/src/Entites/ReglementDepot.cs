/*
 * Records a deposit settlement in transactions_reglement_depot, linking a payment, transaction,
 * client, receivable, period and date with two general-ledger flags. Its nested Detail rows,
 * stored in transactions_reglement_depot_detail, hold per-account amounts marked as debit or
 * credit. Insert reads the generated key back into IdReglementDepot. A Detail takes that key
 * through its constructor, so the parent must be inserted before its details are built. Every
 * overload that takes a MySqlCommand expects the caller to have opened the connection, while the
 * others open and close their own.
 */
using RENSATIX.Comptabilite;
using System;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class ReglementDepot
        {
            /// <summary>
            /// The only settable property, so that Insert can store the database-generated key. All
            /// the others are fixed by the constructor.
            /// </summary>
            public int IdReglementDepot { get; set; }
            public int IdPaiement { get; }
            public int IdTransaction { get; }
            public int IdClient { get; }
            public int IdRecevable { get; }
            public int IdPeriode { get; }
            public DateTime Date { get; }
            public bool ImpactAuGL { get; }
            /// <summary>
            /// Get-only, so InscrireAuGL cannot update it. After that call, the object still shows
            /// the value it was constructed with, even though the row now has inscrit_au_gl = 1.
            /// </summary>
            public bool InscritAuGL { get; }
            public int IdPaiementDetail { get; }

            public ReglementDepot(int idReglement, int idPmt, int idTransac, int idClient, int idRec, int idPer, DateTime date, bool impactGL, bool inscritGL, int idPmtDtl)
            {
                IdReglementDepot = idReglement;
                IdPaiement = idPmt;
                IdTransaction = idTransac;
                IdClient = idClient;
                IdRecevable = idRec;
                IdPeriode = idPer;
                Date = date;
                ImpactAuGL = impactGL;
                InscritAuGL = inscritGL;
                IdPaiementDetail = idPmtDtl;
            }

            /// <summary>
            /// Opens its own Connexion built from database and address, inserts the row and stores
            /// the new key in IdReglementDepot.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (var cnn = new Connexion(database, address, true))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = IdTransaction;
                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                    cmd.Parameters.Add("@idRec", MySqlConnector.MySqlDbType.Int32).Value = IdRecevable;
                    cmd.Parameters.Add("@idPer", MySqlConnector.MySqlDbType.Int32).Value = IdPeriode;
                    cmd.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = Date;
                    // Convert.ToInt16 turns true into 1 and false into 0 for the small-integer
                    // flag columns.
                    cmd.Parameters.Add("@impactGL", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(ImpactAuGL);
                    cmd.Parameters.Add("@inscritGL", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(InscritAuGL);
                    cmd.Parameters.Add("@idPmtDtl", MySqlConnector.MySqlDbType.Int32).Value = IdPaiementDetail;

                    // Positional values: null lets the database assign the key, and the order must
                    // match the table's columns.
                    cmd.CommandText = "insert into transactions_reglement_depot values(null, @idPmt, @idTransac, @idClient, @idRec, @idPer, @date, @impactGL, @inscritGL, @idPmtDtl);";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    // LastInsertedId belongs to the insert just run. Convert.ToInt32 throws an
                    // OverflowException if the key exceeds the int range.
                    IdReglementDepot = Convert.ToInt32(cmd.LastInsertedId);
                }
            }

            /// <summary>
            /// Same insert on the caller's open command, which lets the settlement and its details
            /// share one connection. The new key is read from that command before any later
            /// statement replaces it.
            /// </summary>
            public void Insert(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = IdPaiement;
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = IdClient;
                commande.Parameters.Add("@idRec", MySqlConnector.MySqlDbType.Int32).Value = IdRecevable;
                commande.Parameters.Add("@idPer", MySqlConnector.MySqlDbType.Int32).Value = IdPeriode;
                commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = Date;
                commande.Parameters.Add("@impactGL", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(ImpactAuGL);
                commande.Parameters.Add("@inscritGL", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(InscritAuGL);
                commande.Parameters.Add("@idPmtDtl", MySqlConnector.MySqlDbType.Int32).Value = IdPaiementDetail;

                commande.CommandText = "insert into transactions_reglement_depot values(null, @idPmt, @idTransac, @idClient, @idRec, @idPer, @date, @impactGL, @inscritGL, @idPmtDtl);";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();

                IdReglementDepot = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Sets inscrit_au_gl to 1 for the row keyed by IdReglementDepot, so the object must
            /// already hold its stored id. Only the database changes, because the InscritAuGL
            /// property cannot be set.
            /// </summary>
            public void InscrireAuGL()
            {
                using (var cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@idReg", MySqlConnector.MySqlDbType.Int32).Value = IdReglementDepot;
                    cmd.CommandText = "update transactions_reglement_depot set inscrit_au_gl = 1 where idtransactions_reglement_depot = @idReg;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same update on the caller's open command. Parameters are cleared afterwards so the
            /// command can run the next statement.
            /// </summary>
            public void InscrireAuGL(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idReg", MySqlConnector.MySqlDbType.Int32).Value = IdReglementDepot;
                commande.CommandText = "update transactions_reglement_depot set inscrit_au_gl = 1 where idtransactions_reglement_depot = @idReg;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Moves the row to a new date and period in one statement. date.Date drops the time of
            /// day before it is sent. The object's Date and IdPeriode are get-only and keep their
            /// old values. This overload uses System.Data.DbType for its parameters where the
            /// others use MySqlDbType.
            /// </summary>
            public void UpdateDate(MySqlConnector.MySqlCommand commande, DateTime date, int idPeriode)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = IdReglementDepot;
                commande.Parameters.Add("@date", DbType.Date).Value = date.Date;
                commande.Parameters.Add("@idPer", DbType.Int32).Value = idPeriode;

                commande.CommandText = "update transactions_reglement_depot set date = @date, idperiode = @idPer where idtransactions_reglement_depot = @id;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            public partial class Detail
            {
                /// <summary>
                /// Not written by either Insert, because the insert passes null for the key. It
                /// only reflects what the constructor received.
                /// </summary>
                public int IdDetail { get; }
                public int IdReglementDepot { get; }
                public int IdCompte { get; }
                public int Ordre { get; }
                /// <summary>
                /// Assigned only by the constructor and SetMontant. SetMontant is what applies the
                /// sign convention; the constructor stores the value as given.
                /// </summary>
                private decimal montant;
                public Comptabilite.EcritureComptable.Detail.DebitCredit EcritureDebitCredit { get; }

                public Detail(int idDtl, int idReglement, int idCompte, int ordre, decimal mtn, Comptabilite.EcritureComptable.Detail.DebitCredit dbtcdt)
                {
                    IdDetail = idDtl;
                    IdReglementDepot = idReglement;
                    IdCompte = idCompte;
                    Ordre = ordre;
                    montant = mtn;
                    EcritureDebitCredit = dbtcdt;
                }

                public void Insert(string database = null, string address = null)
                {
                    using (var cnn = new Connexion(database, address, true))
                    {
                        var cmd = cnn.MySqlCommande;

                        cmd.Parameters.Add("@idReglement", MySqlConnector.MySqlDbType.Int32).Value = IdReglementDepot;
                        cmd.Parameters.Add("@idCompte", MySqlConnector.MySqlDbType.Int32).Value = IdCompte;
                        cmd.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int32).Value = Ordre;
                        cmd.Parameters.Add("@mtn", MySqlConnector.MySqlDbType.Decimal).Value = montant;
                        // The DebitCredit enum is stored as its int ordinal in a small-integer
                        // column, so reordering that enum changes what existing rows mean.
                        cmd.Parameters.Add("@dbtcdt", MySqlConnector.MySqlDbType.Int16).Value = (int)EcritureDebitCredit;

                        cmd.CommandText = "insert into transactions_reglement_depot_detail values(null, @idReglement, @idCompte, @ordre, @mtn, @dbtcdt);";

                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();

                        cmd.Parameters.Clear();
                    }
                }

                public void Insert(MySqlConnector.MySqlCommand commande)
                {
                    commande.Parameters.Add("@idReglement", MySqlConnector.MySqlDbType.Int32).Value = IdReglementDepot;
                    commande.Parameters.Add("@idCompte", MySqlConnector.MySqlDbType.Int32).Value = IdCompte;
                    commande.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int32).Value = Ordre;
                    commande.Parameters.Add("@mtn", MySqlConnector.MySqlDbType.Decimal).Value = montant;
                    commande.Parameters.Add("@dbtcdt", MySqlConnector.MySqlDbType.Int16).Value = (int)EcritureDebitCredit;

                    commande.CommandText = "insert into transactions_reglement_depot_detail values(null, @idReglement, @idCompte, @ordre, @mtn, @dbtcdt);";
                    commande.ExecuteNonQuery();

                    commande.Parameters.Clear();
                }

                /// <summary>
                /// The sign of the stored amount follows the side and the account category. On a
                /// debit, actif and depenses accounts get the absolute value, and every other
                /// category gets a non-positive value. On a credit, capitaux, passif and revenus
                /// accounts get the absolute value, and the others get a non-positive value. For
                /// example, a debit of 100 on a revenus account stores -100, and a debit of -40 on
                /// an actif account stores 40. Zero stays 0. A DebitCredit value other than debit
                /// or credit leaves montant unchanged.
                /// </summary>
                public void SetMontant(decimal mtn, Comptabilite.EcritureComptable.Detail.DebitCredit debitcredit, CompteGL.Categorie categorie)
                {
                    if(debitcredit == Comptabilite.EcritureComptable.Detail.DebitCredit.debit)
                    {
                        if (categorie == CompteGL.Categorie.actif || categorie == CompteGL.Categorie.depenses)
                            montant = Math.Abs(mtn);
                        else
                        {
                            // A positive amount is negated and a zero or negative amount is kept,
                            // so the result is never positive. The credit branch below applies the
                            // same rule.
                            if (mtn > 0)
                                montant = mtn * -1;
                            else
                                montant = mtn;
                        }
                    }
                    else if(debitcredit == Comptabilite.EcritureComptable.Detail.DebitCredit.credit)
                    {
                        if(categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif || categorie == CompteGL.Categorie.revenus)
                            montant = Math.Abs(mtn);
                        else
                        {
                            if (mtn > 0)
                                montant = mtn * -1;
                            else
                                montant = mtn;
                        }
                    }
                }
            }

            /// <summary>
            /// Adds DatePaiement to a settlement. The constructor only forwards its arguments to
            /// the base class, so DatePaiement stays default(DateTime) until a caller sets it.
            /// </summary>
            public class VM : ReglementDepot
            {
                public DateTime DatePaiement;

                public VM(int idReglement, int idPmt, int idTransac, int idClient, int idRec, int idPer, DateTime date, bool impactGL, bool inscritGL, int idPmtDtl) : base(idReglement, idPmt, idTransac, idClient, idRec, idPer, date, impactGL, inscritGL, idPmtDtl)
                {
                }
            }
        }
    }
}
