/*
 * Stores order requests tied to a transaction in MySQL and holds the row data used by transfer and
 * ordering lists. A request header goes in transactions_commande and its lines go in
 * transactions_commande_detail, keyed by the request id plus the transaction line id. Most writes
 * come in two forms. One opens its own Connexion. The other takes a caller's MySqlCommand whose
 * connection is already open, so several statements can share it. Each adds named parameters, sets
 * the SQL, executes, then clears the parameters. Deleting a line also removes every header left
 * with no lines. Display labels are chosen in English or French through Langue.IsAnglais.
 */
using System;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public  partial  class Transaction 

    {
        public partial class PrioriteOriginal
        {
            /// <summary>
            /// Runs on the caller's command and never opens or closes its connection, so the caller
            /// must open it first. The row is matched on IdPriorite and only its quantite column is
            /// replaced with qte.
            /// </summary>
            public void UpdateQte(MySqlCommand commande, decimal qte)
            {

                commande.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = this.IdPriorite;
                commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = qte;
                commande.CommandText = "update transactions_priorite_originale set quantite = @qte where idtransactions_priorite_originale = @idPriorite;";
                commande.ExecuteNonQuery();
                // Clearing the parameters lets the same command take the next statement without a
                // second @idPriorite or @qte being added beside these.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Opens its own connection, runs the delete and closes it again. This suits a single
            /// removal; the overload below reuses the caller's command so the delete can join other
            /// statements.
            /// </summary>
            public void Delete()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = this.IdPriorite;
                    commande.CommandText = "delete from transactions_priorite_originale where idtransactions_priorite_originale = @idPriorite;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same delete as the parameterless overload, but on the caller's already-open command.
            /// Nothing is opened or closed here.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idPriorite", MySqlDbType.Int32).Value = this.IdPriorite;
                commande.CommandText = "delete from transactions_priorite_originale where idtransactions_priorite_originale = @idPriorite;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Turns QteReserveSur into a label in the current language. For example,
            /// Priorite.ReserveSur.commande gives "Reserved on order" in English. Any value outside
            /// the four handled cases gives an empty string.
            /// </summary>
            public string ReserveSurToString()
            {
                switch (QteReserveSur)
                {
                    case Priorite.ReserveSur.inventaire:
                        if (Langue.IsAnglais())
                            return "Reserved in inventory";
                        else
                            return "Réservé en inventaire";
                    case Priorite.ReserveSur.commande:
                        if (Langue.IsAnglais())
                            return "Reserved on order";
                        else
                            return "Réservé en commande";
                    case Priorite.ReserveSur.transfert:
                        if (Langue.IsAnglais())
                            return "Reserved on transfer";
                        else
                            return "Réservé en transfert";
                    case Priorite.ReserveSur.aucun:
                        if (Langue.IsAnglais())
                            return "Pending";
                        else
                            return "En attente";
                    default:
                        return string.Empty;
                }

            }
           
        }

        /// <summary>
        /// Header of an order request for one transaction, stored as a row of
        /// transactions_commande. Detail rows point back to it through IdDemande, so the header has
        /// to be inserted first to obtain that id.
        /// </summary>
        public class DemandeCommande
        {

            /// <summary>
            /// Stays 0 until Insert or Insert2 reads back the id generated by the database.
            /// </summary>
            public int IdDemande { get; set; } = 0;
            public DateTime Date { get; set; }
            public DateTime DateRequise { get; set; }
            public string Commentaire { get; set; }
            public int IdTransaction { get; set; }
            /// <summary>
            /// Defaults to na, which is stored as 0. That marks a plain request rather than a
            /// change to an existing order.
            /// </summary>
            public DemandeModification DemandeDeModification { get; set; } = DemandeModification.na;

            public DemandeCommande(int idDemande, DateTime date, DateTime dateRequise, string comment, int idTransac, DemandeModification modif)
            {
                this.IdDemande = idDemande;
                this.Date = date;
                this.DateRequise = dateRequise;
                this.Commentaire = comment;
                this.IdTransaction = idTransac;
                this.DemandeDeModification = modif;
            }

            /// <summary>
            /// Opens a connection built from the optional database and address, inserts the header,
            /// then copies the generated id into IdDemande. Detail lines created afterwards should
            /// use that id.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                using (Connexion cnnInventaire = new Connexion(database, address, true))
                {
                    MySqlCommand commande = cnnInventaire.MySqlCommande;
                    // An empty or whitespace-only comment is stored as SQL NULL rather than as
                    // blank text. The property itself is also changed to null.
                    if (string.IsNullOrWhiteSpace(this.Commentaire))
                        this.Commentaire = null;

                    // Only the date part is kept, so a time of day on Date or DateRequise never
                    // reaches the Date column.
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.Date.Date;
                    commande.Parameters.Add("@dateReq", MySqlDbType.Date).Value = this.DateRequise.Date;
                    commande.Parameters.Add("@comment", MySqlDbType.VarChar).Value = this.Commentaire;
                    commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                    // The enum is sent as its integer value, for example annulerCommande as 4.
                    commande.Parameters.Add("@modif", MySqlDbType.Int16).Value = Convert.ToInt16(this.DemandeDeModification);

                    // The insert is positional, so the values must follow the column order of
                    // transactions_commande. The leading null lets the database generate the key.
                    commande.CommandText = "insert into transactions_commande values(null, @date, @dateReq, @comment, @idTransac, @modif);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    // LastInsertedId is read after the connection is closed. The value was
                    // captured by the command when the insert ran.
                    this.IdDemande = Convert.ToInt32(commande.LastInsertedId);
                }
            }

            /// <summary>
            /// Same insert as Insert, but on the caller's open command, so it can share a
            /// connection with the detail inserts that follow. IdDemande is refreshed from that
            /// command afterwards.
            /// </summary>
            public void Insert2(MySqlCommand commande)
            {
                if (string.IsNullOrWhiteSpace(this.Commentaire))
                    this.Commentaire = null;

                commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.Date.Date;
                commande.Parameters.Add("@dateReq", MySqlDbType.Date).Value = this.DateRequise.Date;
                commande.Parameters.Add("@comment", MySqlDbType.VarChar).Value = this.Commentaire;
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                commande.Parameters.Add("@modif", MySqlDbType.Int16).Value = Convert.ToInt16(this.DemandeDeModification);

                commande.CommandText = "insert into transactions_commande values(null, @date, @dateReq, @comment, @idTransac, @modif);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                this.IdDemande = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Gives the label for a modification kind in the current language. For example,
            /// enleverQuantite gives "Remove from order" in English. na and any unlisted value give
            /// an empty string.
            /// </summary>
            public static string DemandeDeModificationToString(DemandeModification modif)
            {
                switch (modif)
                {
                    case DemandeModification.ajouterQuantite:
                        return (Langue.IsAnglais() ? "Add to order" : "Ajouter à la commande");
                    case DemandeModification.enleverQuantite:
                        return (Langue.IsAnglais() ? "Remove from order" : "Enlever de la commande");
                    case DemandeModification.annulerCommande:
                        return (Langue.IsAnglais() ? "Cancel Order" : "Annuler la commande");
                    case DemandeModification.changementProduit:
                        return (Langue.IsAnglais() ? "Product Change" : "Changement de produit");
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// The numbers are what gets written to the database, so changing or reordering them
            /// would change how existing rows are read.
            /// </summary>
            public enum DemandeModification
            {
                na = 0,
                ajouterQuantite = 1,
                enleverQuantite = 2,
                changementProduit = 3,
                annulerCommande = 4,
            }

            /// <summary>
            /// One line of an order request, stored in transactions_commande_detail. It is
            /// identified by the pair IdDemande and IdLigneTransaction, which is the pair the
            /// update and delete statements below filter on.
            /// </summary>
            public class Detail
            {
                public int IdDemande { get; set; }
                public int IdLigneTransaction { get; set; }
                public decimal Quantite { get; set; }
                public string Instruction { get; set; }
                /// <summary>
                /// Marks whether the line has been handled. Insert always writes 0, Commander sets
                /// it to 1 and Reserver puts it back to 0.
                /// </summary>
                public bool Traite { get; set; }
                /// <summary>
                /// A field, not a property, and the constructor never sets it, so it stays na
                /// unless assigned directly. The insert statements below do not write it.
                /// </summary>
                public DemandeModification DemandeDeModification;
                public Transaction.Detail.Statut Statut { get; set; }
                /// <summary>
                /// Any value that is not above zero is stored as NULL by Insert and Insert2. For
                /// example, 0 becomes null, and null stays null because null &gt; 0 is false.
                /// </summary>
                public int? IdProduitChangement { get; set; }
                public string DescriptionProduitChangement { get; set; }

                public Detail(int idDemande, int idLigneTransac, decimal qte, string instruction, bool traite, Transaction.Detail.Statut statut)
                {
                    this.IdDemande = idDemande;
                    this.IdLigneTransaction = idLigneTransac;
                    this.Quantite = qte;
                    this.Instruction = instruction;
                    this.Traite = traite;
                    this.Statut = statut;
                }

                /// <summary>
                /// Moves the line to the ordered status and flags it as handled, on a connection
                /// opened just for this update. Only the row matching both the request id and the
                /// line id changes.
                /// </summary>
                public void Commander()
                {
                    using (Connexion cnn = new Connexion(true))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;
                        commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = this.IdDemande;
                        commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                        commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.commande;

                        commande.CommandText = "update transactions_commande_detail set statut = @statut, traite = 1 where idtransactions_commande = @idDemande and idlignetransaction = @idLigneTransac;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Same update as Commander(), on the caller's open command so it can be grouped
                /// with other statements.
                /// </summary>
                public void Commander(MySqlCommand commande)
                {

                    commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = this.IdDemande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                    commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.commande;

                    commande.CommandText = "update transactions_commande_detail set statut = @statut, traite = 1 where idtransactions_commande = @idDemande and idlignetransaction = @idLigneTransac;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Inserts the line with traite fixed at 0 and the current Statut. Blank text and
                /// non-positive product ids are first turned into null so the database receives
                /// NULL. IdDemande must already hold the id of an inserted header.
                /// </summary>
                public void Insert(string database = null, string address = null)
                {
                    if (string.IsNullOrWhiteSpace(this.Instruction))
                        this.Instruction = null;

                    // For example, IdProduitChangement = -1 becomes null here. So does 0, since 0
                    // > 0 is false.
                    if (this.IdProduitChangement > 0 == false)
                        this.IdProduitChangement = null;

                    if (string.IsNullOrWhiteSpace(this.DescriptionProduitChangement))
                        this.DescriptionProduitChangement = null;

                    using (Connexion cnnInventaire = new Connexion(database, address, true))
                    {
                        MySqlCommand commande = cnnInventaire.MySqlCommande;

                        if (string.IsNullOrWhiteSpace(this.Instruction))
                            this.Instruction = null;

                        commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = this.IdDemande;
                        commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                        commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = this.Quantite;
                        commande.Parameters.Add("@ins", MySqlDbType.VarChar).Value = this.Instruction;
                        commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)this.Statut;
                        commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = this.IdProduitChangement;
                        commande.Parameters.Add("@descrip", MySqlDbType.VarChar).Value = this.DescriptionProduitChangement;

                        // Positional insert: the values must match the column order of
                        // transactions_commande_detail, and the literal 0 fills the traite column.
                        commande.CommandText = "insert into transactions_commande_detail values(@idDemande, @idLigneTransac, @qte, @ins, 0, @statut, @idProd, @descrip);";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Same normalisation and insert as Insert, on the caller's open command. It pairs
                /// with DemandeCommande.Insert2 so a header and its lines can be written through
                /// one command.
                /// </summary>
                public void Insert2(MySqlCommand commande)
                {
                    if (string.IsNullOrWhiteSpace(this.Instruction))
                        this.Instruction = null;

                    if (this.IdProduitChangement > 0 == false)
                        this.IdProduitChangement = null;

                    if (string.IsNullOrWhiteSpace(this.DescriptionProduitChangement))
                        this.DescriptionProduitChangement = null;

                    commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = this.IdDemande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                    commande.Parameters.Add("@qte", MySqlDbType.Decimal).Value = this.Quantite;
                    commande.Parameters.Add("@ins", MySqlDbType.VarChar).Value = this.Instruction;
                    commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)this.Statut;
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = this.IdProduitChangement;
                    commande.Parameters.Add("@descrip", MySqlDbType.VarChar).Value = this.DescriptionProduitChangement;

                    commande.CommandText = "insert into transactions_commande_detail values(@idDemande, @idLigneTransac, @qte, @ins, 0, @statut, @idProd, @descrip);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
                
                /// <summary>
                /// Removes this line, then runs a second statement in the same call that deletes
                /// every header in transactions_commande with no detail rows left. That cleanup has
                /// no id filter, so it also removes other empty headers, not only this line's
                /// request.
                /// </summary>
                public void Delete()
                {
                    using (Connexion cnn = new Connexion(true))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;
                        commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = this.IdDemande;
                        commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;

                        commande.CommandText = "delete from transactions_commande_detail where idtransactions_commande = @idDemande and idlignetransaction = @idLigneTransac;" +
                                               "delete acomm from transactions_commande as acomm where (select count(dtl.idtransactions_commande) from transactions_commande_detail as dtl where dtl.idtransactions_commande = acomm.idtransactions_commande) = 0;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Same two-statement delete and empty-header cleanup as Delete(), on the caller's
                /// open command.
                /// </summary>
                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = this.IdDemande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;

                    commande.CommandText = "delete from transactions_commande_detail where idtransactions_commande = @idDemande and idlignetransaction = @idLigneTransac;" +
                                           "delete acomm from transactions_commande as acomm where (select count(dtl.idtransactions_commande) from transactions_commande_detail as dtl where dtl.idtransactions_commande = acomm.idtransactions_commande) = 0;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Sets the status to reserved at the supplier and resets traite to 0. This undoes
                /// the handled flag that Commander sets.
                /// </summary>
                public void Reserver()
                {
                    using (Connexion cnn = new Connexion(true))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;

                        commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = this.IdDemande;
                        commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                        commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.reserveChezFournisseur;

                        commande.CommandText = "update transactions_commande_detail set statut = @statut, traite = 0 where idtransactions_commande = @idDemande and idlignetransaction = @idLigneTransac;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                /// <summary>
                /// Same reservation update as Reserver, on the caller's open command.
                /// </summary>
                public void Reserver2(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = this.IdDemande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                    commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.reserveChezFournisseur;

                    commande.CommandText = "update transactions_commande_detail set statut = @statut, traite = 0 where idtransactions_commande = @idDemande and idlignetransaction = @idLigneTransac;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Filters only on idlignetransaction, so every detail row for this transaction
                /// line gets the new instruction, whatever request it belongs to. Unlike Insert, a
                /// blank instruction is written as it stands and is not turned into null.
                /// </summary>
                public void UpdateInstruction()
                {
                    using (Connexion cnn = new Connexion(true))
                    {
                        MySqlCommand commande = cnn.MySqlCommande;
                        commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;
                        commande.Parameters.Add("@comment", MySqlDbType.VarChar).Value = this.Instruction;

                        commande.CommandText = "update transactions_commande_detail set instruction = @comment where idlignetransaction = @idLigneTransac;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

            }

        }

        /// <summary>
        /// Plain data for one transaction line offered for transfer. It only holds values and has
        /// no database access.
        /// </summary>
        public class DemandeTransfert
        {
            public int IdLigneTransaction { get; set; } = 0;
            public int IdProduit { get; set; }
            public int IdStock { get; set; }
            public int Ligne { get; set; }
            public string ProduitStock { get; set; }
            public string Description { get; set; }
            public string InstructionSpeciale { get; set; }
            public decimal QteVendue { get; set; } = 0;
            public string UM { get; set; }
            public decimal QteTransferable { get; set; } = 0;
            /// <summary>
            /// The constructor does not set this, so it starts at 0 until the amount to move is
            /// filled in.
            /// </summary>
            public decimal QteATransferer { get; set; } = 0;
            /// <summary>
            /// Starts selected, so new rows are included unless someone clears the flag.
            /// </summary>
            public bool Selectionner { get; set; } = true;
            public string LigneAffichage { get; set; }

            public DemandeTransfert(int idLigneTransac, int ligne, string prod, string descrip, string instruction, decimal qteVendue, decimal qteTransferable, string um, int idProd, int idStck, string ligneaff)
            {
                this.IdLigneTransaction = idLigneTransac;
                this.Ligne = ligne;
                this.ProduitStock = prod;
                this.Description = descrip;
                this.InstructionSpeciale = instruction;
                this.QteVendue = qteVendue;
                this.QteTransferable = qteTransferable;
                this.UM = um;
                this.IdProduit = idProd;
                this.IdStock = idStck;
                this.LigneAffichage = ligneaff;
            }
        }

        /// <summary>
        /// One row of a list of products to order. It is either a request header (entete) or a
        /// request line (detail). TypeDeLigne decides which table UpdateCommentaire writes to.
        /// </summary>
        public class ProduitACommander
        {

            /// <summary>
            /// entete rows map to transactions_commande and detail rows map to
            /// transactions_commande_detail in UpdateCommentaire.
            /// </summary>
            public enum TypeLigne
            {
                entete = 0,
                detail = 1
            }

            /// <summary>
            /// The public fields are set by the constructors below. Each constructor fills only
            /// some of them, and the rest keep these defaults.
            /// </summary>
            public int IdDemande = 0;
            public int IdLigneTransaction = 0;
            public int IdNotification = 0;
            public string Reference = null;
            public string Vendeur = null;
            public string Commentaire = string.Empty;
            public string Produit;
            public string Description;
            public string Fournisseur;
            public decimal Qte = 0;
            public string UM;
            public DateTime DateRequise;
            public decimal QuantiteCommander = 0;
            public bool Selectionne = true;
            /// <summary>
            /// Defaults to entete, so every constructor that does not pass a type or set it itself
            /// produces a header row.
            /// </summary>
            public TypeLigne TypeDeLigne = TypeLigne.entete;
            /// <summary>
            /// Defaults to reserved at the supplier for constructors that do not pass a status.
            /// </summary>
            public Transaction.Detail.Statut Statut = Transaction.Detail.Statut.reserveChezFournisseur;
            public int Ligne = 0;
            public int IdCategorie = 0;
            public DateTime DateNotif;
            public string Instruction;
            public string NumeroCommande;
            public string NumeroFournisseur;
            public string NumeroProduit;
            public string DescriptionProduit;
            public DemandeCommande.DemandeModification DemandeDeModification = DemandeCommande.DemandeModification.na;

            /// <summary>
            /// Takes the type of line from the caller, together with the request id, the line id
            /// and the notification date.
            /// </summary>
            public ProduitACommander(int idDemande, int idLigneTransac, DateTime dateNotif, string comment, DateTime dateReq, int ligne, string produit, string description, decimal qte, string um, Transaction.Detail.Statut statut, string fourn, TypeLigne type)
            {
                this.IdDemande = idDemande;
                this.IdLigneTransaction = idLigneTransac;
                this.DateNotif = dateNotif;
                this.Commentaire = comment;
                this.DateRequise = dateReq;
                this.Ligne = ligne;
                this.Produit = produit;
                this.Description = description;
                this.Qte = qte;
                this.UM = um;
                this.Statut = statut;
                this.Fournisseur = fourn;
                this.TypeDeLigne = type;
            }

            /// <summary>
            /// Leaves the ids at 0 and the type at entete. This row cannot target a particular
            /// request until IdDemande and IdLigneTransaction are set.
            /// </summary>
            public ProduitACommander(DateTime dateNotif, string comment, decimal qte, string um, DateTime dateReq, string instruction, Transaction.Detail.Statut statut, string fourn)
            {
                this.DateNotif = dateNotif;
                this.Commentaire = comment;
                this.Qte = qte;
                this.UM = um;
                this.DateRequise = dateReq;
                this.Instruction = instruction;
                this.Statut = statut;
                this.Fournisseur = fourn;
            }

            /// <summary>
            /// Same as the previous constructor, but also records which kind of modification the
            /// row asks for.
            /// </summary>
            public ProduitACommander(DateTime dateNotif, string comment, decimal qte, string um, DateTime dateReq, string instruction, Transaction.Detail.Statut statut, string fourn, DemandeCommande.DemandeModification demandeDeModification)
            {
                this.DateNotif = dateNotif;
                this.Commentaire = comment;
                this.Qte = qte;
                this.UM = um;
                this.DateRequise = dateReq;
                this.Instruction = instruction;
                this.Statut = statut;
                this.Fournisseur = fourn;
                this.DemandeDeModification = demandeDeModification;
            }

            /// <summary>
            /// Built from a notification. It is the only constructor that fixes the type to detail,
            /// and IdDemande stays 0.
            /// </summary>
            public ProduitACommander(int idNotif, string produit, string descrip, string reference, decimal qte, string comment, DateTime dateReq, string fourn, string vendeur, int idLigneTransac, string um)
            {
                this.IdNotification = idNotif;
                this.Produit = produit;
                this.Description = descrip;
                this.Reference = reference;
                this.Qte = qte;
                this.Commentaire = comment;
                this.DateRequise = dateReq;
                this.Fournisseur = fourn;
                this.Vendeur = vendeur;
                this.IdLigneTransaction = idLigneTransac;
                this.UM = um;
                this.TypeDeLigne = TypeLigne.detail;
            }

            /// <summary>
            /// The fullest form: it carries the reference, vendor and category and takes the type
            /// of line from the caller.
            /// </summary>
            public ProduitACommander(int idDemande, int idLigneTransac, string reference, string vendeur, string comment, string produit, string description, decimal qte, string um, DateTime dateReq, Transaction.Detail.Statut statut, string fourn, int idCategorie, TypeLigne typeLigne)
            {
                this.IdDemande = idDemande;
                this.IdLigneTransaction = idLigneTransac;
                this.Reference = reference;
                this.Vendeur = vendeur;
                this.Commentaire = comment;
                this.Produit = produit;
                this.Description = description;
                this.Qte = qte;
                this.UM = um;
                this.DateRequise = dateReq;
                this.Statut = statut;
                this.Fournisseur = fourn;
                this.IdCategorie = idCategorie;
                this.TypeDeLigne = typeLigne;
            }

            /// <summary>
            /// Reports whether detail_commande holds any row whose sequence_bv equals this
            /// transaction line id. It returns true as soon as one such row exists; the reader is
            /// checked only with HasRows.
            /// </summary>
            public bool CommandeEnCours()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;

                    commande.CommandText = "select idlignecommande from detail_commande where sequence_bv = @idLigneTransac;";
                    commande.Connection.Open();
                    MySqlDataReader sqlData = commande.ExecuteReader();

                    bool res = sqlData.HasRows;

                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return res;
                }
            }

            /// <summary>
            /// Same two-statement delete as Detail.Delete, including the cleanup of every header
            /// left with no lines. This version can target another database and address.
            /// </summary>
            public void DeleteDemande(string database = null, string address = null)
            {
                using (Connexion cnnInventaire = new Connexion(database, address, true))
                {
                    MySqlCommand commande = cnnInventaire.MySqlCommande;
                    commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = this.IdDemande;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;

                    commande.CommandText = "delete from transactions_commande_detail where idtransactions_commande = @idDemande and idlignetransaction = @idLigneTransac;" +
                                           "delete acomm from transactions_commande as acomm where (select count(dtl.idtransactions_commande) from transactions_commande_detail as dtl where dtl.idtransactions_commande = acomm.idtransactions_commande) = 0;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes all lines of the request and then the request header itself, whatever
            /// IdLigneTransaction holds. The lines go first so that the header is deleted only
            /// after the rows that refer to its id.
            /// </summary>
            public void DeleteDemandeModif()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;
                    commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = this.IdDemande;

                    commande.CommandText = "delete from transactions_commande_detail where idtransactions_commande = @idDemande; delete from transactions_commande where idtransactions_commande = @idDemande;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes Commentaire either to the request header or to the line's instruction,
            /// depending on TypeDeLigne. A blank comment is written as NULL.
            /// </summary>
            public void UpdateCommentaire()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;

                    if (string.IsNullOrWhiteSpace(this.Commentaire))
                        this.Commentaire = null;

                    commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = this.IdDemande;
                    commande.Parameters.Add("@comment", MySqlDbType.VarChar).Value = this.Commentaire;
                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;

                    // A header row updates by request id. A detail row updates by line id alone,
                    // which reaches every detail row for that transaction line.
                    if (this.TypeDeLigne == TypeLigne.entete)
                        commande.CommandText = "update transactions_commande set commentaire = @comment where idtransactions_commande = @idDemande;";
                    else if (this.TypeDeLigne == TypeLigne.detail)
                        commande.CommandText = "update transactions_commande_detail set instruction = @comment where idlignetransaction = @idLigneTransac;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            
            /// <summary>
            /// Changes the required date on the request header only, with any time of day removed.
            /// </summary>
            public void UpdateDateRequise()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;

                    commande.Parameters.Add("@idDemande", MySqlDbType.Int32).Value = this.IdDemande;
                    commande.Parameters.Add("@dateReq", MySqlDbType.Date).Value = this.DateRequise.Date;

                    commande.CommandText = "update transactions_commande set date_requise = @dateReq where idtransactions_commande = @idDemande;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns the idcommande of the first detail_commande row linked to this transaction
            /// line. If no row matches, it returns 0. If several match, only the first one read is
            /// used.
            /// </summary>
            public int GetIdCommandeEnCours()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand commande = cnn.MySqlCommande;

                    commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = this.IdLigneTransaction;

                    commande.CommandText = "select idcommande from detail_commande where sequence_bv = @idLigneTransac;";
                    commande.Connection.Open();
                    MySqlDataReader sqlData = commande.ExecuteReader();

                    int res = 0;
                    if (sqlData.Read())
                        res = sqlData.GetInt32(0);

                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return res;
                }
            }
        }

        public partial class ProduitATransferer
        {
            /// <summary>
            /// Only IdDemande and Commentaire have setters. The other values are read-only from
            /// outside this class, so only code inside the class can change them.
            /// </summary>
            private int _idDemande = 0;
            private int _idTransaction;
            private int _idSuccursaleCible;
            private DateTime _date;
            private DateTime _dateRequise;
            private string _commentaire = null;

            public int IdDemande
            {
                get { return _idDemande; }
                set { _idDemande = value; }
            }

            public int IdTransaction
            {
                get { return _idTransaction; }
            }

            public int IdSuccursaleCible
            {
                get { return _idSuccursaleCible; }
            }

            public DateTime Date
            {
                get { return _date; }
            }

            public DateTime DateRequise
            {
                get { return _dateRequise; }
            }

            public string Commentaire
            {
                get { return _commentaire; }
                set { _commentaire = value; }
            }

        }
    }
}
