/*
 * Reads payment rows from the MySQL tables into Transaction.Paiement objects, either as one object
 * per payment detail line or as totals for a branch up to a cutoff date. Four methods select the
 * same 23 detail columns, filtered by client, transaction, invoice or client inscription, and
 * build each object through the long constructor. Three methods return totals per payment, per
 * cheque or per payment mode and use the five-argument constructor instead. Every method opens its
 * own Connexion in a using block, binds its parameters on that connection's command, reads the
 * rows once, then closes the connection and clears the parameters.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class PaiementClient
        {
            /// <summary>
            /// Returns the payment detail lines of one client that are not yet posted
            /// (inscrit_au_gl = 0). When inclureDepot is true, deposit rows from
            /// echantillons_paiement are appended in the same column layout. An empty result gives
            /// an empty list, not null.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementNonTransFactureTrans(int idClient,bool inclureDepot)
            {
                using(Connexion vSQLConnexion = new Connexion())
                {
                    // The command belongs to the Connexion, so parameters and text are set on it
                    // here and used only inside this using block.
                    MySqlCommand vSQLCommande = vSQLConnexion.MySqlCommande;

                    vSQLCommande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;

                    // All filters sit in the join condition rather than a WHERE clause, which with
                    // an inner join has the same effect. The column order is the contract for
                    // every ordinal read below: 0 idpaiement, 4 idtransaction, 5 idfacture, 8
                    // annule, 16 type, 20 impact_au_gl, 21 inscrit_au_gl, 22 detail id.
                    vSQLCommande.CommandText = "select dtl.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, dtl.montant, dtl.used_amount, dtl.escompte, dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and p.idclient = @idClient and p.inscrit_au_gl = 0 ";

                    // The appended branch must return the same 23 columns in the same order as the
                    // first select. Deposits use -1 as the payment id, p.idechantillons in the
                    // numero slot, 0 for transaction, invoice, type and detail id, and NULL where
                    // no counterpart exists. The first select ends with a space, so the two
                    // strings join into valid SQL.
                    if(inclureDepot)
                        vSQLCommande.CommandText += "union all select -1, p.idechantillons, e.idclient, p.idrecevable, 0, 0, p.idmode_paiement, p.idsuccursale, null, p.date, p.montant, null, null, p.facture_acomba, null, p.idusager, 0, p.idperiode, null, null, p.impact_au_gl, p.inscrit_au_gl, 0 from echantillons_paiement as p join echantillons as e on e.idechantillons = p.idechantillons and e.idclient = @idClient where facture_acomba = '';";

                    // The connection has to be open before ExecuteReader. The reader is used only
                    // inside this block.
                    vSQLCommande.Connection.Open();
                    MySqlDataReader vSQLReader = vSQLCommande.ExecuteReader();

                    List <Transaction.Paiement> vPaiements = new List<Transaction.Paiement>();
                    // Each row becomes one Paiement. Nullable columns are read into locals with
                    // defaults first, and the remaining columns are read directly in the
                    // constructor call.
                    while(vSQLReader.Read())
                    {
                        // A NULL transaction id becomes 0. Deposit rows select a literal 0, so
                        // they get 0 here either way.
                        int idTransaction = 0;
                        if(!(vSQLReader.IsDBNull(4)))
                            idTransaction =vSQLReader.GetInt32(4);

                        int idFacture = 0;
                        if(!(vSQLReader.IsDBNull(5)))
                            idFacture = vSQLReader.GetInt32(5);

                        // Both branches only return rows where annule is NULL (the join requires
                        // it, and deposits select NULL), so this local ends up false for every
                        // row.
                        bool annule = false;
                        if(!(vSQLReader.IsDBNull(8)))
                            annule = Convert.ToBoolean(vSQLReader.GetInt16(8));

                        // NULL used_amount and escompte default to 0. Deposit rows select NULL for
                        // both, so a deposit always carries 0 here.
                        decimal UsedAmmount = 0;
                        if(!(vSQLReader.IsDBNull(11)))
                            UsedAmmount = vSQLReader.GetDecimal(11);

                        decimal Escompte = 0;
                        if(!(vSQLReader.IsDBNull(12)))
                            Escompte = vSQLReader.GetDecimal(12);

                        // Unlike description, this defaults to string.Empty rather than null. For
                        // deposit rows it holds facture_acomba.
                        string numero_acomba = string.Empty;
                        if(!(vSQLReader.IsDBNull(13)))
                            numero_acomba = vSQLReader.GetString(13);

                        // A payment without a cheque gets idcheque 0.
                        int idcheque = 0;
                        if(!(vSQLReader.IsDBNull(14)))
                            idcheque = vSQLReader.GetInt32(14);

                        // description stays null when absent, so callers must handle null here,
                        // unlike numero_acomba.
                        string description = null;
                        if(!(vSQLReader.IsDBNull(18)))
                            description = vSQLReader.GetString(18);

                        // The exchange rate stays decimal? so a missing rate (null) can be told
                        // apart from a rate of 0.
                        decimal? exchangeRate = null;
                        if(!(vSQLReader.IsDBNull(19)))
                            exchangeRate = vSQLReader.GetDecimal(19);

                        // Ordinals 0–3, 6, 7, 9, 10, 15, 17 and 20–22 are read without a null
                        // check, so the query must never yield NULL in them. Type is read as Int16
                        // and cast to Transaction.Paiement.Type, and the two GL flags are turned
                        // into bool, where any nonzero value is true. A deposit row, for example,
                        // gives id -1, type cast from 0 and detail id 0.
                        vPaiements.Add(new Transaction.Paiement(vSQLReader.GetInt32(0),vSQLReader.GetInt32(1),vSQLReader.GetInt32(2),
                            vSQLReader.GetInt32(3), idTransaction, idFacture,vSQLReader.GetInt32(6),vSQLReader.GetInt32(7),
                            annule,vSQLReader.GetDateTime(9), 
                            vSQLReader.GetDecimal(10), UsedAmmount, Escompte,numero_acomba,idcheque,vSQLReader.GetInt32(15),
                            (Transaction.Paiement.Type)vSQLReader.GetInt16(16),vSQLReader.GetInt32(17), description, exchangeRate,
                            Convert.ToBoolean(vSQLReader.GetInt16(20)),Convert.ToBoolean(vSQLReader.GetInt16(21)),vSQLReader.GetInt32(22)));                                     
                    }
                    // These two lines run only when the loop ends normally. If an exception is
                    // thrown, only the using block's Dispose of Connexion runs.
                    vSQLCommande.Connection.Close();
                    vSQLCommande.Parameters.Clear();

                    return vPaiements;
                }
            }

            /// <summary>
            /// Returns every detail line linked to one transaction, whatever its client or GL
            /// state. Only payments whose annule is NULL are included. The row mapping is the same
            /// as in GetLstPaiementNonTransFactureTrans.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementsParTransac(int pidTransac,string database = null, string address = null)
            {
                // database and address are passed as given to Connexion, which lets the caller
                // read from a connection other than the default one that the parameterless form
                // uses.
                using(Connexion vSQLConnexion = new Connexion(database,address))
                {
                    MySqlCommand vSQLCommande = vSQLConnexion.MySqlCommande;

                    vSQLCommande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = pidTransac;

                    // Same 23 columns and order as the client query, but filtered in a WHERE on
                    // dtl.idtransaction. There is no inscrit_au_gl filter here.
                    vSQLCommande.CommandText = "select dtl.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, dtl.montant, dtl.used_amount, dtl.escompte, dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idtransaction = @idTransac;";

                    vSQLCommande.Connection.Open();
                    MySqlDataReader vSQLReader = vSQLCommande.ExecuteReader();

                    List<Transaction.Paiement> vPaiements = new List<Transaction.Paiement>();
                    while(vSQLReader.Read())
                    {
                        // Each nullable column is read with the same defaults as in the client
                        // query (0, false, string.Empty, null).
                        int idTransaction = 0;
                        if(!(vSQLReader.IsDBNull(4)))
                            idTransaction = vSQLReader.GetInt32(4);

                        int idFacture = 0;
                        if (!(vSQLReader.IsDBNull(5)))
                            idFacture = vSQLReader.GetInt32(5);

                        bool annule = false;
                        if(!(vSQLReader.IsDBNull(8)))
                            annule = Convert.ToBoolean(vSQLReader.GetInt16(8));

                        decimal UsedAmmount = 0;
                        if(!(vSQLReader.IsDBNull(11)))
                            UsedAmmount = vSQLReader.GetDecimal(11);

                        decimal Escompte = 0;
                        if(!(vSQLReader.IsDBNull(12)))
                            Escompte = vSQLReader.GetDecimal(12);

                        string numero_acomba = string.Empty;
                        if(!(vSQLReader.IsDBNull(13)))
                            numero_acomba = vSQLReader.GetString(13);

                        int idcheque = 0;
                        if(!(vSQLReader.IsDBNull(14)))
                            idcheque = vSQLReader.GetInt32(14);

                        string description = null;
                        if(!(vSQLReader.IsDBNull(18)))
                            description = vSQLReader.GetString(18);

                        decimal? exchangeRate = null;
                        if(!(vSQLReader.IsDBNull(19)))
                            exchangeRate = vSQLReader.GetDecimal(19);

                        // The constructor call matches the client query argument for argument. A
                        // change to the column list has to be made in all four detail readers.
                        vPaiements.Add(new Transaction.Paiement(vSQLReader.GetInt32(0),vSQLReader.GetInt32(1),vSQLReader.GetInt32(2),
                            vSQLReader.GetInt32(3), idTransaction, idFacture,vSQLReader.GetInt32(6),vSQLReader.GetInt32(7),
                            annule,vSQLReader.GetDateTime(9), 
                            vSQLReader.GetDecimal(10), UsedAmmount, Escompte,numero_acomba,idcheque,vSQLReader.GetInt32(15),
                            (Transaction.Paiement.Type)vSQLReader.GetInt16(16),vSQLReader.GetInt32(17), description, exchangeRate,Convert.ToBoolean(vSQLReader.GetInt16(20)),Convert.ToBoolean(vSQLReader.GetInt16(21)),vSQLReader.GetInt32(22)));                                     
                    }
                    vSQLCommande.Connection.Close();
                    vSQLCommande.Parameters.Clear();

                    return vPaiements;
                }
            }

            /// <summary>
            /// Returns the detail lines linked to one invoice through dtl.idfacture, excluding
            /// payments whose annule is set. It can read from another database or address in the
            /// same way as GetLstPaiementsParTransac.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementsParFacture(int idFacture, string database = null, string address = null)
            {
                using (Connexion vSQLConnexion = new Connexion(database, address))
                {
                    MySqlCommand vSQLCommande = vSQLConnexion.MySqlCommande;

                    vSQLCommande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;

                    vSQLCommande.CommandText = "select dtl.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, dtl.montant, dtl.used_amount, dtl.escompte, dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idfacture = @idFact;";

                    vSQLCommande.Connection.Open();
                    MySqlDataReader vSQLReader = vSQLCommande.ExecuteReader();

                    List<Transaction.Paiement> vPaiements = new List<Transaction.Paiement>();
                    while (vSQLReader.Read())
                    {
                        int idTransaction = 0;
                        if (!(vSQLReader.IsDBNull(4)))
                            idTransaction = vSQLReader.GetInt32(4);

                        // Named idFacture2 because C# does not allow a local to reuse the name of
                        // the idFacture parameter. It holds the row's invoice id, which equals the
                        // parameter for every row returned.
                        int idFacture2 = 0;
                        if (!(vSQLReader.IsDBNull(5)))
                            idFacture2 = vSQLReader.GetInt32(5);

                        bool annule = false;
                        if (!(vSQLReader.IsDBNull(8)))
                            annule = Convert.ToBoolean(vSQLReader.GetInt16(8));

                        decimal UsedAmmount = 0;
                        if (!(vSQLReader.IsDBNull(11)))
                            UsedAmmount = vSQLReader.GetDecimal(11);

                        decimal Escompte = 0;
                        if (!(vSQLReader.IsDBNull(12)))
                            Escompte = vSQLReader.GetDecimal(12);

                        string numero_acomba = string.Empty;
                        if (!(vSQLReader.IsDBNull(13)))
                            numero_acomba = vSQLReader.GetString(13);

                        int idcheque = 0;
                        if (!(vSQLReader.IsDBNull(14)))
                            idcheque = vSQLReader.GetInt32(14);

                        string description = null;
                        if (!(vSQLReader.IsDBNull(18)))
                            description = vSQLReader.GetString(18);

                        decimal? exchangeRate = null;
                        if (!(vSQLReader.IsDBNull(19)))
                            exchangeRate = vSQLReader.GetDecimal(19);

                        vPaiements.Add(new Transaction.Paiement(vSQLReader.GetInt32(0), vSQLReader.GetInt32(1), vSQLReader.GetInt32(2),
                            vSQLReader.GetInt32(3), idTransaction, idFacture2, vSQLReader.GetInt32(6), vSQLReader.GetInt32(7),
                            annule, vSQLReader.GetDateTime(9),
                            vSQLReader.GetDecimal(10), UsedAmmount, Escompte, numero_acomba, idcheque, vSQLReader.GetInt32(15),
                            (Transaction.Paiement.Type)vSQLReader.GetInt16(16), vSQLReader.GetInt32(17), description, exchangeRate, 
                            Convert.ToBoolean(vSQLReader.GetInt16(20)), Convert.ToBoolean(vSQLReader.GetInt16(21)),vSQLReader.GetInt32(22)));
                    }
                    vSQLCommande.Connection.Close();
                    vSQLCommande.Parameters.Clear();

                    return vPaiements;
                }
            }

            /// <summary>
            /// Returns the detail lines tied to one client inscription. It always uses the default
            /// connection.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementsParInscriptionClient(int idIns)
            {
                using (Connexion vSQLConnexion = new Connexion())
                {
                    MySqlCommand vSQLCommande = vSQLConnexion.MySqlCommande;

                    vSQLCommande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idIns;

                    // The filter column dtl.idinscription_client is not in the select list, so the
                    // returned objects do not expose it. The 23-column layout is unchanged.
                    vSQLCommande.CommandText = "select dtl.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, dtl.montant, dtl.used_amount, dtl.escompte, dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idinscription_client = @idIns;";

                    vSQLCommande.Connection.Open();
                    MySqlDataReader vSQLReader = vSQLCommande.ExecuteReader();

                    List<Transaction.Paiement> vPaiements = new List<Transaction.Paiement>();
                    while (vSQLReader.Read())
                    {
                        int idTransaction = 0;
                        if (!(vSQLReader.IsDBNull(4)))
                            idTransaction = vSQLReader.GetInt32(4);

                        int idFacture = 0;
                        if (!(vSQLReader.IsDBNull(5)))
                            idFacture = vSQLReader.GetInt32(5);

                        bool annule = false;
                        if (!(vSQLReader.IsDBNull(8)))
                            annule = Convert.ToBoolean(vSQLReader.GetInt16(8));

                        decimal UsedAmmount = 0;
                        if (!(vSQLReader.IsDBNull(11)))
                            UsedAmmount = vSQLReader.GetDecimal(11);

                        decimal Escompte = 0;
                        if (!(vSQLReader.IsDBNull(12)))
                            Escompte = vSQLReader.GetDecimal(12);

                        string numero_acomba = string.Empty;
                        if (!(vSQLReader.IsDBNull(13)))
                            numero_acomba = vSQLReader.GetString(13);

                        int idcheque = 0;
                        if (!(vSQLReader.IsDBNull(14)))
                            idcheque = vSQLReader.GetInt32(14);

                        string description = null;
                        if (!(vSQLReader.IsDBNull(18)))
                            description = vSQLReader.GetString(18);

                        decimal? exchangeRate = null;
                        if (!(vSQLReader.IsDBNull(19)))
                            exchangeRate = vSQLReader.GetDecimal(19);

                        vPaiements.Add(new Transaction.Paiement(vSQLReader.GetInt32(0), vSQLReader.GetInt32(1), vSQLReader.GetInt32(2),
                            vSQLReader.GetInt32(3), idTransaction, idFacture, vSQLReader.GetInt32(6), vSQLReader.GetInt32(7),
                            annule, vSQLReader.GetDateTime(9),
                            vSQLReader.GetDecimal(10), UsedAmmount, Escompte, numero_acomba, idcheque, vSQLReader.GetInt32(15),
                            (Transaction.Paiement.Type)vSQLReader.GetInt16(16), vSQLReader.GetInt32(17), description, exchangeRate, Convert.ToBoolean(vSQLReader.GetInt16(20)), Convert.ToBoolean(vSQLReader.GetInt16(21)), vSQLReader.GetInt32(22)));
                    }
                    vSQLCommande.Connection.Close();
                    vSQLCommande.Parameters.Clear();

                    return vPaiements;
                }
            }

            /// <summary>
            /// Builds balance totals for a branch up to a cutoff date, one Paiement per row, with
            /// only id, mode, amount, client number and type set. Detail lines are kept only while
            /// dtl.numero_acomba is NULL. Where rows are grouped by mode, MySQL returns the payment
            /// id and client number of a single row of that group, so those two fields do not
            /// describe the whole total.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementImporterBalanceAcombaX(int idSuccursale, DateTime date)
            {
                using (Connexion vSQLConnexion = new Connexion())
                {
                    MySqlCommand vSQLCommande = vSQLConnexion.MySqlCommande;

                    vSQLCommande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
                    // @date is compared as a full datetime in the first three branches but through
                    // date() in the deposit branch. With a cutoff at 00:00 of a day, a payment at
                    // 10:00 that day is excluded while a deposit at 10:00 is counted.
                    vSQLCommande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
                    // @check and @cash are compared with mp.type to choose which branch a payment
                    // mode falls into.
                    vSQLCommande.Parameters.Add("@check", MySqlDbType.Int16).Value = 1;
                    vSQLCommande.Parameters.Add("@cash", MySqlDbType.Int16).Value = 0;

                    // Branch 1 takes @check-type payments without a cheque and sums their details
                    // per payment. Branch 2 takes those with a cheque and returns ch.montantCheque
                    // once per cheque, so several payments or details on one cheque do not
                    // multiply its amount. Branch 3 sums all other modes except @cash, per mode.
                    // Branch 4 sums deposits with transfere = 0 and a non-@cash mode, per mode.
                    // Branches 1 and 2 do not test @cash.
                    vSQLCommande.CommandText = "SELECT p.Idpaiement, p.idmode_paiement, sum(dtl.Montant), c.numero, mp.type FROM transactions_paiement AS p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement and dtl.numero_acomba is null JOIN mode_paiement_s AS mp ON p.idMode_Paiement = mp.idmode_paiement join client_s as c on c.idclient = p.idclient WHERE p.Annule is null AND mp.type = @check AND p.idsuccursale = @idSuccursale AND p.idCheque is null AND p.Date <= @date group by p.idpaiement UNION ALL SELECT p.Idpaiement, p.idMode_Paiement, ch.montantCheque, c.numero, mp.type FROM transactions_paiement AS p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement and dtl.numero_acomba is null JOIN mode_paiement_s AS mp ON p.idMode_Paiement = mp.idmode_paiement join client_s as c on c.idclient = p.idclient JOIN cheque AS ch ON p.idCheque = ch.idCheque WHERE p.Annule is null AND mp.type = @check AND p.idsuccursale = @idSuccursale AND p.idCheque is not null AND p.Date <= @date GROUP BY p.idCheque UNION ALL SELECT p.Idpaiement, p.idmode_paiement, SUM(dtl.Montant), c.numero,  mp.type fROM transactions_paiement AS p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement and dtl.numero_acomba is null JOIN mode_paiement_s AS mp ON p.idmode_paiement = mp.idmode_paiement join client_s as c on c.idclient = p.idclient WHERE p.Annule is null AND mp.type != @cash AND mp.type != @check AND p.idsuccursale = @idSuccursale AND p.Date <= @date GROUP BY mp.idmode_paiement union all select e.idechantillons_paiement, e.idmode_paiement, sum(e.montant), c.numero, m.type from echantillons_paiement as e join echantillons as echan on echan.idechantillons = e.idechantillons join client_s as c on c.idclient = echan.idclient join mode_paiement_s as m on m.idmode_paiement = e.idmode_paiement and m.type<> @cash where e.transfere = 0 and e.idsuccursale = @idSuccursale and date(e.date) <= date(@date) group by m.idmode_paiement; ";

                    vSQLCommande.Connection.Open();
                    MySqlDataReader vSQLReader = vSQLCommande.ExecuteReader();

                    List<Transaction.Paiement> vPaiements = new List<Transaction.Paiement>();
                    // The mode type is read as Int32 here (Int16 in the detail readers) and passed
                    // as its decimal text, so type 2 becomes "2". The client number is read with
                    // GetString.
                    while (vSQLReader.Read())
                        vPaiements.Add(new Transaction.Paiement(vSQLReader.GetInt32(0), vSQLReader.GetInt32(1),
                            vSQLReader.GetDecimal(2), vSQLReader.GetString(3),Convert.ToString(vSQLReader.GetInt32(4))));

                    // The connection is closed and parameters cleared only after all rows have
                    // been read.
                    vSQLCommande.Connection.Close();
                    vSQLCommande.Parameters.Clear();

                    return vPaiements;
                }
            }

            public List<Transaction.Paiement> GetLstPaiementImporterBalanceRensatix(int idSuccursale, DateTime date)
            {
                using (Connexion vSQLConnexion = new Connexion())
                {
                    MySqlCommand vSQLCommande = vSQLConnexion.MySqlCommande;

                    vSQLCommande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
                    vSQLCommande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
                    vSQLCommande.Parameters.Add("@check", MySqlDbType.Int16).Value = 1;
                    // The same type values as in the other balance queries decide which modes are
                    // kept.
                    vSQLCommande.Parameters.Add("@cash", MySqlDbType.Int16).Value = 0;

                    // The outer query regroups all inner rows by payment mode, so each mode
                    // appears once with its net total. Cheque-type payments are not selected here;
                    // GetLstChequesImporterBalanceRensatix returns them. Rows are filtered on
                    // inscrit_au_gl = 0 instead of numero_acomba. Settlements are always
                    // subtracted whatever the sign of the stored amount, and only their detail
                    // with ordre = 1 is used. For example, a deposit of 100 and a settlement
                    // detail of 30 on the same mode give 70. Deposits and settlements compare
                    // date() on both sides, so a time on the cutoff day does not exclude same-day
                    // entries. Payments compare the full datetime against @date.
                    vSQLCommande.CommandText = "select IdPaiement, IdMP, sum(Montant), Client, Type from (/*SELECT p.Idpaiement, p.idmode_paiement, sum(dtl.Montant), c.numero, mp.type FROM transactions_paiement AS p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement JOIN mode_paiement_s AS mp ON p.idMode_Paiement = mp.idmode_paiement join client_s as c on c.idclient = p.idclient WHERE p.Annule is null AND p.inscrit_au_gl = 0 and mp.type = @check AND p.idsuccursale = @idSuccursale AND p.idCheque is null AND p.Date <= @date group by p.idpaiement UNION ALL SELECT p.Idpaiement, p.idMode_Paiement, ch.montantCheque, c.numero, mp.type FROM transactions_paiement AS p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement JOIN mode_paiement_s AS mp ON p.idMode_Paiement = mp.idmode_paiement join client_s as c on c.idclient = p.idclient JOIN cheque AS ch ON p.idCheque = ch.idCheque WHERE p.Annule is null AND p.inscrit_au_gl = 0 and mp.type = @check AND p.idsuccursale = @idSuccursale AND p.idCheque is not null AND p.Date <= @date GROUP BY p.idCheque UNION ALL */SELECT p.Idpaiement IdPaiement, p.idmode_paiement IdMP, SUM(dtl.Montant) Montant, c.numero Client, mp.type Type fROM transactions_paiement AS p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement JOIN mode_paiement_s AS mp ON p.idmode_paiement = mp.idmode_paiement join client_s as c on c.idclient = p.idclient WHERE p.Annule is null AND p.inscrit_au_gl = 0 and mp.type != @cash AND mp.type != @check AND p.idsuccursale = @idSuccursale AND p.Date <= @date GROUP BY mp.idmode_paiement union all select e.idechantillons_paiement IdPaiement, e.idmode_paiement IdMP, sum(e.montant) Montant, c.numero Client, m.type Type from echantillons_paiement as e join echantillons as echan on echan.idechantillons = e.idechantillons join client_s as c on c.idclient = echan.idclient join mode_paiement_s as m on m.idmode_paiement = e.idmode_paiement and m.type<> @cash where e.inscrit_au_gl = 0 and e.idsuccursale = @idSuccursale and date(e.date) <= date(@date) group by m.idmode_paiement union all select r.idechantillons_reglement IdPaiement, r.idmode_paiement IdMP, sum(abs(dtl.montant) *-1) Montant, c.numero Client, mp.type Type from echantillons_reglement as r join echantillons_paiement as p on p.idechantillons_paiement = r.idechantillons_paiement join echantillons as echan on echan.idechantillons = p.idechantillons join client_s as c on c.idclient = echan.idclient join mode_paiement_s as mp on mp.idmode_paiement = r.idmode_paiement and mp.type<> @cash join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = r.idechantillons_reglement and dtl.ordre = 1 where r.inscrit_au_gl = 0 and p.idsuccursale = @idSuccursale and date(r.date) <= date(@date) group by mp.idmode_paiement) x group by IdMP;";

                    // The aliases IdPaiement, IdMP, Montant, Client and Type in every inner branch
                    // are what the outer select refers to. A new branch must use the same aliases
                    // and column order.
                    vSQLCommande.Connection.Open();
                    MySqlDataReader vSQLReader = vSQLCommande.ExecuteReader();

                    List<Transaction.Paiement> vPaiements = new List<Transaction.Paiement>();
                    // After the outer grouping, IdPaiement and Client come from one inner row for
                    // that mode, which may be a payment, deposit or settlement id. Only IdMP and
                    // the summed Montant describe the row as a whole.
                    while (vSQLReader.Read())
                        vPaiements.Add(new Transaction.Paiement(vSQLReader.GetInt32(0), vSQLReader.GetInt32(1),
                            vSQLReader.GetDecimal(2), vSQLReader.GetString(3), Convert.ToString(vSQLReader.GetInt32(4))));

                    // Runs only after the reader is exhausted, as in the other readers.
                    vSQLCommande.Connection.Close();
                    vSQLCommande.Parameters.Clear();

                    return vPaiements;
                }
            }

            public List<Transaction.Paiement> GetLstChequesImporterBalanceRensatix(int idSuccursale, DateTime date)
            {
                using (Connexion vSQLConnexion = new Connexion())
                {
                    MySqlCommand vSQLCommande = vSQLConnexion.MySqlCommande;

                    vSQLCommande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
                    vSQLCommande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;
                    vSQLCommande.Parameters.Add("@check", MySqlDbType.Int16).Value = 1;
                    vSQLCommande.Parameters.Add("@cash", MySqlDbType.Int16).Value = 0;

                    // The first select sums detail lines per payment. The second returns
                    // ch.montantCheque once per cheque through GROUP BY p.idCheque. For example,
                    // two payments of 200 and 300 that share a cheque of 500 give a single row of
                    // 500, carrying the id of one of the two payments.
                    vSQLCommande.CommandText = "SELECT p.Idpaiement, p.idmode_paiement, sum(dtl.Montant), c.numero, mp.type FROM transactions_paiement AS p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement JOIN mode_paiement_s AS mp ON p.idMode_Paiement = mp.idmode_paiement join client_s as c on c.idclient = p.idclient WHERE p.Annule is null AND p.inscrit_au_gl = 0 and mp.type = @check AND p.idsuccursale = @idSuccursale AND p.idCheque is null AND p.Date <= @date group by p.idpaiement UNION ALL SELECT p.Idpaiement, p.idMode_Paiement, ch.montantCheque, c.numero, mp.type FROM transactions_paiement AS p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement JOIN mode_paiement_s AS mp ON p.idMode_Paiement = mp.idmode_paiement join client_s as c on c.idclient = p.idclient JOIN cheque AS ch ON p.idCheque = ch.idCheque WHERE p.Annule is null AND p.inscrit_au_gl = 0 and mp.type = @check AND p.idsuccursale = @idSuccursale AND p.idCheque is not null AND p.Date <= @date GROUP BY p.idCheque;";

                    vSQLCommande.Connection.Open();
                    MySqlDataReader vSQLReader = vSQLCommande.ExecuteReader();

                    List<Transaction.Paiement> vPaiements = new List<Transaction.Paiement>();
                    // Built with the same five-argument mapping as the other balance readers,
                    // including the type passed as text.
                    while (vSQLReader.Read())
                        vPaiements.Add(new Transaction.Paiement(vSQLReader.GetInt32(0), vSQLReader.GetInt32(1),
                            vSQLReader.GetDecimal(2), vSQLReader.GetString(3), Convert.ToString(vSQLReader.GetInt32(4))));

                    // Parameters are cleared after the connection is closed, before the list is
                    // returned.
                    vSQLCommande.Connection.Close();
                    vSQLCommande.Parameters.Clear();

                    return vPaiements;
                }
            }
        }
    }
}
