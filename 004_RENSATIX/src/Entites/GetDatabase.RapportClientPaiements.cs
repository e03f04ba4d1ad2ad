/*
 * Builds MySQL report queries over customer receivables and runs them through Dapper, returning
 * lists of Inscription or Paiement objects. Each method assembles its SQL text by appending joins
 * and filters according to its arguments, then adds only the named parameters those clauses use.
 * The clause conditions and the parameter conditions must therefore stay in step, or a query will
 * refer to a parameter that was never supplied. GetLstFacturesEnDateDu finds entries still open at
 * a date, then fills in totals for rows without an invoice by calling
 * MethodesComptabilite.GetTotauxParInscription once per row. The payment methods join regular
 * payments to sample deposit and refund rows with union all, all sharing one column list that maps
 * onto Paiement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using MySqlConnector;
using static RENSATIX.Comptabilite.Client.TransfertClient;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class RapportClient
        {
            /// <summary>
            /// Returns client entries dated on or before dateDu whose control amount minus what was
            /// paid by that date is not zero, sorted by receivable, date and client name. Setting
            /// facture or credit to false removes entry type 2 or type 3. Setting
            /// seulementInscription keeps only entries with no invoice, and idSuccursale or
            /// idProjet above zero restrict by branch or project.
            /// </summary>
            public List<Inscription> GetLstFacturesEnDateDu(DateTime dateDu, string clientDe, string clientA, bool facture, bool credit, int? idVendeur, int idSuccursale, bool exclureFacturesTaxees, int idProjet, bool exclureInscription, bool seulementInscription, string database = null, string address = null)
            {
                // Paye adds the payment detail amounts plus their discounts from non-cancelled
                // payments dated on or before @du, then adds cash-discrepancy amounts on the same
                // invoice up to @du. Each ifnull turns a missing sum into 0, so the later Montant
                // - Paye test still works. For example, Montant 100, one payment of 60 with a
                // discount of 5, and no discrepancy give Paye 65, leaving 35 open. MtnInscription
                // is always selected as null.
                string sql = "select ins.idinscription_client IdInscription, f.idtransactions_facture IdFacture, ifnull(f.numero, ins.numero) Numero, ins.date Date, " +
                    "ifnull(t.reference, mt.reference) Reference, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, " +
                    "concat(u.prenom, ' ', u.nom) NomVendeur, f.sous_total SousTotal, f.taxe1 Taxe1, f.taxe2 Taxe2, ins.idrecevable IdRecevable, r.description Recevable, " +
                    "r.iddevise IdDevise, d.iso_code Devise, ins.type TypeInscription, null MtnInscription , ctrl.montant Montant, " +
                    "ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and p.date <= @du where dtl.idinscription_client = ins.idinscription_client), 0) + " +
                    "ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse and ec2.date <= @du where ec.idfacture = f.idtransactions_facture),0) Paye, " +
                    "t.commande_client CommandeClient from inscription_client as ins " +
                    "join recevable as r on r.idrecevable = ins.idrecevable join devise as d on d.iddevise = r.iddevise ";

                // When any of these filters is active, the invoice and transaction joins become
                // inner joins, so a row must have an invoice and the conditions placed in their ON
                // clauses drop rows. exclureInscription adds no clause of its own; its only effect
                // is to force this branch, which removes entries whose idfacture is null.
                if (idVendeur != null || exclureFacturesTaxees || idProjet > 0 || exclureInscription)
                {
                    //Sors seulement les factures seulement la date avant le @du.
                    sql += "join transactions_facture as f on f.idtransactions_facture = ins.idfacture ";
                    // Keeps only invoices with a non-zero subtotal and both taxes at zero.
                    if (exclureFacturesTaxees)
                        sql += "and f.sous_total <> 0 and f.taxe1 = 0 and f.taxe2 = 0 ";
                    sql += "join transactions as t on t.idtransactions = f.idtransaction ";
                    // The vendor condition sits in the inner join's ON clause, so it filters rows
                    // the same way a where clause would.
                    if (idVendeur != null)
                        sql += "and t.idusager_vendeur = @idVendeur ";
                    if (idProjet > 0)
                        sql += "and t.idprojet_contracteur = @idProj ";
                    // Multi-transaction invoices stay a left join even here, because Reference
                    // falls back to mt.reference only when t.reference is null.
                    sql += "left join facturation_multitransaction as mt on mt.idmultitransaction = f.idmultitransaction ";
                }
                else
                    sql += "left join transactions_facture as f on f.idtransactions_facture = ins.idfacture left join transactions as t on t.idtransactions = f.idtransaction left join facturation_multitransaction as mt on mt.idmultitransaction = f.idmultitransaction ";

                //joindre le controle de cette inscription
                sql += "join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) and ctrl.ordre = 1 ";
                // The client-number range is applied in the join, and only when both bounds are
                // non-blank; if either bound is blank, every client is kept.
                sql += "join client_s as c on c.idclient = ins.idclient ";

                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    sql += "and c.numero between @clientDe and @clientA ";
                // Usager is left-joined on t, which may itself be null in the left-join branch, so
                // NomVendeur comes back null for entries without a transaction.
                sql += "left join usager as u on u.id = t.idusager_vendeur where ins.date <= @du ";
                if (!facture)
                    sql += "and ins.type <> @fact ";
                if (!credit)
                    sql += "and ins.type <> @credit ";
                if (seulementInscription)
                    sql += "and ins.idfacture is null ";
                if (idSuccursale > 0)
                    sql += "and ins.idsuccursale = @succ ";
                // HAVING is used instead of WHERE because Montant and Paye are select aliases.
                // MySQL accepts them in HAVING even without a GROUP BY, so fully paid entries
                // (difference of zero) are dropped.
                sql += "having Montant - Paye <> 0 order by IdRecevable, Date, NomClient;";

                List<Inscription> lstInscription;
                // The connection comes from the Connexion built with database and address. The
                // inner using disposes it as soon as the query has been materialized.
                using (Connexion connexion = new Connexion(database, address))
                {
                    using (var cnn = connexion.MySqlCommande.Connection)
                    {
                        var param = new DynamicParameters();
                        // Only the date part of dateDu is sent, so any time of day on the argument
                        // is ignored.
                        param.Add("@du", dateDu.Date, System.Data.DbType.Date, System.Data.ParameterDirection.Input);

                        // Uses the same test as the SQL range clause, so the two parameters exist
                        // exactly when the query refers to them.
                        if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        {
                            param.Add("@clientDe", clientDe, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                            param.Add("@clientA", clientA, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                        }

                        if (idVendeur != null)
                            param.Add("@idVendeur", idVendeur, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);
                        // The value 3 given to @credit is the same type that the control join
                        // tests with if (ins.type = 3, 1, 0) to choose the debit or credit side.
                        if (!facture)
                            param.Add("@fact", 2, System.Data.DbType.Int16, System.Data.ParameterDirection.Input);
                        if (!credit)
                            param.Add("@credit", 3, System.Data.DbType.Int16, System.Data.ParameterDirection.Input);
                        if (idSuccursale > 0)
                            param.Add("@succ", idSuccursale, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);
                        if (idProjet > 0)
                            param.Add("@idProj", idProjet, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);

                        // Dapper maps each column alias onto the Inscription property of the same
                        // name; ToList runs the query before the connection is disposed.
                        lstInscription = cnn.Query<Inscription>(sql, param).ToList();
                    }

                }

                //Update le solde pour les factures multi ou lorsqu'on a pas facturer
                List<Inscription> lstInscriptionNF = lstInscription.FindAll(i => !i.IdFacture.HasValue);
                // Receives the totals for one entry at a time inside the loop below.
                GetDatabase.StructTotaux totaux;
                // Rows without an invoice get null subtotal and taxes from the left join, so they
                // are recomputed with one call per row. Each call opens its own lookup with the
                // same database and address. The objects FindAll returns are the ones held in
                // lstInscription, so these assignments show up in the returned list.
                foreach (Inscription insTaux in lstInscriptionNF)
                {
                    totaux = MethodesComptabilite.GetTotauxParInscription(insTaux.IdInscription, database, address);
                    insTaux.SousTotal = totaux.soustotal;
                    insTaux.Taxe1 = totaux.taxe1;
                    insTaux.Taxe2 = totaux.taxe2;
                }

                // Rows that have an invoice keep the subtotal and taxes read from
                // transactions_facture.
                return lstInscription;
            }

            /// <summary>
            /// Returns one row per payment detail line dated between du and au, with payment types
            /// 0, 1 and 2 turned on or off by depot, paiement and remboursement. Sample deposit and
            /// refund rows are added when echantillon is set together with depot or remboursement.
            /// The english argument overrides the current language for the sample label.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.TransfertClient.Paiement> GetLstPaiements(DateTime du, DateTime au, string clientDe, string clientA, int? idModePmt, bool depot, bool paiement, bool remboursement, bool annule, bool echantillon, int idSuccursale, int idProjet, string database = null, string address = null, bool? english = null)
            {
                // Reference and DateRef fall back to the payment's own number and date when the
                // detail has no transaction.
                string sql = "SELECT e.idpaiement IdPaiement, e.type TypePaiement, f.numero Facture, ifnull(t.reference, e.numero) Reference, " +
                    "ifnull(t.date_transaction, e.date) DateRef, c.numero Client, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, " +
                    "dtl.montant Montant, dtl.escompte Escompte, e.date DatePaye, e.idmode_paiement IdModePaiement, mp.nom ModePaiement, concat(u.prenom, ' ', u.nom) Usager, " +
                    "e.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, t.idtransactions IdTransaction " +
                    "FROM transactions_paiement as e " +
                    "join transactions_paiement_detail as dtl on dtl.idpaiement = e.idpaiement " +
                    "join client_s as c on c.idclient = e.idclient ";
                // The client range is applied in the join only when both bounds are non-blank.
                if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                    sql += "and c.numero between @clientDe and @clientA ";
                // With a project, the invoice and transaction joins are inner, so detail lines
                // without an invoice or with another project are dropped. Without a project, both
                // stay optional.
                if (idProjet > 0)
                    sql += "join transactions_facture as f on f.idtransactions_facture = dtl.idfacture join transactions as t on t.idtransactions = dtl.idtransaction and t.idprojet_contracteur = @idProj ";
                else
                    sql += "left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture left join transactions as t on t.idtransactions = dtl.idtransaction ";
                // between is inclusive at both ends, and the parameters carry dates only, so both
                // du and au are counted in full.
                sql += "join usager as u on u.id = e.idusager " +
                        "join recevable as r on r.idrecevable = e.idrecevable " +
                        "join devise as d on d.iddevise = r.iddevise " +
                        "join mode_paiement_s as mp on mp.idmode_paiement = e.idmode_paiement " +
                        "where e.date between @du and @au ";

                if (idModePmt != null)
                    sql += "and e.idmode_paiement = @idMP ";
                if (!depot)
                    sql += "and e.type <> @depot ";
                if (!paiement)
                    sql += "and e.type <> @pmt ";
                if (!remboursement)
                    sql += "and e.type <> @rem ";
                // A payment counts as not cancelled when annule is either null or 0.
                if (!annule)
                    sql += "and (e.annule is null or e.annule = 0) ";
                if (idSuccursale > 0)
                    sql += "and e.idsuccursale = @succ ";

                // Sample deposits get the fixed type 0, the same code the depot flag controls.
                // union all matches columns by position, so this select must list the same number
                // of columns in the same order as the first one. The project filter and the
                // cancellation test are not applied to these rows.
                if (depot && echantillon)
                {
                    sql += "union all select null IdPaiement, 0 TypePaiement, ";
                    // When english is null, Langue.IsAnglais() decides the label written into the
                    // Facture column.
                    sql += (english ?? Langue.IsAnglais()) ? "'Sample' " : "'Échantillon' ";
                    sql += "Facture, p.idechantillons Reference, e.sortie DateRef, c.numero Client, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, p.montant Montant, " +
                    "null Escompte, p.date DatePaye, p.idmode_paiement IdModePaiement, mp.nom ModePaiement, concat(u.prenom, ' ', u.nom) Usager, p.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, null IdTransaction from echantillons_paiement as p " +
                    "join echantillons as e on e.idechantillons = p.idechantillons " +
                    "join client_s as c on c.idclient = e.idclient ";
                    // Repeats the client range on the sample branch, with the same non-blank test.
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        sql += "and c.numero between @clientDe and @clientA ";
                    sql += "join usager as u on u.id = p.idusager " +
                        "join recevable as r on r.idrecevable = p.idrecevable " +
                        "join devise as d on d.iddevise = r.iddevise " +
                        "join mode_paiement_s as mp on mp.idmode_paiement = p.idmode_paiement " +
                        "where date(p.date) between date(@du) and date(@au) ";
                    if (idModePmt != null)
                        sql += "and p.idmode_paiement = @idMP ";
                    if (idSuccursale > 0)
                        sql += "and p.idsuccursale = @succ ";
                }
                // Sample refunds get type 2 and read their date and payment mode from the
                // settlement rather than from the deposit. Only settlement details posted to the
                // receivable's sample deposit account are joined. Their amount is always made
                // negative or zero: 50 becomes -50, and -50 stays -50.
                if (remboursement && echantillon)
                {
                    sql += "union all select null IdPaiement, 2 TypePaiement, ";
                    sql += (english ?? Langue.IsAnglais()) ? "'Sample' " : "'Échantillon' ";
                    sql += "Facture, p.idechantillons Reference, e.sortie DateRef, c.numero Client, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, " +
                    "if (dtl.montant > 0, dtl.montant * -1, dtl.montant) Montant, null Escompte, reg.date DatePaye, reg.idmode_paiement IdModePaiement, mp.nom ModePaiement, concat(u.prenom, ' ', u.nom) Usager, p.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, null IdTransaction " +
                    "from echantillons_reglement as reg " +
                    "join echantillons_paiement as p on p.idechantillons_paiement = reg.idechantillons_paiement ";
                    // A settlement branch of 0 falls back to the deposit's branch; for example,
                    // with @succ 3, a settlement with branch 0 is kept when its deposit has branch
                    // 3.
                    if (idSuccursale > 0)
                        sql += "and if(reg.idsuccursale = 0,p.idsuccursale = @succ,reg.idsuccursale = @succ) ";
                    sql += "join echantillons as e on e.idechantillons = p.idechantillons " +
                    "join client_s as c on c.idclient = e.idclient ";
                    if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        sql += "and c.numero between @clientDe and @clientA ";
                    sql += "join usager as u on u.id = p.idusager " +
                    "join recevable as r on r.idrecevable = p.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "join mode_paiement_s as mp on mp.idmode_paiement = reg.idmode_paiement " +
                    "join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement and dtl.idcompte = r.idcompte_depot_echantillon " +
                    "where date(reg.date) between date(@du) and date(@au) ";
                    if (idModePmt != null)
                        sql += "and reg.idmode_paiement = @idMP ";
                }
                // The ORDER BY applies to the whole union result and uses the aliases of the first
                // select.
                sql += "order by IdRecevable, DatePaye, Client;";

                using (Connexion connexion = new Connexion(database, address))
                {
                    using (var cnn = connexion.MySqlCommande.Connection)
                    {
                        var param = new DynamicParameters();
                        // Both bounds are sent as dates only, which matches the date() comparisons
                        // used in the sample branches.
                        param.Add("@du", du.Date, System.Data.DbType.Date, System.Data.ParameterDirection.Input);
                        param.Add("@au", au.Date, System.Data.DbType.Date, System.Data.ParameterDirection.Input);
                        if (!string.IsNullOrWhiteSpace(clientDe) && !string.IsNullOrWhiteSpace(clientA))
                        {
                            param.Add("@clientDe", clientDe, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                            param.Add("@clientA", clientA, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                        }

                        if (idModePmt != null)
                            param.Add("@idMP", idModePmt.Value, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);

                        // The values 0, 1 and 2 are the same type codes written as literals into
                        // the sample branches, so excluding a type also keeps these codes
                        // consistent.
                        if (!depot)
                            param.Add("@depot", 0, System.Data.DbType.Int16, System.Data.ParameterDirection.Input);
                        if (!paiement)
                            param.Add("@pmt", 1, System.Data.DbType.Int16, System.Data.ParameterDirection.Input);
                        if (!remboursement)
                            param.Add("@rem", 2, System.Data.DbType.Int16, System.Data.ParameterDirection.Input);
                        if (idSuccursale > 0)
                            param.Add("@succ", idSuccursale, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);
                        if (idProjet > 0)
                            param.Add("@idProj", idProjet, System.Data.DbType.Int32, System.Data.ParameterDirection.Input);

                        // Returning inside the using still disposes the connection, after ToList
                        // has read every row.
                        return cnn.Query<RENSATIX.Comptabilite.Client.TransfertClient.Paiement>(sql, param).ToList();
                    }
                }
            }

            /// <summary>
            /// Lists what was deposited as of a date and not yet applied. This covers payment
            /// details linked to neither an invoice nor an entry, or linked to an invoice dated
            /// after the date, whose transaction still has a non-zero paid total at that date. It
            /// also covers sample deposits not fully settled by then. The client bounds are always
            /// used here, so a null bound makes the between condition unknown and no rows are
            /// returned.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.TransfertClient.Paiement> GetLstDepotSelonDateDu(DateTime date, string clientDe, string clientA)
            {
                // Inner joins on transactions and province_s drop detail lines with no transaction
                // and clients with no matching province. The group by returns one row per
                // transaction and payment pair. In the sample branch, the remaining amount is the
                // deposit minus the absolute settled amounts on the deposit account up to the
                // date. For example, a deposit of 200 with 150 settled stays listed (still showing
                // 200), while 200 settled removes it. The sample label is always the French one.
                string sql = "select dtl.idpaiement IdPaiement, p.type TypePaiement, f.numero Facture, ifnull(t.reference, p.numero) Reference, ifnull(t.date_transaction, p.date) DateRef, " +
                    "c.numero Client, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, dtl.montant Montant, dtl.escompte Escompte, p.date DatePaye, p.idmode_paiement IdModePaiement, " +
                    "mp.nom ModePaiement, concat(u.prenom, ' ', u.nom) Usager, p.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, t.idtransactions IdTransaction " +
                    "from transactions_paiement_detail as dtl " +
                    "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null and p.date <= @date " +
                    "join recevable as r on r.idrecevable = p.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "join client_s as c on c.idclient = p.idclient and c.numero between @clientDe and @clientA " +
                    "join transactions as t on t.idtransactions = dtl.idtransaction " +
                    "join province_s as prov on prov.idprovince = c.idprovince " +
                    "join mode_paiement_s as mp on mp.idmode_paiement = p.idmode_paiement " +
                    "left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture " +
                    "left join usager as u on u.id = t.idusager_vendeur " +
                    "where((dtl.idfacture is null and dtl.idinscription_client is null) or f.date > @date) and ifnull((select sum(dtl2.montant +ifnull(dtl2.escompte, 0)) from transactions_paiement_detail as dtl2 join transactions_paiement as p2 on p2.idpaiement = dtl2.idpaiement and p2.annule is null and p2.date <= @date where dtl2.idtransaction = dtl.idtransaction), 0) <> 0 group by dtl.idtransaction, dtl.idpaiement " +
                    "union all select null IdPaiement, 0 TypePaiement, 'Échantillon' Facture, pmt.idechantillons Reference, e.sortie DateRef, " +
                    "c.numero Client, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, pmt.montant Montant, null Escompte, pmt.date DatePaye, pmt.idmode_paiement IdModePaiement, " +
                    "mp.nom ModePaiement, concat(u.prenom, ' ', u.nom) Usager, pmt.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, null IdTransaction from echantillons_paiement as pmt " +
                    "join recevable as r on r.idrecevable = pmt.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "join echantillons as e on e.idechantillons = pmt.idechantillons " +
                    "join client_s as c on c.idclient = e.idclient and c.numero between @clientDe and @clientA " +
                    "join province_s as prov on prov.idprovince = c.idprovince " +
                    "left join usager as u on u.id = e.idusager " +
                    "join mode_paiement_s as mp on mp.idmode_paiement = pmt.idmode_paiement " +
                    "where pmt.date <= @date and pmt.montant - ifnull((select sum(abs(dtl.montant)) from echantillons_reglement as reg join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement where reg.idechantillons_paiement = pmt.idechantillons_paiement and dtl.idcompte = r.idcompte_depot_echantillon and reg.date <= @date), 0) <> 0 order by IdRecevable, DatePaye, Client;";

                // The connection string comes from Util.GetConnectionString, so this method cannot
                // target another database or address. Dapper opens the closed connection for the
                // query and closes it again.
                using (var cnn = new MySqlConnection(Util.GetConnectionString()))
                {
                    DynamicParameters param = new DynamicParameters();
                    param.Add("@date", date.Date, System.Data.DbType.Date, System.Data.ParameterDirection.Input);
                    param.Add("@clientDe", clientDe, System.Data.DbType.String, System.Data.ParameterDirection.Input);
                    param.Add("@clientA", clientA, System.Data.DbType.String, System.Data.ParameterDirection.Input);

                    return cnn.Query<RENSATIX.Comptabilite.Client.TransfertClient.Paiement>(sql, param).ToList();
                }
            }

            /// <summary>
            /// Returns every regular payment, sample deposit and sample refund not yet recorded in
            /// the general ledger (inscrit_au_gl = 0), with no date limit. Cancelled regular
            /// payments are left out. The sample label follows Langue.IsAnglais().
            /// </summary>
            public List<RENSATIX.Comptabilite.Client.TransfertClient.Paiement> GetLstPaiementsNonTransferes()
            {
                // The invoice and transaction joins are left joins, so payments with neither still
                // appear, using their own number and date. The refund branch makes amounts
                // negative in the same way as GetLstPaiements.
                string sql = "SELECT e.idpaiement IdPaiement, e.type TypePaiement, f.numero Facture, ifnull(t.reference, e.numero) Reference, ifnull(t.date_transaction, e.date) DateRef, " +
                    "c.numero Client, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, dtl.montant Montant, dtl.escompte Escompte, e.date DatePaye, e.idmode_paiement IdModePaiement, " +
                    "mp.nom ModePaiement, concat(u.prenom, ' ', u.nom) Usager, e.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, t.idtransactions IdTransaction " +
                    "FROM transactions_paiement as e " +
                    "join transactions_paiement_detail as dtl on dtl.idpaiement = e.idpaiement " +
                    "left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture " +
                    "left join transactions as t on t.idtransactions = dtl.idtransaction " +
                    "join client_s as c on c.idclient = e.idclient " +
                    "join usager as u on u.id = e.idusager " +
                    "join recevable as r on r.idrecevable = e.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "join mode_paiement_s as mp on mp.idmode_paiement = e.idmode_paiement " +
                    "where e.inscrit_au_gl = 0 and (e.annule is null or e.annule = 0) " +
                    "union all select null IdPaiement, 0 TypePaiement, " +
                    (Langue.IsAnglais() ? "'Sample' " : "'Échantillon' ") +
                    "Facture, p.idechantillons Reference, e.sortie DateRef, c.numero Client, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, p.montant Montant, " +
                    "null Escompte, p.date DatePaye, p.idmode_paiement IdModePaiement, mp.nom ModePaiement, concat(u.prenom, ' ', u.nom) Usager, p.idrecevable IdRecevable, r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, null IdTransaction from echantillons_paiement as p " +
                    "join echantillons as e on e.idechantillons = p.idechantillons " +
                    "join client_s as c on c.idclient = e.idclient " +
                    "join usager as u on u.id = p.idusager " +
                    "join recevable as r on r.idrecevable = p.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "join mode_paiement_s as mp on mp.idmode_paiement = p.idmode_paiement " +
                    "where p.inscrit_au_gl = 0 " +
                    "union all select null IdPaiement, 2 TypePaiement, " +
                    (Langue.IsAnglais() ? "'Sample' " : "'Échantillon' ") +
                    "Facture, p.idechantillons Reference, e.sortie DateRef, c.numero Client, if (c.type_client = 1, trim(ifnull(c.nom, '')), trim(concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')))) NomClient, if (dtl.montant > 0, dtl.montant * -1, dtl.montant) Montant, " +
                    "null Escompte, reg.date DatePaye, reg.idmode_paiement IdModePaiement, mp.nom ModePaiement, concat(u.prenom, ' ', u.nom) Usager, p.idrecevable IdRecevable, " +
                    "r.description Recevable, d.iddevise IdDevise, d.iso_code Devise, null IdTransaction " +
                    "from echantillons_reglement as reg " +
                    "join echantillons_paiement as p on p.idechantillons_paiement = reg.idechantillons_paiement " +
                    "join echantillons as e on e.idechantillons = p.idechantillons " +
                    "join client_s as c on c.idclient = e.idclient " +
                    "join usager as u on u.id = p.idusager " +
                    "join recevable as r on r.idrecevable = p.idrecevable " +
                    "join devise as d on d.iddevise = r.iddevise " +
                    "join mode_paiement_s as mp on mp.idmode_paiement = reg.idmode_paiement " +
                    "join echantillons_reglement_detail as dtl on dtl.idechantillons_reglement = reg.idechantillons_reglement and dtl.idcompte = r.idcompte_depot_echantillon " +
                    "where reg.inscrit_au_gl = 0 " +
                    "order by IdRecevable, DatePaye, Client;";

                // The query has no placeholders, so the parameter set stays empty.
                using (var cnn = new MySqlConnection(Util.GetConnectionString()))
                {
                    DynamicParameters param = new DynamicParameters();

                    return cnn.Query<RENSATIX.Comptabilite.Client.TransfertClient.Paiement>(sql, param).ToList();
                }
            }
        }

        public partial class TransfertClient
        {

        }
    }
}
