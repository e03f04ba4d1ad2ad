/*
 * Maps rows of the detail_transaction table to DetailTransaction objects and reads and writes them
 * through a static ConnexionMySQL. The nested ReservationAutomatique, Cueillette and Retour
 * classes use the same connection for the reservation_automatique, cueillette and retour tables,
 * each keyed by a line id. Each method writes its SQL into connexion.Commande, adds its
 * parameters, runs the command and reads the result by column position, so the constructors depend
 * on the table's column order. A line's state changes through separate updates: Enregistrer
 * inserts the line or rewrites its editable columns, Facturer sets NoFacture and
 * DateFactureRensatix, Transferer sets FactureAcomba and DateFactureAcomba, and Retrograder clears
 * NoFacture again. A year-1 date stands for an empty invoice date, and the transfer and
 * sales-journal queries select on it.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe <br />
    /// Table <internal>DETAIL_TRANSACTION</internal>
    /// </summary>
    public class DetailTransaction
    {
        /// <summary>
        /// These 27 fields and the FraisTransportProfitabilite auto-property hold the 28 columns of
        /// a detail_transaction row. Readers pass the columns by position: column 0 is the line id
        /// and column 1 the transaction id, and the rest follow the order of the 28-argument
        /// constructor, ending with FraisTransportProfitabilite at 26 and groupe at 27. The INSERT
        /// in Enregistrer writes the same order.
        /// </summary>
        private int idTransaction;
        private int idLigneTransaction;
        private string noFacture;
        private int sequence;
        private int idProduit;
        private int idStock;
        private string description;
        private string noFournisseur;
        private double qteCommande;
        private double qteExpedie;
        private double qteASuivre;
        private int idUniteMesure;
        /// <summary>
        /// Cout, Prix and EscomptePourcentage feed Total. The escompte is applied as a fraction of
        /// the price, so a value of 0.15 takes 15 % off the unit price before the quantity is
        /// applied.
        /// </summary>
        private decimal cout;
        private decimal prix;
        private decimal escomptePourcentage;
        private string piece;
        private string note;
        private decimal montantPayeInstallation;
        private int idBonDeCommande;
        private DateTime dateFactureRensatix;
        private DateTime dateFactureAcomba;
        private string factureAcomba;
        private int statut;
        private int idSuccursale;
        private decimal fraisTransport;
        private string commentaireProf;
        private int groupe;

        /// <summary>
        /// Starts as an empty string rather than null. In this class only the constructor used by
        /// GetJournalVentes fills it, with the category code, or with '' from COALESCE when the
        /// product has no category.
        /// </summary>
        private string codeCategorie = "";

        /// <summary>
        /// Holds QteCommande as it was when the full-row constructors read the row, and Enregistrer
        /// refreshes it after an UPDATE. The copy constructor and the summary constructors leave it
        /// at 0.
        /// </summary>
        private double quantiteOriginale = 0;

        /// <summary>
        /// Cache for the Produit getter. It is kept only while its id matches idProduit.
        /// </summary>
        private Produit produit;
        private Categorie categorie;

        /// <summary>
        /// The fields from lePrix to noClient belong to the short summary form of a line that the
        /// transfer list and the client balance list build. The full-row constructors never set
        /// them, and LeTotal is a stored value, separate from the computed Total.
        /// </summary>
        private decimal lePrix;
        private decimal totalPMT;
        private decimal pMTTransfere;
        private decimal leTotal;
        private int reference;
        private string noClient;

        /// <summary>
        /// Indique si la ligne a une mesure associée
        /// </summary>
        public bool Mesure;

        /// <summary>
        /// One connection wrapper shared by every instance and by the nested classes. Each call
        /// overwrites Commande.CommandText, so one method must finish reading before the next one
        /// sets its SQL. Parameters added to Commande stay on it until something clears them. Most
        /// readers call ViderParametres after Fermer, but several single-row update methods run
        /// ExecuteNonQuery and return without either call.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Methode principale <br />
        /// Constructeur
        /// </summary>
        public DetailTransaction()
        {

        }

        /// <summary>
        /// Builds a new, unsaved line from an existing one. Both ids are set to 0, so Enregistrer
        /// looks for a row with id 0 and, when it finds none, inserts the copy and takes a new id.
        /// NoFacture, FactureAcomba, Statut, CommentaireProf and CodeCategorie are not copied and
        /// keep their defaults. Both invoice dates are reset to year 1, so the copy counts as
        /// neither invoiced nor transferred. Sequence goes through its setter, so a source sequence
        /// of 0 becomes 1.
        /// </summary>
        public DetailTransaction(DetailTransaction originale)
        {
            this.idLigneTransaction = 0; //la ligne de detail_transaction
            this.idTransaction = 0; //le bon de virement
            this.Sequence = originale.sequence;
            this.IdProduit = originale.idProduit;
            this.IdStock = originale.idStock;
            this.Description = originale.description;
            this.NoFournisseur = originale.noFournisseur;
            this.QteCommande = originale.QteCommande;
            this.QteExpedie = originale.qteExpedie;
            this.QteASuivre = originale.qteASuivre;
            this.IdUniteMesure = originale.idUniteMesure;
            this.Cout = originale.cout;
            this.Prix = originale.prix;
            this.EscomptePourcentage = originale.escomptePourcentage;
            this.Piece = originale.piece;
            this.Note = originale.note;
            this.MontantPayeInstallation = originale.montantPayeInstallation;
            this.IdBonDeCommande = originale.idBonDeCommande;
            this.DateFactureRensatix = new DateTime(1, 1, 1);
            this.DateFactureAcomba = new DateTime(1, 1, 1);
            this.IdSuccursale = originale.idSuccursale; //la succursale de l'utlisateur et non celle de la transaction !
            this.fraisTransport = originale.fraisTransport;
            this.Groupe = originale.groupe;
            this.FraisTransportProfitabilite = originale.FraisTransportProfitabilite;
        }

        /// <summary>
        /// Builds the short form of a line that GetListeFacturesPourTransfert returns: one object
        /// per transaction and invoice number, with the branch taken from the transaction by that
        /// caller. Every other field keeps its default, so Total is 0 and Produit is null because
        /// idProduit is 0.
        /// </summary>
        public DetailTransaction(int idTransaction, string noFacture, decimal lePrix, decimal leTotal, DateTime dateFactureRensatix, int reference, string noClient, int idSucc)
        {
            IdTransaction = idTransaction;
            NoFacture = noFacture;
            LePrix = lePrix;
            LeTotal = leTotal;
            DateFactureRensatix = dateFactureRensatix;
            Reference = reference;
            NoClient = noClient;
            IdSuccursale = idSucc;
        }

        /// <summary>
        /// Same as the summary constructor, plus the PMT amounts. Note that the date parameter
        /// fills DateFactureRensatix.
        /// </summary>
        public DetailTransaction(int idTransaction, string noFacture, decimal lePrix, decimal leTotal, DateTime date, int reference, string noClient, int idSucc, decimal PMTTransfere, decimal totalPMT)
        {
            IdTransaction = idTransaction;
            NoFacture = noFacture;
            LePrix = lePrix;
            LeTotal = leTotal;
            DateFactureRensatix = date;
            Reference = reference;
            NoClient = noClient;
            IdSuccursale = idSucc;
            TotalPMT = totalPMT;
            // The parameter PMTTransfere has the same name as the property, so the this. prefix is
            // what makes the value reach the property; without it the parameter would be assigned
            // to itself.
            this.PMTTransfere = PMTTransfere;
        }

        /// <summary>
        /// DetailTransaction
        /// </summary>
        /// <param name="idLigneTransaction"> idLigneTransaction </param>
        /// <param name="idTransaction"> idTransaction </param>
        /// <param name="noFacture"> noFacture </param>
        /// <param name="sequence"> sequence </param>
        /// <param name="idProduit"> idProduit </param>
        /// <param name="idStock"> idStock </param>
        /// <param name="description"> description </param>
        /// <param name="noFournisseur"> noFournisseur </param>
        /// <param name="qteCommande"> qteCommande </param>
        /// <param name="qteExpedie"> qteExpedie </param>
        /// <param name="qteAsuivre"> qteAsuivre </param>
        /// <param name="idUniteMesure"> idUniteMesure </param>
        /// <param name="cout"> cout </param>
        /// <param name="prix"> prix </param>
        /// <param name="escomptePourcentage"> escomptePourcentage </param>
        /// <param name="piece"> piece </param>
        /// <param name="note"> note </param>
        /// <param name="montantPayeInstallation"> montantPayeInstallation </param>
        /// <param name="idBonDeCommande"> idBonDeCommande </param>
        /// <param name="dateFactureRensatix"> dateFactureRensatix </param>
        /// <param name="dateFactureAcomba"> dateFactureAcomba </param>
        /// <param name="factureAcomba"> factureAcomba </param>
        /// <param name="statut"> statut </param>
        /// <param name="idSuccursale"> Succursale </param>
        /// <param name="fraisTransport"> Frais de transport </param>
        /// <param name="commentaireProf"> Commentaire à l'inspecteur </param>
        /// <param name="groupe"> Numéro de groupe où la sequence 101 crée le groupe 0 </param>
        public DetailTransaction(int idLigneTransaction, int idTransaction, string noFacture, int sequence, int idProduit, int idStock, string description, string noFournisseur, double qteCommande, double qteExpedie, double qteAsuivre, int idUniteMesure, decimal cout, decimal prix, decimal escomptePourcentage, string piece, string note, decimal montantPayeInstallation, int idBonDeCommande, DateTime dateFactureRensatix, DateTime dateFactureAcomba, string factureAcomba, int statut, int idSuccursale, decimal fraisTransport, string commentaireProf, bool FraisTransportProfitabilite, int groupe)
        {
            // Takes one row of SELECT * in column order, which puts the line id first and the
            // transaction id second. That is the reverse of the 27-argument constructor below, and
            // since both ids are int, passing them the wrong way round compiles and mixes them up.
            // Values go through the property setters, so a stored sequence of 0 arrives as 1.
            // quantiteOriginale records the ordered quantity as it was read.
            IdTransaction = idTransaction;
            this.idLigneTransaction = idLigneTransaction;
            NoFacture = noFacture;
            Sequence = sequence;
            IdProduit = idProduit;
            IdStock = idStock;
            Description = description;
            NoFournisseur = noFournisseur;
            QteCommande = qteCommande;
            QteExpedie = qteExpedie;
            QteASuivre = qteAsuivre;
            IdUniteMesure = idUniteMesure;
            Cout = cout;
            Prix = prix;
            EscomptePourcentage = escomptePourcentage;
            Piece = piece;
            Note = note;
            MontantPayeInstallation = montantPayeInstallation;
            IdBonDeCommande = idBonDeCommande;
            DateFactureRensatix = dateFactureRensatix;
            DateFactureAcomba = dateFactureAcomba;
            FactureAcomba = factureAcomba;
            Statut = statut;
            IdSuccursale = idSuccursale;
            this.quantiteOriginale = qteCommande;
            this.fraisTransport = fraisTransport;
            CommentaireProf = commentaireProf;
            Groupe = groupe;
            this.FraisTransportProfitabilite = FraisTransportProfitabilite;
        }
        /// <summary>
        /// Used by GetJournalVentes, whose SELECT lists the transaction id before the line id; the
        /// first two parameters follow that order. This form takes a category code in place of
        /// FraisTransportProfitabilite and groupe, which therefore stay false and 0 on objects
        /// built with it.
        /// </summary>
        public DetailTransaction(int idTransaction, int idLigneTransaction, string noFacture, int sequence, int idProduit, int idStock, string description, string noFournisseur, double qteCommande, double qteExpedie, double qteAsuivre, int idUniteMesure, decimal cout, decimal prix, decimal escomptePourcentage, string piece, string note, decimal montantPayeInstallation, int idBonDeCommande, DateTime dateFactureRensatix, DateTime dateFactureAcomba, string factureAcomba, int statut, int idSuccursale, decimal fraisTransport, string commentaireProf, string categorie)
        {
            IdTransaction = idTransaction;
            this.idLigneTransaction = idLigneTransaction;
            NoFacture = noFacture;
            Sequence = sequence;
            IdProduit = idProduit;
            IdStock = idStock;
            Description = description;
            NoFournisseur = noFournisseur;
            QteCommande = qteCommande;
            QteExpedie = qteExpedie;
            QteASuivre = qteAsuivre;
            IdUniteMesure = idUniteMesure;
            Cout = cout;
            Prix = prix;
            EscomptePourcentage = escomptePourcentage;
            Piece = piece;
            Note = note;
            MontantPayeInstallation = montantPayeInstallation;
            IdBonDeCommande = idBonDeCommande;
            DateFactureRensatix = dateFactureRensatix;
            DateFactureAcomba = dateFactureAcomba;
            FactureAcomba = factureAcomba;
            Statut = statut;
            IdSuccursale = idSuccursale;
            this.quantiteOriginale = qteCommande;
            this.fraisTransport = fraisTransport;
            CommentaireProf = commentaireProf;
            CodeCategorie = categorie;
        }

        public int IdTransaction { get => idTransaction; set => idTransaction = value; }
        public int IdLigneTransaction { get => idLigneTransaction; set => idLigneTransaction = value; }
        public string NoFacture { get => noFacture; set => noFacture = value; }
        //les 100s sont les textes alors on force le 1
        public int Sequence { get => sequence; set { if (value == 0) value = 1; sequence = value; } }
        public int IdProduit { get => idProduit; set => idProduit = value; }
        public int IdStock { get => idStock; set => idStock = value; }
        public string Description { get => description; set => description = value; }
        public string NoFournisseur { get => noFournisseur; set => noFournisseur = value; }
        public double QteCommande { get => qteCommande; set => qteCommande = value; }
        public double QteExpedie { get => qteExpedie; set => qteExpedie = value; }
        public double QteASuivre { get => qteASuivre; set => qteASuivre = value; }
        public int IdUniteMesure { get => idUniteMesure; set => idUniteMesure = value; }
        public decimal Cout { get => cout; set => cout = value; }
        public decimal Prix { get => prix; set => prix = value; }
        public decimal EscomptePourcentage { get => escomptePourcentage; set => escomptePourcentage = value; }
        public string Piece { get => piece; set => piece = value; }
        public string Note { get => note; set => note = value; }
        public decimal MontantPayeInstallation { get => montantPayeInstallation; set => montantPayeInstallation = value; }
        public int IdBonDeCommande { get => idBonDeCommande; set => idBonDeCommande = value; }
        public DateTime DateFactureRensatix { get => dateFactureRensatix; set => dateFactureRensatix = value; }
        public DateTime DateFactureAcomba { get => dateFactureAcomba; set => dateFactureAcomba = value; }

        /// <summary>
        /// Le numero de facture qui sera transferer dans acomba
        /// </summary>
        public string FactureAcomba { get => factureAcomba; set => factureAcomba = value; }
        public int Statut { get => statut; set => statut = value; }
        public int IdSuccursale { get => idSuccursale; set => idSuccursale = value; }

        /// <summary>
        /// Frais de transport pour les lignes de la commande à livraison directe
        /// </summary>
        public decimal FraisTransport { get => fraisTransport; set => fraisTransport = value; }

        /// <summary>
        /// Champ commentaire pour les inspecteurs
        /// </summary>
        public string CommentaireProf { get => commentaireProf; set => commentaireProf = value; }

        /// <summary>
        /// Numero de groupe de la ligne
        /// </summary>
        public int Groupe { get => groupe; set => groupe = value; }

        /// <summary>
        /// Indique si les frais de transport sont négociés pour la profitabilité
        /// </summary>
        public bool FraisTransportProfitabilite { get; set; }

        /// <summary>
        /// Produit de base
        /// </summary>
        /// <remarks>C'est null si l'ID est <=0</remarks>
        public Produit Produit
        {
            get
            {
                // Returns null for any id of 0 or below. Otherwise it loads the product through
                // the Singleton database accessor when nothing is cached or when the cached
                // product's id differs from idProduit, and keeps the loaded object. For example,
                // after IdProduit changes from 12 to 15, the next read fetches product 15 and
                // later reads reuse it. If the load returns null, the next read tries again.
                return idProduit > 0
                       ?
                       //si le produit actuel est null on le charge, sinon on utilise celui du cache
                       produit == null || produit.id != idProduit ?
                       produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProduit)
                       : produit
                       : null;
            }
        }

        /// <summary>
        /// Catégorie du produit
        /// </summary>
        public Categorie Categorie
        {
            get
            {
                if (categorie == null && idProduit > 0)
                {
                    Categorie c = null;
                    if (c != null)
                        categorie = c;
                }
                // Returns the object last given to the setter, or null if none has been given.
                return categorie;
            }

            set => categorie = value;
        }

        /// <summary>
        /// Code de la catégorie assigné par le Where dans les lignes ou par la classe Categorie.
        /// </summary>
        public string CodeCategorie { get => codeCategorie; set => codeCategorie = value; }

        /// <summary>
        /// Calcul du Total de la ligne avec le prix, l'escompte et la quantité
        /// </summary>
        public decimal Total
        {
            get
            {
                //ligne 3, modif pour que total soit égal au calcul de acomba pour comparer avec l'acomba. si total acomba ne balancait pas...
                decimal total = Math.Round(prix - (prix * escomptePourcentage), 2, MidpointRounding.AwayFromZero);
                // Rounds twice, both times to cents with halves rounded away from zero: first the
                // discounted unit price, then the unit price times the quantity. Example: prix
                // 9.99 with escompte 0.125 gives 9.99 − 1.24875 = 8.74125, which rounds to 8.74;
                // with QteCommande 2.5 the total is 21.85. A half cent such as 2.345 becomes 2.35,
                // where banker's rounding would give 2.34.
                return Math.Round(total * Convert.ToDecimal(qteCommande), 2, MidpointRounding.AwayFromZero);
            }
        }

        public decimal LePrix { get => lePrix; set => lePrix = value; }

        public decimal TotalPMT { get => totalPMT; set => totalPMT = value; }

        public decimal PMTTransfere { get => pMTTransfere; set => pMTTransfere = value; }


        public decimal LeTotal { get => leTotal; set => leTotal = value; }
        public int Reference { get => reference; set => reference = value; }
        public string NoClient { get => noClient; set => noClient = value; }

        /// <summary>
        /// Renvoie le numero id de la derniere ligne utilisé dans detail_Transaction
        /// </summary>
        /// <returns>retourne le numero deplus haut dans la table detail_transaction</returns>
        public static int GetDerniereLigne(int idTransaction)
        {
            connexion.Commande.CommandText = "SELECT idlignetransaction FROM detail_transaction WHERE idtransaction = " + idTransaction.ToString() + " ORDER BY idlignetransaction DESC LIMIT 1;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int idLigneTransaction = 0;
            if (reader.Read())
                idLigneTransaction = reader.GetInt32(0);
            connexion.Fermer();
            return idLigneTransaction;
        }

        /// <summary>
        /// Renvoie la liste des numéros de facture d'une transaction
        /// </summary>
        /// <returns>Liste des factures</returns>
        public static List<string> GetListFacture(int idTransaction)
        {
            // DISTINCT keeps one copy of each number, since every line of an invoice carries it.
            // Rows with an empty number are left out, but a number "0" is still listed. ORDER BY
            // sorts the numbers as text, so "1234-10" comes before "1234-2".
            connexion.Commande.CommandText = "SELECT DISTINCT NoFacture from detail_transaction where noFacture <> '' AND idTransaction = " + idTransaction.ToString() + " order by NoFacture";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            string dtl = "";
            List<string> str = new List<string>();
            while (reader.Read())
            {
                dtl = reader.GetString(0);
                str.Add(dtl);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return str;
        }

        /// <summary>
        /// Renvoie le nombre de ligne non facturees
        /// </summary>
        /// <returns>Nombre de ligne</returns>
        public static int GetNombreLignesNonFacturees(int idTransaction)
        {
            // Counts lines whose invoice number is empty or "0", the two values this query treats
            // as not invoiced. COUNT always yields one row, so a transaction without such lines
            // returns 0.
            connexion.Commande.CommandText = "SELECT count(IdLigneTransaction) from detail_transaction where (noFacture = '' OR noFacture = '0') AND idTransaction = @Transaction";
            connexion.Commande.Parameters.AddWithValue("@Transaction", idTransaction);
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int nombre = 0;
            if (reader.Read())
                nombre = reader.GetInt32(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return nombre;
        }

        /// <summary>
        /// Modifie le numero de groupe
        /// </summary>
        /// <param name="idDtlTransac"></param>
        /// <param name="ordre"></param>
        public static void EnregistrerGroupe(int idDtlTransac, int ordre)
        {
            // Writes only the groupe column of one line, found by its line id, with both numbers
            // concatenated as integers. No Fermer or ViderParametres follows, unlike most readers
            // in this class.
            connexion.Commande.CommandText = "update detail_transaction set groupe = " + ordre.ToString() + " where idlignetransaction = " + idDtlTransac.ToString() + ";";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Nombre de ligne par id
        /// </summary>
        /// <returns></returns>
        public static int GetNombreLignes(int idTransaction)
        {
            // Counts every line of the transaction, text lines included.
            // GetNombreLignesFactureesNonTransferees, by contrast, keeps only lines that have a
            // product or stock id.
            connexion.Commande.CommandText = "SELECT count(IdLigneTransaction) from detail_transaction where idTransaction = @Transaction";
            connexion.Commande.Parameters.AddWithValue("@Transaction", idTransaction);
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int nombre = 0;
            if (reader.Read())
                nombre = reader.GetInt32(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return nombre;
        }

        /// <summary>
        /// Renvoie le nombre de ligne facturees et non transferees
        /// </summary>
        /// <returns>Nombre de ligne</returns>
        public static int GetNombreLignesFactureesNonTransferees(int idTransaction)
        {
            // The product or stock condition leaves out lines that have neither, such as text
            // lines. A line counts only if it has a Rensatix invoice number, and its Acomba
            // invoice is still empty or "0".
            connexion.Commande.CommandText = "SELECT count(IdLigneTransaction) from detail_transaction where (idProduit > 0 OR idstock > 0) AND (FactureAcomba = '' OR FactureAcomba = '0') AND (NoFacture <> '' AND NoFacture <> '0') AND idTransaction = @Transaction";
            connexion.Commande.Parameters.AddWithValue("@Transaction", idTransaction);
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int nombre = 0;
            if (reader.Read())
                nombre = reader.GetInt32(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return nombre;
        }

        /// <summary>
        /// Liste les factures à transferer
        /// </summary>
        /// <returns></returns>
        public static List<DetailTransaction> GetListeFacturesPourTransfert()
        {
            // Picks lines of transactions of type 2 or 3 that have a DateFactureRensatix but still
            // a year-1 DateFactureAcomba. It then groups by transaction and invoice number, so
            // each pair gives one row; two lines of invoice 1234 on transaction 9 yield one
            // object. The two literal 0 columns fill LePrix and LeTotal of the summary
            // constructor, and the branch comes from the transaction row. '00010101' is year 1
            // written as digits, the same empty date that Retrograder and the copy constructor
            // set.
            connexion.Commande.CommandText = "SELECT dtl.IdTransaction IdTransac, dtl.NoFacture, 0," +
                                             "	0, dtl.DateFactureRensatix, t.Reference, t.NoClient, t.IdSuccursale " +
                                             "FROM detail_transaction as dtl " +
                                             "JOIN transaction as t on t.id = dtl.idtransaction " +
                                             "WHERE dtl.DateFactureAcomba = '00010101' " +
                                             "AND dtl.DateFactureRensatix <> '00010101'  " +
                                             "AND(t.TypeTransaction = 2 OR t.TypeTransaction = 3) " +
                                             "GROUP BY dtl.IdTransaction, dtl.NoFacture order by t.reference";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            DetailTransaction detail = null;
            List<DetailTransaction> lstDetailTransacs = new List<DetailTransaction>();
            while (reader.Read())
            {
                detail = new DetailTransaction(reader.GetInt32(0),
                                               reader.GetString(1),
                                               reader.GetDecimal(2),
                                               reader.GetDecimal(3),
                                               reader.GetDateTime(4),
                                               reader.GetInt32(5),
                                               reader.GetString(6),
                                               reader.GetInt32(7));
                lstDetailTransacs.Add(detail);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return lstDetailTransacs;
        }

        /// <summary>
        /// Donne la liste des detailTr pour une facture
        /// </summary>
        /// <returns></returns>
        public static List<DetailTransaction> GetDetailsParFacture(string Facture)
        {
            // Returns every column of every line carrying this invoice number, across all
            // transactions. There is no ORDER BY, so rows come in whatever order the database
            // returns them. An unknown number gives an empty list.
            connexion.Commande.CommandText = "SELECT * from detail_transaction where noFacture =@facture";
            connexion.Commande.Parameters.AddWithValue("@facture", Facture);
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            DetailTransaction detail = null;
            List<DetailTransaction> lstDetailTransacs = new List<DetailTransaction>();
            while (reader.Read())
            {
                detail = new DetailTransaction(reader.GetInt32(0),
                                               reader.GetInt32(1),
                                               reader.GetString(2),
                                               reader.GetInt32(3),
                                               reader.GetInt32(4),
                                               reader.GetInt32(5),
                                               reader.GetString(6),
                                               reader.GetString(7),
                                               reader.GetDouble(8),
                                               reader.GetDouble(9),
                                               reader.GetDouble(10),
                                               reader.GetInt32(11),
                                               reader.GetDecimal(12),
                                               reader.GetDecimal(13),
                                               reader.GetDecimal(14),
                                               reader.GetString(15),
                                               reader.GetString(16),
                                               reader.GetDecimal(17),
                                               reader.GetInt32(18),
                                               reader.GetDateTime(19),
                                               reader.GetDateTime(20),
                                               reader.GetString(21),
                                               reader.GetInt32(22),
                                               reader.GetInt32(23),
                                               reader.GetDecimal(24),
                                               reader.GetString(25),
                                               reader.GetBoolean(26),
                                               reader.GetInt32(27));
                lstDetailTransacs.Add(detail);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return lstDetailTransacs;
        }

        /// <summary>
        /// Donne le Id de transac en faisant une recherche par facture
        /// </summary>
        /// <returns></returns>
        public static int GetDetailParFacture(string Facture)
        {
            // Only the first returned row is read, so the transaction id comes from whichever
            // matching line the database returns first. A result of 0 means no line carries the
            // number.
            connexion.Commande.CommandText = "SELECT IdTransaction from detail_transaction where noFacture = @facture;";
            connexion.Commande.Parameters.AddWithValue("@facture", Facture);
            int retour = 0;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                retour = reader.GetInt32(0);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }

        /// <summary>
        /// Donne la date du détail par numéro de facture
        /// </summary>
        /// <param name="Facture"></param>
        /// <returns></returns>
        public static DateTime GetDateFactureParNoFacture(string Facture)
        {
            // Uses the same first-row rule as GetDetailParFacture. With no match it returns the
            // year-1 value that this class uses for an unset date. GetDateFacture, by contrast,
            // matches with LIKE and asks for a single row.
            connexion.Commande.CommandText = "SELECT dateFactureRensatix from detail_transaction where noFacture = @facture";
            connexion.Commande.Parameters.AddWithValue("@facture", Facture);
            DateTime retour = Convert.ToDateTime("0001-01-01 00:00:00");
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                retour = reader.GetDateTime(0);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }

        /// <summary>
        /// Donne le Id de transac en fesant une recherche par facture acomba
        /// </summary>
        /// <returns></returns>
        public static int GetDetailParFactureAcomba(string FactureAcomba)
        {
            // Looks up the transaction by FactureAcomba instead of NoFacture. The first row wins,
            // and the result is 0 when no line matches. An empty argument matches any line whose
            // FactureAcomba is empty.
            connexion.Commande.CommandText = "SELECT IdTransaction from detail_transaction where FactureAcomba = @facture";
            connexion.Commande.Parameters.AddWithValue("@facture", FactureAcomba);
            int retour = 0;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                retour = reader.GetInt32(0);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }

        /// <summary>
        /// Donne le detail spécifié par le no de sequence
        /// </summary>
        /// <param name="idTransaction"></param>
        /// <param name="Sequence"></param>
        /// <returns></returns>
        public static DetailTransaction GetDetailParNoSequence(int idTransaction, int Sequence)
        {
            // Parameters are bound by name, so the order in which they are added does not need to
            // match the SQL. If two lines of the transaction share a sequence, only the first
            // returned is built. The result is null when no line matches.
            connexion.Commande.CommandText = "SELECT * FROM detail_transaction WHERE idTransaction = @idTransaction AND sequence = @ligne";
            connexion.Commande.Parameters.Add("@ligne", MySqlDbType.Int32);
            connexion.Commande.Parameters["@ligne"].Value = Sequence;
            connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32);
            connexion.Commande.Parameters["@idTransaction"].Value = idTransaction;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            DetailTransaction s = null;
            if (reader.Read())
            {
                s = new DetailTransaction(reader.GetInt32(0),
                                          reader.GetInt32(1),
                                          reader.GetString(2),
                                          reader.GetInt32(3),
                                          reader.GetInt32(4),
                                          reader.GetInt32(5),
                                          reader.GetString(6),
                                          reader.GetString(7),
                                          reader.GetDouble(8),
                                          reader.GetDouble(9),
                                          reader.GetDouble(10),
                                          reader.GetInt32(11),
                                          reader.GetDecimal(12),
                                          reader.GetDecimal(13),
                                          reader.GetDecimal(14),
                                          reader.GetString(15),
                                          reader.GetString(16),
                                          reader.GetDecimal(17),
                                          reader.GetInt32(18),
                                          reader.GetDateTime(19),
                                          reader.GetDateTime(20),
                                          reader.GetString(21),
                                          reader.GetInt32(22),
                                          reader.GetInt32(23),
                                          reader.GetDecimal(24),
                                          reader.GetString(25),
                                          reader.GetBoolean(26),
                                          reader.GetInt32(27));
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return s;
        }

        /// <summary>
        /// Renvoie un detailTransaction.idSuccursale
        /// </summary>
        /// <returns>IdSuccursale</returns>
        public static int GetIdSuccursaleParDtlTransac(int idDtlTransac)
        {
            // Returns the branch stored on the line itself, not the one on its transaction, which
            // GetJournalVentes reads instead. An unknown id gives 0. Unlike GetDerniereLigne, this
            // method calls Ouvrir before ExecuteReader.
            connexion.Commande.CommandText = "select idsuccursale from detail_transaction where idlignetransaction = " + idDtlTransac.ToString() + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int idSuccursale = 0;
            if (reader.Read())
                idSuccursale = reader.GetInt32(0);
            connexion.Fermer();
            return idSuccursale;
        }

        /// <summary>
        /// Liste pour le journal des ventes
        /// </summary>
        /// <returns></returns>
        public static List<DetailTransaction> GetJournalVentes()
        {
            // Builds the sales journal from lines of type 2 or 3 transactions that have a
            // DateFactureRensatix but still a year-1 DateFactureAcomba; the two date literals,
            // '00010101' and '0001-01-01', both mean year 1. The LEFT JOINs keep lines without a
            // product or category, and COALESCE turns a missing category code into '', which
            // becomes CodeCategorie. Column 23 is the transaction's branch, so IdSuccursale here
            // can differ from what GetIdSuccursaleParDtlTransac reads for the same line.
            connexion.Commande.CommandText = "SELECT dtl.IdTransaction, " +
                                             "	dtl.IdLigneTransaction, " +
                                             "	dtl.NoFacture, " +
                                             "	dtl.Sequence, " +
                                             "	dtl.IdProduit, " +
                                             "	dtl.IdStock, " +
                                             "	dtl.Description, " +
                                             "	dtl.NoFournisseur, " +
                                             "	dtl.QteCommande, " +
                                             "	dtl.QteExpedie, " +
                                             "	dtl.QteASuivre, " +
                                             "	dtl.IdUniteMesure, " +
                                             "	dtl.Cout, " +
                                             "	dtl.Prix, " +
                                             "	dtl.EscomptePourcentage, " +
                                             "	dtl.Piece, " +
                                             "	dtl.Note, " +
                                             "	dtl.MontantPayeInstallation, " +
                                             "	dtl.IdBonDeCommande, " +
                                             "	dtl.DateFactureRensatix, " +
                                             "	dtl.DateFactureAcomba, " +
                                             "	dtl.FactureAcomba, " +
                                             "	dtl.Statut, " +
                                             "	t.IdSuccursale, " +
                                             "	dtl.FraisTransport, " +
                                             "	dtl.CommentaireProf, " +
                                             "	COALESCE(c.Code, ''), " +
                                             "  t.LibelleTaxe1," +
                                             "  t.LibelleTaxe2 " +
                                             "FROM " +
                                             "	detail_transaction as dtl " +
                                             "LEFT JOIN produit as p ON p.Id = dtl.IdProduit " +
                                             "LEFT JOIN categorie as c ON c.Id = p.categorieProduit " +
                                             "JOIN transaction as t ON t.Id = dtl.IdTransaction " +
                                             "AND(t.TypeTransaction = 2 OR t.TypeTransaction = 3) " +
                                             "WHERE dtl.DateFactureAcomba = '00010101' AND dtl.DateFactureRensatix <> '0001-01-01';";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<DetailTransaction> lst = new List<DetailTransaction>();
            while (reader.Read())
            {
                DetailTransaction detailTr = new DetailTransaction(reader.GetInt32(0),
                                               reader.GetInt32(1),
                                               reader.GetString(2),
                                               reader.GetInt32(3),
                                               reader.GetInt32(4),
                                               reader.GetInt32(5),
                                               reader.GetString(6),
                                               reader.GetString(7),
                                               reader.GetDouble(8),
                                               reader.GetDouble(9),
                                               reader.GetDouble(10),
                                               reader.GetInt32(11),
                                               reader.GetDecimal(12),
                                               reader.GetDecimal(13),
                                               reader.GetDecimal(14),
                                               reader.GetString(15),
                                               reader.GetString(16),
                                               reader.GetDecimal(17),
                                               reader.GetInt32(18),
                                               reader.GetDateTime(19),
                                               reader.GetDateTime(20),
                                               reader.GetString(21),
                                               reader.GetInt32(22),
                                               reader.GetInt32(23),
                                               reader.GetDecimal(24),
                                               reader.GetString(25),
                                               reader.GetString(26));
                lst.Add(detailTr);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return lst;
        }

        /// <summary>
        /// Renvoie un detailTransaction.sequence
        /// </summary>
        /// <returns>sequence</returns>
        public static int GetSequenceParIdLigneTransaction(int idLigneTransaction)
        {
            // Reads the stored sequence of one line, or 0 when the id is unknown. The value comes
            // straight from the column without going through the Sequence setter, so a stored 0
            // stays 0 here.
            connexion.Commande.CommandText = "select sequence from detail_transaction where idlignetransaction = " + idLigneTransaction.ToString() + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int sequence = 0;
            if (reader.Read())
                sequence = reader.GetInt32(0);
            connexion.Fermer();
            return sequence;
        }

        /// <summary>
        /// Donne le ligne par le numéro de séquence et le idTransac
        /// </summary>
        /// <param name="sequence"></param>
        /// <param name="idTransaction"></param>
        /// <returns></returns>
        public static int GetIdLigneTransactionParSequenceEtIdtransaction(int sequence, int idTransaction)
        {
            // The inverse of GetSequenceParIdLigneTransaction within one transaction: it returns
            // the first line with that sequence, or 0 if none. It calls ExecuteReader on the
            // command itself rather than through the wrapper, after the explicit Ouvrir.
            connexion.Commande.CommandText = "select idlignetransaction from detail_transaction where sequence = " + sequence.ToString() + " and idtransaction = " + idTransaction.ToString() + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.Commande.ExecuteReader();
            int idLigneTrans = 0;
            if (reader.Read())
                idLigneTrans = reader.GetInt32(0);
            connexion.Fermer();
            return idLigneTrans;
        }

        /// <summary>
        /// Donne le produit de la ligne par le idTransac et le id de la ligne
        /// </summary>
        /// <param name="idTransaction"></param>
        /// <param name="idLigneTransaction"></param>
        /// <returns></returns>
        public static int GetIdProduitParIdTransactionEtIdLigneTransaction(int idTransaction, int idLigneTransaction)
        {
            // Takes the transaction id first and the line id second. GetIdProduit below runs the
            // same query but takes the line id first, so calling the wrong one with the same
            // arguments swaps their meaning. A missing row gives 0.
            connexion.Commande.CommandText = "select idproduit from detail_transaction where idtransaction = " + idTransaction.ToString() + " and idlignetransaction = " + idLigneTransaction.ToString() + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int idProduit = 0;
            if (reader.Read())
                idProduit = reader.GetInt32(0);
            connexion.Fermer();
            return idProduit;
        }

        /// <summary>
        /// Renvoie la dernière ligne du tiret
        /// </summary>
        /// <returns></returns>
        public static int GetProchainTiret(int idTransac)
        {
            // Finds the next free suffix for invoice numbers written with a dash. The SQL casts
            // the part after the last dash to a number, so "1234-10" outranks "1234-9", which a
            // text sort would not. The C# then reads the text after the first dash: for "1234-3"
            // that is 3, and the method returns 4. With no dashed invoice the method returns 1.
            // The parameter is added before CommandText is set, which works because it is bound by
            // name when the command runs.
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idTransac;
            connexion.Commande.CommandText = "SELECT nofacture from detail_transaction WHERE Nofacture like '%-%' AND idTransaction = @id group by nofacture order by cast(substring_index(nofacture, '-', -1) as signed) desc limit 1;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int val = 0;
            if (reader.Read())
            {
                string invoice = reader.GetString(0);
                val = Convert.ToInt32(invoice.Substring(invoice.IndexOf('-') + 1));
            }
            connexion.Fermer();

            val = val + 1;

            return val;
        }

        /// <summary>
        /// Renvoie une liste de detailTransaction par idTransaction
        /// </summary>
        /// <param name="id"> idTransaction </param>
        /// <returns>Liste de detailTransaction</returns>
        public static List<DetailTransaction> GetListeDetailTransactionParIdTransaction(int id)
        {
            List<DetailTransaction> l = new List<DetailTransaction>();
            // Returns all lines of the transaction ordered by groupe and then by sequence, so
            // every group 0 line comes before any group 1 line, whatever their sequences. An
            // unknown id gives an empty list.
            connexion.Commande.CommandText = "SELECT * FROM detail_transaction WHERE IdTransaction=@idTransaction ORDER BY groupe, Sequence;";
            connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = id;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                DetailTransaction s = new DetailTransaction(reader.GetInt32(0),
                                          reader.GetInt32(1),
                                          reader.GetString(2),
                                          reader.GetInt32(3),
                                          reader.GetInt32(4),
                                          reader.GetInt32(5),
                                          reader.GetString(6),
                                          reader.GetString(7),
                                          reader.GetDouble(8),
                                          reader.GetDouble(9),
                                          reader.GetDouble(10),
                                          reader.GetInt32(11),
                                          reader.GetDecimal(12),
                                          reader.GetDecimal(13),
                                          reader.GetDecimal(14),
                                          reader.GetString(15),
                                          reader.GetString(16),
                                          reader.GetDecimal(17),
                                          reader.GetInt32(18),
                                          reader.GetDateTime(19),
                                          reader.GetDateTime(20),
                                          reader.GetString(21),
                                          reader.GetInt32(22),
                                          reader.GetInt32(23),
                                          reader.GetDecimal(24),
                                          reader.GetString(25),
                                          reader.GetBoolean(26),
                                          reader.GetInt32(27));
                l.Add(s);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return l;
        }

        /// <summary>
        /// Méthode de récupération d'une liste de détails de transaction
        /// </summary>
        /// <param name="facture"></param>
        /// <returns></returns>
        public static List<DetailTransaction> GetListeDetailTransactionParFacture(string facture)
        {
            List<DetailTransaction> l = new List<DetailTransaction>();
            // Same shape as the list above but selected by invoice number, so the invoice's lines
            // come back together whatever transaction they belong to.
            connexion.Commande.CommandText = "SELECT * FROM detail_transaction WHERE nofacture = @facture ORDER BY groupe, Sequence;";
            connexion.Commande.Parameters.Add("@facture", MySqlDbType.String).Value = facture;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                DetailTransaction s = new DetailTransaction(reader.GetInt32(0),
                                          reader.GetInt32(1),
                                          reader.GetString(2),
                                          reader.GetInt32(3),
                                          reader.GetInt32(4),
                                          reader.GetInt32(5),
                                          reader.GetString(6),
                                          reader.GetString(7),
                                          reader.GetDouble(8),
                                          reader.GetDouble(9),
                                          reader.GetDouble(10),
                                          reader.GetInt32(11),
                                          reader.GetDecimal(12),
                                          reader.GetDecimal(13),
                                          reader.GetDecimal(14),
                                          reader.GetString(15),
                                          reader.GetString(16),
                                          reader.GetDecimal(17),
                                          reader.GetInt32(18),
                                          reader.GetDateTime(19),
                                          reader.GetDateTime(20),
                                          reader.GetString(21),
                                          reader.GetInt32(22),
                                          reader.GetInt32(23),
                                          reader.GetDecimal(24),
                                          reader.GetString(25),
                                          reader.GetBoolean(26),
                                          reader.GetInt32(27));
                l.Add(s);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return l;
        }

        /// <summary>
        /// Renvoie une liste de detailTransaction
        /// </summary>
        /// <param name="id"> idTransaction </param>
        /// <returns> Liste de detailTransaction </returns>
        public static List<DetailTransaction> GetListeDetailTransactionParIdTransactionNonFacture(int id)
        {
            List<DetailTransaction> l = new List<DetailTransaction>();
            // Here only an empty invoice number counts as not invoiced, while
            // GetNombreLignesNonFacturees also counts "0". A line whose number is "0" is therefore
            // counted there but not listed here.
            connexion.Commande.CommandText = "SELECT * FROM detail_transaction WHERE IdTransaction=@idTransaction and nofacture = '' ORDER BY groupe, Sequence;";
            connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = id;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                DetailTransaction s = new DetailTransaction(reader.GetInt32(0),
                                          reader.GetInt32(1),
                                          reader.GetString(2),
                                          reader.GetInt32(3),
                                          reader.GetInt32(4),
                                          reader.GetInt32(5),
                                          reader.GetString(6),
                                          reader.GetString(7),
                                          reader.GetDouble(8),
                                          reader.GetDouble(9),
                                          reader.GetDouble(10),
                                          reader.GetInt32(11),
                                          reader.GetDecimal(12),
                                          reader.GetDecimal(13),
                                          reader.GetDecimal(14),
                                          reader.GetString(15),
                                          reader.GetString(16),
                                          reader.GetDecimal(17),
                                          reader.GetInt32(18),
                                          reader.GetDateTime(19),
                                          reader.GetDateTime(20),
                                          reader.GetString(21),
                                          reader.GetInt32(22),
                                          reader.GetInt32(23),
                                          reader.GetDecimal(24),
                                          reader.GetString(25),
                                          reader.GetBoolean(26),
                                          reader.GetInt32(27));
                l.Add(s);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return l;
        }

        #region Forfait

        /// <summary>
        /// Liste des lignes Forfait du BV
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static List<DetailTransaction> GetLstForfaitaireParIdTransaction(int id)
        {
            List<DetailTransaction> l = new List<DetailTransaction>();
            // Selects the transaction's lines whose statut is 20. There is no ORDER BY, so their
            // order is whatever the database returns.
            connexion.Commande.CommandText = "SELECT * FROM detail_transaction WHERE IdTransaction=@idTransaction and statut = 20;";
            connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = id;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                DetailTransaction s = new DetailTransaction(reader.GetInt32(0),
                                          reader.GetInt32(1),
                                          reader.GetString(2),
                                          reader.GetInt32(3),
                                          reader.GetInt32(4),
                                          reader.GetInt32(5),
                                          reader.GetString(6),
                                          reader.GetString(7),
                                          reader.GetDouble(8),
                                          reader.GetDouble(9),
                                          reader.GetDouble(10),
                                          reader.GetInt32(11),
                                          reader.GetDecimal(12),
                                          reader.GetDecimal(13),
                                          reader.GetDecimal(14),
                                          reader.GetString(15),
                                          reader.GetString(16),
                                          reader.GetDecimal(17),
                                          reader.GetInt32(18),
                                          reader.GetDateTime(19),
                                          reader.GetDateTime(20),
                                          reader.GetString(21),
                                          reader.GetInt32(22),
                                          reader.GetInt32(23),
                                          reader.GetDecimal(24),
                                          reader.GetString(25),
                                          reader.GetBoolean(26),
                                          reader.GetInt32(27));
                l.Add(s);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return l;
        }

        #endregion Forfait

        /// <summary>
        /// Liste pour le tableau des BVs
        /// </summary>
        /// <param name="idTransac"></param>
        /// <returns></returns>
        public static List<DetailTransaction> GetLstDtlTransacParIdTransacPourTblBV(int idTransac)
        {
            List<DetailTransaction> ret = new List<DetailTransaction>();
            // Adds a 29th column: the id from mesure_detail for the line, or 0 through COALESCE
            // when there is none. The scalar subquery must return at most one row per line, or
            // MySQL rejects the query.
            connexion.Commande.CommandText =
                "SELECT dtl.*, coalesce((select mes.idmesure from mesure_detail as mes where mes.idlignetransaction = dtl.idlignetransaction), 0) "
                + "FROM detail_transaction as dtl "
                + "WHERE dtl.IdTransaction=@idTransaction "
                + "ORDER BY groupe, Sequence;";
            connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idTransac;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                DetailTransaction s = new DetailTransaction(reader.GetInt32(0),
                                          reader.GetInt32(1),
                                          reader.GetString(2),
                                          reader.GetInt32(3),
                                          reader.GetInt32(4),
                                          reader.GetInt32(5),
                                          reader.GetString(6),
                                          reader.GetString(7),
                                          reader.GetDouble(8),
                                          reader.GetDouble(9),
                                          reader.GetDouble(10),
                                          reader.GetInt32(11),
                                          reader.GetDecimal(12),
                                          reader.GetDecimal(13),
                                          reader.GetDecimal(14),
                                          reader.GetString(15),
                                          reader.GetString(16),
                                          reader.GetDecimal(17),
                                          reader.GetInt32(18),
                                          reader.GetDateTime(19),
                                          reader.GetDateTime(20),
                                          reader.GetString(21),
                                          reader.GetInt32(22),
                                          reader.GetInt32(23),
                                          reader.GetDecimal(24),
                                          reader.GetString(25),
                                          reader.GetBoolean(26),
                                          reader.GetInt32(27));
                // Reading the mesure id as a boolean makes 0 false and any other id true; this is
                // the only place in the class where Mesure is set.
                s.Mesure = reader.GetBoolean(28);
                ret.Add(s);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return ret;
        }

        /// <summary>
        /// Renvoie une liste par groupe
        /// </summary>
        /// <param name="idTransaction"></param>
        /// <param name="groupe"></param>
        /// <returns></returns>
        public static List<DetailTransaction> GetListeParGroupes(int idTransaction, int groupe)
        {
            List<DetailTransaction> l = new List<DetailTransaction>();
            // Returns the lines of one group in one transaction, in no set order. The HasRows
            // check only skips the loop, so an empty group still returns an empty list, and the
            // connection is still closed and its parameters cleared.
            connexion.Commande.CommandText = "SELECT * FROM detail_transaction WHERE IdTransaction=@idTransaction and groupe=@groupe";
            connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idTransaction;
            connexion.Commande.Parameters.Add("@groupe", MySqlDbType.Int32).Value = groupe;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    DetailTransaction s = new DetailTransaction(reader.GetInt32(0),
                                              reader.GetInt32(1),
                                              reader.GetString(2),
                                              reader.GetInt32(3),
                                              reader.GetInt32(4),
                                              reader.GetInt32(5),
                                              reader.GetString(6),
                                              reader.GetString(7),
                                              reader.GetDouble(8),
                                              reader.GetDouble(9),
                                              reader.GetDouble(10),
                                              reader.GetInt32(11),
                                              reader.GetDecimal(12),
                                              reader.GetDecimal(13),
                                              reader.GetDecimal(14),
                                              reader.GetString(15),
                                              reader.GetString(16),
                                              reader.GetDecimal(17),
                                              reader.GetInt32(18),
                                              reader.GetDateTime(19),
                                              reader.GetDateTime(20),
                                              reader.GetString(21),
                                              reader.GetInt32(22),
                                              reader.GetInt32(23),
                                              reader.GetDecimal(24),
                                              reader.GetString(25),
                                              reader.GetBoolean(26),
                                              reader.GetInt32(27));
                    l.Add(s);
                }
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return l;
        }

        /// <summary>
        /// Renvoie un objet correspondant à l'ID de la ligne
        /// </summary>
        /// <param name="idDetail"></param>
        /// <returns>DetailTransaction</returns>
        public static DetailTransaction GetDetailParIDSeulement(int idDetail)
        {
            // Looks up a line by its id alone, without the transaction, and returns null when it
            // is absent. The parameter is added before CommandText and Ouvrir, which is fine since
            // it is bound by name when the command runs.
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idDetail;
            connexion.Commande.CommandText = "SELECT * FROM detail_transaction WHERE IdLigneTransaction=@id;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            DetailTransaction s = null;
            if (reader.Read())
            {
                s = new DetailTransaction(reader.GetInt32(0),
                                          reader.GetInt32(1),
                                          reader.GetString(2),
                                          reader.GetInt32(3),
                                          reader.GetInt32(4),
                                          reader.GetInt32(5),
                                          reader.GetString(6),
                                          reader.GetString(7),
                                          reader.GetDouble(8),
                                          reader.GetDouble(9),
                                          reader.GetDouble(10),
                                          reader.GetInt32(11),
                                          reader.GetDecimal(12),
                                          reader.GetDecimal(13),
                                          reader.GetDecimal(14),
                                          reader.GetString(15),
                                          reader.GetString(16),
                                          reader.GetDecimal(17),
                                          reader.GetInt32(18),
                                          reader.GetDateTime(19),
                                          reader.GetDateTime(20),
                                          reader.GetString(21),
                                          reader.GetInt32(22),
                                          reader.GetInt32(23),
                                          reader.GetDecimal(24),
                                          reader.GetString(25),
                                          reader.GetBoolean(26),
                                          reader.GetInt32(27));
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return s;
        }

        /// <summary>
        /// Retoume boolean transport profit negocié et le montant du transport nego
        /// </summary>
        /// <param name="idDetailTransac"></param>
        /// <returns></returns>
        public static object[] GetTransportProfitabiliteNegocie(int idDetailTransac)
        {
            // Returns a two-item array: index 0 holds a bool and index 1 a double, with false and
            // 0.0 when the line is not found. The flag column is read as Int16 and any nonzero
            // value becomes true. The freight amount is read as double although the class holds it
            // as decimal, so callers must unbox retour[1] as double.
            connexion.Commande.CommandText = "select fraistransportprofitabilite, fraistransport from detail_transaction where idlignetransaction = " + idDetailTransac.ToString() + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            object[] retour = new object[] { false, 0d };
            if (reader.Read())
            {
                retour[0] = Convert.ToBoolean(reader.GetInt16(0));
                retour[1] = reader.GetDouble(1);
            }
            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// Recupère la ligne d'une transac par celle de sa liste d'ordre
        /// </summary>
        /// <param name="sequence"></param>
        /// <param name="idTransaction"></param>
        /// <returns></returns>
        public static DetailTransaction GetDetailTrParSequenceEtIdTransaction(int sequence, int idTransaction)
        {
            // Same lookup as GetDetailParNoSequence, but with the numbers concatenated into the
            // SQL and the arguments in the other order, sequence first. It adds no parameters and
            // so clears none.
            connexion.Commande.CommandText = "select * from detail_transaction where sequence = " + sequence.ToString() + " and idtransaction = " + idTransaction.ToString() + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            DetailTransaction s = null;
            if (reader.Read())
            {
                s = new DetailTransaction(reader.GetInt32(0),
                                          reader.GetInt32(1),
                                          reader.GetString(2),
                                          reader.GetInt32(3),
                                          reader.GetInt32(4),
                                          reader.GetInt32(5),
                                          reader.GetString(6),
                                          reader.GetString(7),
                                          reader.GetDouble(8),
                                          reader.GetDouble(9),
                                          reader.GetDouble(10),
                                          reader.GetInt32(11),
                                          reader.GetDecimal(12),
                                          reader.GetDecimal(13),
                                          reader.GetDecimal(14),
                                          reader.GetString(15),
                                          reader.GetString(16),
                                          reader.GetDecimal(17),
                                          reader.GetInt32(18),
                                          reader.GetDateTime(19),
                                          reader.GetDateTime(20),
                                          reader.GetString(21),
                                          reader.GetInt32(22),
                                          reader.GetInt32(23),
                                          reader.GetDecimal(24),
                                          reader.GetString(25),
                                          reader.GetBoolean(26),
                                          reader.GetInt32(27));
            }
            connexion.Fermer();
            return s;
        }

        /// <summary>
        /// Liste des lignes user qui ont la commande confirmée à vendre futur
        /// </summary>
        /// <param name="idProd"></param>
        /// <returns></returns>
        public static List<DetailTransaction> GetLstDtlTransacReserveParProduit(int idProd)
        {
            // Returns lines of any transaction for this product that still have a positive
            // QteASuivre, in no set order.
            connexion.Commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
            connexion.Commande.CommandText = "select * from detail_transaction where idproduit = @idProd and qteasuivre > 0;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<DetailTransaction> ret = new List<DetailTransaction>();
            while (reader.Read())
            {
                DetailTransaction s = new DetailTransaction(reader.GetInt32(0),
                                          reader.GetInt32(1),
                                          reader.GetString(2),
                                          reader.GetInt32(3),
                                          reader.GetInt32(4),
                                          reader.GetInt32(5),
                                          reader.GetString(6),
                                          reader.GetString(7),
                                          reader.GetDouble(8),
                                          reader.GetDouble(9),
                                          reader.GetDouble(10),
                                          reader.GetInt32(11),
                                          reader.GetDecimal(12),
                                          reader.GetDecimal(13),
                                          reader.GetDecimal(14),
                                          reader.GetString(15),
                                          reader.GetString(16),
                                          reader.GetDecimal(17),
                                          reader.GetInt32(18),
                                          reader.GetDateTime(19),
                                          reader.GetDateTime(20),
                                          reader.GetString(21),
                                          reader.GetInt32(22),
                                          reader.GetInt32(23),
                                          reader.GetDecimal(24),
                                          reader.GetString(25),
                                          reader.GetBoolean(26),
                                          reader.GetInt32(27));
                ret.Add(s);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return ret;
        }

        /// <summary>
        /// Update le statut et le cout de la ligne
        /// </summary>
        public void UpdateStatutEtCout()
        {
            // Writes statut and cout for the line matched by both ids; all other columns keep
            // their stored values. cout is bound as a Double parameter even though the field is
            // decimal, while statut and the ids are concatenated into the SQL.
            connexion.Commande.Parameters.Add("@cout", MySqlDbType.Double).Value = cout;
            //sert pour qquand le prod n'est plus en stck, le mettre sur arrivage
            connexion.Commande.CommandText = "update detail_transaction set statut = " + statut.ToString() + ", cout = @cout where idlignetransaction = " + idLigneTransaction.ToString() + " and idtransaction = " + idTransaction.ToString() + ";";
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Update le statut
        /// </summary>
        public void UpdateStatut()
        {
            // Changes only statut, matched by line id alone. Unlike UpdateStatutEtCout, it neither
            // opens, closes nor clears parameters around ExecuteNonQuery.
            connexion.Commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
            connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
            connexion.Commande.CommandText = "update detail_transaction set statut = @statut where idlignetransaction = @idLigneTransac;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Méthode d'enregistrement d'un détail de transaction dans la base de données
        /// </summary>
        /// <param name="idTransaction"></param>
        public bool Enregistrer(int idTransaction)
        {
            // The transaction id is set first so that both the UPDATE and the INSERT use the
            // caller's value. IsExisteParId runs before any parameter of this method is added,
            // because it adds its own parameter to the shared command and then calls
            // ViderParametres, which would also hit parameters added earlier.
            IdTransaction = idTransaction;
            bool existe = IsExisteParId(idLigneTransaction);

            // Null string fields become empty strings before binding, so a new line, or one built
            // by a summary constructor, is written with '' rather than NULL. Queries elsewhere in
            // this class test these columns with = '' and <> ''.
            if (noFacture == null)
                noFacture = string.Empty;

            if (description == null)
                description = string.Empty;

            if (noFournisseur == null)
                noFournisseur = string.Empty;

            if (piece == null)
                piece = string.Empty;

            if (note == null)
                note = string.Empty;

            if (factureAcomba == null)
                factureAcomba = string.Empty;

            if (commentaireProf == null)
                commentaireProf = string.Empty;

            connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = this.IdTransaction;
            connexion.Commande.Parameters.Add("@idLigneTransaction", MySqlDbType.Int32).Value = idLigneTransaction;
            connexion.Commande.Parameters.Add("@noFacture", MySqlDbType.String).Value = noFacture;
            connexion.Commande.Parameters.Add("@sequence", MySqlDbType.Int32).Value = sequence;
            connexion.Commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
            connexion.Commande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;
            connexion.Commande.Parameters.Add("@description", MySqlDbType.String).Value = description;
            connexion.Commande.Parameters.Add("@noFournisseur", MySqlDbType.String).Value = noFournisseur;
            connexion.Commande.Parameters.Add("@qteCommande", MySqlDbType.Double).Value = qteCommande;
            connexion.Commande.Parameters.Add("@qteExpedie", MySqlDbType.Double).Value = qteExpedie;
            connexion.Commande.Parameters.Add("@qteASuivre", MySqlDbType.Double).Value = qteASuivre;
            connexion.Commande.Parameters.Add("@idUniteMesure", MySqlDbType.Int32).Value = idUniteMesure;
            connexion.Commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = cout;
            connexion.Commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = prix;
            connexion.Commande.Parameters.Add("@escomptePourcentage", MySqlDbType.Decimal).Value = escomptePourcentage;
            connexion.Commande.Parameters.Add("@piece", MySqlDbType.String).Value = piece;
            connexion.Commande.Parameters.Add("@note", MySqlDbType.String).Value = note;
            connexion.Commande.Parameters.Add("@montantPayeInstallation", MySqlDbType.Decimal).Value = montantPayeInstallation;
            connexion.Commande.Parameters.Add("@idBonDeCommande", MySqlDbType.Int32).Value = idBonDeCommande;
            connexion.Commande.Parameters.Add("@dateFactureRensatix", MySqlDbType.DateTime).Value = dateFactureRensatix;
            connexion.Commande.Parameters.Add("@dateFactureAcomba", MySqlDbType.DateTime).Value = dateFactureAcomba;
            connexion.Commande.Parameters.Add("@factureAcomba", MySqlDbType.String).Value = factureAcomba;
            connexion.Commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
            connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
            connexion.Commande.Parameters.Add("@fraisTransport", MySqlDbType.Decimal).Value = fraisTransport;
            connexion.Commande.Parameters.Add("@CommentaireProf", MySqlDbType.String).Value = commentaireProf;
            connexion.Commande.Parameters.Add("@groupe", MySqlDbType.Int32).Value = groupe;
            connexion.Commande.Parameters.Add("@FraisTransportProfitabilite", MySqlDbType.Int16).Value = FraisTransportProfitabilite;

            // The UPDATE rewrites the editable columns but leaves NoFacture, both invoice dates
            // and FactureAcomba alone; on an existing line, this class changes those only through
            // Facturer, Retrograder, UpdateDateFacture and Transferer. Both ids must match in the
            // WHERE, so if IdTransaction differs from the stored row, IsExisteParId still reports
            // the row as existing but no row is updated.
            if (existe)
            {
                //cases concernées du UpdateActiviteArticle
                connexion.Commande.CommandText = "UPDATE detail_transaction SET Sequence=@sequence, IdProduit=@idProduit, IdStock=@idStock, Description=@description, NoFournisseur=@noFournisseur, QteCommande=@qteCommande, QteExpedie=@qteExpedie, QteASuivre=@qteASuivre, IdUniteMesure=@idUniteMesure, Cout=@cout, Prix=@prix, EscomptePourcentage=@escomptePourcentage, Piece=@piece, Note=@note, MontantPayeInstallation=@montantPayeInstallation, IdBonDeCommande=@idBonDeCommande, Statut=@statut, IdSuccursale=@idSuccursale, fraisTransport=@fraisTransport, CommentaireProf=@CommentaireProf, Groupe=@groupe,FraisTransportProfitabilite=@FraisTransportProfitabilite WHERE IdTransaction=@idTransaction AND IdLigneTransaction=@IdLigneTransaction;";
                // After an UPDATE, the saved quantity becomes the new reference value in
                // quantiteOriginale; an INSERT leaves the field unchanged.
                quantiteOriginale = QteCommande;
            }
            else
            {
                // The leading null leaves the line id to the database. The values follow the
                // table's column order, with FraisTransportProfitabilite before groupe; the
                // parameters were added in the other order, which does not matter because they are
                // bound by name.
                connexion.Commande.CommandText = "INSERT INTO detail_transaction VALUES (null, @idTransaction, @noFacture, @sequence, @idProduit, @idStock, @description, @noFournisseur, @qteCommande, @qteExpedie, @qteASuivre, @idUniteMesure, @cout, @prix, @escomptePourcentage, @piece, @note, @montantPayeInstallation, @idBonDeCommande, @dateFactureRensatix, @dateFactureAcomba, @factureAcomba, @statut, @idSuccursale,@fraisTransport, @CommentaireProf,@FraisTransportProfitabilite,@groupe);";
            }

            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
            // After an insert, the new id is read back as the largest idlignetransaction in the
            // whole table and stored on the object, so later calls such as Facturer or Supprimer
            // address that row. The parameters were cleared just before, and this query needs
            // none. The method returns true whenever it completes.
            if (!existe)
            {
                connexion.Commande.CommandText = "select max(idlignetransaction) from detail_transaction;";
                connexion.Ouvrir();
                idLigneTransaction = (int)connexion.Commande.ExecuteScalar();
                connexion.Fermer();
            }
            return true;
        }

        /// <summary>
        /// Méthode de supression d'une ligne de transaction
        /// </summary>
        public void Supprimer()
        {
            // Deletes by both ids, so nothing is removed when IdTransaction does not match the
            // stored row. Delete below matches on the line id alone.
            connexion.Commande.CommandText = "DELETE FROM detail_transaction WHERE IdLigneTransaction=@idLigneTransaction AND IdTransaction=@idTransaction";
            connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idTransaction;
            connexion.Commande.Parameters.Add("@idLigneTransaction", MySqlDbType.Int32).Value = IdLigneTransaction;
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Supprime la ligne de detail
        /// </summary>
        public void Delete()
        {
            // Removes the row by line id only, and does not close the connection or clear
            // parameters afterwards.
            connexion.Commande.CommandText = "delete from detail_transaction where idlignetransaction = " + idLigneTransaction.ToString() + ";";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Facturer une ligne de transaction
        /// </summary>
        public void Facturer()
        {
            // Writes the invoice number, the invoice date with its time cut off by .Date, and the
            // current statut in one UPDATE. After this the line leaves the not-invoiced lists. If
            // the date is not year 1, the line's DateFactureAcomba is still year 1 and its
            // transaction is of type 2 or 3, it then shows up in GetListeFacturesPourTransfert and
            // GetJournalVentes.
            connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
            connexion.Commande.Parameters.Add("@fact", MySqlDbType.String).Value = noFacture;
            connexion.Commande.Parameters.Add("@dateFactSurf", MySqlDbType.Date).Value = dateFactureRensatix.Date;
            connexion.Commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
            connexion.Commande.CommandText = "update detail_transaction set nofacture = @fact, datefacturerensatix = @dateFactSurf, statut = @statut where idlignetransaction = @idLigneTransac;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Update la ligne qui tranfers d'acomba
        /// </summary>
        public void Transferer()
        {
            // Records FactureAcomba and DateFactureAcomba. Once that date is no longer year 1, the
            // line drops out of the transfer list and the sales journal, and FactureTransfere
            // reports its invoice as transferred.
            connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
            connexion.Commande.Parameters.Add("@factAcomba", MySqlDbType.String).Value = factureAcomba;
            connexion.Commande.Parameters.Add("@dateFactAcomba", MySqlDbType.Date).Value = dateFactureAcomba.Date;
            connexion.Commande.CommandText = "update detail_transaction set factureacomba = @factAcomba, datefactureacomba = @dateFactAcomba where idlignetransaction = @idLigneTransac;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Retour d'une ligne de facturée vers livre
        /// Retour du BF vers BV.
        /// </summary>
        public void Retrograder()
        {
            // Reverses Facturer: the number becomes '' and DateFactureRensatix becomes year 1, so
            // GetListeDetailTransactionParIdTransactionNonFacture lists the line again. The statut
            // written is whatever the object holds, so it must be set before the call. The
            // FactureAcomba columns are not reset.
            connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
            connexion.Commande.Parameters.Add("@statut", MySqlDbType.Int32).Value = statut;
            connexion.Commande.CommandText = "update detail_transaction set nofacture = '', datefacturerensatix = '0001-01-01', statut = @statut where idlignetransaction = @idLigneTransac;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Update date facture d'une ligne sans modifier le status
        /// </summary>
        public void UpdateDateFacture()
        {
            connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateFactureRensatix.Date;
            // Changes only the Rensatix date. The number and status stay as they are.
            connexion.Commande.CommandText = "update detail_transaction set datefacturerensatix = @date where idlignetransaction = @idLigneTransac;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Méthode de récupération de l'existence d'un détail de transaction à l'aide de son ID
        /// </summary>
        /// <param name="idLigneTransaction"></param>
        public static bool IsExisteParId(int idLigneTransaction)
        {
            // Only HasRows is used, so any row with that id counts, whatever its transaction.
            // Enregistrer relies on this result to choose between UPDATE and INSERT.
            connexion.Commande.CommandText = "SELECT idTransaction FROM  DETAIL_TRANSACTION WHERE IdLigneTransaction=@idLigneTransaction;";
            connexion.Commande.Parameters.Add("@idLigneTransaction", MySqlDbType.Int32).Value = idLigneTransaction;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            bool r = reader.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return r;
        }

        /// <summary>
        /// GetIdProduit
        /// </summary>
        /// <param name="idDetailTransac"></param>
        /// <param name="idTransac"></param>
        /// <returns></returns>
        public static int GetIdProduit(int idDetailTransac, int idTransac)
        {
            // Runs the same query as GetIdProduitParIdTransactionEtIdLigneTransaction but takes
            // the line id first and the transaction id second. A missing row gives 0.
            connexion.Commande.CommandText = "select idproduit from detail_transaction where idtransaction = " + idTransac.ToString() + " and idlignetransaction = " + idDetailTransac.ToString();
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int idProduit = 0;
            if (reader.Read())
                idProduit = reader.GetInt32(0);
            connexion.Fermer();
            return idProduit;
        }

        /// <summary>
        /// Retourne l'id de transac depuis l'id de Details
        /// </summary>
        /// <param name="idDtlTransac"></param>
        /// <returns></returns>
        public static int GetIdTransacParIdDtl(int idDtlTransac)
        {
            // ExecuteScalar returns null when the id matches no row, and unboxing that null to int
            // throws NullReferenceException, so the line id passed in must exist.
            connexion.Commande.CommandText = "select idtransaction from detail_transaction where idlignetransaction = " + idDtlTransac.ToString() + ";";
            connexion.Ouvrir();
            int idTransac = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
            return idTransac;
        }

        /// <summary>
        /// Visual docTr - Details - Virement
        /// </summary>
        /// <param name="idLigneTransac"></param>
        /// <returns></returns>
        public static decimal GetMtnPaye(int idLigneTransac)
        {
            // Returns the amount paid on installation for one line, or 0 when the id is unknown.
            connexion.Commande.CommandText = "select montantpayeinstallation from detail_transaction where idlignetransaction = " + idLigneTransac.ToString() + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            decimal val = default;
            if (reader.Read())
                val = reader.GetDecimal(0);
            connexion.Fermer();
            return val;
        }

        /// <summary>
        /// Récupère de la base la facture acomba si le BF/Facture a déjà été validé dans Rensatix.
        /// </summary>
        /// <param name="factureRensatix"></param>
        /// <returns></returns>
        public static string GetFactureAcombaParFactureRensatix(string factureRensatix)
        {
            string retour = "";
            // Skips lines whose FactureAcomba is empty, so an invoice not yet transferred returns
            // ''. If lines of the invoice carry different FactureAcomba values, GROUP BY with
            // LIMIT 1 returns just one of them.
            connexion.Commande.CommandText = "SELECT FactureAcomba from detail_transaction WHERE FactureAcomba<>'' AND NoFacture = @factureRensatix  group by FactureAcomba LIMIT 1";
            connexion.Commande.Parameters.AddWithValue("@factureRensatix", factureRensatix);
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read())
            {
                retour = reader.GetString(0);
            }
            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// Liste des lignes BV impayées d'un client.
        /// </summary>
        /// <returns></returns>
        public static List<DetailTransaction> getSoldeEtPaiementParClient(string ceClient, bool inclureBv)
        {
            List<DetailTransaction> retour = new List<DetailTransaction>();
            // The date column is the invoice date for invoiced lines and the transaction date
            // otherwise, and results are ordered by it. Each SQL piece ends with a space, so the
            // optional filter and the GROUP BY join into valid text. With inclureBv false, only
            // invoiced lines remain. With true, the lines without an invoice number are grouped by
            // that empty number, giving one row per transaction.
            connexion.Commande.CommandText = "SELECT dtl.IdTransaction, dtl.NoFacture, if (dtl.nofacture <> '', dtl.DateFactureRensatix, t.datetransaction) as date, t.Reference, t.NoClient FROM detail_transaction as dtl join transaction as t on t.id = dtl.idtransaction and t.noclient = @ceClient where(t.TypeTransaction = 2 or t.TypeTransaction = 3) AND dtl.datefactureacomba = '00010101' ";
            if (!inclureBv)
                connexion.Commande.CommandText += "AND dtl.DateFactureRensatix <> '00010101' ";
            connexion.Commande.CommandText += "group by dtl.NoFacture, t.id order by date;";
            connexion.Commande.Parameters.Add("@ceClient", MySqlDbType.String).Value = ceClient;
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                // The object initializer writes the fields directly, so only these five are set.
                // The chosen date goes into DateFactureRensatix even when it is the transaction
                // date.
                DetailTransaction d = new DetailTransaction
                {
                    idTransaction = reader.GetInt32(0),
                    noFacture = reader.GetString(1),
                    dateFactureRensatix = reader.GetDateTime(2),
                    reference = reader.GetInt32(3),
                    noClient = reader.GetString(4)
                };
                retour.Add(d);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }

        /// <summary>
        /// Retour la date de facture à partir du numero de facture.
        /// </summary>
        /// <param name="facture"></param>
        /// <returns></returns>
        public static DateTime GetDateFacture(string facture)
        {
            // LIKE with the number as given acts as equality unless the argument contains % or _;
            // FactureTransfere, by contrast, appends %. The result is year 1 when nothing matches.
            connexion.Commande.Parameters.Add("@fac", MySqlDbType.String).Value = facture;
            connexion.Commande.CommandText = "select datefacturerensatix from detail_transaction where nofacture like @fac limit 1;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            DateTime date = new DateTime(1, 1, 1);
            if (reader.Read())
                date = reader.GetDateTime(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return date;
        }

        /// <summary>
        /// Retourne vrai si la facture a déjà été transférée.
        /// </summary>
        /// <param name="facture"></param>
        /// <returns></returns>
        public static bool FactureTransfere(string facture)
        {
            connexion.Commande.CommandText = "select datefactureacomba from detail_transaction where nofacture like @facture limit 1;";
            // Appending % makes "1234" also match "1234-2" and "12345". With LIMIT 1 and no ORDER
            // BY, only one matching line is checked, and the result is true when its
            // DateFactureAcomba is not year 1.
            connexion.Commande.Parameters.Add("@facture", MySqlDbType.String).Value = facture + '%';
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            bool retour = false;
            if (reader.Read())
            {
                if (reader.GetDateTime(0).Date != new DateTime(1, 1, 1).Date)
                    retour = true;
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }

        /// <summary>
        /// Si la facture est une progressive en renvoie true
        /// </summary>
        /// <param name="idTransac"></param>
        /// <returns></returns>
        public static bool FactureProgressive(int idTransac)
        {
            // Returns true as soon as any line of the transaction has a dash in its invoice
            // number, the same numbering that GetProchainTiret extends.
            connexion.Commande.CommandText = "select idlignetransaction from detail_transaction where nofacture like '%-%' and idtransaction = " + idTransac.ToString() + ";";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            bool val = reader.HasRows;
            connexion.Fermer();
            return val;
        }

        /// <summary>
        /// Retourne vrai si la ligne source BV est sur au moins un BFL.
        /// </summary>
        /// <param name="idLigneTransaction"></param>
        /// <returns></returns>
        public static bool PoEnCours(int idLigneTransaction)
        {
            // Compares detail_commande.sequence_bv with the line id passed in; any matching row
            // makes the result true.
            connexion.Commande.CommandText = "select idlignecommande from detail_commande where /*receptionfinale = 0 and qtecommande = 0 and */sequence_bv = " + idLigneTransaction.ToString() + ";";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            bool retour = reader.HasRows;
            connexion.Fermer();
            return retour;
        }

        /// <summary>
        /// UpdateNumFournisseur
        /// </summary>
        /// <param name="vieux"></param>
        /// <param name="nouveau"></param>
        public static void UpdateNumFournisseur(string vieux, string nouveau)
        {
            connexion.Commande.Parameters.Add("@vieux", MySqlDbType.String).Value = vieux;
            connexion.Commande.Parameters.Add("@nouveau", MySqlDbType.String).Value = nouveau;
            // Renames a supplier number on every line at once. Because of LIKE, a % or _ in vieux
            // acts as a wildcard, so "AB%" would rename every number starting with AB.
            connexion.Commande.CommandText = "update detail_transaction set nofournisseur = @nouveau where nofournisseur like @vieux;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Retourne le numéro de facture rensatix à partir du numéro de facture acomba.
        /// </summary>
        /// <param name="acomba"></param>
        /// <returns></returns>
        public static string GetFactureRensatixParFactureAcomba(string acomba)
        {
            connexion.Commande.Parameters.Add("@fact", MySqlDbType.String).Value = acomba;
            // The reverse of GetFactureAcombaParFactureRensatix. It returns an empty string when
            // no line carries the given FactureAcomba.
            connexion.Commande.CommandText = "select nofacture from detail_transaction where factureacomba like @fact limit 1;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            string nofacture = string.Empty;
            if (reader.Read())
                nofacture = reader.GetString(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return nofacture;
        }

        /// <summary>
        /// Retourne le code du produit ou des produits dans le cas d'un arrivage ou une transfo
        /// </summary>
        /// <returns></returns>
        public string GetCodeProduitOuNumStck()
        {
            connexion.Commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
            // Uses the line's stock id, not its product id. When that stock record's numero is
            // greater than 1 it is returned; a numero of 0 or 1 falls back to the numero of the
            // product the stock belongs to. IFNULL turns a null into '', and a missing stock row
            // also gives ''.
            connexion.Commande.CommandText = "select ifnull(if (stck.numero > 1, stck.numero, p.numero), '') from stock as stck join produit as p on p.id = stck.idproduit where stck.id = @idStck;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            string val = string.Empty;
            if (reader.Read())
                val = reader.GetString(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return val;
        }

        /// <summary>
        /// Retourne la quantite d'un produit livre.
        /// </summary>
        /// <param name="idLigneTransac"></param>
        /// /// <param name="idLivraison"></param>
        /// <returns></returns>
        public static decimal StockLivreParLivraison(int idLivraison, int idLigneTransac)
        {
            connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
            connexion.Commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
            // Adds up the delivered quantities recorded for one line in one delivery, each cast to
            // decimal(9,4) before summing; 1.5 and 2.25 give 3.75, and no rows give 0 through
            // IFNULL. The arguments come delivery first, line second.
            connexion.Commande.CommandText = "select ifnull(sum(cast(qte_livree as decimal(9,4))), 0) from livraisons_localisation where idlivraison = @idLiv and iddetail_transac = @idLigneTransac;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            decimal val = default;
            if (reader.Read())
                val = reader.GetDecimal(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return val;
        }

        /// <summary>
        /// Retourne la quantite d'un produit livre.
        /// </summary>
        /// <param name="idLigneTransac"></param>
        /// /// <param name="idLivraison"></param>
        /// <returns></returns>
        public static decimal StockLivreParLivraison(MySqlCommand commande, int idLivraison, int idLigneTransac)
        {
            // Runs the same query on a command supplied by the caller instead of the shared
            // connection. It disposes the reader and clears that command's parameters but leaves
            // the command's connection as the caller had it, so it can run between other commands
            // on the caller's connection.
            commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
            commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
            commande.CommandText = "select ifnull(sum(cast(qte_livree as decimal(9,4))), 0) from livraisons_localisation where idlivraison = @idLiv and iddetail_transac = @idLigneTransac;";
            MySqlConnector.MySqlDataReader reader = commande.ExecuteReader();
            decimal val = default;
            if (reader.Read())
                val = reader.GetDecimal(0);

            reader.Dispose();
            commande.Parameters.Clear();

            return val;
        }

        /// <summary>
        /// retourne le fournisseur de la ligne du BV
        /// </summary>
        /// <param name="idLigneTransac"></param>
        /// <returns></returns>
        public static Fournisseur GetFournisseurParIdLigneTransaction(int idLigneTransac)
        {
            // Joins the line's supplier number to fournisseur.numero and builds the Fournisseur
            // from f.* by position 0 to 19, so it depends on the fournisseur table's column order.
            // A line without a matching supplier gives null. Int16 columns become the country
            // enum, the province number and Actif, where any nonzero value is true.
            connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.String).Value = idLigneTransac;
            connexion.Commande.CommandText = "select f.* from detail_transaction as dtl join fournisseur as f on f.numero = dtl.nofournisseur where dtl.idlignetransaction = @idLigneTransac;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            Fournisseur four = null;
            if (reader.Read())
            {
                four = new Fournisseur(reader.GetInt32(0), reader.GetString(1));
                four.Nom = reader.GetString(2);
                four.Tri = reader.GetString(3);
                four.PersRessource = reader.GetString(4);
                four.Adresse = reader.GetString(5);
                four.Ville = reader.GetString(6);
                four.CodePostal = reader.GetString(7);
                four.PaysDuFourn = (Parametre.Pays)reader.GetInt16(8);
                four.Province = reader.GetInt16(9);
                four.Courriel = reader.GetString(10);
                four.SiteWeb = reader.GetString(11);
                four.IdPayerA = reader.GetInt32(12);
                four.IdGroupeTaxes = reader.GetInt32(13);
                four.IdModalitePaiement = reader.GetInt32(14);
                four.Actif = Convert.ToBoolean(reader.GetInt16(15));
                four.EscDefautCout = reader.GetFloat(16);
                four.MargeDefautPrix = reader.GetFloat(17);
                four.NoTPS = reader.GetString(18);
                four.NoTVQ = reader.GetString(19);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return four;
        }

        /// <summary>
        /// Retourne vrai si le numéro de facture existe.
        /// </summary>
        /// <param name="noFacture"></param>
        /// <returns></returns>
        public static bool EstFacture(string noFacture)
        {
            connexion.Commande.Parameters.Add("@noFact", MySqlDbType.String).Value = noFacture;
            // Exact match on the number, so "1234" does not count "1234-2". LIMIT 1 is enough
            // because only the presence of a row matters.
            connexion.Commande.CommandText = "select idlignetransaction from detail_transaction where nofacture = @noFact limit 1;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            bool retour = reader.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }

        #region Reservation Auto

        /// <summary>
        /// Entité de gestion des réservations automatiques
        /// </summary>
        public class ReservationAutomatique
        {
            /// <summary>
            /// Obtient une date de réservation automatique.
            /// </summary>
            /// <param name="idDtlTransac">Identifiant de l'élément cible.</param>
            /// <returns>
            /// Date de réservation.
            /// </returns>
            public static DateTime GetDate(int idDtlTransac)
            {
                // Reads the reservation date for a line, or year 1 when the line has none. This
                // nested class uses the outer class's static connexion.
                connexion.Commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtlTransac;
                connexion.Commande.CommandText = "select date from reservation_automatique where iddetailtransaction = @idDtl;";
                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                DateTime date = new DateTime(1, 1, 1);
                if (reader.Read())
                    date = reader.GetDateTime(0);
                connexion.Fermer();
                connexion.ViderParametres();
                return date;
            }

            /// <summary>
            /// Vérifie si un élément est réservé automatiquement.
            /// </summary>
            /// <param name="idDtlTransac">Identifiant de l'élément cible.</param>
            /// <returns>
            /// <c>true</c> si l'item est réservé automatiquement; sinon, <c>false</c>.
            /// </returns>
            public static bool Exist(int idDtlTransac)
            {
                // Returns true when a reservation_automatique row exists for the line. Insert adds
                // a row without checking first, so this is the call that tells whether Insert or
                // Update applies.
                connexion.Commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtlTransac;
                connexion.Commande.CommandText = "select iddetailtransaction from reservation_automatique where iddetailtransaction = @idDtl;";
                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                bool retour = reader.HasRows;
                connexion.Fermer();
                connexion.ViderParametres();
                return retour;
            }

            /// <summary>
            /// Insère une nouvelle réservation automatique.
            /// </summary>
            /// <param name="idDtlTransac">Identifiant de l'article.</param>
            /// <param name="date">Date de la réservation.</param>
            public static void Insert(int idDtlTransac, DateTime date)
            {
                // Stores only the date part, with values in the table's order: line id, then date.
                // Insert, Update and Delete all run ExecuteNonQuery without Fermer or
                // ViderParametres.
                connexion.Commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtlTransac;
                connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                connexion.Commande.CommandText = "insert into reservation_automatique values(@idDtl, @date);";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Met à jour une date de réservation automatique.
            /// </summary>
            /// <param name="idDtlTransac">Identifiant de l'article.</param>
            /// <param name="date">La nouvelle date.</param>
            public static void Update(int idDtlTransac, DateTime date)
            {
                connexion.Commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtlTransac;
                connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                // Changes the date of an existing reservation. If the line has no reservation, no
                // row changes and none is created.
                connexion.Commande.CommandText = "update reservation_automatique set date = @date where iddetailtransaction = @idDtl;";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Supprime une réservation automatique.
            /// </summary>
            /// <param name="idDtlTransac">Identifiant de l'article.</param>
            public static void Delete(int idDtlTransac)
            {
                connexion.Commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtlTransac;
                connexion.Commande.CommandText = "delete from reservation_automatique where iddetailtransaction = @idDtl;";
                connexion.ExecuteNonQuery();
            }
        }

        #endregion Reservation Auto

        #region Cueillette

        /// <summary>
        /// Entité de gestion d'un détail de cueillette
        /// </summary>
        public class Cueillette
        {
            /// <summary>
            /// A pick is keyed by the pair of line id and location id. Both are fixed at
            /// construction and only the quantity can change, so Update and Delete address the row
            /// by this pair.
            /// </summary>
            private int idLigneTransaction;
            private int idLocalisation;
            private double quantite;

            /// <summary>
            /// Obtient l'identifiant de l'article cible.
            /// </summary>
            /// <value>
            /// Identifiant de l'item de la transaction.
            /// </value>
            public int IdLigneTransaction { get => idLigneTransaction; }

            /// <summary>
            /// Obtient l'identifiant de l'espace de cueillette.
            /// </summary>
            /// <value>
            /// Identifiant de l'espace de cueillette.
            /// </value>
            public int IdLocalisation { get => idLocalisation; }

            /// <summary>
            /// Obtient ou défini la quantité cueillie.
            /// </summary>
            /// <value>
            /// Quantité cueillie.
            /// </value>
            public double Quantite { get => quantite; set => quantite = value; }

            /// <summary>
            /// Initialise une nouvelle instance de la classe <see cref="Cueillette"/>.
            /// </summary>
            /// <param name="idLigneTransac">Identifiant de l'item de la transaction cible.</param>
            /// <param name="idLoc">Identifiant de l'espace de cueillette.</param>
            public Cueillette(int idLigneTransac, int idLoc)
            {
                idLigneTransaction = idLigneTransac;
                idLocalisation = idLoc;
            }

            /// <summary>
            /// Insère un nouveau détail de cueillette.
            /// </summary>
            public void Insert()
            {
                // cueillette's columns are line id, location id and quantity, in that order;
                // GetCueillette reads them back by the same positions.
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                connexion.Commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                connexion.Commande.Parameters.Add("@qte", MySqlDbType.Double).Value = quantite;
                connexion.Commande.CommandText = "insert into cueillette values(@idLigneTransac, @idLoc, @qte);";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Met à jour un détail de cueillette.
            /// </summary>
            public void Update()
            {
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                connexion.Commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                connexion.Commande.Parameters.Add("@qte", MySqlDbType.Double).Value = quantite;
                // Changes only the quantity for this pair. If no pick exists for the pair, nothing
                // is written and no row is created.
                connexion.Commande.CommandText = "update cueillette set quantite = @qte where idlignetransaction = @idLigneTransac and idlocalisation = @idLoc;";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Supprime un détail de cueillette.
            /// </summary>
            public void Delete()
            {
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                connexion.Commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                connexion.Commande.CommandText = "delete from cueillette where idlignetransaction = @idLigneTransac and idlocalisation = @idLoc;";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Obtient un détail de cueillette.
            /// </summary>
            /// <param name="idLigneTransac">Identifiant de l'article cible.</param>
            /// <param name="idLoc">Identifiant de l'espace de cueillette.</param>
            /// <returns>Le détail demandé; sinon <see langword="null"/> s'il n'existe pas.</returns>
            public static Cueillette GetCueillette(int idLigneTransac, int idLoc)
            {
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                connexion.Commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLoc;
                // The quantity field is set directly because the constructor takes only the two
                // ids. The result is null when the pair has no row.
                connexion.Commande.CommandText = "select * from cueillette where idlignetransaction = @idLigneTransac and idlocalisation = @idLoc;";
                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                Cueillette ret = null;
                if (reader.Read())
                {
                    ret = new Cueillette(reader.GetInt32(0), reader.GetInt32(1));
                    ret.quantite = reader.GetDouble(2);
                }
                connexion.Fermer();
                connexion.ViderParametres();
                return ret;
            }

            /// <summary>
            /// Obtient la liste des cueillettes d'un élément.
            /// </summary>
            /// <param name="idLigneTransac"> Identifiant de l'élément cible.</param>
            /// <returns>La liste de cueillette.</returns>
            public static List<Cueillette> GetLstCueillette(int idLigneTransac)
            {
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // Returns all picks of one line, one per location, in no set order.
                connexion.Commande.CommandText = "select * from cueillette where idlignetransaction = @idLigneTransac;";
                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                List<Cueillette> ret = new List<Cueillette>();
                while (reader.Read())
                {
                    Cueillette cueillette = new Cueillette(reader.GetInt32(0), reader.GetInt32(1));
                    cueillette.quantite = reader.GetDouble(2);
                    ret.Add(cueillette);
                }
                connexion.Fermer();
                connexion.ViderParametres();
                return ret;
            }

            /// <summary>
            /// Compte le nombre de cueillettes d'un élément.
            /// </summary>
            /// <param name="idLigneTransac"></param>
            /// <returns></returns>
            public static int CountCueillette(int idLigneTransac)
            {
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // Counts the line's pick rows, giving 0 when there are none.
                connexion.Commande.CommandText = "select count(idlignetransaction) from cueillette where idlignetransaction = @idLigneTransac;";
                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                int val = 0;
                if (reader.Read())
                    val = reader.GetInt32(0);
                connexion.Fermer();
                connexion.ViderParametres();
                return val;
            }

            /// <summary>
            /// Obtient le nombre de cueillettes/localisations d'un produit pour une transaction.
            /// </summary>
            /// <param name="idStck">Identifiant de l'article stocké.</param>
            /// <param name="idLigneTransac">Identifiant de l'article de transaction.</param>
            /// <param name="idSucc">Identifiant de la succursale.</param>
            /// <returns>Le nombre de cueillette et de localisation du produit.</returns>
            public static int CountCueilletteEtLocStck(int idStck, int idLigneTransac, int idSucc)
            {
                // Counts distinct locations that either hold some of this stock in the given
                // branch or already have a pick for the line. UNION removes duplicates, so with
                // stock at locations 5 and 7 and picks at 7 and 9 the result is 3. When
                // LocRetourBloque is set, type 4 locations are dropped from the stock side. Picks
                // count whatever their location's type or branch.
                connexion.Commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                //adapte le sql pour les options de retours des arrivages ou pour les stock
                if (Singleton.GetInstance.Parametre.LocRetourBloque)
                    connexion.Commande.CommandText = "select count(IdLoc) from (" +
                                                     "select ls.idlocalisation IdLoc from localisationstock as ls " +
                                                     "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc " +
                                                     "where ls.idstock = @idStck and ls.quantite > 0 and (l.type = 0 or l.type = 1 or l.type = 3) " +
                                                     "union select cu.idlocalisation IdLoc from cueillette as cu where cu.idlignetransaction = @idLigneTransac ) x;";
                else
                    connexion.Commande.CommandText = "select count(IdLoc) from (" +
                                                     "select ls.idlocalisation IdLoc from localisationstock as ls " +
                                                     "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc " +
                                                     "where ls.idstock = @idStck and ls.quantite > 0 and (l.type = 0 or l.type = 1 or l.type = 3 or l.type = 4) " +
                                                     "union select cu.idlocalisation IdLoc from cueillette as cu where cu.idlignetransaction = @idLigneTransac ) x;";

                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                int val = 0;
                if (reader.Read())
                    val = reader.GetInt32(0);
                connexion.Fermer();
                connexion.ViderParametres();
                return val;
            }
        }

        #endregion Cueillette

        #region Retour

        /// <summary>
        /// Entité de gestion des retours
        /// </summary>
        public class Retour
        {
            /// <summary>
            /// Types de retours possibles
            /// </summary>
            public enum Type
            {
                /// <summary>
                /// Retour en quantité
                /// </summary>
                quantite,

                /// <summary>
                /// Retour en forfait
                /// </summary>
                forfaitaire
            }

            /// <summary>
            /// A return links the delivered line (livre) to the line that returns it (retourne).
            /// Type is stored as its number, 0 for quantite and 1 for forfaitaire, and
            /// GetTotalRetourne and GetRetour depend on those numbers.
            /// </summary>
            private int idLigneTransactionLivre;
            private int idLigneTransactionRetourne;
            private float quantite;
            private decimal prix;
            private Type typeDeRetour;

            /// <summary>
            /// Obtient l'identifiant de l'article de transaction (bon de virement) original.
            /// </summary>
            /// <value>
            /// Identifiant de l'article.
            /// </value>
            public int IdLigneTransactionLivre { get => idLigneTransactionLivre; }

            /// <summary>
            /// Obtient l'identifiant de l'article de transaction (bon fournisseur) de retour.
            /// </summary>
            /// <value>
            /// Identifiant de l'article.
            /// </value>
            public int IdLigneTransactionRetourne { get => idLigneTransactionRetourne; }

            /// <summary>
            /// Obtient ou défini la quantité retournée.
            /// </summary>
            /// <value>
            /// Quantité.
            /// </value>
            public float Quantite { get => quantite; set => quantite = value; }

            /// <summary>
            /// Obtient ou défini le prix du produit.
            /// </summary>
            /// <value>
            /// Montant.
            /// </value>
            public decimal Prix { get => prix; set => prix = value; }

            /// <summary>
            /// Obtient ou défini le type du retour.
            /// </summary>
            /// <value>
            /// Type de retour.
            /// </value>
            public Type TypeDeRetour { get => typeDeRetour; set => typeDeRetour = value; }

            /// <summary>
            /// Initialise une nouvelle instance de la classe <see cref="Retour"/>.
            /// </summary>
            /// <param name="idLigneTransacLivre">Identifiant de l'article original.</param>
            /// <param name="idLigneTransacRetourne">Identifiant de l'article de retour.</param>
            /// <param name="qte">Quantité retournée.</param>
            /// <param name="prix">Prix</param>
            public Retour(int idLigneTransacLivre, int idLigneTransacRetourne, float qte, decimal prix, Type type)
            {
                idLigneTransactionLivre = idLigneTransacLivre;
                idLigneTransactionRetourne = idLigneTransacRetourne;
                quantite = qte;
                this.prix = prix;
                typeDeRetour = type;
            }

            /// <summary>
            /// Insert un nouveau retour
            /// </summary>
            public void Insert()
            {
                // Values follow the table order: delivered line, returning line, quantity, price,
                // type. The type goes through an Int16 parameter, and GetRetour casts the stored
                // Int16 back to Type.
                connexion.Commande.Parameters.Add("@idLigneTransacLivre", MySqlDbType.Int32).Value = idLigneTransactionLivre;
                connexion.Commande.Parameters.Add("@idLigneTransacRetourne", MySqlDbType.Int32).Value = idLigneTransactionRetourne;
                connexion.Commande.Parameters.Add("@qte", MySqlDbType.Float).Value = quantite;
                connexion.Commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = prix;
                connexion.Commande.Parameters.Add("@type", MySqlDbType.Int16).Value = typeDeRetour;
                connexion.Commande.CommandText = "insert into retour values(@idLigneTransacLivre, @idLigneTransacRetourne, @qte, @prix, @type);";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Supprime un retour
            /// </summary>
            public void Delete()
            {
                connexion.Commande.Parameters.Add("@idLigneTransacLivre", MySqlDbType.Int32).Value = idLigneTransactionLivre;
                connexion.Commande.Parameters.Add("@idLigneTransacRetourne", MySqlDbType.Int32).Value = idLigneTransactionRetourne;
                // Removes the single link identified by both line ids; other returns of the same
                // delivered line stay.
                connexion.Commande.CommandText = "delete from retour where idlignetransaction_livre = @idLigneTransacLivre and idlignetransaction_retourne = @idLigneTransacRetourne;";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Obtient un retour selon la ligne retournée.
            /// </summary>
            /// <param name="idLigneTransacRetourne">Identifiant de l'article de retour.</param>
            /// <returns>Le retour demandé; sinon <see langword="null"/> s'il n'existe pas.</returns>
            public static Retour GetRetour(int idLigneTransacRetourne)
            {
                connexion.Commande.Parameters.Add("@idLigneTransacRetourne", MySqlDbType.Int32).Value = idLigneTransacRetourne;
                // Looks up by the returning line alone and reads only the first row, so a
                // returning line is treated as having one link. The result is null when there is
                // none.
                connexion.Commande.CommandText = "select * from retour where idlignetransaction_retourne = @idLigneTransacRetourne;";
                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                Retour ret = null;
                if (reader.Read())
                    ret = new Retour(reader.GetInt32(0), reader.GetInt32(1), reader.GetFloat(2), reader.GetDecimal(3), (Type)reader.GetInt16(4));
                connexion.Fermer();
                connexion.ViderParametres();
                return ret;
            }

            /// <summary>
            /// Retourne la quantité totale retournée d'un article
            /// </summary>
            /// <param name="idLigneTransactionLivre"></param>
            /// <returns></returns>
            public static float GetTotalRetourne(int idLigneTransactionLivre)
            {
                connexion.Commande.Parameters.Add("@idLigne", MySqlDbType.Int32).Value = idLigneTransactionLivre;
                // Reads from transactions_retour, not retour. When any return has type 0 the
                // quantities are summed, and otherwise the prices are summed, so the result is
                // either a quantity or an amount. Null becomes 0.
                connexion.Commande.CommandText = "select if (min(type) = 0, sum(quantite), sum(prix)) from transactions_retour where idlignetransaction_livre = @idLigne;";
                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                float total = 0;
                // Example: returns of types 0 and 1 carrying quantities 2 and 3 give min(type) 0,
                // so the result is 5, counting the flat-rate row's quantity too. With only type 1
                // rows priced 10 and 15 the result is 25. The value comes back as a float.
                if (reader.Read() && !reader.IsDBNull(0))
                    total = reader.GetFloat(0);
                connexion.Fermer();
                connexion.ViderParametres();
                return total;
            }

            /// <summary>
            /// Enregistre le prix pour la ligne de retour.
            /// </summary>
            /// <param name="idLigneTransacLivre"></param>
            /// <param name="cout"></param>
            /// <param name="prix"></param>
            /// <param name="idTransac"></param>
            public static void UpdateCoutEtPrixPourLigneRetourne(int idLigneTransacLivre, decimal cout, decimal prix, decimal esc, int idTransac)
            {
                // Works in two passes on the same command. It first collects the returning line
                // ids linked to the delivered line that belong to transaction idTransac, then
                // closes the reader, since the connection cannot run the UPDATE while that reader
                // is open.
                connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransacLivre;
                connexion.Commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = cout;
                connexion.Commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = prix;
                connexion.Commande.Parameters.Add("@esc", MySqlDbType.Decimal).Value = esc;
                connexion.Commande.CommandText = "select idlignetransaction_retourne from retour join detail_transaction as dtl on dtl.idlignetransaction = idlignetransaction_retourne and dtl.idtransaction = @idTransac where idlignetransaction_livre = @idLigneTransac;";
                connexion.Ouvrir();
                MySqlConnector.MySqlDataReader reader = connexion.Commande.ExecuteReader();
                List<int> lst = new List<int>();
                while (reader.Read())
                {
                    lst.Add(reader.GetInt32(0));
                }
                reader.Close();

                connexion.Commande.CommandText = "update detail_transaction set cout = @cout, prix = @prix, escomptepourcentage = @esc where idlignetransaction = @idLigneTransac;";
                foreach (int idLigneTransac in lst)
                {
                    connexion.Commande.Parameters["@idLigneTransac"].Value = idLigneTransac;
                    connexion.Commande.ExecuteNonQuery();
                }
                connexion.Fermer();
                connexion.ViderParametres();
            }

            /// <summary>
            /// Vérifie si une ligne de transaction est un retour de produit.
            /// </summary>
            /// <param name="idLigneTransacRetourne">Identifiant de l'article de retour.</param>
            /// <returns>
            /// <c>true</c> si l'item est un retour, sinon <c>false</c>.
            /// </returns>
            public static bool EstUnRetour(int idLigneTransacRetourne)
            {
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransacRetourne;
                // Returns true when the line appears as the returning side of any return link. A
                // delivered line that has been returned is not itself reported as a return.
                connexion.Commande.CommandText = "select idlignetransaction_retourne from retour where idlignetransaction_retourne = @idLigneTransac;";
                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                bool ret = reader.HasRows;
                connexion.Fermer();
                connexion.ViderParametres();
                return ret;
            }
        }

        #endregion Retour
    }
}
