/*
 * Maps product returns, picking entries and flat-rate invoice lines onto MySQL tables, and holds
 * view rows for transactions, service calls, transfer rows and payments. Each persisted class
 * binds its fields as named parameters and runs its SQL in one of two forms. One form builds a
 * Connexion and opens and closes its connection around each statement. The other runs on a
 * MySqlCommand passed by the caller, which must already be open and can carry several calls in a
 * row. Both forms clear the parameters after running so the same command can be reused, and
 * display text comes from Langue.IsAnglais, English when true and French otherwise.
 */
using System;
using System.Data;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Extra
        {
            public partial class VM
            {
                /// <summary>
                /// Copies each argument onto its property as given; the taxable and non-taxable
                /// subtotals stay separate, and nothing is computed from the two rates here.
                /// </summary>
                public VM(int idTransac, int reference, DateTime dateTransac, string fact, DateTime dateFact, string client, string vendeur, decimal stTaxable, decimal stNonTaxable, TypeDeTransaction type, decimal taux1, decimal taux2)
                {
                    IdTransaction = idTransac;
                    Reference = reference;
                    DateTransac = dateTransac;
                    Facture = fact;
                    DateFacture = dateFact;
                    Client = client;
                    Vendeur = vendeur;
                    STTaxable = stTaxable;
                    STNonTaxable = stNonTaxable;
                    TypeTransac = type;
                    Taux1 = taux1;
                    Taux2 = taux2;
                }

                /// <summary>
                /// Returns the label of TypeTransac in the current language; any type value not
                /// listed in this switch yields an empty string rather than an exception, so
                /// callers get blank text for it.
                /// </summary>
                public string TypeTransactionToString()
                {
                    switch (TypeTransac)
                    {
                        case TypeDeTransaction.annule:
                            return Langue.IsAnglais() ? "Canceled" : "Annulé";
                        case TypeDeTransaction.bonDeVente:
                            return Langue.IsAnglais() ? "Purchase agreement" : "Bon de vente";
                        case TypeDeTransaction.facture:
                            return Langue.IsAnglais() ? "Invoice" : "Facture";
                        case TypeDeTransaction.factureDirecte:
                            return Langue.IsAnglais() ? "Cash sale" : "Facture directe";
                        case TypeDeTransaction.soumission:
                            return Langue.IsAnglais() ? "Quotation" : "Soumission";
                        case TypeDeTransaction.appelservice:
                            return Langue.IsAnglais() ? "Service call" : "Appel de service";
                        default:
                            return string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// A product return tied to two transaction lines, the delivered one and the returned one,
        /// with quantity, price, kind, date, user, branch, optional comment and optional
        /// notification id; Usager, Succursale and UM are filled only by the first constructor and
        /// are never written by Insert.
        /// </summary>
        public class Retour
        {
            #region Champs
            /// <summary>
            /// Key of the row: Insert replaces it with the generated id, and Delete uses it as its
            /// only filter.
            /// </summary>
            public int IdRetour;
            public int IdLigneTransactionLivre;
            public int IdLigneTransactionRetourne;
            public int IdUsager;
            public int IdSuccursale;
            public decimal Quantite;
            public decimal Prix;
            public DateTime Date;
            public Type TypeDeRetour;
            public string Commentaire;
            /// <summary>
            /// Optional notification id; Insert turns 0 into null before binding, so zero is stored
            /// as no notification.
            /// </summary>
            public int? IdNotificationRetourProduit;
            public string Usager;
            public string Succursale;
            public string UM;

            public enum Type /* Type de retour de produit */
            {
                quantite,
                forfaitaire,
                nonRetourne,
                retourne
            }
            #endregion
            
            #region Constructeurs
            /// <summary>
            /// Builds a return with the names of user, branch and unit for display; TypeDeRetour
            /// and IdUsager keep their defaults, the first enum member and 0, so calling Insert on
            /// this form would store those defaults.
            /// </summary>
            public Retour(int idRetour, DateTime date, decimal qte, string um, decimal prix, string usager, string succ, string comment, int? idnotificationretourproduit, int idSuccursale, int idLigneTransacLivrer, int idLigneTransacRetourner)
            {
                IdRetour = idRetour;
                Date = date;
                Quantite = qte;
                UM = um;
                Prix = prix;
                Usager = usager;
                Succursale = succ;
                Commentaire = comment;
                IdNotificationRetourProduit = idnotificationretourproduit;
                IdSuccursale = idSuccursale;
                IdLigneTransactionLivre = idLigneTransacLivrer;
                IdLigneTransactionRetourne = idLigneTransacRetourner;
            }

            /// <summary>
            /// Builds a return from ids alone; idRetour is overwritten by Insert with the generated
            /// key, so its value only matters for Delete.
            /// </summary>
            public Retour(int idRetour, int idLigneTransacLivre, int idLigneTransacRetourne, decimal qte, decimal prix, Type type, DateTime date, int idUser, int idSucc, string comment, int? idnotificationretourproduit)
            {
                IdRetour = idRetour;
                IdLigneTransactionLivre = idLigneTransacLivre;
                IdLigneTransactionRetourne = idLigneTransacRetourne;
                Quantite = qte;
                Prix = prix;
                TypeDeRetour = type;
                Date = date;
                IdUsager = idUser;
                IdSuccursale = idSucc;
                Commentaire = comment;
                IdNotificationRetourProduit = idnotificationretourproduit;
            }
            #endregion

            #region Méthodes
            /// <summary>
            /// Inserts the return on its own connection, then marks notifications handled with a
            /// second run of the same command. A blank or whitespace comment is stored as null, and
            /// a notification id of 0 as null; both changes are written back onto the object.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                if (String.IsNullOrWhiteSpace(Commentaire)) Commentaire = null;
                if (IdNotificationRetourProduit.HasValue && IdNotificationRetourProduit.Value == 0) IdNotificationRetourProduit = null;
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    var commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransacLivre", MySqlDbType.Int32).Value = IdLigneTransactionLivre;
                    commande.Parameters.Add("@idLigneTransacRetourne", MySqlDbType.Int32).Value = IdLigneTransactionRetourne;
                    commande.Parameters.Add("@qte", MySqlDbType.Float).Value = Quantite;
                    commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = TypeDeRetour;
                    // Time of day is dropped, so only the calendar day is bound.
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                    commande.Parameters.Add("@comment", MySqlDbType.String).Value = Commentaire;
                    commande.Parameters.Add("@idnotifretourproduit", MySqlDbType.Int32).Value = IdNotificationRetourProduit;
                    // The key column receives null so the database assigns it; with no column
                    // list, the values must follow the table's column order.
                    commande.CommandText = "insert into transactions_retour values(null, @idLigneTransacLivre, @idLigneTransacRetourne, @qte, @prix, @type, @date, @idUser, @idSucc, @comment,@idnotifretourproduit);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    // Read right after the insert, while the command still reflects it, so
                    // IdRetour holds the key generated for this row.
                    IdRetour = Convert.ToInt32(commande.LastInsertedId);
                    // The update reuses @idLigneTransacLivre, which is still bound; that is why
                    // the parameters are cleared only at the end. The first statement marks every
                    // product notification for the delivered line as handled. The second marks a
                    // user notification handled once no unhandled product notification remains
                    // under it. For example, a user notification with three product rows closes
                    // only after the last of the three is marked.
                    commande.CommandText = @"update notification_retour_produit set traite = 1 where idlignetransaction = @idLigneTransacLivre; 
                                             update notification_retour_usager as u set u.traite = 1 where (select idnotification_retour_produit from notification_retour_produit where idnotification_retour = u.idnotification_retour and traite = 0 limit 1) is null;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same insert and notification update as the other overload, run on the caller's
            /// command. The connection must already be open and is neither opened nor closed here,
            /// so several returns can run in one sequence. If a statement throws, Clear is not
            /// reached and the parameters stay on the command.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (String.IsNullOrWhiteSpace(Commentaire)) Commentaire = null;
                if (IdNotificationRetourProduit.HasValue && IdNotificationRetourProduit.Value == 0) IdNotificationRetourProduit = null;
                commande.Parameters.Add("@idLigneTransacLivre", MySqlDbType.Int32).Value = IdLigneTransactionLivre;
                commande.Parameters.Add("@idLigneTransacRetourne", MySqlDbType.Int32).Value = IdLigneTransactionRetourne;
                commande.Parameters.Add("@qte", MySqlDbType.Float).Value = Quantite;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = TypeDeRetour;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
                commande.Parameters.Add("@comment", MySqlDbType.String).Value = Commentaire;
                commande.Parameters.Add("@idnotifretourproduit", MySqlDbType.Int32).Value = IdNotificationRetourProduit;
                commande.CommandText = "insert into transactions_retour values(null, @idLigneTransacLivre, @idLigneTransacRetourne, @qte, @prix, @type, @date, @idUser, @idSucc, @comment,@idnotifretourproduit);";
                commande.ExecuteNonQuery();
                IdRetour = Convert.ToInt32(commande.LastInsertedId);
                commande.CommandText = @"update notification_retour_produit set traite = 1 where idlignetransaction = @idLigneTransacLivre; 
                                         update notification_retour_usager as u set u.traite = 1 where (select idnotification_retour_produit from notification_retour_produit where idnotification_retour = u.idnotification_retour and traite = 0 limit 1) is null;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes the row whose key is IdRetour, on a fresh connection; with IdRetour 0 or an
            /// id no longer present, no row is affected and no error is raised. Notifications
            /// marked as handled by Insert are left as they are.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    var commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idRetour", MySqlDbType.Int32).Value = IdRetour;
                    commande.CommandText = "delete from transactions_retour where idtransactions_retour = @idRetour;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Caller-command form of Delete; the connection must already be open, and the row is
            /// removed as part of whatever the caller is running on that command.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idRetour", MySqlDbType.Int32).Value = IdRetour;
                commande.CommandText = "delete from transactions_retour where idtransactions_retour = @idRetour;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            #endregion
        }

        /// <summary>
        /// A picking entry: the quantity of one transaction line taken from one location. The pair
        /// of line id and location id identifies the row for Update and Delete, and both are fixed
        /// at construction since they are get-only.
        /// </summary>
        public class Cueillette
        {
            #region Champs
            public int IdLigneTransaction { get; }
            public int IdLocalisation { get; }
            /// <summary>
            /// Set separately and 0 until then, since the constructor takes no quantity; every
            /// statement binds it as a double.
            /// </summary>
            public decimal Quantite { get; set; }
            #endregion

            #region Constructeurs
            public Cueillette(int idLigneTransac, int idLoc)
            {
                IdLigneTransaction = idLigneTransac;
                IdLocalisation = idLoc;
            }
            #endregion

            #region Méthodes
            /// <summary>
            /// Inserts the pair and its quantity on its own connection; with no column list, the
            /// values follow the table's column order.
            /// </summary>
            public void Insert()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = IdLocalisation;
                    commande.Parameters.Add("@qte", MySqlDbType.Double).Value = Quantite;
                    commande.CommandText = "insert into transactions_cueillette values(@idLigneTransac, @idLoc, @qte);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Insert2, Update2 and Delete2 repeat Insert, Update and Delete on the caller's
            /// command, which must already be open and is left open afterwards.
            /// </summary>
            public void Insert2(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = IdLocalisation;
                commande.Parameters.Add("@qte", MySqlDbType.Double).Value = Quantite;
                commande.CommandText = "insert into transactions_cueillette values(@idLigneTransac, @idLoc, @qte);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Rewrites only the quantity of the row matching both ids; if no row has that pair,
            /// nothing changes and no row is created.
            /// </summary>
            public void Update()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = IdLocalisation;
                    commande.Parameters.Add("@qte", MySqlDbType.Double).Value = Quantite;
                    commande.CommandText = "update transactions_cueillette set quantite = @qte where idlignetransaction = @idLigneTransac and idlocalisation = @idLoc;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            public void Update2(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = IdLocalisation;
                commande.Parameters.Add("@qte", MySqlDbType.Double).Value = Quantite;
                commande.CommandText = "update transactions_cueillette set quantite = @qte where idlignetransaction = @idLigneTransac and idlocalisation = @idLoc;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Removes the row matching both line and location, on its own connection.
            /// </summary>
            public void Delete()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                    commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = IdLocalisation;
                    commande.CommandText = "delete from transactions_cueillette where idlignetransaction = @idLigneTransac and idlocalisation = @idLoc;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            public void Delete2(MySqlCommand commande)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = IdLigneTransaction;
                commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = IdLocalisation;
                commande.CommandText = "delete from transactions_cueillette where idlignetransaction = @idLigneTransac and idlocalisation = @idLoc;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            #endregion
        }

        /// <summary>
        /// Display row for a service call, with its numeric status turned into text in the current
        /// language.
        /// </summary>
        public class VmAppelService
        {
            #region Champs
            public string Numero;
            public DateTime Date;
            public string Statut;
            public string TypeFr;
            public string TypeAn;
            public string Description;
            public DateTime DateSuivi;
            public string Representant;
            public string FournisseurService;
            public string Reference;
            #endregion

            /// <summary>
            /// statut 0, 1 and 2 map to in-progress, pending and closed labels; any other value
            /// leaves Statut null. DateSuivi, Representant, FournisseurService and Reference are
            /// not set by this constructor.
            /// </summary>
            public VmAppelService(string num, DateTime date, int statut, string typeFr, string typeAn, string description)
            {
                Numero = num;
                Date = date;
                TypeFr = typeFr;
                TypeAn = typeAn;
                Description = description;
                if (Langue.IsAnglais())
                {
                    if (statut == 0) Statut = "In progress";
                    else if (statut == 1) Statut = "Pending";
                    else if (statut == 2) Statut = "Close";

                }
                else
                {
                    if (statut == 0) Statut = "En cours";
                    else if (statut == 1) Statut = "En attente";
                    else if (statut == 2) Statut = "Fermé";
                }
            }
        }

        /// <summary>
        /// One transfer row, built in two shapes. The first constructor carries invoice header
        /// data: ids, numbers, names, date and subtotal. The second carries a category line with
        /// sale and cost amounts and their GLVente and GLAchat codes. Profit, Markup and
        /// GrossProfit are computed from Vendant and Coutant on each read.
        /// </summary>
        public class TransfertAcombaX
        {
            #region Champs
            public int IdTransaction { get; set; }
            public int IdClient { get; set; }
            public int IdUsagerVendeur { get; set; }
            public int IdFacture { get; set; }
            public int IdSuccursale { get; set; }
            public int IdCategorie { get; set; }
            public int Reference { get; set; }
            public int Stock { get; set; }
            /// <summary>
            /// Shows the stock count only when it is above 1: Stock 3 gives "3", while 1, 0 or a
            /// negative value give an empty string.
            /// </summary>
            public string StockToString { get { return Stock > 1 ? Stock.ToString() : string.Empty; } }
            public string NoClient { get; set; }
            public string NoFacture { get; set; }
            public string NomClient { get; set; }
            public string NomVendeur { get; set; }
            public string CodeCategorie { get; set; }
            public string Produit { get; set; }
            public string GLVente { get; set; }
            public string GLAchat { get; set; }
            public string DescriptionFrCategorie { get; set; }
            public string DescriptionAnCategorie { get; set; }
            /// <summary>
            /// Picks the English or French category description by the current language; it is null
            /// when that description was never set, as after the header constructor.
            /// </summary>
            public string CategorieToString { get { return Langue.IsAnglais() ? DescriptionAnCategorie : DescriptionFrCategorie; } }
            public DateTime DateFacture { get; set; }
            public decimal SousTotal { get; set; }
            public decimal Vendant { get; set; }
            public decimal Coutant { get; set; }
            public decimal Taxe1 { get; set; }
            public decimal Taxe2 { get; set; }
            public Facture.TypeDeFacture TypeFacture { get; set; }
            /// <summary>
            /// Sale minus cost; for example, Vendant 150 and Coutant 100 give 50.
            /// </summary>
            public decimal Profit { get { return Vendant - Coutant; } }
            /// <summary>
            /// Profit over cost, with a zero cost handled before dividing. Vendant 150 and Coutant
            /// 100 give 50 / 100 = 0.5. Coutant 0 with Vendant 20 gives 1, and Coutant 0 with
            /// Vendant 0 or less gives 0.
            /// </summary>
            public decimal Markup
            {
                get
                {
                    if (Coutant != 0) return Profit / Coutant;
                    return Vendant > 0 ? 1 : 0; // Si coutant = 0 et vendant > 0 alors on retourne 1, sinon 0
                }
            }
            /// <summary>
            /// Profit over sale, with a zero sale handled before dividing. Vendant 150 and Coutant
            /// 100 give 50 / 150, about 0.333. Vendant 0 with Coutant 30 gives 1 even though Profit
            /// is -30, and both at 0 give 0.
            /// </summary>
            public decimal GrossProfit
            {
                get
                {
                    if (Vendant != 0) return Profit / Vendant;
                    return Coutant > 0 ? 1 : 0; // Si vendant = 0 et coutant > 0 alors on retourne 1, sinon 0
                }
            }
            #endregion

            #region Constructeurs
            public TransfertAcombaX(int idFact, int idTransac, int idClient, int idVendeur, string fact, string client, DateTime date, int idSucc, int reference, string nomClient, string nomVendeur, decimal st, Facture.TypeDeFacture type)
            {
                IdFacture = idFact;
                IdTransaction = idTransac;
                IdClient = idClient;
                IdUsagerVendeur = idVendeur;
                NoFacture = fact;
                NoClient = client;
                DateFacture = date;
                IdSuccursale = idSucc;
                Reference = reference;
                NomClient = nomClient;
                NomVendeur = nomVendeur;
                SousTotal = st;
                TypeFacture = type;
            }

            public TransfertAcombaX(string code, string fact, string prod, int stck, int idSucc, string glVente, decimal vendant, string glAchat, decimal coutant, string descripFrCat, string descripAnCat)
            {
                CodeCategorie = code;
                NoFacture = fact;
                Produit = prod;
                Stock = stck;
                IdSuccursale = idSucc;
                GLVente = glVente;
                Vendant = vendant;
                GLAchat = glAchat;
                Coutant = coutant;
                DescriptionFrCategorie = descripFrCat;
                DescriptionAnCategorie = descripAnCat;
            }

            /// <summary>
            /// Leaves every property at its default; all stored properties have setters, so they
            /// can be filled afterwards.
            /// </summary>
            public TransfertAcombaX()
            {

            }

            #endregion

            #region Méthodes
            /// <summary>
            /// Stores factureAcombaX on the invoice row whose key is IdFacture, on its own
            /// connection. Only IdFacture is read from this object, so it must hold a real invoice
            /// id first, as set by the header constructor or directly; with 0, no row is updated.
            /// </summary>
            public void TransfereFacture(string factureAcombaX)
            {
                using (Connexion db = new Connexion(true))
                {
                    var commande = db.MySqlCommande;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    commande.Parameters.Add("@num", MySqlDbType.String).Value = factureAcombaX;
                    commande.CommandText =
                        "update transactions_facture set numero_acomba = @num where idtransactions_facture = @idFact;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            #endregion
        }

        /// <summary>
        /// A flat-rate line on an invoice, of one of the Type kinds. IdFacture and TypeForfaitaire
        /// are get-only and fixed by the constructors, while Insert overwrites IdDetail with the
        /// generated key.
        /// </summary>
        public class Forfaitaire
        {
            #region Champs
            public int IdDetail { get; set; }
            public int IdFacture { get; }
            public int? IdEnsembleProduit { get; set; }
            public int? IdGroupeTransaction { get; set; }
            public int? IdGlVente { get; set; }
            public string Description { get; set; }
            public string Note { get; set; }
            public decimal Cout { get; set; }
            public decimal Prix { get; set; }
            public decimal? Quantite { get; set; }
            public bool Renverser;
            public Type TypeForfaitaire { get; }

            public enum Type /* Type forfaitaire */
            {
                materiaux,
                installation,
                retenueContractuelle,
                ensemble,
                groupe,
                descriptionPerso
            }
            #endregion

            #region Constructeurs
            /// <summary>
            /// Builds a line with cost and price; the optional ids and the quantity stay null, and
            /// Insert stores them as null.
            /// </summary>
            public Forfaitaire(int idDtl, int idFact, string descrip, string note, decimal cout, decimal prix, Type type)
            {
                IdDetail = idDtl;
                IdFacture = idFact;
                Description = descrip;
                Note = note;
                Cout = cout;
                Prix = prix;
                TypeForfaitaire = type;
            }

            /// <summary>
            /// Pour les produits situés dans les listes de produits
            /// </summary>
            public Forfaitaire(int idDtl, int idFact, int? idEnsemble, int? idGroupe, int? idGlVente, string descrip, decimal prix, decimal? quantite, Type type)
            {
                IdDetail = idDtl;
                IdFacture = idFact;
                IdEnsembleProduit = idEnsemble;
                IdGroupeTransaction = idGroupe;
                IdGlVente = idGlVente;
                Description = descrip;
                Prix = prix;
                Quantite = quantite;
                TypeForfaitaire = type;
            }
            #endregion

            #region Méthodes
            /// <summary>
            /// Normalises before binding: ids and quantity of 0 become null, a null description
            /// becomes empty, and a blank note becomes null, all written back onto the object. For
            /// example, Quantite 0 is stored as null, not as 0. Runs on the caller's open command,
            /// with null sent for the generated key and the values in the table's column order.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if(IdEnsembleProduit == 0) IdEnsembleProduit = null;
                if(IdGroupeTransaction == 0) IdGroupeTransaction = null;
                if(IdGlVente == 0) IdGlVente = null;
                if(Quantite == 0) Quantite = null;
                if (Description == null) Description = String.Empty;
                if (String.IsNullOrWhiteSpace(Note)) Note = null;
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                commande.Parameters.Add("@idEns", MySqlDbType.Int32).Value = IdEnsembleProduit;
                commande.Parameters.Add("@idGr", MySqlDbType.Int32).Value = IdGroupeTransaction;
                commande.Parameters.Add("@idGlVente", DbType.Int32).Value = IdGlVente;
                commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = Quantite;
                // Cast so the enum is sent as its number; for example, ensemble is sent as 3.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeForfaitaire;
                commande.CommandText =
                    "insert into transactions_forfaitaire values(null, @idFact, @idEns, @idGr, @idGlVente, @descrip, @note, @cout, @prix, @qte, @type);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                // Read after Clear, which only empties the parameter list, so it still gives the
                // key of the row just inserted.
                IdDetail = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Rewrites the description, note, cost and price of row IdDetail; ids, quantity and
            /// type stay as stored. Unlike Insert, a null Description is sent as it is.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                if (String.IsNullOrWhiteSpace(Note)) Note = null;
                commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                commande.CommandText =
                    "update transactions_forfaitaire set description = @descrip, note = @note, cout = @cout, prix = @prix where idtransactions_forfaitaire = @idDtl;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes row IdDetail on its own connection; this class has no caller-command form of
            /// Delete, unlike Insert and Update.
            /// </summary>
            public void Delete()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDetail;
                    commande.CommandText =
                        "delete from transactions_forfaitaire where idtransactions_forfaitaire = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Saves only the note, with a blank note stored as null, on its own connection; the
            /// optional database and address are passed on to Connexion.
            /// </summary>
            public void UpdateNote(string database = null, string address = null)
            {
                if (String.IsNullOrWhiteSpace(Note)) Note = null;
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    var commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                    commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                    commande.CommandText =
                        "update transactions_forfaitaire set note = @note where idtransactions_forfaitaire = @idDtl;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same note-only update on the caller's already open command.
            /// </summary>
            public void UpdateNote(MySqlCommand commande)
            {
                if (String.IsNullOrWhiteSpace(Note)) Note = null;
                commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = IdDetail;
                commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                commande.CommandText =
                    "update transactions_forfaitaire set note = @note where idtransactions_forfaitaire = @idDtl;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }

        public partial class Paiement
        {
            #region Champs
            public string NumeroFacture;
            public string Vendeur;
            public string ModePaiementFr;
            public string ModePaiementAn;
            public string NumeroClient;
            public string TypePaiementAcomba;
            public string Client;
            public string Reference;
            public string NumeroAcomba;
            public int IdTransaction;
            public int IdDetailPmt;
            /// <summary>
            /// Nullable, so a payment can exist without a linked invoice.
            /// </summary>
            public int? IdFacture;
            public decimal? UsedAmount;
            public int IdPaiement { get; set; }
            public int Numero { get; set; }
            /// <summary>
            /// Get-only, so IdClient and IdRecevable can be assigned only in a constructor of this
            /// class.
            /// </summary>
            public int IdClient { get; }
            public int IdRecevable { get; }
            public Module ModulePaiement;
            #endregion
        }
    }
}
