/*
 * Loads client receivable entries, invoices and account statement rows from MySQL into accounting
 * objects. Each method opens its own Connexion, binds parameters on its command, runs one SQL
 * statement and maps the columns into constructors by ordinal. It then closes the connection and
 * clears the parameters. The payment lookup then works out a holdback amount in C# from the
 * invoice subtotal and the rates of the tax group. The account statement builds its SQL text from
 * optional filters and maps rows by column alias through Dapper instead of by position.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class InscriptionClient
        {
            // param(1) : id du paiement
            public List<Comptabilite.Client.InscriptionClient> GetLstInscriptionClientParPaiement(int idPaiement)
            {
                using (Connexion mysqlConnexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = mysqlConnexion.MySqlCommande;
                    // The connection is opened by hand here and closed once the reader loop ends.
                    // The using block then disposes the Connexion.
                    cmd.Connection.Open();
                    // Built on the command that is already open. It supplies IdDeviseDefaut, the
                    // default currency id, which the query uses to decide whether the exchange
                    // rate applies.
                    Parametre.Comptabilite db = new Parametre.Comptabilite(cmd, null, null);

                    cmd.Parameters.Add("@idPmt", MySqlConnector.MySqlDbType.Int32).Value = idPaiement;
                    cmd.Parameters.Add("@idDeviseDefault", MySqlConnector.MySqlDbType.Int32).Value = db.IdDeviseDefaut;
                    // The first branch returns one row per entry linked to a detail line of
                    // payment @idPmt. The second returns direct transaction lines that have no
                    // entry. Both branches must keep the same 18 columns in the same order,
                    // because the loop below reads them by ordinal. Montant converts the control
                    // line on the receivable account when the currency differs from the default,
                    // with a missing rate treated as 1. For example, 100.00 at rate 1.35 gives
                    // 135.00. Paye sums amount plus discount over payment lines whose payment is
                    // not cancelled.
                    cmd.CommandText = @"select ins.idinscription_client,
								ifnull(f.numero, ins.numero),
								ins.date Date,
								ins.type,
								ins.idterme_paiement,
                                cast(ctrl.montant * if (d.iddevise <> @idDeviseDefault, ifnull(ins.exchange_rate, 1),1) as decimal(10, 2)) Montant,
                                ifnull(sum(p2.montant + ifnull(p2.escompte, 0)), 0) Paye,
                                dtl.montant,
                                ifnull(dtl.escompte, 0),
                                f.idtransactions_facture,
                                f.idtransaction,
                                d.iddevise,
                                d.iso_code,
                                f.sous_total,
                                f.retenue_contractuelle,
                                t.idtaxe_groupe,
                                0 MontantTaxable,
                                f.idmultitransaction
                            from transactions_paiement as p
                                join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement 
                                join inscription_client as ins on ins.idinscription_client = dtl.idinscription_client
                                left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture
                                join recevable as r on r.idrecevable = ins.idrecevable
                                join devise as d on d.iddevise = r.iddevise
                                join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir 
                                    and ctrl.debit_credit = if (ins.type = 3, 1, 0)
                                left join transactions_paiement_detail as p2 on p2.idinscription_client = ins.idinscription_client
                                left join transactions_paiement as p3 on p3.idpaiement = p2.idpaiement
                                left join transactions as t on t.idtransactions = f.idtransaction
                            where p.idpaiement = @idPmt and (p3.idpaiement is null or (p3.idpaiement is not null and p3.annule is null))
                            group by dtl.idinscription_client
                            union all
                            select 0,
                                t.reference,
                                t.date_transaction Date,
                                -1,
                                t.idterme_paiement,
                                (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) from transactions_detail as dtl where dtl.idtransaction = t.idtransactions) Montant,
                                ifnull(sum(p2.montant + ifnull(p2.escompte, 0)), 0) Paye,
                                dtl.montant,
                                ifnull(dtl.escompte, 0),
                                0,
                                t.idtransactions,
                                d.iddevise,
                                d.iso_code,
                                null,
                                null,
                                t.idtaxe_groupe,
                                (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) from transactions_detail as dtl
                                    left join produit as p on p.id = dtl.idproduit
                                    where dtl.idtransaction = t.idtransactions
                                    and (p.id is null or p.non_taxable = 0)) MontantTaxable,
                                0
                            from transactions_paiement as p
                                join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement 
                                join transactions as t on t.idtransactions = dtl.idtransaction
                                left join inscription_client as ins on ins.idinscription_client = dtl.idinscription_client
                                join recevable as r on r.idrecevable = t.idrecevable
                                join devise as d on d.iddevise = r.iddevise
                                left join transactions_paiement_detail as p2 on p2.idtransaction = t.idtransactions
                                left join transactions_paiement as p3 on p3.idpaiement = p2.idpaiement
                            where p.idpaiement = @idPmt and ins.idinscription_client is null and (p3.idpaiement is null or (p3.idpaiement is not null and p3.annule is null))
                            group by dtl.idtransaction

                            order by Date desc;";

                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Comptabilite.Client.InscriptionClient> lstInscription = new List<Comptabilite.Client.InscriptionClient>();

                    // Column 3 is the entry type; the second branch returns -1 there. Column 9
                    // comes from the invoice left join; the second branch returns 0 there.
                    while (reader.Read())
                    {
                        // Each nullable column is checked with IsDBNull first, because the typed
                        // Get methods throw on a database null.
                        int? termePaiement = null;
                        if (!reader.IsDBNull(4))
                            termePaiement = reader.GetInt32(4);

                        int? idCompte = null;
                        if (!reader.IsDBNull(9))
                            idCompte = reader.GetInt32(9);

                        int? idTransactionFacture = null;
                        if (!reader.IsDBNull(10))
                            idTransactionFacture = reader.GetInt32(10);

                        // Ordinals 0 to 12 feed the constructor in query order. A reordered SELECT
                        // would silently shift values or make a cast throw.
                        Comptabilite.Client.InscriptionClient lstIns = new Comptabilite.Client.InscriptionClient(reader.GetInt32(0), reader.GetString(1), reader.GetDateTime(2), (Comptabilite.Client.InscriptionClient.Type)reader.GetInt16(3),
                            termePaiement, reader.GetDecimal(5), reader.GetDecimal(6), reader.GetDecimal(7), reader.GetDecimal(8), idCompte, idTransactionFacture, reader.GetInt32(11), reader.GetString(12));

                        // The second branch returns null for subtotal and holdback percentage.
                        // Such rows are then skipped by the holdback loop below.
                        if (!reader.IsDBNull(13)) lstIns.SousTotal = reader.GetDecimal(13);
                        if (!reader.IsDBNull(14)) lstIns.RetenuePrc = reader.GetDecimal(14);
                        if (!reader.IsDBNull(15)) lstIns.IdTaxeGroupe = reader.GetInt32(15);
                        if (!reader.IsDBNull(16)) lstIns.MontantTaxable = reader.GetDecimal(16);
                        if (!reader.IsDBNull(17)) lstIns.IdMultiTransaction = reader.GetInt32(17);

                        lstInscription.Add(lstIns);
                    }
                    // The connection is closed before the holdback pass, which works only on the
                    // loaded objects and the tax group lookup.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Only rows with a positive holdback percentage get a holdback amount and
                    // label. All other rows keep their defaults.
                    foreach (var ins in lstInscription.FindAll(i => i.RetenuePrc != null && i.RetenuePrc > 0))
                    {
                        // A holdback percentage without a subtotal cannot be priced, so that row
                        // keeps no holdback amount.
                        if (ins.SousTotal == null)
                            continue;

                        // Base holdback is the subtotal times the percentage, rounded to cents
                        // with midpoint away from zero. For example, 1000.00 × 0.10 gives 100.00.
                        var RetenueBase = Math.Round(ins.SousTotal.Value * ins.RetenuePrc.Value, 2, MidpointRounding.AwayFromZero);

                        decimal retenueTaxe = 0;
                        var taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(ins.IdTaxeGroupe);
                        // When no tax group is found for IdTaxeGroupe, the holdback carries no tax
                        // and equals the base.
                        if (taxeGroupe is object)
                        {
                            foreach (var taxe in taxeGroupe.LstTaxes)
                            {
                                // Each rate is rounded to cents on its own before summing. For
                                // example, a base of 100.00 with rates 0.05 and 0.09975 gives 5.00
                                // + 9.98, so the holdback is 114.98.
                                retenueTaxe += Math.Round(RetenueBase * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                            }
                        }

                        ins.RetenueMonetaire = RetenueBase + retenueTaxe;
                        // The label uses the current culture's currency and percent formats, with
                        // the wording picked by the interface language.
                        if (Langue.IsAnglais())
                            ins.StrRetenue = $" Holdback : {ins.RetenueMonetaire.ToString("C")} ({ins.RetenuePrc.Value.ToString("P")})";
                        else
                            ins.StrRetenue = $" Retenue : {ins.RetenueMonetaire.ToString("C")} ({ins.RetenuePrc.Value.ToString("P")})";
                    }

                    return lstInscription;
                }
            }

            /// <summary>
            /// Returns true when at least one payment detail line references the entry. The
            /// payment's cancelled state is not checked here.
            /// </summary>
            public bool PaiementExistParInscription(int idIns)
            {
                using (Connexion mysqlConnexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = mysqlConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idIns", MySqlConnector.MySqlDbType.Int32).Value = idIns;
                    // LIMIT 1 is enough because only the presence of a row matters. HasRows is
                    // read without calling Read.
                    cmd.CommandText = @"select idtransactions_paiement_detail from transactions_paiement_detail where idinscription_client = @idIns limit 1;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    bool loaded = reader.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return loaded;
                }
            }

            /// <summary>
            /// Returns the entries that still carry an open balance: a positive amount not fully
            /// paid, or a negative (credit) amount not fully applied. Amounts are in the entry's
            /// own currency, with no exchange rate applied.
            /// </summary>
            public List<Comptabilite.Client.InscriptionClient> GetLstInscriptionPourMigration()
            {
                using (Connexion mysqlConnexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = mysqlConnexion.MySqlCommande;
                    // The HAVING clause uses the aliases. For example, Montant 100 with Paye 60 is
                    // kept, Montant -50 with Paye -50 is dropped, and Montant 0 is always dropped.
                    // The text is appended with += to whatever the command already holds.
                    cmd.CommandText += @"select ins.idinscription_client, ins.numero, ins.date, ins.type, ins.idterme_paiement, ctrl.montant Montant, ifnull(sum(p.montant + ifnull(p.escompte, 0)), 0) Paye, f.idtransactions_facture, f.idtransaction, ins.idclient
                            from inscription_client as ins
                                left join transactions_facture as f on f.idtransactions_facture = ins.idfacture
                                join recevable as r on r.idrecevable = ins.idrecevable
                                join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir
                                left join transactions_paiement_detail as p on p.idinscription_client = ins.idinscription_client
                            group by ins.idinscription_client
                            having (Montant > 0 and Paye < Montant)
                            or (Montant < 0 and Paye > Montant)
                            order by ins.date desc;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();

                    List<Comptabilite.Client.InscriptionClient> lstInscription = new List<Comptabilite.Client.InscriptionClient>();

                    while (reader.Read())
                    {
                        int? termePaiement = null;
                        if (!reader.IsDBNull(4))
                            termePaiement = reader.GetInt32(4);

                        int? idCompte = null;
                        // Column 7 is the invoice id from the left join. It is null for entries
                        // with no invoice.
                        if (!reader.IsDBNull(7))
                            idCompte = reader.GetInt32(7);

                        int? idTransaction = null;
                        if (!reader.IsDBNull(8))
                            idTransaction = reader.GetInt32(8);

                        // Here ins.numero is read as an integer, and column 9 supplies the client
                        // id as the last constructor argument.
                        lstInscription.Add(new Comptabilite.Client.InscriptionClient(reader.GetInt32(0), reader.GetInt32(1), reader.GetDateTime(2), (Comptabilite.Client.InscriptionClient.Type)reader.GetInt16(3),
                            termePaiement, reader.GetDecimal(5), reader.GetDecimal(6),
                            idCompte, idTransaction, reader.GetInt32(9)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstInscription;
                }
            }

            /// <summary>
            /// Maps SELECT * by ordinal, so the constructor arguments depend on the physical column
            /// order of inscription_client.
            /// </summary>
            public List<Comptabilite.Client.InscriptionClient> GetLstInscription()
            {
                using (Connexion mysqlConnexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = mysqlConnexion.MySqlCommande;
                    cmd.CommandText += @"select * from inscription_client;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();

                    List<Comptabilite.Client.InscriptionClient> lstInscription = new List<Comptabilite.Client.InscriptionClient>();

                    while (reader.Read())
                    {
                        int? termePaiement = null;
                        if (!reader.IsDBNull(3))
                            termePaiement = reader.GetInt32(3);

                        int? idCompte = null;
                        if (!reader.IsDBNull(5))
                            idCompte = reader.GetInt32(5);

                        string observation = null;
                        if (!reader.IsDBNull(9))
                            observation = reader.GetString(9);

                        decimal? montant = null;
                        if (!reader.IsDBNull(12))
                            montant = reader.GetDecimal(12);

                        // Columns 10, 11 and 14 are stored as small integers and turned into
                        // booleans, where any non-zero value gives true. Column 13 is cast to the
                        // entry type.
                        Comptabilite.Client.InscriptionClient lstIns = new Comptabilite.Client.InscriptionClient(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), termePaiement, reader.GetInt32(4), idCompte, reader.GetInt32(6), reader.GetInt32(7), reader.GetDateTime(8),
                            observation, Convert.ToBoolean(reader.GetInt16(10)), Convert.ToBoolean(reader.GetInt16(11)), montant, (Comptabilite.Client.InscriptionClient.Type)reader.GetInt16(13), Convert.ToBoolean(reader.GetInt16(14)), reader.GetInt32(15));

                        lstInscription.Add(lstIns);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstInscription;
                }
            }

            /// <summary>
            /// Anti-join: returns every invoice that no inscription_client row references through
            /// idfacture.
            /// </summary>
            public List<Transaction.Facture> GetLstFacturesManquantInscriptionClient()
            {
                using (Connexion mysqlConnexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = mysqlConnexion.MySqlCommande;
                    cmd.CommandText = @"select f.* from transactions_facture as f left join inscription_client as ins on ins.idfacture = f.idtransactions_facture where ins.idfacture is null;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.Facture> lstTransactionFacture = new List<Transaction.Facture>();

                    while (reader.Read())
                    {
                        string lstProduit = null;
                        if (!reader.IsDBNull(3))
                            lstProduit = reader.GetString(3);

                        string tasseId = null;
                        if (!reader.IsDBNull(10))
                            tasseId = reader.GetString(10);

                        bool? nonTaxable = null;
                        // Column 12 stays null when unset rather than defaulting to false, so
                        // callers can tell an unknown flag from a cleared one.
                        if (!reader.IsDBNull(12))
                            nonTaxable = Convert.ToBoolean(reader.GetInt16(12));

                        decimal? escompteGlobal = null;
                        if (!reader.IsDBNull(13))
                            escompteGlobal = reader.GetDecimal(13);

                        // As with the entry list, SELECT f.* is mapped by ordinal, so this depends
                        // on the column order of transactions_facture.
                        lstTransactionFacture.Add(new Transaction.Facture(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), lstProduit, reader.GetDateTime(4), reader.GetDecimal(5), reader.GetDecimal(6),
                            reader.GetDecimal(7), reader.GetString(8), reader.GetString(9), tasseId, (Transaction.Facture.TypeDeFacture)reader.GetInt16(11), nonTaxable, escompteGlobal, reader.GetInt32(14)));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstTransactionFacture;
                }
            }
        }

        public partial class RapportClient
        {
            public RapportClient() { }

            // idProjet : doit absolument etre le numéro de la base de donnée
            public List<Comptabilite.Client.RapportClient> GetEtatDeCompte(DateTime date, string clientDe, string clientA, Comptabilite.Client.RapportClient.TriePar triePar, int idSucc = 0, bool grouperParProjet = false, int idProjet = 0, string database = null, string address = null)
            {
                // Reads the default currency id from the database and address given. Those same
                // values also pick the connection below.
                Parametre.Comptabilite db = new Parametre.Comptabilite(database, address);

                // The column aliases must match the RapportClient property names, because Dapper
                // maps by name. Paye uses subqueries so that the payment sum and the cash-gap sum
                // do not multiply each other's rows. It counts payments that are not cancelled and
                // are dated on or before @date, plus cash-gap amounts for the invoice up to that
                // date. NomClient uses the name alone when type_client is 1, and first name plus
                // name otherwise.
                string q = "select ins.idinscription_client IdInscriptionClient, " +
                    "ifnull(f.numero, ins.numero) Reference, " +
                    "ins.date Date, " +
                    "ins.type TypeInscription, " +
                    "ins.idterme_paiement IdTermePaiement, " +
                    "terme.description DescriptionTermePaiement, " +
                    "cast(ctrl.montant * if (d.iddevise <> @idDeviseDefault, ifnull(ins.exchange_rate, 1),1) as decimal(10, 2)) Montant, " +
                    "ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and date(p.date) <= date(@date) where dtl.idinscription_client = ins.idinscription_client) , 0) + ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and date(ec2.date) <= date(@date) where ec.idfacture = f.idtransactions_facture),0) Paye, " +
                    "f.idtransactions_facture IdTransactionFacture, " +
                    "f.idtransaction IdTransaction, " +
                    "d.iddevise IdDevise, " +
                    "d.iso_code Devise, " +
                    "ins.idfacture_a IdClient, " +
                    "c.numero NumeroClient, " +
                    "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) NomClient, " +
                    "c.adresse AdresseClient1, " +
                    "concat(c.ville, ' (', p.nom_an, ') ', c.code_postal) AdresseClient2, " +
                    "ins.idRecevable IdRecevable, " +
                    "0 TypeTransaction, " +
                    "c.langue LangueClient, " +
                    "ifnull(t.commande_client, ins.commande_client) CommandeClient, " +
                    "u.novendeur NumeroVendeur, " +
                    "c.cle_tri CleTri, " +
                    "ifnull(t.idprojet_contracteur,0) IdProjet, " +
                    "ifnull(proj.num,'') NumeroProjet, " +
                    "ifnull(proj.nom,'') NomProjet, " +
                    "ret.retenue_facturer RetenueFacturer, " +
                    "ifnull(ret.retenue_pourcentage, 0) RetenuePourcentage, " +
                    "ifnull(ret.retenue_montant, 0) RetenueMontant " +
                    "from inscription_client as ins ";
                // With a project filter, inner joins keep only entries whose invoice's transaction
                // belongs to @idProj. Entries without an invoice drop out. Without the filter,
                // left joins keep them, and IdProjet falls back to 0.
                if (idProjet > 0)
                {
                    q += "join transactions_facture as f on f.idtransactions_facture = ins.idfacture " +
                        "join transactions as t on t.idtransactions = f.idtransaction and t.idprojet_contracteur = @idProj ";
                }
                else
                {
                    q += "left join transactions_facture as f on f.idtransactions_facture = ins.idfacture " +
                        "left join transactions as t on t.idtransactions = f.idtransaction ";
                }

                // The condition ordre = 1 keeps one control line per entry, so Montant is not
                // summed across several receivable lines.
                q += @"join recevable as r on r.idrecevable = ins.idrecevable
                        join devise as d on d.iddevise = r.iddevise
                        join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1
                        left join terme_paiement as terme on terme.idterme_paiement = ins.idterme_paiement
                        join client_s as c on c.idclient = ins.idfacture_a ";

                // The client range is applied only when both bounds are given. Placed on the inner
                // join to client_s, it acts as a filter.
                if (!String.IsNullOrWhiteSpace(clientDe) && !String.IsNullOrWhiteSpace(clientA))
                    q += "and c.numero between @clientDe and @clientA ";

                q += "join province_s as p on p.idprovince = c.idprovince " +
                    "left join usager as u on u.id = c.idvendeur " +
                    "left join projet_contracteur as proj on proj.id = t.idprojet_contracteur " +
                    "left join transactions_retenue_contractuelle as ret on ret.idfacture_original = ins.idfacture " +
                    "where ins.date <= @date ";

                // A branch id of 0 or less means all branches, so no condition is added.
                if (idSucc > 0)
                    q += "and ins.idsuccursale = @idSucc ";

                // Keeps entries with an open balance, plus those whose holdback row has
                // retenue_facturer = 0. When there is no holdback row, RetenueFacturer is null and
                // only the balance test applies. For example, Montant 500 with Paye 500 is kept
                // only when its holdback is flagged 0.
                q += "group by ins.idinscription_client " +
                    "having Montant - Paye <> 0 " +
                    "or RetenueFacturer = 0 ";

                // isnull(x) sorts 0 before 1, so rows with no sort key or salesperson come last.
                // When triePar is none of the four handled values, no ORDER BY is added and row
                // order is left to MySQL.
                if (!grouperParProjet)
                {
                    if (triePar == Comptabilite.Client.RapportClient.TriePar.nom)
                        q += "order by NomClient, Date";
                    else if (triePar == Comptabilite.Client.RapportClient.TriePar.numero)
                        q += "order by NumeroClient, Date";
                    else if (triePar == Comptabilite.Client.RapportClient.TriePar.cleTri)
                        q += "order by isnull(CleTri), CleTri, NumeroClient, Date";
                    else if (triePar == Comptabilite.Client.RapportClient.TriePar.numeroVendeur)
                        q += "order by isnull(NumeroVendeur), NumeroVendeur, NumeroClient, Date";
                }
                else
                {
                    if (triePar == Comptabilite.Client.RapportClient.TriePar.nom)
                        q += "order by NomClient, NomProjet, Date";
                    else if (triePar == Comptabilite.Client.RapportClient.TriePar.numero)
                        q += "order by NumeroClient, NomProjet, Date";
                    else if (triePar == Comptabilite.Client.RapportClient.TriePar.cleTri)
                        q += "order by isnull(CleTri), CleTri, NumeroClient, NomProjet, Date";
                    else if (triePar == Comptabilite.Client.RapportClient.TriePar.numeroVendeur)
                        q += "order by isnull(NumeroVendeur), NumeroVendeur, NumeroClient, NomProjet, Date";
                }

                q += ";";

                List<Comptabilite.Client.RapportClient> lstCompte;
                // Uses the same database and address as the currency lookup, so the default
                // currency and the data come from one source.
                using (Connexion mySqlConnexion = new Connexion(database, address, true))
                {
                    // Dapper opens the closed connection for the query and closes it afterwards.
                    // The inner using then disposes it.
                    using (IDbConnection dbTransaction = mySqlConnexion.MySqlCommande.Connection)
                    {
                        DynamicParameters param = new DynamicParameters();
                        // Parameters mirror the optional clauses added to the SQL above. Passing
                        // date.Date removes the time part before it is compared with the dates in
                        // the query.
                        param.Add("@idDeviseDefault", db.IdDeviseDefaut, DbType.Int32, ParameterDirection.Input);
                        param.Add("@date", date.Date, DbType.Date, ParameterDirection.Input);
                        if (!String.IsNullOrWhiteSpace(clientDe))
                            param.Add("@clientDe", clientDe, DbType.String, ParameterDirection.Input);
                        if (!String.IsNullOrWhiteSpace(clientA))
                            param.Add("@clientA", clientA, DbType.String, ParameterDirection.Input);
                        if (idSucc > 0)
                            param.Add("@idSucc", idSucc, DbType.Int32, ParameterDirection.Input);
                        if (idProjet > 0)
                            param.Add("@idProj", idProjet, DbType.Int32, ParameterDirection.Input);

                        // buffered: true reads every row into memory before the connection is
                        // released, so the list stays usable after disposal.
                        lstCompte = dbTransaction.Query<Comptabilite.Client.RapportClient>(q, param, buffered: true).ToList();
                    }
                }

                return lstCompte;
            }
        }
    } // Fin class GetDatabase
} // Fin namespace
