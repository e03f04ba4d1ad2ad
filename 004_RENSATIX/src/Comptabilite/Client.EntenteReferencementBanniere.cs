/*
 * Persists a client's referral agreement, its per-category and per-product rates, the suppliers
 * excluded from synchronisation and the history of banner assignments. Each object writes its own
 * properties to one MySQL table through parameterised commands. There are two calling styles.
 * Overloads taking database and address create a Connexion of their own, then open and close its
 * connection around a single statement. Overloads taking a MySqlCommand run on a command whose
 * connection the caller has already opened, so several writes can share it. Every method clears
 * the command's parameters after a successful run, and the banner history methods also rewrite the
 * banner stamped on the client's transactions over a date range.
 */
using Dapper;
using MySqlConnector;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        /// <summary>
        /// Members are numbered from 0 in declaration order, so particulier is 0 and compagnie is
        /// 1; the two enums below follow the same rule, giving courriel 0, fax 1 and papier 2.
        /// </summary>
        public enum TypeClient { particulier, compagnie }
        public enum TypeDeFacturation { centraliser, directe }
        public enum EnvoieEtatDeCompte { courriel, fax, papier }

        public partial class CatalogueFournisseur
        {
            public partial class CategorieIndisponible
            {
                /// <summary>
                /// Reports whether the client has a row marking the category unavailable; only the
                /// presence of a row counts, not its content. The method neither opens nor closes
                /// the connection, so the caller's command must already have an open one.
                /// </summary>
                public static bool Existe(MySqlCommand commande, int idclient, int idcategorie)
                {
                    // Parameters are added to the caller's command and removed again at the end,
                    // so a successful call hands the command back with no parameters, ready for
                    // the next statement.
                    _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
                    _ = commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idcategorie;

                    commande.CommandText = @"select idclient from client_s_catalogue_fournisseur_categorie_indisponible where idclient = @idClient and idcategorie = @idCat;";

                    MySqlDataReader read = commande.ExecuteReader();

                    // HasRows is read before the reader is disposed, since the reader cannot be
                    // queried once it is closed.
                    bool existe = read.HasRows;

                    // The reader is disposed before returning because a connection with an open
                    // reader cannot run the caller's next command.
                    read.Dispose();
                    commande.Parameters.Clear();

                    return existe;
                }
            }
        }

        /// <summary>
        /// Marks a supplier as not synchronised for a client. The stored row holds the client, the
        /// supplier and the ExcluParSiegeSocial flag. Insert and Delete run on the caller's command
        /// and need its connection already open.
        /// </summary>
        public class FournisseurNonSynchronise
        {
            public int IdClient { get; set; }
            public int IdFournisseur { get; set; }
            public bool ExcluParSiegeSocial { get; set; }

            public FournisseurNonSynchronise(int idclient, int idfourn, bool excluParSiegeSocial)
            {
                IdClient = idclient;
                IdFournisseur = idfourn;
                ExcluParSiegeSocial = excluParSiegeSocial;
            }
            /// <summary>
            /// This constructor leaves both ids at 0; they must be set before Insert or Delete, or
            /// the statements target client 0 and supplier 0.
            /// </summary>
            public FournisseurNonSynchronise() { }

            /// <summary>
            /// None of these properties is read by Insert or Delete; only IdClient, IdFournisseur
            /// and ExcluParSiegeSocial reach the table.
            /// </summary>
            public string NumeroFournisseur { get; set; }
            public string NomFournisseur { get; set; }
            public bool NePasSynchroniser { get; set; }
            public bool NePasSynchroniserDefault { get; set; }
            public string VotreFournisseur { get; set; }
            public bool ValeurReferencement { get; set; }
            public bool EntentePrixConfiguree { get; set; }
            public string NumeroFournisseurMarchand { get; set; }

            public void Insert(MySqlCommand commande)
            {
                _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                _ = commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                // The bool flag goes into an Int16-typed parameter.
                _ = commande.Parameters.Add("@excluParSiegeSocial", MySqlDbType.Int16).Value = ExcluParSiegeSocial;

                // The insert names no columns, so the table's columns must be client, supplier and
                // flag in that order.
                commande.CommandText = "insert into client_s_fournisseur_non_synchronise values(@idClient, @idFourn,@excluParSiegeSocial);";
                _ = commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void Delete(MySqlCommand commande)
            {
                _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                _ = commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;

                // The delete keys on client and supplier only. The flag plays no part, and every
                // matching row is removed.
                commande.CommandText = "delete from client_s_fournisseur_non_synchronise where idclient = @idClient and idfournisseur = @idFourn";
                _ = commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Holds a client's referral agreement: a start date, an optional end date, whether the
        /// rebate is applied on the invoice, and the referral and rebate amounts. Insert, Update
        /// and Delete each create their own Connexion from the optional database and address and
        /// run one statement on it.
        /// </summary>
        public class EntenteReferencement
        {
            public int IdClient { get; set; }
            public DateTime DateDebut { get; set; }
            public DateTime? DateFin { get; set; }
            public bool RistourneSurFacture { get; set; }
            public decimal Referencement { get; set; }
            public decimal Ristourne { get; set; }

            public EntenteReferencement(int idclient, DateTime datedebut, DateTime? datefin, bool ristourne_facture, decimal referencement, decimal ristourne)
            {
                IdClient = idclient;
                DateDebut = datedebut;
                DateFin = datefin;
                RistourneSurFacture = ristourne_facture;
                Referencement = referencement;
                Ristourne = ristourne;
            }

            public void Insert(string database = null, string address = null)
            {
                // The first day of DateTime, the type's default value, counts as no end date. A
                // DateFin on that day, whatever its time, is set to null before it is bound, and
                // the property keeps null afterwards.
                if (DateFin != null && DateFin.Value.Date == new DateTime(1, 1, 1).Date) DateFin = null;
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand commande = cnn.MySqlCommande;

                    _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    _ = commande.Parameters.Add("@datedebut", MySqlDbType.DateTime).Value = DateDebut;
                    _ = commande.Parameters.Add("@datefin", MySqlDbType.DateTime).Value = DateFin;
                    // Convert.ToInt16 turns true into 1 and false into 0 for the Int16 column.
                    _ = commande.Parameters.Add("@ristourneSurFact", MySqlDbType.Int16).Value = Convert.ToInt16(RistourneSurFacture);
                    _ = commande.Parameters.Add("@referencement", MySqlDbType.Decimal).Value = Referencement;
                    _ = commande.Parameters.Add("@ristourne", MySqlDbType.Decimal).Value = Ristourne;

                    // Values are positional, so the table's columns must run client, start, end,
                    // on-invoice flag, referral, rebate.
                    commande.CommandText = "insert into client_s_entente_referencement values(@idClient,@datedebut,@datefin,@ristourneSurFact,@referencement,@ristourne);";
                    // The connection is opened only once text and parameters are set, and closed
                    // right after. The using block disposes the Connexion whether or not the
                    // statement throws.
                    commande.Connection.Open();
                    _ = commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            public void Update(string database = null, string address = null)
            {
                // Applies the same end-date rule as Insert, so an agreement stores the same end
                // value whether it is inserted or updated.
                if (DateFin != null && DateFin.Value.Date == new DateTime(1, 1, 1).Date) DateFin = null;
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand commande = cnn.MySqlCommande;

                    _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    _ = commande.Parameters.Add("@datedebut", MySqlDbType.DateTime).Value = DateDebut;
                    _ = commande.Parameters.Add("@datefin", MySqlDbType.DateTime).Value = DateFin;
                    _ = commande.Parameters.Add("@ristourneSurFact", MySqlDbType.Int16).Value = Convert.ToInt16(RistourneSurFacture);
                    _ = commande.Parameters.Add("@referencement", MySqlDbType.Decimal).Value = Referencement;
                    _ = commande.Parameters.Add("@ristourne", MySqlDbType.Decimal).Value = Ristourne;

                    // Only idclient selects the row, so every agreement row of the client is
                    // rewritten, including its start date.
                    commande.CommandText = @"update client_s_entente_referencement set date_debut = @datedebut,date_fin = @datefin, ristourne_facture = @ristourneSurFact, referencement = @referencement, ristourne = @ristourne where idclient = @idClient;";
                    commande.Connection.Open();
                    _ = commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            public void Delete(string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand commande = cnn.MySqlCommande;

                    _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    // Removes all of the client's agreement rows. Category and product rates live
                    // in their own tables and are not touched here.
                    commande.CommandText = @"delete from client_s_entente_referencement where idclient = @idClient;";
                    commande.Connection.Open();
                    _ = commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Holds the rebate and referral rates of one category within a client's agreement,
            /// keyed by client and category. Each operation has two overloads. One creates its own
            /// Connexion for a single statement. The other runs on a caller's command whose
            /// connection is already open, so many rows can be written over the same connection.
            /// </summary>
            public class EntenteCategorie
            {
                /// <summary>
                /// No method of this class sends these public fields to the database; only the four
                /// properties below are stored.
                /// </summary>
                public string Numero, DescriptionFr, DescriptionAn;
                public bool Selectionner;

                public int IdClient { get; set; }
                public int IdCategorie { get; set; }
                public decimal Ristourne { get; set; }
                public decimal Referencement { get; set; }

                public EntenteCategorie(int idclient, int idCat, decimal ristourne, decimal referencement)
                {
                    IdClient = idclient;
                    IdCategorie = idCat;
                    Ristourne = ristourne;
                    Referencement = referencement;
                }

                public void Insert(string database = null, string address = null)
                {
                    using (Connexion cnn = new Connexion(database, address))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;

                        _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                        _ = commande.Parameters.Add("@idCategorie", MySqlDbType.Int32).Value = IdCategorie;
                        _ = commande.Parameters.Add("@ristourne", MySqlDbType.Decimal).Value = Ristourne;
                        _ = commande.Parameters.Add("@referencement", MySqlDbType.Decimal).Value = Referencement;

                        // The insert lists no columns, so the table must hold client, category,
                        // rebate and referral in that order, the same order as the constructor's
                        // last two arguments.
                        commande.CommandText = @"insert into client_s_entente_referencement_categorie values(@idClient, @idCategorie,@ristourne,@referencement); ";
                        commande.Connection.Open();
                        _ = commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// This overload neither opens nor closes the connection, so the caller's command
                /// must already have an open one and the caller decides when it closes.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    _ = commande.Parameters.Add("@idCategorie", MySqlDbType.Int32).Value = IdCategorie;
                    _ = commande.Parameters.Add("@ristourne", MySqlDbType.Decimal).Value = Ristourne;
                    _ = commande.Parameters.Add("@referencement", MySqlDbType.Decimal).Value = Referencement;

                    commande.CommandText = @"insert into client_s_entente_referencement_categorie values(@idClient, @idCategorie,@ristourne,@referencement);";
                    _ = commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }


                public void Update(string database = null, string address = null)
                {
                    using (Connexion cnn = new Connexion(database, address))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;

                        _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                        _ = commande.Parameters.Add("@idCategorie", MySqlDbType.Int32).Value = IdCategorie;
                        _ = commande.Parameters.Add("@ristourne", MySqlDbType.Decimal).Value = Ristourne;
                        _ = commande.Parameters.Add("@referencement", MySqlDbType.Decimal).Value = Referencement;

                        // Client and category appear only in the where clause. Changing
                        // IdCategorie on the object makes this statement update a different row
                        // rather than move the current one.
                        commande.CommandText = @"update client_s_entente_referencement_categorie set ristourne = @ristourne, referencement = @referencement where idclient = @idClient and idcategorie = @idCategorie;";
                        commande.Connection.Open();
                        _ = commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Runs the same update as the overload above, on the caller's open command,
                /// leaving the connection as it found it.
                /// </summary>
                public void Update(MySqlCommand commande)
                {
                    _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    _ = commande.Parameters.Add("@idCategorie", MySqlDbType.Int32).Value = IdCategorie;
                    _ = commande.Parameters.Add("@ristourne", MySqlDbType.Decimal).Value = Ristourne;
                    _ = commande.Parameters.Add("@referencement", MySqlDbType.Decimal).Value = Referencement;

                    commande.CommandText = @"update client_s_entente_referencement_categorie set ristourne = @ristourne, referencement = @referencement where idclient = @idClient and idcategorie = @idCategorie;";
                    _ = commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                public void Delete(string database = null, string address = null)
                {
                    using (Connexion cnn = new Connexion(database, address))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;

                        _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                        _ = commande.Parameters.Add("@idCategorie", MySqlDbType.Int32).Value = IdCategorie;

                        // Removes only the row for this client and category; the client's
                        // agreement and other category rows stay.
                        commande.CommandText = @"delete from client_s_entente_referencement_categorie where idclient = @idClient and idcategorie = @idCategorie;";
                        commande.Connection.Open();
                        _ = commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Runs the same delete on the caller's open command; the connection stays open for
                /// the caller's next statement.
                /// </summary>
                public void Delete(MySqlCommand commande)
                {
                    _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    _ = commande.Parameters.Add("@idCategorie", MySqlDbType.Int32).Value = IdCategorie;

                    commande.CommandText = @"delete from client_s_entente_referencement_categorie where idclient = @idClient and idcategorie = @idCategorie;";
                    _ = commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Follows the same pattern as EntenteCategorie but is keyed by client and product and
            /// uses its own table. Each operation has one overload with its own Connexion and one
            /// on a caller's open command.
            /// </summary>
            public class EntenteProduit
            {
                /// <summary>
                /// The persistence methods never send these public fields to the database; only
                /// IdClient, IdProduit, Ristourne and Referencement are stored.
                /// </summary>
                public string Numero, DescriptionFr, DescriptionAn, CodeCategorie, CategorieFr, CategorieAn;
                public decimal PrixRegulier, Cout;
                public bool Selectionner;

                public int IdClient { get; set; }
                public int IdProduit { get; set; }
                public decimal Ristourne { get; set; }
                public decimal Referencement { get; set; }

                public EntenteProduit(int idclient, int idproduit, decimal ristourne, decimal referencement)
                {
                    IdClient = idclient;
                    IdProduit = idproduit;
                    Ristourne = ristourne;
                    Referencement = referencement;
                }

                public void Insert(string database = null, string address = null)
                {
                    using (Connexion cnn = new Connexion(database, address))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;

                        _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                        _ = commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = IdProduit;
                        _ = commande.Parameters.Add("@ristourne", MySqlDbType.Decimal).Value = Ristourne;
                        _ = commande.Parameters.Add("@referencement", MySqlDbType.Decimal).Value = Referencement;

                        // The insert is positional, so the table's columns must be client,
                        // product, rebate and referral in that order.
                        commande.CommandText = "insert into client_s_entente_referencement_produit values(@idClient, @idProduit, @ristourne, @referencement);";
                        commande.Connection.Open();
                        _ = commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// This overload neither opens nor closes the connection, so the caller's command
                /// must already have an open one.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    _ = commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = IdProduit;
                    _ = commande.Parameters.Add("@ristourne", MySqlDbType.Decimal).Value = Ristourne;
                    _ = commande.Parameters.Add("@referencement", MySqlDbType.Decimal).Value = Referencement;

                    commande.CommandText = "insert into client_s_entente_referencement_produit values(@idClient, @idProduit, @ristourne, @referencement);";
                    _ = commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                public void Update(string database = null, string address = null)
                {
                    using (Connexion cnn = new Connexion(database, address))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;

                        _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                        _ = commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = IdProduit;
                        _ = commande.Parameters.Add("@ristourne", MySqlDbType.Decimal).Value = Ristourne;
                        _ = commande.Parameters.Add("@referencement", MySqlDbType.Decimal).Value = Referencement;

                        // Client and product appear only in the where clause. Changing IdProduit
                        // on the object makes this statement update another product's row.
                        commande.CommandText = "update client_s_entente_referencement_produit set ristourne = @ristourne, referencement = @referencement where idclient = @idClient and idproduit = @idProduit;";
                        commande.Connection.Open();
                        _ = commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Runs the same update as the overload above, on the caller's open command.
                /// </summary>
                public void Update(MySqlCommand commande)
                {
                    _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    _ = commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = IdProduit;
                    _ = commande.Parameters.Add("@ristourne", MySqlDbType.Decimal).Value = Ristourne;
                    _ = commande.Parameters.Add("@referencement", MySqlDbType.Decimal).Value = Referencement;

                    commande.CommandText = "update client_s_entente_referencement_produit set ristourne = @ristourne, referencement = @referencement where idclient = @idClient and idproduit = @idProduit;";
                    _ = commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                public void Delete(string database = null, string address = null)
                {
                    using (Connexion cnn = new Connexion(database, address))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;

                        _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                        _ = commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = IdProduit;

                        // Removes only the row for this client and product.
                        commande.CommandText = "delete from client_s_entente_referencement_produit where idclient = @idClient and idproduit = @idProduit;";
                        commande.Connection.Open();
                        _ = commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }
                /// <summary>
                /// Runs the same delete on the caller's open command, leaving the connection open.
                /// </summary>
                public void Delete(MySqlCommand commande)
                {
                    _ = commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
                    _ = commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = IdProduit;

                    commande.CommandText = "delete from client_s_entente_referencement_produit where idclient = @idClient and idproduit = @idProduit;";
                    _ = commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Records the end date up to which a banner applied to a client's transactions, and stamps
        /// or clears that banner on the transactions table. Each method creates its own Connexion
        /// with the argument true, runs on it and closes it. The properties are read-only and set
        /// once in the constructor.
        /// </summary>
        public class HistoriqueBanniere
        {
            public int IdClient { get; }
            public int IdBanniere { get; }
            public DateTime DateFin { get; }

            /// <summary>
            /// Constructeur
            /// </summary>
            /// <param name="idClient">Id du client</param>
            /// <param name="idBan">Id de la bannière</param>
            /// <param name="dateFin">Date de fin du traitement de la bannière sur les transactions</param>
            public HistoriqueBanniere(int idClient, int idBan, DateTime dateFin)
            {
                IdClient = idClient;
                IdBanniere = idBan;
                DateFin = dateFin;
            }

            /// <summary>
            /// Supprimer l'historique
            /// </summary>
            public void Delete(DateTime? debut)
            {
                // When debut is null, the transactions are cleared on every day up to the end date
                // instead of from a start day.
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    // @debut is added only when a start is given, matching the SQL below, which
                    // refers to it only in the between branch.
                    if (debut != null) _ = commande.Parameters.Add("@debut", DbType.Date).Value = debut.Value.Date;
                    _ = commande.Parameters.Add("@idCli", DbType.Int32).Value = IdClient;
                    _ = commande.Parameters.Add("@idBan", DbType.Int32).Value = IdBanniere;
                    _ = commande.Parameters.Add("@fin", DbType.Date).Value = DateFin.Date;

                    // Two statements run in one command. First, the history row for this client,
                    // banner and end day is deleted. Then the banner is removed from the client's
                    // transactions that carry it: from debut to fin inclusive when debut is given,
                    // or every day up to fin otherwise. Only date parts are compared, so a
                    // transaction late on the end day is still included.
                    commande.CommandText =
                    "delete from client_s_historique_banniere where idclient = @idCli and idbanniere = @idBan and date(date_fin) = @fin; " +
                    @"update transactions set idbanniere = null where idclient = @idCli and idbanniere = @idBan and date(date_transaction) " + (debut != null ? @"between @debut and @fin;" : "<= @fin;");

                    commande.Connection.Open();
                    _ = commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns true when a history row exists for this client, banner and end day; the time
            /// of DateFin is ignored on both sides of the comparison.
            /// </summary>
            public bool Exist()
            {
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    _ = commande.Parameters.Add("@idCli", DbType.Int32).Value = IdClient;
                    _ = commande.Parameters.Add("@idBan", DbType.Int32).Value = IdBanniere;
                    _ = commande.Parameters.Add("@date", DbType.Date).Value = DateFin.Date;

                    commande.CommandText =
                    "select * from client_s_historique_banniere where idclient = @idCli and idbanniere = @idBan and date(date_fin) = @date;";

                    commande.Connection.Open();
                    MySqlDataReader read = commande.ExecuteReader();
                    // HasRows is read while the connection is still open, before Close is called.
                    bool _return = read.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return _return;
                }
            }

            /// <summary>
            /// Stores only the day of DateFin. Values are positional in the order client, banner,
            /// date. This method does not call Exist, so it does not check whether the row is
            /// already there.
            /// </summary>
            public void Insert()
            {
                using (var connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    _ = commande.Parameters.Add("@idCli", DbType.Int32).Value = IdClient;
                    _ = commande.Parameters.Add("@idBan", DbType.Int32).Value = IdBanniere;
                    _ = commande.Parameters.Add("@date", DbType.Date).Value = DateFin.Date;

                    commande.CommandText =
                    "insert into client_s_historique_banniere values(@idCli,@idBan,@date);";

                    commande.Connection.Open();
                    _ = commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Mettre à jour les transactions
            /// </summary>
            public void UpdateTransaction(DateTime? debut)
            {
                // A banner id of 0 or below means no banner, and the transactions get their banner
                // set to null. For example, IdBanniere 0 binds null, while IdBanniere 7 binds 7.
                int? idBanTransaction = null;
                if (IdBanniere > 0) idBanTransaction = IdBanniere;

                using (var connexion = new Connexion(true))
                {
                    MySqlCommand commande = connexion.MySqlCommande;

                    if (debut != null) _ = commande.Parameters.Add("@debut", DbType.Date).Value = debut.Value.Date;
                    _ = commande.Parameters.Add("@fin", DbType.Date).Value = DateFin.Date;
                    _ = commande.Parameters.Add("@idCli", DbType.Int32).Value = IdClient;
                    _ = commande.Parameters.Add("@idBan", DbType.Int32).Value = idBanTransaction;

                    // Unlike Delete, this where clause does not filter on the current banner.
                    // Every transaction of the client in the range is overwritten, whatever banner
                    // it carried. The range runs from debut to fin inclusive by day, or covers
                    // every day up to fin when debut is null.
                    commande.CommandText =
                     @"update transactions set idbanniere = @idBan where idclient = @idCli and date(date_transaction) " + (debut != null ? @"between @debut and @fin;" : "<= @fin;");

                    commande.Connection.Open();
                    _ = commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Adds French and English banner names to a history entry. The persistence methods are
            /// inherited unchanged and never read these names.
            /// </summary>
            public class VirtualMode : HistoriqueBanniere
            {

                public string BanniereFr { get; set; }
                public string BanniereAn { get; set; }
                public string GetBanniere
                {
                    get
                    {
                        // Returns the English name when Langue.IsAnglais() is true and the French
                        // one otherwise; the result is null if the chosen name was never set.
                        return Langue.IsAnglais() ? BanniereAn : BanniereFr;
                    }
                }
                public VirtualMode(int idClient, int idBan, DateTime dateFin) : base(idClient, idBan, dateFin)
                {
                }
            }
        }
    }
}
