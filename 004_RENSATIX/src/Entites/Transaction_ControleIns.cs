/*
 * Stores an inspection control for a transaction line, its detail lines and its approved entries
 * as rows of three MySQL tables, using the MySqlConnector library. ControleIns is one row of
 * transactions_controle_ins, keyed by IdLigneTransaction. Detail rows in
 * transactions_controle_detail point back to it through the same line id, and Approuve rows in
 * transactions_controle_approuve point to a detail through IdDetail. Most methods build their own
 * Connexion, take its command, add parameters, open, execute, close and clear the parameters. The
 * overloads that take a MySqlCommand leave opening and closing to the caller, so several writes
 * can share one open connection. Before writing, zero ids and amounts are replaced by null on the
 * object itself, so the object reads null after the call.
 */
using System;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class ControleIns
        {
            /// <summary>
            /// Key of the control: the first column of transactions_controle_ins and the filter of
            /// every query in this class, set once by the constructor.
            /// </summary>
            public int IdLigneTransaction { get; }
            /// <summary>
            /// A value of 0 is stored as NULL: Insert and UpdateMajoration replace it with null
            /// before binding, so after either call this property reads null rather than 0.
            /// </summary>
            public Nullable<decimal> Majoration { get; set; }

            public ControleIns(int idLigneTransac)
            {
                IdLigneTransaction = idLigneTransac;
            }

            /// <summary>
            /// Opens its own connection for a single insert. The values list has no column names,
            /// so it depends on the table having the line id first and the majoration second. Exist
            /// can be called first to test whether a row with this id is already there.
            /// </summary>
            public void Insert() //Insertion d'un controle inspection
            {
                // This is a lifted comparison, and null == 0 is false, so a null value stays null.
                // For example, 0m becomes null and 2.5m is sent unchanged.
                if (Majoration == 0)
                {
                    Majoration = null;
                }

                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand commande = cnx.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    // A null Value is sent as SQL NULL for the majoration column.
                    commande.Parameters.Add("@maj", MySqlDbType.Decimal).Value = Majoration;
                    commande.CommandText = "insert into transactions_controle_ins values(@idLigneTransac, @maj);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    // Clearing leaves the command without parameters. This step is skipped if
                    // ExecuteNonQuery throws, but the using block still disposes the Connexion.
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same insert on a command supplied by the caller. Its connection must already be
            /// open, because this overload neither opens nor closes it. Clearing the parameters at
            /// the end lets the caller reuse the command for the next statement, such as the
            /// Detail.Insert(MySqlCommand) calls.
            /// </summary>
            public void Insert(MySqlCommand commande) //Insertion d'un controle inspection
            {
                if (Majoration == 0)
                {
                    Majoration = null;
                }

                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@maj", MySqlDbType.Decimal).Value = Majoration;
                commande.CommandText = "insert into transactions_controle_ins values(@idLigneTransac, @maj);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Rewrites only the majoration of the existing row for IdLigneTransaction. If no row
            /// has that id, the update affects nothing, and the affected-row count from
            /// ExecuteNonQuery is ignored.
            /// </summary>
            public void UpdateMajoration() //Modification de la majoration du controle inspection
            {
                if (Majoration == 0)
                {
                    Majoration = null;
                }

                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand commande = cnx.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@maj", MySqlDbType.Decimal).Value = Majoration;
                    commande.CommandText = "update transactions_controle_ins set majoration = @maj where idlignetransaction = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes only the control row. Detail lines with the same line id in
            /// transactions_controle_detail are not touched by this statement, so Inutilise can be
            /// used to check that none remain.
            /// </summary>
            public void Delete() //Suppression du controle inspection
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand commande = cnx.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.CommandText = "delete from transactions_controle_ins where idlignetransaction = @idLigneTransac;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns true when at least one row of transactions_controle_ins carries
            /// IdLigneTransaction.
            /// </summary>
            public bool Exist() //Vérifier si un controle inspection existe déjà
            {
                bool existe;

                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand commande = cnx.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.CommandText = "select idlignetransaction from transactions_controle_ins where idlignetransaction = @idLigneTransac;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    // HasRows is read while the reader is open, and no row is read. The connection
                    // is closed right after.
                    existe = reader.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }

                return existe;
            }

            /// <summary>
            /// Returns true when no detail line refers to this transaction line. LIMIT 1 stops at
            /// the first match, since only presence matters.
            /// </summary>
            public bool Inutilise() //Vérifie si le controle inspection n'est pas utilisé
            {
                bool inutilise;

                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand commande = cnx.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.CommandText = "select idlignetransaction from transactions_controle_detail where idlignetransaction = @idLigneTransac limit 1;"; //Les plans ne sont pas vérifier, car On peut insepcter les dossiers qui ont un plan
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    // Negated: a single matching detail row makes the control count as used, so
                    // the result is false.
                    inutilise = !reader.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }

                return inutilise;
            }

            /// <summary>
            /// One line of the control, stored in transactions_controle_detail and identified by
            /// IdDetail. IdLigneTransaction ties it to the parent ControleIns row.
            /// </summary>
            public class Detail
            {
                /// <summary>
                /// Kind of line held in TypeDeLigne, with explicit values 0, 1 and 2. No method in
                /// this class reads it or writes it to the database.
                /// </summary>
                public enum TypeLigne
                {
                    titre = 0,
                    detail = 1,
                    total = 2
                }
                /// <summary>
                /// UM, Produit, Vendant, QteOctroye, TypeDeLigne and Selectionner are filled by the
                /// full constructor or by callers. None of them is written by the insert or update
                /// statements below.
                /// </summary>
                public string UM;
                public string Produit;
                public decimal Vendant;
                public decimal QteOctroye;
                public TypeLigne TypeDeLigne;
                public bool Selectionner;

                /// <summary>
                /// Database key used by Update, the single-column updates and Delete. Insert does
                /// not send it and does not refresh it afterwards, so it keeps whatever value the
                /// constructor received.
                /// </summary>
                public int IdDetail { get; }
                public int IdLigneTransaction { get; }
                /// <summary>
                /// Position sent by Insert. It is get-only, so UpdateOrdre writes a new position
                /// without changing this property.
                /// </summary>
                public int Ordre { get; }
                public string Description { get; set; }
                public decimal Quantite { get; set; }
                public Nullable<int> IdUniteMesure { get; set; }
                public decimal Cout { get; set; }
                public Nullable<int> IdProduit { get; set; }
                public Nullable<decimal> Prix { get; set; }

                /// <summary>
                /// Minimal form with only the three keys. Other values keep their defaults until
                /// set: null strings, zero decimals and null nullable ids and price.
                /// </summary>
                public Detail(int idDetail, int idLigneTransac, int ordre)
                {
                    IdDetail = idDetail;
                    IdLigneTransaction = idLigneTransac;
                    Ordre = ordre;
                }

                /// <summary>
                /// Full form. idProduit and prix arrive as non-nullable values and go into nullable
                /// properties, so they are never null here. A 0 passed for either becomes null only
                /// when an insert or update runs.
                /// </summary>
                public Detail(int idDtl, int idLigneTransac, int ordre, string produit, string descrip, decimal qte, string um, Nullable<int> idUM, decimal cout, decimal vendant, decimal qteOct, decimal prix, int idProduit, TypeLigne type)
                {
                    IdDetail = idDtl;
                    IdLigneTransaction = idLigneTransac;
                    Ordre = ordre;
                    this.Produit = produit;
                    Description = descrip;
                    Quantite = qte;
                    UM = um;
                    IdUniteMesure = idUM;
                    Cout = cout;
                    Vendant = vendant;
                    QteOctroye = qteOct;
                    Prix = prix;
                    IdProduit = idProduit;
                    TypeDeLigne = type;
                }

                /// <summary>
                /// Zero ids and a zero price are turned into null on the object before binding, so
                /// a line without unit, product or price stores NULLs instead of 0. For example,
                /// IdProduit 0 and Prix 12.50 send NULL and 12.50.
                /// </summary>
                public void Insert() //Insertion d'un détail de controle inspection
                {
                    if (IdUniteMesure == 0)
                    {
                        IdUniteMesure = null;
                    }
                    if (IdProduit == 0)
                    {
                        IdProduit = null;
                    }
                    if (Prix == 0)
                    {
                        Prix = null;
                    }
                    using (Connexion cnx = new Connexion(true))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                        commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                        commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                        commande.Parameters.Add("@idUM", MySqlDbType.Int32).Value = IdUniteMesure;
                        commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                        commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                        commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                        // The first value is null, so the key column is not taken from IdDetail.
                        // The remaining values must follow the table's column order.
                        commande.CommandText = "insert into transactions_controle_detail values(null, @idLigneTransac, @ordre, @descrip, @qte, @idUM, @cout, @idProd, @prix);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Caller-owned command: its connection must already be open. The parameters are
                /// cleared afterwards so the same command can carry the next statement.
                /// </summary>
                public void Insert(MySqlCommand commande) //Insertion d'un détail de controle inspection
                {
                    if (IdUniteMesure == 0)
                    {
                        IdUniteMesure = null;
                    }
                    if (IdProduit == 0)
                    {
                        IdProduit = null;
                    }
                    if (Prix == 0)
                    {
                        Prix = null;
                    }

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = Ordre;
                    commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                    commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                    commande.Parameters.Add("@idUM", MySqlDbType.Int32).Value = IdUniteMesure;
                    commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                    commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                    commande.CommandText = "insert into transactions_controle_detail values(null, @idLigneTransac, @ordre, @descrip, @qte, @idUM, @cout, @idProd, @prix);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Rewrites every stored column except the order, keyed by IdDetail. Because
                /// idlignetransaction is also set, this can move the line to another transaction
                /// line. Zero unit, product and price become null, as in Insert.
                /// </summary>
                public void Update() //Modification d'un détail de controle inspection
                {
                    if (IdUniteMesure == 0)
                    {
                        IdUniteMesure = null;
                    }
                    if (IdProduit == 0)
                    {
                        IdProduit = null;
                    }
                    if (Prix == 0)
                    {
                        Prix = null;
                    }
                    using (Connexion cnx = new Connexion(true))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                        commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                        commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                        commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                        commande.Parameters.Add("@idUM", MySqlDbType.Int32).Value = IdUniteMesure;
                        commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                        commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = IdProduit;
                        commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                        commande.CommandText = "update transactions_controle_detail set idlignetransaction = @idLigneTransac, description = @descrip, quantite = @qte, idunite_mesure = @idUM, cout = @cout, idproduit = @idProd, prix = @prix where idtransactions_controle_detail = @idDtl;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Sends Description as it is. Unlike Update, nothing is normalised here, so an
                /// empty string is stored as an empty string and a null is sent as NULL.
                /// </summary>
                public void UpdateDescription() //Modification de la description d'un détail de controle inspection
                {
                    using (Connexion cnx = new Connexion(true))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                        commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                        commande.CommandText = "update transactions_controle_detail set description = @descrip where idtransactions_controle_detail = @idDtl;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Writes Quantite only, keyed by IdDetail. A zero quantity is stored as 0, not as
                /// null.
                /// </summary>
                public void UpdateQte() //Modification de la quantité d'un détail de controle inspection
                {
                    using (Connexion cnx = new Connexion(true))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                        commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                        commande.CommandText = "update transactions_controle_detail set quantite = @qte where idtransactions_controle_detail = @idDtl;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Writes Cout only, keyed by IdDetail, with no zero-to-null step.
                /// </summary>
                public void UpdateCout() //Modification du cout d'un détail de controle inspection
                {
                    using (Connexion cnx = new Connexion(true))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                        commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                        commande.CommandText = "update transactions_controle_detail set cout = @cout where idtransactions_controle_detail = @idDtl;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Only the price column changes. A 0 first becomes null, as in Insert and Update,
                /// so a price can be cleared by setting Prix to either 0 or null.
                /// </summary>
                public void UpdatePrix() //Modification du prix d'un détail de controle inspection
                {
                    if (Prix == 0)
                    {
                        Prix = null;
                    }
                    using (Connexion cnx = new Connexion(true))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                        commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                        commande.CommandText = "update transactions_controle_detail set prix = @prix where idtransactions_controle_detail = @idDtl;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Same price update on a command supplied by the caller, whose connection must
                /// already be open. This lets several lines be repriced over one connection.
                /// </summary>
                public void UpdatePrix(MySqlCommand commande) //Modification du prix d'un détail de controle inspection
                {
                    if (Prix == 0)
                    {
                        Prix = null;
                    }

                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                    commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                    commande.CommandText = "update transactions_controle_detail set prix = @prix where idtransactions_controle_detail = @idDtl;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// The new position comes from the argument, not from Ordre. Ordre keeps its old
                /// value on this object after the call.
                /// </summary>
                public void UpdateOrdre(int ordre) //Modification du ordre d'énumération d'un détail de controle inspection
                {
                    using (Connexion cnx = new Connexion(true))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = ordre;
                        commande.CommandText = "update transactions_controle_detail set ordre = @ordre where idtransactions_controle_detail = @idDtl;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Deletes by IdDetail only. The parameter has a different name here than in the
                /// other methods, but it carries the same key.
                /// </summary>
                public void Delete() //Suppression d'un détail de controle inspection
                {
                    using (Connexion cnx = new Connexion(true))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@idDetail", MySqlDbType.Int32).Value = IdDetail;
                        commande.CommandText = "delete from transactions_controle_detail where idtransactions_controle_detail = @idDetail;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
            }
            public partial class Approuve
            {
                /// <summary>
                /// IdLigneTransaction and the public fields down to TypeDeLigne are filled by the
                /// full constructor for callers to use. Neither Insert nor Update writes any of
                /// them.
                /// </summary>
                public int IdLigneTransaction;
                public string FournisseurService;
                public string Description;
                public string UM;
                public string NumeroCommandeFS;
                public string RBQ;
                public decimal Balance;
                public DateTime DebutTravaux;
                public DateTime FinTravaux;
                public ControleIns.Approuve.TypeLigne TypeDeLigne;

                /// <summary>
                /// Key of the approved row, get-only and set by the constructors. Update uses it as
                /// its filter, and Insert does not send it.
                /// </summary>
                public int IdApprouve { get; }
                /// <summary>
                /// Detail line this approval belongs to, written to idtransactions_controle_detail
                /// by both Insert and Update.
                /// </summary>
                public int IdDetail { get; set; }
                public int IdFs { get; set; }
                public DateTime Date { get; set; }
                public decimal Quantite { get; set; }
                public Nullable<int> IdUniteMesure { get; set; }
                public decimal Heures { get; set; }
                public decimal Prix { get; set; }
                public string Commentaire { get; set; }
                /// <summary>
                /// Get-only and set only by the constructors. Insert writes null in its column, and
                /// Update leaves that column alone.
                /// </summary>
                public Nullable<int> IdCommandePoseur { get; } //Pour le traceur

                /// <summary>
                /// Minimal form with the key and the optional order reference. Every other value
                /// keeps its default until set.
                /// </summary>
                public Approuve(int idApprouve, Nullable<int> idCommandePoseur)
                {
                    IdApprouve = idApprouve;
                    IdCommandePoseur = idCommandePoseur;
                }

                /// <summary>
                /// Full form that also carries display data. idCommPoseur is a plain int here, so
                /// IdCommandePoseur is never null when this constructor is used.
                /// </summary>
                public Approuve(int idApp, int idDtl, string fs, string descrip, DateTime date, decimal qte, string um, decimal heures, decimal prix, decimal balance, string comment, int idFs, Nullable<int> idUM, int idCommPoseur, int idLigneTransac, string noCommFS, DateTime debut, DateTime fin, string rbq, ControleIns.Approuve.TypeLigne type)
                {
                    IdApprouve = idApp;
                    IdDetail = idDtl;
                    FournisseurService = fs;
                    Description = descrip;
                    Date = date;
                    Quantite = qte;
                    UM = um;
                    Heures = heures;
                    Prix = prix;
                    Balance = balance;
                    Commentaire = comment;
                    IdFs = idFs;
                    IdUniteMesure = idUM;
                    IdCommandePoseur = idCommPoseur;
                    IdLigneTransaction = idLigneTransac;
                    NumeroCommandeFS = noCommFS;
                    DebutTravaux = debut;
                    FinTravaux = fin;
                    RBQ = rbq;
                    TypeDeLigne = type;
                }

                /// <summary>
                /// Inserts a new approved entry. A unit id of 0 and a blank comment first become
                /// null on the object. For example, a Commentaire of two spaces is stored as NULL,
                /// and so is an IdUniteMesure of 0.
                /// </summary>
                public void Insert() //Insertion d'approuvé de controle inspection
                {
                    if (IdUniteMesure == 0)
                    {
                        IdUniteMesure = null;
                    }
                    if (string.IsNullOrWhiteSpace(Commentaire))
                    {
                        Commentaire = null;
                    }
                    using (Connexion cnx = new Connexion(true))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                        commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = IdFs;
                        commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
                        commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                        commande.Parameters.Add("@idUM", MySqlDbType.Int32).Value = IdUniteMesure;
                        commande.Parameters.Add("@hrs", MySqlDbType.Decimal).Value = Heures;
                        commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                        commande.Parameters.Add("@comment", MySqlDbType.String).Value = Commentaire;
                        // Values follow the table's column order: null for the first column, and a
                        // final null for the column that Update never sets.
                        commande.CommandText = "insert into transactions_controle_approuve values(null, @idDtl, @idFs, @date, @qte, @idUM, @hrs, @prix, @comment, null);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Rewrites every column but the last, keyed by IdApprouve. Prix is a non-nullable
                /// decimal here, so unlike in Detail a zero price is stored as 0, not null.
                /// </summary>
                public void Update() //Modification d'approuvé de controle inspection
                {
                    if (IdUniteMesure == 0)
                    {
                        IdUniteMesure = null;
                    }
                    if (string.IsNullOrWhiteSpace(Commentaire))
                    {
                        Commentaire = null;
                    }
                    using (Connexion cnx = new Connexion(true))
                    {
                        MySqlCommand commande = cnx.MySqlCommande;
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdApprouve;
                        commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                        commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = IdFs;
                        commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
                        commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                        commande.Parameters.Add("@idUM", MySqlDbType.Int32).Value = IdUniteMesure;
                        commande.Parameters.Add("@hrs", MySqlDbType.Decimal).Value = Heures;
                        commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                        commande.Parameters.Add("@comment", MySqlDbType.String).Value = Commentaire;
                        commande.CommandText = "update transactions_controle_approuve set idtransactions_controle_detail = @idDtl, idfournisseur_service = @idFs, date = @date, quantite = @qte, idunite_mesure = @idUM, heures = @hrs, prix = @prix, commentaire = @comment where idtransactions_controle_approuve = @id;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
            }
        }
    }
}
