/*
 * Represents one row of the transaction table and provides static lookups, tax totals, payment and
 * shipping checks over that table and its related tables. Every method runs through one static
 * ConnexionMySQL: it adds parameters and SQL to the shared Commande, executes, reads, then calls
 * Fermer and, in most methods, ViderParametres. Full rows are mapped to the 25-argument
 * constructor by column position. Enregistrer chooses UPDATE or INSERT with IsExisteParId, takes a
 * new reference from Parametre when inserting, reads back the generated id, and then deletes the
 * lines queued in LignesSupprime. The nested TransactionExtra links an initial transaction to
 * extra transactions.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.Utils.Extensions;
using System.Data;


namespace RENSATIX.Entites
{
    public class Transactionsss
    {
        /// <summary>
        /// One static connection shared by all instances, all static methods and the nested
        /// TransactionExtra. Each method writes its own SQL and parameters into this connection's
        /// Commande, so these methods work one after another on the same command object.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

        private int id;
        private int idSuccursale;
        private int idUsagerVendeur;
        /// <summary>
        /// Defaults to 0, so an instance built with the empty constructor still sends a number to
        /// Enregistrer.
        /// </summary>
        private int idUsagerVenderModifier = 0;
        private int idTypeBatiment = 0;
        private int reference;
        /// <summary>
        /// Public field rather than a property. Enregistrer stores it as its int value, and the row
        /// constructors cast the stored int back to the enum.
        /// </summary>
        public Notification.TypeTransaction typeTransaction;
        private string noClient;
        private string nomClient;
        private string commandeClient;
        private DateTime dateTransaction;
        /// <summary>
        /// The exemptions are ints, not bools, and go to the database as Int32 parameters exactly
        /// as set.
        /// </summary>
        private int exemptionTPS = 0;
        private int exemptionTVP = 0;
        /// <summary>
        /// The shipping strings start as empty strings rather than null, so an instance built with
        /// the empty constructor sends empty text to Enregistrer.
        /// </summary>
        private string expediePar = "";
        private string expedieA1 = "";
        private string expedieA2 = "";
        private string expedieA3 = "";
        private string expedieA4 = "";
        /// <summary>
        /// Null means no transfer date. Enregistrer writes 0001-01-01 in that case, and the row
        /// constructors read the column back through Methodes.SafeGetDateTime.
        /// </summary>
        private DateTime? dateTransfert;
        private DateTime? dateRequise;
        private decimal totalTransaction = 0;
        private decimal tvp = 0;
        private decimal tps = 0;
        private decimal tauxTVP = 0;
        private decimal tauxTPS = 0;
        /// <summary>
        /// This field and the five string fields after it are filled only by the display
        /// constructor. They are never read from a transaction row or written by Enregistrer.
        /// </summary>
        private string noFacture;
        private string noVendeur;
        private string nomUsager;
        private string dateFactureRensatix;
        private string laDateTransaction;
        private string strReference;
        /// <summary>
        /// In-memory flags. Enregistrer does not persist them.
        /// </summary>
        public bool EstUnAppelService = false;
        public bool Selectionne = false;
        public int IdGroupeTaxe;
        public bool bCueilletteImprime;

        /// <summary>
        /// Stays null until Lignes is read for a saved transaction or assigned. After the first
        /// load, the list is cached and later database changes are not picked up.
        /// </summary>
        private List<DetailTransaction> lignes;
        /// <summary>
        /// Null means nothing is queued for deletion. SupprimerLignes does nothing when it receives
        /// null.
        /// </summary>
        private List<DetailTransaction> lignesSupprime = null;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public int IdSuccursale
        {
            get { return idSuccursale; }
            set { idSuccursale = value; }
        }
        public int IdUsagerVendeur
        {
            get { return idUsagerVendeur; }
            set { idUsagerVendeur = value; }
        }
        public int IdUsagerVenderModifier
        {
            get { return idUsagerVenderModifier; }
            set { idUsagerVenderModifier = value; }
        }
        public int IdTypeBatiment
        {
            get { return idTypeBatiment; }
            set { idTypeBatiment = value; }
        }
        public int Reference
        {
            get { return reference; }
            set { reference = value; }
        }
        public string NoClient
        {
            get { return noClient; }
            set { noClient = value; }
        }
        public string NomClient
        {
            get { return nomClient; }
            set { nomClient = value; }
        }

        public string CommandeClient
        {
            get { return commandeClient; }
            set { commandeClient = value; }
        }
        public DateTime DateTransaction
        {
            get { return dateTransaction; }
            set { dateTransaction = value; }
        }
        public int ExemptionTPS
        {
            get { return exemptionTPS; }
            set { exemptionTPS = value; }
        }
        public int ExemptionTVP
        {
            get { return exemptionTVP; }
            set { exemptionTVP = value; }
        }
        public string ExpediePar
        {
            get { return expediePar; }
            set { expediePar = value; }
        }
        public string ExpedieA1
        {
            get { return expedieA1; }
            set { expedieA1 = value; }
        }
        public string ExpedieA2
        {
            get { return expedieA2; }
            set { expedieA2 = value; }
        }
        public string ExpedieA3
        {
            get { return expedieA3; }
            set { expedieA3 = value; }
        }
        public string ExpedieA4
        {
            get { return expedieA4; }
            set { expedieA4 = value; }
        }
        public DateTime? DateTransfert
        {
            get { return dateTransfert; }
            set { dateTransfert = value; }
        }
        public DateTime? DateRequise
        {
            get { return dateRequise; }
            set { dateRequise = value; }
        }
        public decimal TotalTransaction
        {
            get { return totalTransaction; }
            set { totalTransaction = value; }
        }
        public decimal TVP
        {
            get { return tvp; }
            set { tvp = value; }
        }
        public decimal TPS
        {
            get { return tps; }
            set { tps = value; }
        }
        public decimal TauxTVP
        {
            get { return tauxTVP; }
            set { tauxTVP = value; }
        }
        public decimal TauxTPS
        {
            get { return tauxTPS; }
            set { tauxTPS = value; }
        }
        public string NoFacture
        {
            get { return noFacture; }
            set { noFacture = value; }
        }
        public string NoVendeur
        {
            get { return noVendeur; }
            set { noVendeur = value; }
        }
        public string NomUsager
        {
            get { return nomUsager; }
            set { nomUsager = value; }
        }
        public string DateFactureRensatix
        {
            get { return dateFactureRensatix; }
            set { dateFactureRensatix = value; }
        }
        public string LaDateTransaction
        {
            get { return laDateTransaction; }
            set { laDateTransaction = value; }
        }
        public string StrReference
        {
            get { return strReference; }
            set { strReference = value; }
        }

        /// <summary>
        /// Lazily loads this transaction's detail lines the first time it is read. SupprimerLignes
        /// depends on this returning a list.
        /// </summary>
        public List<DetailTransaction> Lignes
        {
            get
            {
                // A transaction with id 0, which is unsaved or built by the display constructor,
                // loads nothing and returns null unless a list was assigned. Once loaded, the same
                // list instance is returned on every read.
                if (lignes == null && id>0)
                {
                    lignes = DetailTransaction.GetListeDetailTransactionParIdTransaction(id);
                }
                return lignes;
            }
            set
            {
                lignes = value;
            }
        }

        /// <summary>
        /// Callers put lines here to have them deleted at the end of the next Enregistrer.
        /// </summary>
        internal List<DetailTransaction> LignesSupprime
        {
            get
            {
                return lignesSupprime;
            }
            set
            {
                lignesSupprime = value;
            }
        }

        

        /// <summary>
        /// Serves two separate roles. Built with the two-id constructor, it is a link row of
        /// transaction_extra, used by Insert, Delete and Exist. Built with the nine-argument
        /// constructor, it is a display row produced by GetLstExtra. In a display row the two link
        /// ids stay 0.
        /// </summary>
        public class TransactionExtra
        {
            private int idTransactionInitial;
            private int idTransactionExtra;

            //attribut pour affichage dans dgv
            public int IdTransaction;
            public int Reference;
            public DateTime DateTransac;
            public DateTime DateFacture;
            public string Client;
            public string Vendeur;
            public string Facture;
            public decimal Total;
            public Notification.TypeTransaction TypeTransac;

            public int IdTransactionInitial { get { return idTransactionInitial; } }
            public int IdTransactionExtra { get { return idTransactionExtra; } }

            /// <summary>
            /// Link form: only the pair of transaction ids is set. The display fields keep their
            /// defaults.
            /// </summary>
            public TransactionExtra(int idTransacIni, int idTransacExtra)
            {
                idTransactionInitial = idTransacIni;
                idTransactionExtra = idTransacExtra;
            }

            /// <summary>
            /// Display form, filled by GetLstExtra. Its parameter order follows the nine columns of
            /// that query, not the field order.
            /// </summary>
            public TransactionExtra(int idTransac, int reference, DateTime dateTransac, string fact, DateTime dateFact, string client, string vendeur, decimal total, Notification.TypeTransaction type)
            {
                this.IdTransaction = idTransac;
                this.Reference = reference;
                this.DateTransac = dateTransac;
                this.Facture = fact;
                this.DateFacture = dateFact;
                this.Client = client;
                this.Vendeur = vendeur;
                this.Total = total;
                this.TypeTransac = type;
            }

            /// <summary>
            /// Writes the link positionally. transaction_extra must therefore have exactly two
            /// columns, in the order initial id then extra id.
            /// </summary>
            public void Insert()
            {
                connexion.Commande.Parameters.Add("@idTransacIni", MySqlDbType.Int32).Value = idTransactionInitial;
                connexion.Commande.Parameters.Add("@idTransacExtra", MySqlDbType.Int32).Value = idTransactionExtra;

                connexion.Commande.CommandText = "insert into transaction_extra values(@idTransacIni, @idTransacExtra);";

                connexion.ExecuteNonQuery();
            }

            public void Delete()
            {
                connexion.Commande.Parameters.Add("@idTransacIni", MySqlDbType.Int32).Value = idTransactionInitial;
                connexion.Commande.Parameters.Add("@idTransacExtra", MySqlDbType.Int32).Value = idTransactionExtra;

                // Removes only the row matching both ids. Other links of the same initial
                // transaction are kept.
                connexion.Commande.CommandText = "delete from transaction_extra where idtransaction_initial = @idTransacIni and idtransaction_extra = @idTransacExtra;";

                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Reports existence from HasRows without reading a row. Extra rows for the same pair
            /// still count as existing.
            /// </summary>
            public bool Exist()
            {
                connexion.Commande.Parameters.Add("@idTransacIni", MySqlDbType.Int32).Value = idTransactionInitial;
                connexion.Commande.Parameters.Add("@idTransacExtra", MySqlDbType.Int32).Value = idTransactionExtra;

                connexion.Commande.CommandText = "select * from transaction_extra where idtransaction_initial = @idTransacIni and idtransaction_extra = @idTransacExtra;";

                MySqlDataReader reader = connexion.ExecuteReader();
                bool existeExtra = reader.HasRows;
                connexion.Fermer();
                connexion.ViderParametres();
                return existeExtra;
            }

            /// <summary>
            /// Lists every extra transaction linked to the initial id, ready for a grid. The inner
            /// joins on transaction and usager drop links whose extra transaction or seller is
            /// missing. The left join on transition_facturation keeps extras that have no invoice.
            /// </summary>
            public static List<TransactionExtra> GetLstExtra(int idTransacIni)
            {
                connexion.Commande.Parameters.Add("@idTransacIni", MySqlDbType.Int32).Value = idTransacIni;

                // The ifnull fallbacks give column 3 an empty string and column 4 the date
                // '0001-01-01' when there is no invoice. This lets GetString and GetDateTime read
                // them without null checks.
                connexion.Commande.CommandText =
                    "select t.id, t.reference, t.datetransaction, ifnull(trans.nofacture, ''), " +
                    "ifnull((select datefacturerensatix from detail_transaction where nofacture = trans.nofacture limit 1), '0001-01-01'), " +
                    "t.nomclient, concat(u.prenom, ' ', u.nom), t.totaltransaction, t.typetransaction " +
                    "from transaction_extra as ex join transaction as t on t.id = ex.idtransaction_extra " +
                    "left join transition_facturation as trans on trans.idtransaction = ex.idtransaction_extra " +
                    "join usager as u on u.id = t.idusagervendeur where idtransaction_initial = @idTransacIni;";

                MySqlDataReader reader = connexion.ExecuteReader();
                List<TransactionExtra> lstTransactionsExtra = new List<TransactionExtra>();
                while (reader.Read())
                {
                    // Columns 0 to 8 map in order to id, reference, transaction date, invoice,
                    // invoice date, client, seller name, total and type. The type is read as Int16
                    // and cast to the enum.
                    lstTransactionsExtra.Add(new TransactionExtra(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2),
                        reader.GetString(3), reader.GetDateTime(4), reader.GetString(5), reader.GetString(6), reader.GetDecimal(7),
                        (Notification.TypeTransaction)reader.GetInt16(8)));
                }
                connexion.Fermer();
                connexion.ViderParametres();
                return lstTransactionsExtra;
            }

            /// <summary>
            /// Returns the link for the exact pair, or null when none exists. It reads columns 0
            /// and 1 of select *, which assumes the table's column order is initial id then extra
            /// id.
            /// </summary>
            public static TransactionExtra GetExtra(int idTransacIni, int idTransacExtra)
            {
                connexion.Commande.Parameters.Add("@idTransacIni", MySqlDbType.Int32).Value = idTransacIni;
                connexion.Commande.Parameters.Add("@idTransacExtra", MySqlDbType.Int32).Value = idTransacExtra;

                connexion.Commande.CommandText = "select * from transaction_extra where idtransaction_initial = @idTransacIni and idtransaction_extra = @idTransacExtra;";

                MySqlDataReader reader = connexion.ExecuteReader();
                TransactionExtra trEx = null;
                if (reader.Read())
                    trEx = new TransactionExtra(reader.GetInt32(0), reader.GetInt32(1));

                connexion.Fermer();
                connexion.ViderParametres();
                return trEx;
            }

        }

        /// <summary>
        /// Leaves id at 0, so Enregistrer will insert a new row and assign a new reference.
        /// </summary>
        public Transactionsss()
        {
        }

        /// <summary>
        /// The parameter order matches the column order of the transaction table, which every
        /// reader in this class uses positionally (indexes 0 to 24). The int typeTransaction is
        /// cast to Notification.TypeTransaction.
        /// </summary>
        public Transactionsss(int id, int idSuccursale, int idUsagerVendeur, int idUsagerVenderModifier, int idTypeBatiment, int reference, int typeTransaction, string noClient, string nomClient, string commandeClient, DateTime dateTransaction, int exemptionTPS, int exemptionTVP, string expedieA1, string expedieA2, string expedieA3, string expedieA4, DateTime? dateTransfert, DateTime? dateRequise, decimal totalTransaction, decimal tvp, decimal tps, decimal tauxTVP, decimal tauxTPS, string expediePar)
        {
            this.Id = id;
            this.IdSuccursale = idSuccursale;
            this.IdUsagerVendeur = idUsagerVendeur;
            this.IdUsagerVenderModifier = idUsagerVenderModifier;
            this.IdTypeBatiment = idTypeBatiment;
            this.Reference = reference;
            this.typeTransaction = (Notification.TypeTransaction)typeTransaction;
            this.NoClient = noClient;
            this.NomClient = nomClient;
            this.CommandeClient = commandeClient;
            this.DateTransaction = dateTransaction;
            this.ExemptionTPS = exemptionTPS;
            this.ExemptionTVP = exemptionTVP;
            this.ExpedieA1 = expedieA1;
            this.ExpedieA2 = expedieA2;
            this.ExpedieA3 = expedieA3;
            this.ExpedieA4 = expedieA4;
            this.DateTransfert = dateTransfert;
            this.DateRequise = dateRequise;
            this.TotalTransaction = totalTransaction;
            this.TVP = tvp;
            this.TPS = tps;
            this.tauxTVP = tauxTVP;
            this.TauxTPS = tauxTPS;
            this.ExpediePar = expediePar;
        }

        /// <summary>
        /// Display constructor built from preformatted strings. Id stays 0, so Lignes never
        /// lazy-loads for such an instance.
        /// </summary>
        public Transactionsss(string reference, string NoFacture, string noClient, string nomClient, string nomusager, string noVendeur, string laDateTransaction, string ladateFactureRensatix, int typeTransaction, decimal totalTransaction, string expedieA1)
        {
            this.StrReference = reference;
            this.NoFacture = NoFacture;
            this.NoClient = noClient;
            this.NomClient = nomClient;
            this.NomUsager = nomusager;
            this.LaDateTransaction = laDateTransaction;
            this.DateFactureRensatix = ladateFactureRensatix;
            this.typeTransaction = (Notification.TypeTransaction)typeTransaction;
            this.TotalTransaction = totalTransaction;
            this.ExpedieA1 = expedieA1;
            this.NoVendeur = noVendeur;
        }

        /// <summary>
        /// Retourne une transaction basée sur son numéro de facture 
        /// </summary>
        /// <param name="facture">Numero de facture</param>
        /// <returns>Transactioin</returns>
        public static Transactionsss GetTransactionParNumeroFacture(string facture)
        {
            // Matches invoice numbers after left-padding both sides with '0' to eight characters.
            // For example, '123' and '00000123' both become '00000123'. MySQL LPAD also shortens
            // values longer than eight characters to their first eight.
            connexion.Commande.Parameters.Add("@noFac", MySqlDbType.VarChar).Value = facture;
            // The join yields one row per matching detail line. Only the first row read is used,
            // and null is returned when no line carries that invoice.
            connexion.Commande.CommandText = "SELECT t.* FROM transaction as t join detail_transaction as dt on dt.idtransaction = t.id and lpad(dt.nofacture, 8, 0) = lpad(@noFac, 8, 0);";
            MySqlDataReader reader = connexion.ExecuteReader();
            Transactionsss t = null;
            if (reader.Read())
            {
                // Columns 17 and 18 are the nullable transfer and required dates, which is why
                // they go through Methodes.SafeGetDateTime instead of GetDateTime.
                t = new Transactionsss(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetString(7), reader.GetString(8),
                                         reader.GetString(9), reader.GetDateTime(10), reader.GetInt32(11), reader.GetInt32(12), reader.GetString(13), reader.GetString(14), reader.GetString(15), reader.GetString(16),
                                         Methodes.SafeGetDateTime(reader, 17), Methodes.SafeGetDateTime(reader, 18), reader.GetDecimal(19), reader.GetDecimal(20), reader.GetDecimal(21), reader.GetDecimal(22), reader.GetDecimal(23), reader.GetString(24));
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return t;
        }

        /// <summary>
        /// Returns { subtotal, first tax, second tax, first tax label, second tax label } for the
        /// lines of one transaction, computed entirely in SQL.
        /// </summary>
        public static object[] GetTotaux(int idTransaction)
        {
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
            // The SET statements store the default group's first and second rates and labels,
            // ordered by ordre, from parametre.nogroupetaxedefaut, with 0 or '' when missing. Each
            // tax is the subtotal times the client's group rate at that position. If the client
            // has no such rate and the client's idgrouptaxes is 0, the default rate applies.
            // Otherwise the tax is 0. These @ names are MySQL session variables, not command
            // parameters, which MySqlConnector passes through only when user variables are allowed
            // on the connection.
            connexion.Commande.CommandText =
                "set @taxe1 = ifnull((select tax.taxrate from groupetaxes as gr " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where gr.idgroupetaxes = (select p.nogroupetaxedefaut from parametre as p limit 1) " +
                "order by tax.ordre limit 1),0); " +

                "set @taxe2 = ifnull((select tax.taxrate from groupetaxes as gr " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where gr.idgroupetaxes = (select p.nogroupetaxedefaut from parametre as p limit 1) " +
                "order by tax.ordre limit 1,1),0); " +

                "set @strTaxe1 = ifnull((select tax.numero from groupetaxes as gr " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where gr.idgroupetaxes = (select p.nogroupetaxedefaut from parametre as p limit 1)" +
                "order by tax.ordre limit 1),''); " +

                "set @strTaxe2 = ifnull((select tax.numero from groupetaxes as gr " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where gr.idgroupetaxes = (select p.nogroupetaxedefaut from parametre as p limit 1) " +
                "order by tax.ordre limit 1,1),'');" +

                "select @st:=(select ifnull(sum(cast(dtl.qtecommande * cast(dtl.prix - (dtl.prix * dtl.EscomptePourcentage) as decimal(10, 2)) as decimal(10, 2))),0) from detail_transaction as dtl where dtl.idtransaction = t.id and statut != 20) ST, " +

                "@taxe1Argent:=cast((@st * ifnull((select tax.taxrate " +
                "from client as c join groupetaxes as gr on gr.idgroupetaxes = c.idgrouptaxes " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where c.numero = t.noclient order by tax.ordre limit 1), if ((select idgrouptaxes from client where numero = t.noclient) = 0, @taxe1, 0))) as decimal(10,2))  Taxe, " +

                "@taxe2Argent:=cast((@st * ifnull((select tax.taxrate " +
                "from client as c join groupetaxes as gr on gr.idgroupetaxes = c.idgrouptaxes " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where c.numero = t.noclient order by tax.ordre limit 1, 1), if ((select idgrouptaxes from client where numero = t.noclient) = 0, @taxe2, 0))) as decimal(10,2)) Taxe, " +

                "ifnull((select tax.numero from client as c " +
                "join groupetaxes as gr on gr.idgroupetaxes = c.idgrouptaxes " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where c.numero = t.noclient order by tax.ordre limit 1),if((select idgrouptaxes from client where numero = t.noclient) = 0, @strTaxe1, '')) Libelle, " +

                "ifnull((select tax.numero " +
                "from client as c " +
                "join groupetaxes as gr on gr.idgroupetaxes = c.idgrouptaxes " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where c.numero = t.noclient order by tax.ordre limit 1, 1),if((select idgrouptaxes from client where numero = t.noclient) = 0, @strTaxe2, '')) Libelle " +
                "from transaction as t " +
                "where t.id = @idTransac;";
            MySqlDataReader read = connexion.ExecuteReader();
            // If no row comes back (an unknown id), the defaults are boxed ints, not decimals.
            // Callers should convert with Convert.ToDecimal, as EstEntierementPaye does, rather
            // than cast.
            object[] resultats = new object[] { 0, 0, 0, string.Empty, string.Empty };
            if (read.Read())
            {
                // All five columns are non-null, because each expression falls back through ifnull
                // or if(...,0/''), even when the client row is missing.
                resultats[0] = read.GetDecimal(0);
                resultats[1] = read.GetDecimal(1);
                resultats[2] = read.GetDecimal(2);
                resultats[3] = read.GetString(3);
                resultats[4] = read.GetString(4);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return resultats;
        }

        public static object[] GetTotauxPourFacture(int idTransaction, string facture)
        {
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
            connexion.Commande.Parameters.Add("@noFact", MySqlDbType.VarChar).Value = facture;
            // The invoice number is matched exactly here, with no LPAD padding unlike
            // GetTransactionParNumeroFacture.
            connexion.Commande.CommandText =
                "set @taxe1 = ifnull((select tax.taxrate from groupetaxes as gr " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where gr.idgroupetaxes = (select p.nogroupetaxedefaut from parametre as p limit 1) " +
                "order by tax.ordre limit 1),0); " +

                "set @taxe2 = ifnull((select tax.taxrate from groupetaxes as gr " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where gr.idgroupetaxes = (select p.nogroupetaxedefaut from parametre as p limit 1) " +
                "order by tax.ordre limit 1,1),0); " +

                "set @strTaxe1 = ifnull((select tax.numero from groupetaxes as gr " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where gr.idgroupetaxes = (select p.nogroupetaxedefaut from parametre as p limit 1)" +
                "order by tax.ordre limit 1),''); " +

                "set @strTaxe2 = ifnull((select tax.numero from groupetaxes as gr " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where gr.idgroupetaxes = (select p.nogroupetaxedefaut from parametre as p limit 1) " +
                "order by tax.ordre limit 1,1),'');" +

                "select @st:=(select ifnull(sum(cast(dtl.qtecommande * cast(dtl.prix - (dtl.prix * dtl.EscomptePourcentage) as decimal(10, 2)) as decimal(10, 2))),0) from detail_transaction as dtl where dtl.nofacture = @noFact) ST, " +

                "@taxe1Argent:=cast((@st * ifnull((select tax.taxrate " +
                "from client as c join groupetaxes as gr on gr.idgroupetaxes = c.idgrouptaxes " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where c.numero = t.noclient order by tax.ordre limit 1), if ((select idgrouptaxes from client where numero = t.noclient) = 0, @taxe1, 0))) as decimal(10,2))  Taxe, " +

                "@taxe2Argent:=cast((@st * ifnull((select tax.taxrate " +
                "from client as c join groupetaxes as gr on gr.idgroupetaxes = c.idgrouptaxes " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where c.numero = t.noclient order by tax.ordre limit 1, 1), if ((select idgrouptaxes from client where numero = t.noclient) = 0, @taxe2, 0))) as decimal(10,2)) Taxe, " +

                "ifnull((select tax.numero from client as c " +
                "join groupetaxes as gr on gr.idgroupetaxes = c.idgrouptaxes " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where c.numero = t.noclient order by tax.ordre limit 1),if((select idgrouptaxes from client where numero = t.noclient) = 0, @strTaxe1, '')) Libelle, " +

                "ifnull((select tax.numero " +
                "from client as c " +
                "join groupetaxes as gr on gr.idgroupetaxes = c.idgrouptaxes " +
                "join groupetaxes_detail as tax on tax.idgrouptaxes = gr.idgroupetaxes " +
                "where c.numero = t.noclient order by tax.ordre limit 1, 1),if((select idgrouptaxes from client where numero = t.noclient) = 0, @strTaxe2, '')) Libelle " +
                "from transaction as t " +
                "where t.id = @idTransac;";
            MySqlDataReader read = connexion.ExecuteReader();
            object[] resultats = new object[] { 0, 0, 0, string.Empty, string.Empty };
            if (read.Read())
            {
                resultats[0] = read.GetDecimal(0);
                resultats[1] = read.GetDecimal(1);
                resultats[2] = read.GetDecimal(2);
                resultats[3] = read.GetString(3);
                resultats[4] = read.GetString(4);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return resultats;
        }

        /// <summary>
        /// Returns the highest id in transaction. The result of Read is not checked, so at least
        /// one row must exist before GetInt32 runs.
        /// </summary>
        public static int GetDernierId()
        {
            connexion.Commande.CommandText = "SELECT Id FROM transaction ORDER BY id DESC LIMIT 1";
            MySqlDataReader read = connexion.ExecuteReader();
            read.Read();
            int idTransaction = read.GetInt32(0);
            connexion.Fermer();
            return idTransaction;
        }

        /// <summary>
        /// Returns the full transaction for the id, or null when no row matches.
        /// </summary>
        public static Transactionsss GetTransactionParId(int id)
        {
            connexion.Commande.CommandText = "SELECT * FROM transaction WHERE Id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;
            MySqlDataReader read = connexion.ExecuteReader();
            Transactionsss transaction = null;
            if (read.Read())
            {
                transaction = new Transactionsss(read.GetInt32(0), read.GetInt32(1), read.GetInt32(2), read.GetInt32(3), read.GetInt32(4), read.GetInt32(5), read.GetInt32(6), read.GetString(7), read.GetString(8),
                                        read.GetString(9), read.GetDateTime(10), read.GetInt32(11), read.GetInt32(12), read.GetString(13), read.GetString(14), read.GetString(15), read.GetString(16),
                                        Methodes.SafeGetDateTime(read, 17), Methodes.SafeGetDateTime(read, 18), read.GetDecimal(19), read.GetDecimal(20), read.GetDecimal(21), read.GetDecimal(22), read.GetDecimal(23), read.GetString(24));


            }
            connexion.Fermer();
            return transaction;
        }

        public static Transactionsss GetTransactionParReference(int reference)
        {
            connexion.Commande.CommandText = "SELECT * FROM transaction WHERE Reference=@reference";
            connexion.Commande.Parameters.Add("@reference", MySqlDbType.Int32);
            connexion.Commande.Parameters["@reference"].Value = reference;
            MySqlDataReader read = connexion.ExecuteReader();
            Transactionsss transaction = null;
            // Checks HasRows before reading. If several transactions shared the reference, only
            // the first returned is used.
            if (read.HasRows)
            {
                read.Read();
                transaction = new Transactionsss(read.GetInt32(0), read.GetInt32(1), read.GetInt32(2), read.GetInt32(3), read.GetInt32(4), read.GetInt32(5), read.GetInt32(6), read.GetString(7), read.GetString(8),
                                        read.GetString(9), read.GetDateTime(10), read.GetInt32(11), read.GetInt32(12), read.GetString(13), read.GetString(14), read.GetString(15), read.GetString(16),
                                        Methodes.SafeGetDateTime(read, 17), Methodes.SafeGetDateTime(read, 18), read.GetDecimal(19), read.GetDecimal(20), read.GetDecimal(21), read.GetDecimal(22), read.GetDecimal(23), read.GetString(24));

            }
            connexion.Fermer();
            return transaction;
        }

        /// <summary>
        /// Finds the transaction that owns a delivery (livraisons.idlivraisons) through
        /// livraisons.idtransaction. Returns null if the delivery is unknown.
        /// </summary>
        public static Transactionsss GetTransactionParIdLivraison(int idLiv)
        {
            connexion.Commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
            connexion.Commande.CommandText = "SELECT t.* from livraisons as l join transaction as t on t.id = l.idtransaction where l.idlivraisons = @idLiv;";
            MySqlDataReader read = connexion.ExecuteReader();
            Transactionsss transaction = null;
            if (read.Read())
            {
                transaction = new Transactionsss(read.GetInt32(0), read.GetInt32(1), read.GetInt32(2), read.GetInt32(3), read.GetInt32(4), read.GetInt32(5), read.GetInt32(6), read.GetString(7), read.GetString(8),
                                        read.GetString(9), read.GetDateTime(10), read.GetInt32(11), read.GetInt32(12), read.GetString(13), read.GetString(14), read.GetString(15), read.GetString(16),
                                        Methodes.SafeGetDateTime(read, 17), Methodes.SafeGetDateTime(read, 18), read.GetDecimal(19), read.GetDecimal(20), read.GetDecimal(21), read.GetDecimal(22), read.GetDecimal(23), read.GetString(24));
            }
            connexion.Fermer();
            return transaction;
        }

        /// <summary>
        /// Returns the transaction date as a long date string in the current culture, or an empty
        /// string when the id is unknown.
        /// </summary>
        public static string GetDateParIdTransac(int idTransaction)
        {
            connexion.Commande.CommandText = "select datetransaction from transaction where id = " + idTransaction.ToString();
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            string datestrg = string.Empty;
            if (reader.Read())
                datestrg = reader.GetDateTime(0).ToLongDateString();
            connexion.Fermer();
            return datestrg;
        }

        /// <summary>
        /// Returns 0001-01-01, the same value as DateTime.MinValue, both when the id is unknown and
        /// when daterequise is NULL. Callers cannot tell these two cases apart.
        /// </summary>
        public static DateTime GetDateRequise(int idTransaction)
        {
            connexion.Commande.CommandText = "select daterequise from transaction where id = " + idTransaction.ToString();
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            DateTime date = new DateTime(1, 1, 1);
            if (reader.Read() && !reader.IsDBNull(0))
                date = reader.GetDateTime(0);
            connexion.Fermer();
            return date;
        }

        /// <summary>
        /// Returns 0 when no transaction has this reference. If several do, the first row read is
        /// used.
        /// </summary>
        public static int GetIdVendeurParRef(int reference)
        {
            connexion.Commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
            connexion.Commande.CommandText = "select idusagervendeur from transaction where reference = @ref;";
            MySqlDataReader reader = connexion.ExecuteReader();
            int idvendeur = 0;
            if (reader.Read()) idvendeur = reader.GetInt32(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return idvendeur;
        }

        /// <summary>
        /// Same as GetIdVendeurParRef but keyed by id. Returns 0 when the id is unknown.
        /// </summary>
        public static int GetIdVendeurParIdTransac(int idTransac)
        {
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idTransac;
            connexion.Commande.CommandText = "select idusagervendeur from transaction where id = @id;";
            MySqlDataReader reader = connexion.ExecuteReader();
            int idvendeur = 0;
            if (reader.Read()) idvendeur = reader.GetInt32(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return idvendeur;
        }

        /// <summary>
        /// Returns 0 when the reference is unknown. Both branches close the connection before
        /// returning.
        /// </summary>
        public static int GetIdTransactionParRef(int reference)
        {

            connexion.Commande.CommandText = "select id from transaction where reference = " + reference.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            int idTransaction = 0;
            if (reader.Read())
            {
                idTransaction = reader.GetInt32(0);
                connexion.Fermer();
                return idTransaction;
            }
            else
            {
                connexion.Fermer();
                return idTransaction;
            }

        }

        /// <summary>
        /// Returns 0 when the id is unknown. EstEntierementPaye uses this to look up payments by
        /// reference.
        /// </summary>
        public static int GetRefTransactionParId(int idTransaction)
        {
            connexion.Commande.CommandText = "select reference from transaction where id = " + idTransaction.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            int ref0 = 0;
            if (reader.Read())
            {
                ref0 = reader.GetInt32(0);

            }
            connexion.Fermer();
            return ref0;
        }

        /// <summary>
        /// Returns the raw stored int, or 0 when the id is unknown. It is not converted to the
        /// enum.
        /// </summary>
        public static int GetTypeTransactionParIdTransac(int idTransaction)
        {
            connexion.Commande.CommandText = "select typetransaction from transaction where id = " + idTransaction.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            int typeTr = 0;
            if (reader.Read())
                typeTr = reader.GetInt32(0);
            connexion.Fermer();
            return typeTr;
        }

        /// <summary>
        /// A transaction invoice counts as fully paid when payments recorded for the invoice and
        /// the transaction's reference reach subtotal plus both taxes. For example, 100.00 + 5.00 +
        /// 9.98 = 114.98, so 114.98 paid gives true and 114.97 gives false.
        /// </summary>
        public static bool EstEntierementPaye(int idTransaction, string noFacture)
        {
            object[] resultats = GetTotauxPourFacture(idTransaction, noFacture);
            // The values come back as decimals, or as int zeros when the transaction is unknown.
            // Convert.ToDecimal handles both, and an unknown transaction gives a total of 0.
            decimal totalTransaction = Convert.ToDecimal(resultats[0]) + Convert.ToDecimal(resultats[1]) + Convert.ToDecimal(resultats[2]);
            decimal totalPaiement = Paiement.GetTotalPaiementParFacture(noFacture, Convert.ToInt32(GetRefTransactionParId(idTransaction)));
                
            // An overpayment also returns true, since only a shortfall returns false.
            if (totalPaiement < totalTransaction)
                return false;
            return true;

        }

        /// <summary>
        /// Returns an empty string when the id is unknown.
        /// </summary>
        public static string GetNomClientParIdTransaction(int idTransaction)
        {
            connexion.Commande.CommandText = "select nomClient from transaction where id = " + idTransaction.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            string client = string.Empty;
            if (reader.Read())
                client = reader.GetString(0);
            connexion.Fermer();
            return client;
        }

        /// <summary>
        /// Maps the enum to stored codes: Soumission 1, BonDeVente 2, Facture 3, FactureAnnule 5.
        /// Any other value maps to 0, and code 4 is never produced.
        /// </summary>
        public static int ToValeurTransaction(TypeTransaction type)
        {
            switch (type)
            {
                case TypeTransaction.Soumission:
                    return 1;
                case TypeTransaction.BonDeVente:
                    return 2;
                case TypeTransaction.Facture:
                    return 3;
                case TypeTransaction.FactureAnnule:
                    return 5;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Removes the given lines from this transaction's Lignes and deletes each one through
        /// DetailTransaction.Supprimer. Lines whose IdLigneTransaction is not in Lignes are skipped
        /// without being deleted. The argument must not be the Lignes list itself, because removing
        /// from it inside the foreach would invalidate the enumerator.
        /// </summary>
        public void SupprimerLignes(List<DetailTransaction> lignes)
        {
            if (lignes != null)
            {
                foreach (DetailTransaction dtl in lignes)
                {
                    int index;
                    // Reading this.Lignes may first load the lines from the database when they are
                    // not yet cached and id is above 0.
                    if ((index = this.Lignes.FindIndex(t => t.IdLigneTransaction == dtl.IdLigneTransaction)) != -1)
                    {
                        this.Lignes.RemoveAt(index);
                        // The database delete happens only after the in-memory removal succeeded.
                        // Calling again with the same list therefore does not delete twice, since
                        // those lines are no longer found.
                        dtl.Supprimer();
                    }
                }
            }
        }

        /// <summary>
        /// Saves the header row: it updates when a row with this id exists, and inserts otherwise.
        /// Detail lines are saved separately with EnregistrerLignes, and only lines queued in
        /// LignesSupprime are deleted here.
        /// </summary>
        public void Enregistrer()
        {
            // The existence check runs first, before this method adds its own parameters to the
            // shared command.
            bool existe = IsExisteParId(id);

            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = IdSuccursale;
            connexion.Commande.Parameters.Add("@idUsagerVendeur", MySqlDbType.Int32).Value = IdUsagerVendeur;
            connexion.Commande.Parameters.Add("@idUsagerVenderModifier", MySqlDbType.Int32).Value = IdUsagerVenderModifier;
            connexion.Commande.Parameters.Add("@idTypeBatiment", MySqlDbType.Int32).Value = IdTypeBatiment;
            // The enum is stored as its int value.
            connexion.Commande.Parameters.Add("@typeTransaction", MySqlDbType.Int32).Value = (int)typeTransaction;
            connexion.Commande.Parameters.Add("@noClient", MySqlDbType.VarChar).Value = NoClient;
            connexion.Commande.Parameters.Add("@nomClient", MySqlDbType.VarChar).Value = NomClient;
            connexion.Commande.Parameters.Add("@commandeClient", MySqlDbType.VarChar).Value = commandeClient;
            connexion.Commande.Parameters.Add("@dateTransaction", MySqlDbType.DateTime).Value = DateTransaction;
            connexion.Commande.Parameters.Add("@exemptionTPS", MySqlDbType.Int32).Value = ExemptionTPS;
            connexion.Commande.Parameters.Add("@exemptionTVP", MySqlDbType.Int32).Value = ExemptionTVP;
            connexion.Commande.Parameters.Add("@expedieA1", MySqlDbType.VarChar).Value = ExpedieA1;
            connexion.Commande.Parameters.Add("@expedieA2", MySqlDbType.VarChar).Value = ExpedieA2;
            connexion.Commande.Parameters.Add("@expedieA3", MySqlDbType.VarChar).Value = ExpedieA3;
            connexion.Commande.Parameters.Add("@expedieA4", MySqlDbType.VarChar).Value = ExpedieA4;
            // Added without a value. Its value is set below depending on whether a transfer date
            // exists.
            connexion.Commande.Parameters.Add("@dateTransfert", MySqlDbType.DateTime);
            connexion.Commande.Parameters.Add("@dateRequise", MySqlDbType.Date).Value = DateRequise;
            connexion.Commande.Parameters.Add("@totalTransaction", MySqlDbType.Decimal).Value = TotalTransaction;
            connexion.Commande.Parameters.Add("@tvp", MySqlDbType.Decimal).Value = TVP;
            connexion.Commande.Parameters.Add("@tps", MySqlDbType.Decimal).Value = TPS;
            connexion.Commande.Parameters.Add("@tauxTVP", MySqlDbType.Decimal).Value = TauxTVP;
            connexion.Commande.Parameters.Add("@tauxTPS", MySqlDbType.Decimal).Value = TauxTPS;
            connexion.Commande.Parameters.Add("@expediePar", MySqlDbType.VarChar).Value = ExpediePar;
            // A null transfer date is stored as 0001-01-01 instead of NULL.
            if (dateTransfert != null)
                connexion.Commande.Parameters["@dateTransfert"].Value = DateTransfert;
            else
                connexion.Commande.Parameters["@dateTransfert"].Value = new DateTime(1, 1, 1);

            // The UPDATE leaves Reference untouched, so an existing transaction keeps its number.
            if (existe)
            {
                connexion.Commande.CommandText = "UPDATE transaction SET IdSuccursale=@idSuccursale, IdUsagerVendeur=@idUsagerVendeur, IdUsagerVenderModifier=@idUsagerVenderModifier, "
                + "IdTypeBatiment=@idTypeBatiment, TypeTransaction=@typeTransaction, NoClient=@noClient,CommandeClient = @commandeClient,NomClient = @nomClient, "
                + "DateTransaction=@dateTransaction, ExemptionTPS=@exemptionTPS, ExemptionTVP=@exemptionTVP, ExpedieA1=@ExpedieA1, ExpedieA2=@ExpedieA2, "
                + "ExpedieA3=@ExpedieA3, ExpedieA4=@ExpedieA4, DateTransfert=@dateTransfert, DateRequise=@dateRequise, " +
                "TotalTransaction=@totalTransaction, TVP=@tvp, TPS=@tps, TauxTVP=@tauxTVP, TauxTPS=@tauxTPS, ExpediePar=@ExpediePar WHERE Id=@id;";
                connexion.ExecuteNonQuery();
                connexion.Fermer();
            }
            else
            {
                // Only new rows get a reference, taken from
                // Parametre.GetProchainTransactionEtIncrementer. It is assigned to Reference
                // before the insert, so the caller sees the same number that was stored.
                connexion.Commande.Parameters.Add("@reference", MySqlDbType.Int32);
                Reference = Parametre.GetProchainTransactionEtIncrementer();
                connexion.Commande.Parameters["@reference"].Value = Reference;
                // Positional insert: null lets the database generate the id, and the values follow
                // the table's column order (the same order the readers use). The three trailing
                // columns after ExpediePar receive '', '' and 0.
                connexion.Commande.CommandText = "INSERT INTO transaction VALUES (null, @idSuccursale, @idUsagerVendeur, @idUsagerVenderModifier, @idTypeBatiment, @reference, @typeTransaction, @noClient, @nomClient , @commandeClient, " +
                    "@dateTransaction, @exemptionTPS, @exemptionTVP, @ExpedieA1, @ExpedieA2, @ExpedieA3, @ExpedieA4, @dateTransfert, @dateRequise, @totalTransaction," +
                    "@tvp, @tps, @tauxTVP, @tauxTPS, @ExpediePar, '','',0);";

                connexion.ExecuteNonQuery();
                connexion.Fermer();

            }
            // After this, id is non-zero. Lignes can then lazy-load, and EnregistrerLignes will
            // accept the instance.
            if (!existe)
            {
                // The new id is the one generated by this insert, as reported by the command.
                id = (int)connexion.Commande.LastInsertedId;
            
            }
            // Runs after the header save on both paths. LignesSupprime is not reset, but lines
            // already removed from Lignes are skipped on a later save.
            SupprimerLignes(LignesSupprime);
        }

        /// <summary>
        /// Saves each given line under this transaction's id. For a new transaction, call this
        /// after Enregistrer, because nothing is saved while id is 0 or the list is null.
        /// </summary>
        public void EnregistrerLignes(List<DetailTransaction> lignes)
        {
            if (id != 0 && lignes != null)
            {
                foreach (DetailTransaction dtl in lignes)
                    dtl.Enregistrer(id);
            }
        }

        /// <summary>
        /// True when at least one row has this id, judged by HasRows without reading.
        /// </summary>
        public static bool IsExisteParId(int id)
        {
            connexion.Commande.CommandText = "SELECT id FROM transaction WHERE id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;
            MySqlDataReader read = connexion.ExecuteReader();
            bool existe = read.HasRows;
            connexion.Fermer();
            return existe;
        }

        /// <summary>
        /// Returns 1, not 0, when the id is unknown, so callers always get a branch id.
        /// </summary>
        public static int GetIdSuccursaleParIdTransac(int idTransac)
        {
            connexion.Commande.CommandText = "select idsuccursale from transaction where id = " + idTransac.ToString() + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            int idSucc = 1;
            if (reader.Read())
                idSucc = reader.GetInt32(0);
            connexion.Fermer();
            return idSucc;
        }

        /// <summary>
        /// The left join plus coalesce returns an empty string when the seller user is missing. An
        /// empty string is also returned when the transaction itself does not exist.
        /// </summary>
        public static string GetNomVendeurParIdTransac(int idTransac)
        {
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
            connexion.Commande.CommandText =
                "select coalesce(concat(u.prenom, ' ', u.nom), '') from transaction as t left join usager as u on u.id = t.idusagervendeur where t.id = @idTransac;";
            MySqlDataReader reader = connexion.ExecuteReader();
            string nom = string.Empty;
            if (reader.Read())
                nom = reader.GetString(0);

            connexion.Fermer();
            connexion.ViderParametres();
            return nom;
        }

        public static void UpdateNumClient(string vieux, string nouveau)
        {
            connexion.Commande.Parameters.Add("@vieux", MySqlDbType.VarChar).Value = vieux;
            connexion.Commande.Parameters.Add("@nouveau", MySqlDbType.VarChar).Value = nouveau;
            // Matches with LIKE, so '%' or '_' inside the old number act as wildcards and can
            // renumber several clients in one call. Without wildcards, it matches the whole value.
            connexion.Commande.CommandText = "update transaction set noclient = @nouveau where noclient like @vieux;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets the stored picking-printed flag to 1. EstImprime reads it back.
        /// </summary>
        public static void CueilletteImprime(int idTransac)
        {
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
            connexion.Commande.CommandText = "update transaction set cueilletteimprime = 1 where id = @idTransac;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns true for any non-zero stored value, and false when the id is unknown.
        /// </summary>
        public static bool EstImprime(int idTransac)
        {
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
            connexion.Commande.CommandText = "select cueilletteimprime from transaction where id = @idTransac;";
            MySqlDataReader reader = connexion.ExecuteReader();
            bool cueilletteimprime = false;
            if (reader.Read())
                cueilletteimprime = Convert.ToBoolean(reader.GetInt16(0));

            connexion.Fermer();
            return cueilletteimprime;
        }

        public static bool EstForfaitaire(int idTransac)
        {
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
            // Takes one non-empty invoice number among this transaction's lines. With no ORDER BY,
            // which one is picked is not specified when there are several invoices.
            connexion.Commande.CommandText = "select distinct(nofacture) from detail_transaction where idtransaction = @idTransac and nofacture <> '' limit 1;";
            MySqlDataReader reader = connexion.ExecuteReader();
            string nofacture = string.Empty;
            if (reader.Read())
                nofacture = reader.GetString(0);
            // The first reader is closed explicitly so that a second ExecuteReader can run on the
            // same connection, which MySQL allows only one open reader at a time.
            reader.Close();

            bool forfaitaire = false;

            // With no invoice number, or only blanks, the result stays false without querying
            // taxefacture.
            if (!string.IsNullOrWhiteSpace(nofacture))
            {
                connexion.Commande.Parameters.Add("@fact", MySqlDbType.VarChar).Value = nofacture;
                connexion.Commande.CommandText = "select type from taxefacture where nofacture = @fact;";
                reader = connexion.ExecuteReader();

                // With no taxefacture row, the type stays directe, so the result is false. Only a
                // stored type of forfaitaire returns true.
                TaxeFacture.Type type = TaxeFacture.Type.directe;
                if (reader.Read())
                    type = (TaxeFacture.Type)reader.GetInt16(0);

                if (type == TaxeFacture.Type.forfaitaire)
                    forfaitaire = true;
            }

            connexion.Fermer();
            connexion.ViderParametres();
            return forfaitaire;
        }

        ///<summary>Retourne si transaction totalement expédiée</summary>
        public static bool IsEntirelyShipped(int idTransac)
        {
            // Produces four counts: detail lines in categories with pasdincidence = 0, those lines
            // with statut 7, 13 or 19, deliveries whose status is not the typeentite row (type 7,
            // numero 5), and deliveries whose status is the typeentite row (type 7, numero 4).
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

            // When the branch setting is off, every delivery of the transaction counts. When it is
            // on, only distinct deliveries tied through livraisons_localisation to lines whose
            // category has installation = 0 are counted.
            if (!Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord)
                connexion.Commande.CommandText =
                    "select " +
                    "(select count(*) from detail_transaction as dtl join produit as p on p.id = dtl.idproduit join categorie as c on c.id = p.categorieproduit and c.pasdincidence = 0 where dtl.idtransaction = @idTransac), " +
                    "(select count(*) from detail_transaction as dtl join produit as p on p.id = dtl.idproduit join categorie as c on c.id = p.categorieproduit and c.pasdincidence = 0 where dtl.idtransaction = @idTransac and(dtl.statut = 7 or dtl.statut = 13 or dtl.statut = 19)), " +
                    "(select count(*) from livraisons as l where l.idtransaction = @idTransac and l.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5)), " +
                    "(select count(*) from livraisons as l where l.idtransaction = @idTransac and l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 4));";

            else
                connexion.Commande.CommandText =
                    "select " +
                    "(select count(*) from detail_transaction as dtl join produit as p on p.id = dtl.idproduit join categorie as c on c.id = p.categorieproduit and c.pasdincidence = 0 where dtl.idtransaction = @idTransac), " +
                    "(select count(*) from detail_transaction as dtl join produit as p on p.id = dtl.idproduit join categorie as c on c.id = p.categorieproduit and c.pasdincidence = 0 where dtl.idtransaction = @idTransac and(dtl.statut = 7 or dtl.statut = 13 or dtl.statut = 19)), " +
                    "(select count(distinct(l.idlivraisons)) from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join detail_transaction as dtl on dtl.idlignetransaction = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categorie as c on c.id = p.categorieproduit and c.installation = 0 where l.idtransaction = @idTransac and l.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5)), " +
                    "(select count(distinct(l.idlivraisons)) from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join detail_transaction as dtl on dtl.idlignetransaction = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categorie as c on c.id = p.categorieproduit and c.installation = 0 where l.idtransaction = @idTransac and l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 4));";

            MySqlDataReader reader = connexion.ExecuteReader();
            bool entierementExp = false;
            if(reader.Read())
            {
                int nbTotalLigneDTL = reader.GetInt32(0);
                int nbEntierementExpDTL = reader.GetInt32(1);
                int nbLigneTotaleLivraisons = reader.GetInt32(2);
                int nbLignesEntierementExpLivraisons = reader.GetInt32(3);
                
                // Both pairs must be equal. For example, 4 lines with 4 in the listed statuses and
                // 2 counted deliveries with 2 in the target status gives true. A transaction with
                // no qualifying lines and no deliveries gives 0 = 0 and 0 = 0, which is also true.
                if (nbEntierementExpDTL == nbTotalLigneDTL && nbLignesEntierementExpLivraisons == nbLigneTotaleLivraisons)
                    entierementExp = true;
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return entierementExp;
            }

        ///<summary>Retourne le solde de la transaction</summary>
        public static object[] GetSoldeTransac(int idTransac)
        {
            // Result layout: { subtotal, amount collected, client tax group id, client
            // compte_charge as bool }. Any value the query leaves null keeps its default: int 0,
            // or false.
            object[] tabRetour = new object[] { 0, 0, 0, false };
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
            // The aggregate without GROUP BY always yields one row, even with no lines, in which
            // case ifnull makes the subtotal 0. The subtotal uses the same rounding as GetTotaux
            // and excludes statut 20. The amount collected is montant plus escompte over
            // non-cancelled encaissement rows sharing the transaction's reference.
            connexion.Commande.CommandText =
                "select " +
                "ifnull(sum(cast(dtl.qtecommande * cast(dtl.prix - (dtl.prix * dtl.escomptepourcentage) as decimal(10,2)) as decimal(10,2))), 0), " +
                "ifnull((select sum(e.montant + e.escompte) from transaction as t join encaissement as e on e.reference = t.reference and e.annule = 0 where t.id = @idTransac), 0), " +
                "(select c.idgrouptaxes from transaction as t join client as c on c.numero = t.noclient where t.id = @idTransac), " +
                "(select c.compte_charge from transaction as t join client as c on c.numero = t.noclient where t.id = @idTransac) " +
                "from detail_transaction as dtl where dtl.idtransaction = @idTransac and dtl.statut <> 20;";
            MySqlDataReader read = connexion.ExecuteReader();
            if (read.Read())
            {
                // Columns 2 and 3 are NULL when the transaction's client number matches no client
                // row, so the defaults are kept.
                if(!read.IsDBNull(0))
                    tabRetour[0] = read.GetDecimal(0);
                if (!read.IsDBNull(1))
                    tabRetour[1] = read.GetDecimal(1);
                if (!read.IsDBNull(2))
                    tabRetour[2] = read.GetInt32(2);
                // compte_charge is read as Int16, and any non-zero value becomes true.
                if (!read.IsDBNull(3))
                    tabRetour[3] = Convert.ToBoolean(read.GetInt16(3));
            }

            connexion.Fermer();
            connexion.ViderParametres();
            return tabRetour;
        }


    }
}
