/*
 * Stores an invoice nested in Transaction as a row of transactions_facture, then writes an Adresse
 * row keyed on the new invoice id. Insert opens its own Connexion(true). Insert2 runs everything
 * on a MySqlCommand supplied by the caller. InsertMobile opens Connexion(database, address) and
 * passes the same two values to every lookup and to the address insert. Each path first turns a
 * blank Note and a non-positive retention into null, then executes the insert and reads the
 * generated key into IdFacture. Only after that does it build the address, because the address
 * needs IdFacture.
 */
using MySqlConnector;
using System;


namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Facture
        {
            /// <summary>
            /// Settable because each insert method overwrites it with the key generated for the new
            /// row.
            /// </summary>
            public int IdFacture { get; set; }
            /// <summary>
            /// Get-only; only the constructors set it, so it cannot change after construction.
            /// </summary>
            public int IdTransaction { get; }
            public string Numero { get; }
            public string NumeroAcomba { get; }
            public DateTime Date { get; }
            public decimal SousTotal { get; }
            public decimal Taxe1 { get; }
            public decimal Taxe2 { get; }
            public string LibelleTaxe1 { get; }
            public string LibelleTaxe2 { get; }
            public string Note { get; set; }
            public TypeDeFacture Type { get; }
            /// <summary>
            /// Plain public fields that neither constructor nor any insert method here assigns;
            /// they keep their defaults unless a caller sets them.
            /// </summary>
            public string NomUsager;
            public string CategorieProduit;
            public double SousTotalVM;
            public bool? Renverse { get; }
            public decimal? RetenueContractuelle { get; set; }
            public int NbrNotesCredit;
            public int IdClient;
            public int IdMultiTransaction { get; }

            /// <summary>
            /// Sets only the ids and number. Date stays DateTime.MinValue, the amounts stay zero,
            /// the strings stay null and Type keeps its zero value, so inserting from this object
            /// writes those values.
            /// </summary>
            public Facture(int idFact, int idTransac, string num, int idMultiTransaction)
            {
                IdFacture = idFact;
                IdTransaction = idTransac;
                Numero = num;
                IdMultiTransaction = idMultiTransaction;
            }

            /// <summary>
            /// The trailing parameters are optional, so callers without a reversal flag, retention
            /// or multi-transaction get null, null and 0.
            /// </summary>
            public Facture(int idFact, int idTransac, string num, string numAcomba, DateTime date, decimal st, decimal tx1, decimal tx2, string lblTx1, string lblTx2, string note, TypeDeFacture type, bool? renverse = null, decimal? retenue = null, int idMultiTransaction = 0)
            {
                IdFacture = idFact;
                IdTransaction = idTransac;
                Numero = num;
                NumeroAcomba = numAcomba;
                Date = date;
                SousTotal = st;
                Taxe1 = tx1;
                Taxe2 = tx2;
                LibelleTaxe1 = lblTx1;
                LibelleTaxe2 = lblTx2;
                Note = note;
                Type = type;
                Renverse = renverse;
                RetenueContractuelle = retenue;
                IdMultiTransaction = idMultiTransaction;
            }

            public void Insert()
            {
                // An empty or whitespace note such as "  " becomes null, so the column receives
                // NULL rather than blank text.
                if (string.IsNullOrWhiteSpace(Note)) Note = null;

                // A retention of 0 or -5 becomes null, while 12.5 is kept; a retention that is
                // already null is left alone.
                if (RetenueContractuelle != null && RetenueContractuelle <= 0) RetenueContractuelle = null;

                using (Connexion dtb = new Connexion(true))
                {
                    MySqlCommand query = dtb.MySqlCommande;
                    query.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                    query.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                    // Date.Date drops the time of day, so 14:30 on a given day is stored as that
                    // day only.
                    query.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
                    query.Parameters.Add("@st", MySqlDbType.Decimal).Value = SousTotal;
                    query.Parameters.Add("@tx1", MySqlDbType.Decimal).Value = Taxe1;
                    query.Parameters.Add("@tx2", MySqlDbType.Decimal).Value = Taxe2;
                    query.Parameters.Add("@lblTx1", MySqlDbType.String).Value = LibelleTaxe1;
                    query.Parameters.Add("@lblTx2", MySqlDbType.String).Value = LibelleTaxe2;
                    // The enum is cast to its integer value, so reordering TypeDeFacture members
                    // would change what is stored.
                    query.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)Type;
                    query.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                    query.Parameters.Add("@retenue", MySqlDbType.Decimal).Value = RetenueContractuelle;
                    query.Parameters.Add("@idMulti", System.Data.DbType.Int32).Value = IdMultiTransaction;
                    // The statement names no columns, so the values must follow the table's column
                    // order. The leading null lets the key be generated, and the other nulls and
                    // the literal 0 fill columns this object does not supply.
                    query.CommandText = "insert into transactions_facture values(null, @idTransac, @num, null, @date, @st, @tx1, @tx2, @lblTx1, @lblTx2, @note, @type, null, @retenue,0, @idMulti);";
                    query.Connection.Open();
                    query.ExecuteNonQuery();
                    query.Connection.Close();
                    query.Parameters.Clear();
                    // LastInsertedId is the key the server generated for this insert; it must be
                    // read before the address below is built, since the address is keyed on it.
                    IdFacture = Convert.ToInt32(query.LastInsertedId);
                }

                // An invoice with no transaction id (0 or less) gets no address row on this path.
                if (IdTransaction > 0)
                {
                    Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(IdTransaction, null, null, true);

                    // The transaction's shipping lines win if either of the first two is
                    // non-blank; otherwise the address is built from the client's record.
                    if (!string.IsNullOrWhiteSpace(transac.ExpedieA1) || !string.IsNullOrWhiteSpace(transac.ExpedieA2))
                    {
                        Adresse adresseEx = new Adresse(IdFacture, transac.ExpedieA1, transac.ExpedieA2, transac.ExpedieA3, transac.ExpedieA4);
                        adresseEx.Insert(null, null);
                    }
                    else
                    {
                        Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient, null, null, true);
                        // A company uses Nom alone; any other client type gives Prenom, a space,
                        // then Nom, so Prenom "A" and Nom "B" give "A B".
                        string nom = client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                        string civique = client.Adresse;
                        // The third line has the form Ville (province name), CodePostal, for
                        // example "V (P), C".
                        string province = client.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince, null, null) + "), " + client.CodePostal;
                        // The client-based address uses only three lines; the fourth is left
                        // empty.
                        Adresse adresseCl = new Adresse(IdFacture, nom, civique, province, string.Empty);
                        adresseCl.Insert(null, null);
                    }
                }
            }

            /// <summary>
            /// Never opens or closes a connection, so the caller must pass a command whose
            /// connection is already open. Every later lookup and the address insert reuse this
            /// same command, and so run on the same connection.
            /// </summary>
            public void Insert2(MySqlCommand commande)
            {
                if (string.IsNullOrWhiteSpace(Note)) Note = null;

                if (RetenueContractuelle != null && RetenueContractuelle <= 0) RetenueContractuelle = null;

                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
                commande.Parameters.Add("@st", MySqlDbType.Decimal).Value = SousTotal;
                commande.Parameters.Add("@tx1", MySqlDbType.Decimal).Value = Taxe1;
                commande.Parameters.Add("@tx2", MySqlDbType.Decimal).Value = Taxe2;
                commande.Parameters.Add("@lblTx1", MySqlDbType.String).Value = LibelleTaxe1;
                commande.Parameters.Add("@lblTx2", MySqlDbType.String).Value = LibelleTaxe2;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)Type;
                commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                commande.Parameters.Add("@retenue", MySqlDbType.Decimal).Value = RetenueContractuelle;
                commande.Parameters.Add("@idMulti", System.Data.DbType.Int32).Value = IdMultiTransaction;
                commande.CommandText = "insert into transactions_facture values(null, @idTransac, @num, null, @date, @st, @tx1, @tx2, @lblTx1, @lblTx2, @note, @type, null, @retenue,0, @idMulti);";
                commande.ExecuteNonQuery();
                // The parameters are cleared because the same command is reused next for the
                // lookups and the address insert, which then start from an empty parameter list.
                commande.Parameters.Clear();

                IdFacture = Convert.ToInt32(commande.LastInsertedId);

                if (IdTransaction > 0)
                {
                    Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(commande, IdTransaction);
                    if (!string.IsNullOrWhiteSpace(transac.ExpedieA1) || !string.IsNullOrWhiteSpace(transac.ExpedieA2))
                    {
                        Adresse adresseEx = new Adresse(IdFacture, transac.ExpedieA1, transac.ExpedieA2, transac.ExpedieA3, transac.ExpedieA4);
                        adresseEx.Insert2(commande, null, null);
                    }
                    else
                    {
                        Comptabilite.Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transac.IdClient);
                        string nom = client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                        string civique = client.Adresse;
                        string province = client.Ville + " (" + Singleton.GetInstance.GetDatabase2.GetProvince.GetNomProvinceParId(commande, client.IdProvince) + "), " + client.CodePostal;
                        Adresse adresseCl = new Adresse(IdFacture, nom, civique, province, string.Empty);
                        adresseCl.Insert2(commande, null, null);
                    }
                }
                else if (IdMultiTransaction > 0)
                {
                    MultiTransaction transac2 = Singleton.GetInstance.GetDatabase2.GetMultiTransaction.GetTransaction(commande, IdMultiTransaction);
                    if (!string.IsNullOrWhiteSpace(transac2.ExpedieA1) || !string.IsNullOrWhiteSpace(transac2.ExpedieA2))
                    {
                        // A multi-transaction supplies only three shipping lines, so the fourth is
                        // passed as empty.
                        Adresse adresseEx = new Adresse(IdFacture, transac2.ExpedieA1, transac2.ExpedieA2, transac2.ExpedieA3, string.Empty);
                        adresseEx.Insert2(commande, null, null);
                    }
                    else
                    {
                        Comptabilite.Client client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transac2.IdClient);
                        string nom = client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                        string civique = client.Adresse;
                        string province = client.Ville + " (" + Singleton.GetInstance.GetDatabase2.GetProvince.GetNomProvinceParId(commande, client.IdProvince) + "), " + client.CodePostal;
                        Adresse adresseCl = new Adresse(IdFacture, nom, civique, province, string.Empty);
                        adresseCl.Insert2(commande, null, null);
                    }
                }
            }

            /// <summary>
            /// Passes database and address to the connection, every lookup and the address insert,
            /// so the whole operation targets the chosen server. isAnglais is used only by the
            /// province-name lookup.
            /// </summary>
            public void InsertMobile(bool isAnglais, string database = null, string address = null)
            {
                if (string.IsNullOrWhiteSpace(Note)) Note = null;

                if (RetenueContractuelle != null && RetenueContractuelle <= 0) RetenueContractuelle = null;

                using (Connexion dtb = new Connexion(database, address))
                {
                    MySqlCommand query = dtb.MySqlCommande;
                    query.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = IdTransaction;
                    query.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                    query.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
                    query.Parameters.Add("@st", MySqlDbType.Decimal).Value = SousTotal;
                    query.Parameters.Add("@tx1", MySqlDbType.Decimal).Value = Taxe1;
                    query.Parameters.Add("@tx2", MySqlDbType.Decimal).Value = Taxe2;
                    query.Parameters.Add("@lblTx1", MySqlDbType.String).Value = LibelleTaxe1;
                    query.Parameters.Add("@lblTx2", MySqlDbType.String).Value = LibelleTaxe2;
                    query.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)Type;
                    query.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                    query.Parameters.Add("@retenue", MySqlDbType.Decimal).Value = RetenueContractuelle;
                    query.Parameters.Add("@idMulti", System.Data.DbType.Int32).Value = IdMultiTransaction;
                    query.CommandText = "insert into transactions_facture values(null, @idTransac, @num, null, @date, @st, @tx1, @tx2, @lblTx1, @lblTx2, @note, @type, null, @retenue,0, @idMulti);";
                    query.Connection.Open();
                    query.ExecuteNonQuery();
                    query.Connection.Close();
                    query.Parameters.Clear();
                    IdFacture = Convert.ToInt32(query.LastInsertedId);
                }

                if (IdTransaction > 0)
                {
                    // Uses a new GetDatabase instance rather than the Singleton used by the other
                    // two paths, so the lookups can take the database and address arguments.
                    GetDatabase dtb = new GetDatabase();
                    Transaction transac = dtb.GetFacturation.GetTransactionParId(IdTransaction, database, address, true);

                    if (!string.IsNullOrWhiteSpace(transac.ExpedieA1) || !string.IsNullOrWhiteSpace(transac.ExpedieA2))
                    {
                        Adresse adresseEx = new Adresse(IdFacture, transac.ExpedieA1, transac.ExpedieA2, transac.ExpedieA3, transac.ExpedieA4);
                        adresseEx.Insert(database, address);
                    }
                    else
                    {
                        Comptabilite.Client client = dtb.GetClient.GetClientParId(transac.IdClient, database, address, true);
                        string nom = client.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                        string civique = client.Adresse;
                        // Same "Ville (province), CodePostal" format as the other paths, but the
                        // province name comes from the lookup that takes the language flag.
                        string province = client.Ville + " (" + dtb.GetProvince.GetNomProvinceParIdMobile(client.IdProvince, isAnglais, database, address) + "), " + client.CodePostal;
                        Adresse adresseCl = new Adresse(IdFacture, nom, civique, province, string.Empty);
                        adresseCl.Insert(database, address);
                    }
                }
            }
        }
    }
}
