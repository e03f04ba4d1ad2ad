/*
 * Builds per-transaction lists of supplier invoices dated on or before a cutoff day, split into
 * material, installation and service-call invoices. Each method opens its own Connexion and binds
 * the transaction id and cutoff date as parameters. It then runs one SQL statement and maps every
 * result row into a Transfert.Facture by column position. All three statements return the same
 * sixteen columns in the same order, so the mapping loops are nearly identical. Discount and both
 * tax columns come back as literal zeros from every query, and results are sorted by supplier
 * name, then invoice date.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class RapportFournisseur
        {
            /// <summary>
            /// Returns material invoices for the transaction: purchases tied to its sale lines,
            /// purchases recorded against it through transactions_priorite_originale, stock it drew
            /// from inventory priced at the latest invoice cost, and return invoices linked through
            /// requisitions.
            /// </summary>
            public List<Comptabilite.Fournisseur.Transfert.Facture> GetLstFacturesDeMaterielParTransactionEnDateDu(int idTransaction, DateTime dateDu)
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", DbType.Int32).Value = idTransaction;
                    // Only the calendar day is bound, so an invoice dated later the same day still
                    // passes the date(f.date) <= @date tests.
                    cmd.Parameters.Add("@date", DbType.Date).Value = dateDu.Date;
                    // DerniereFacture ranks, for each stock item, every invoice detail dated up to
                    // the cutoff, newest first with the higher invoice id winning ties, so rang 1
                    // carries the most recent unit cost. The first branch sums purchase-order
                    // details (type_commande 0) whose order line points through sequence_bv at a
                    // detail of this transaction, using total_modifie when set and otherwise
                    // quantity times cost cast to two decimals. The second branch keeps one detail
                    // per order line and prices priority rows pointing at a detail of this
                    // transaction other than the line's own sequence_bv, with transport set to 0.
                    cmd.CommandText = "WITH DerniereFacture AS (\r\n                                SELECT \r\n                                    f.idfacture,\r\n                                    r.idstock,\r\n                                    fd.cout,\r\n                                    ROW_NUMBER() OVER(PARTITION BY r.idstock ORDER BY f.date DESC, f.idfacture DESC) as rang\r\n                                FROM fournisseur_s_facture_detail fd\r\n                                join reception_loc as rl on rl.idReception_loc = fd.idreception_loc\r\n                                join reception as r on r.idreception = rl.idreception\r\n                                JOIN fournisseur_s_facture f ON f.idfacture = fd.idfacture\r\n                                WHERE f.date <= @date\r\n                            )" +
                        "select * from (select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date Date, trim(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception where dtl.idfacture = f.idfacture), '')) Ref, fourn.nom Fourn, sum(ifnull(dtl.total_modifie, cast(rloc.quantite * dtl.cout as decimal(10, 2)))) ST, ifnull(f.transport, 0) Trans, 0.00 Esc, 0.00 Tps, 0.00 Tvq, d.iso_code, f.mode_inscription, f.iddevise from fournisseur_s_facture_detail as dtl join fournisseur_s_facture as f on f.idfacture = dtl.idfacture and date(f.date) <= @date join reception_loc as rloc on rloc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = rloc.idreception join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtlComm.sequence_bv and dtlTransac.idtransaction = @idTransac join payable as p on p.idpayable = f.idpayable join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur join devise as d on d.iddevise = f.iddevise where dtl.type_commande = 0 group by dtl.idfacture union all/*Achats non liés au bon de vente*/select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, trim(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception where dtl.idfacture = f.idfacture), '')) Ref, fourn.nom,sum(cast(po.quantite * dtl.cout as decimal(10, 2))) ST, 0 Trans, 0.00 Esc, 0.00 Tps, 0.00 Tvq, d.iso_code, f.mode_inscription, f.iddevise from (SELECT dtl.idreception_loc, dtl.cout, dtl.type_commande, dtl.idfacture FROM fournisseur_s_facture_detail as dtl join reception_loc as rloc on rloc.idReception_loc = dtl.idreception_loc join reception as r on r.idReception = rloc.idreception GROUP BY r.idligne) AS dtl join fournisseur_s_facture as f on f.idfacture = dtl.idfacture and f.date <= @date join reception_loc as rloc on rloc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = rloc.idreception join transactions_priorite_originale as po on po.idlignecommande = r.idligne join detail_commande as dtlComm on dtlComm.idlignecommande = po.idlignecommande and dtlComm.sequence_bv <> po.idtransactions_detail join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = po.idtransactions_detail and dtlTransac.idtransaction = @idTransac join payable as p on p.idpayable = f.idpayable join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur join devise as d on d.iddevise = f.iddevise where dtl.type_commande = 0 group by f.idfacture union all " +
                    @"/*Inventaire*/
                    SELECT f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, trim(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception where dtl.idfacture = f.idfacture), '')) Ref, fourn.nom,SUM(CAST(po.quantite * IFNULL(df.cout, 0) AS DECIMAL(10,2))) ST, 0 Trans, 0.00 Esc, 0.00 Tps, 0.00 Tvq, d.iso_code, f.mode_inscription, 
                    f.iddevise
                    FROM transactions_priorite_originale AS po
                    JOIN transactions_detail AS dtl ON dtl.idtransactions_detail = po.idtransactions_detail and dtl.idtransaction = @idTransac
                    JOIN DerniereFacture df ON df.idstock = dtl.idstock AND df.rang = 1
                    join fournisseur_s_facture as f on f.idfacture = df.idfacture
                    join payable as p on p.idpayable = f.idpayable
                    join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur
                    join devise as d on d.iddevise = f.iddevise
                    WHERE po.reserve_sur = 0 AND po.idlignecommande IS NULL
                    group by f.idfacture union all /*Bon de retour*/select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date Date, t.reference Ref, fourn.nom Fourn, f.sous_total ST, ifnull(f.transport, 0) Trans, 0.00 Esc, 0.00 Tps, 0 Tvq, d.iso_code, f.mode_inscription, f.iddevise from fournisseur_s_facture as f join requisitions as r on r.idrequisitions = f.idrequisition and r.idtransaction = @idTransac join transactions as t on t.idtransactions = r.idtransaction join payable as p on p.idpayable = f.idpayable join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur join devise as d on d.iddevise = f.iddevise where date(f.date) <= @date) x order by Fourn, Date;";

                    // The Inventaire branch takes priority rows with reserve_sur 0 and no order
                    // line, prices them at the rank-1 cost from DerniereFacture and attaches them
                    // to that latest invoice; the inner join drops stock items that have no
                    // invoice up to the cutoff. The Bon de retour branch uses each requisition
                    // invoice's stored sous_total and the transaction reference. Because branches
                    // are joined with union all, one invoice can appear in several rows.
                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Comptabilite.Fournisseur.Transfert.Facture> lst = new List<Comptabilite.Fournisseur.Transfert.Facture>();
                    while (reader.Read())
                    {
                        // Fields are read by ordinal, so any change to the select list order in
                        // any branch must be mirrored here. The first column becomes the
                        // constructor's invoice id.
                        Comptabilite.Fournisseur.Transfert.Facture facture = new Comptabilite.Fournisseur.Transfert.Facture(reader.GetInt32(0));
                        facture.IdPayable = reader.GetInt32(1);
                        facture.Payable = reader.GetString(2);
                        // The smallint type column is cast straight to the enum, so stored values
                        // must match its members.
                        facture.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)reader.GetInt16(3);
                        facture.Numero = reader.GetString(4);
                        facture.Date = reader.GetDateTime(5);
                        // In the purchase and inventory branches, Ref is wrapped in
                        // trim(ifnull(..., '')), so an invoice without receptions yields an empty
                        // string rather than null.
                        facture.Reference = reader.GetString(6);
                        facture.Fournisseur = reader.GetString(7);
                        facture.SousTotal = reader.GetDecimal(8);
                        // Transport is wrapped in ifnull or given as 0, and Esc, Tps and Tvq are
                        // literals, so these guards never skip here. A skipped column would leave
                        // the property as the constructor set it.
                        if (!reader.IsDBNull(9)) facture.Transport = reader.GetDecimal(9);
                        if (!reader.IsDBNull(10)) facture.Escompte = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11)) facture.Taxe1 = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12)) facture.Taxe2 = reader.GetDecimal(12);
                        facture.Devise = reader.GetString(13);
                        // Any nonzero mode_inscription becomes true.
                        facture.ModeInscription = Convert.ToBoolean(reader.GetInt16(14));
                        facture.IdDevise = reader.GetInt32(15);
                        lst.Add(facture);
                    }
                    cmd.Connection.Close();
                    // Leaves the command with no parameters once the list is built.
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns installation invoices for the transaction: invoice details of type_commande
            /// 1 whose idtransaction_detail is a detail of this transaction, one row per invoice.
            /// </summary>
            public List<Comptabilite.Fournisseur.Transfert.Facture> GetLstFacturesDInstallationParTransactionEnDateDu(int idTransaction, DateTime dateDu)
            {
                using (Connexion connect = new Connexion(true))
                {
                    var cmd = connect.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", DbType.Int32).Value = idTransaction;
                    cmd.Parameters.Add("@date", DbType.Date).Value = dateDu.Date;
                    // ST is the sum of montant_paye over the matching details only. Ref, however,
                    // lists the distinct references of every transaction touched by any detail of
                    // the invoice, so it can name other transactions too.
                    cmd.CommandText = "select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, trim(ifnull((select group_concat(distinct(t.reference) separator ', ') from fournisseur_s_facture_detail  as dtl join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail join transactions as t on t.idtransactions = dtlTransac.idtransaction where dtl.idfacture = f.idfacture), '')) Ref, fourn.nom, sum(dtl.montant_paye) ST, ifnull(f.transport, 0) Trans, 0.00 Esc, 0.00 Tps, 0.00 Tvq, d.iso_code, f.mode_inscription, f.iddevise from fournisseur_s_facture_detail as dtl join fournisseur_s_facture as f on f.idfacture = dtl.idfacture and date(f.date) <= @date join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail and dtlTransac.idtransaction = @idTransac join payable as p on p.idpayable = f.idpayable join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur join devise as d on d.iddevise = f.iddevise where dtl.type_commande = 1 group by dtl.idfacture order by fourn.nom, f.date;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Comptabilite.Fournisseur.Transfert.Facture> lst = new List<Comptabilite.Fournisseur.Transfert.Facture>();
                    while (reader.Read())
                    {
                        Comptabilite.Fournisseur.Transfert.Facture facture = new Comptabilite.Fournisseur.Transfert.Facture(reader.GetInt32(0));
                        facture.IdPayable = reader.GetInt32(1);
                        facture.Payable = reader.GetString(2);
                        facture.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)reader.GetInt16(3);
                        facture.Numero = reader.GetString(4);
                        facture.Date = reader.GetDateTime(5);
                        facture.Reference = reader.GetString(6);
                        facture.Fournisseur = reader.GetString(7);
                        facture.SousTotal = reader.GetDecimal(8);
                        if (!reader.IsDBNull(9)) facture.Transport = reader.GetDecimal(9);
                        if (!reader.IsDBNull(10)) facture.Escompte = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11)) facture.Taxe1 = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12)) facture.Taxe2 = reader.GetDecimal(12);
                        facture.Devise = reader.GetString(13);
                        facture.ModeInscription = Convert.ToBoolean(reader.GetInt16(14));
                        facture.IdDevise = reader.GetInt32(15);
                        lst.Add(facture);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns service-call invoices for the transaction. The optional database and address
            /// are passed unchanged to Connexion, so the query can run against a database other
            /// than the default one.
            /// </summary>
            public List<Comptabilite.Fournisseur.Transfert.Facture> GetLstFacturesAutreParTransactionEnDateDu(int idTransaction, DateTime dateDu, string database = null, string address = null)
            {
                using (Connexion connect = new Connexion(database, address, true, 0, null, null))
                {
                    var cmd = connect.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", DbType.Int32).Value = idTransaction;
                    cmd.Parameters.Add("@date", DbType.Date).Value = dateDu.Date;
                    // An invoice qualifies when its service call has the same reference as the
                    // transaction with id @idTransac. The outer group by idfacture collapses
                    // duplicate rows that the joins could produce, keeping one row per invoice.
                    cmd.CommandText = "select * from (" +
                        /*Appel de service*/
                        "select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, t.reference Ref, fourn.nom, f.sous_total ST, ifnull(f.transport, 0) Trans, 0.00 Esc, 0.00 Tps, 0.00 Tvq, d.iso_code, f.mode_inscription, f.iddevise from fournisseur_s_facture as f join appelservice as ap on ap.id = f.idappel_service join transactions as t on t.reference = ap.reference and t.idtransactions = @idTransac join payable as p on p.idpayable = f.idpayable join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur join devise as d on d.iddevise = f.iddevise where date(f.date) <= @date" +
                        ") x group by idfacture order by nom, date;";

                    cmd.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = cmd.ExecuteReader();
                    List<Comptabilite.Fournisseur.Transfert.Facture> lst = new List<Comptabilite.Fournisseur.Transfert.Facture>();
                    while (reader.Read())
                    {
                        Comptabilite.Fournisseur.Transfert.Facture facture = new Comptabilite.Fournisseur.Transfert.Facture(reader.GetInt32(0));
                        facture.IdPayable = reader.GetInt32(1);
                        facture.Payable = reader.GetString(2);
                        facture.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)reader.GetInt16(3);
                        facture.Numero = reader.GetString(4);
                        facture.Date = reader.GetDateTime(5);
                        // Unlike the other two lists, t.reference is read as an integer and
                        // converted to text, so this column must hold whole numbers for GetInt32
                        // to succeed.
                        facture.Reference = reader.GetInt32(6).ToString();
                        facture.Fournisseur = reader.GetString(7);
                        facture.SousTotal = reader.GetDecimal(8);
                        if (!reader.IsDBNull(9)) facture.Transport = reader.GetDecimal(9);
                        if (!reader.IsDBNull(10)) facture.Escompte = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11)) facture.Taxe1 = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12)) facture.Taxe2 = reader.GetDecimal(12);
                        facture.Devise = reader.GetString(13);
                        facture.ModeInscription = Convert.ToBoolean(reader.GetInt16(14));
                        facture.IdDevise = reader.GetInt32(15);
                        lst.Add(facture);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
