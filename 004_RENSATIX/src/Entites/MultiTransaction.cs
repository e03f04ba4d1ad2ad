/*
 * Reads multi-transaction billing details from MySQL and turns them into display rows or Detail
 * objects. Every method takes the caller's MySqlCommand, sets its parameters and text, reads the
 * results, disposes the reader and clears the parameters, so the same command can be passed on to
 * the next query. GetDetailsPourAffichageParFacture loads the per-line, per-group, per-ensemble
 * and retention rows of one invoice. It then inserts the whole-transaction rows built by
 * GetTransactionsCompletesPourAffichage ahead of the retention row. The other methods fetch what
 * was already billed for one line, a retention row, a stored billing mode or the projects linked
 * to an id.
 */
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Linq;
using static RENSATIX.Entites.Transaction.MultiTransaction;
using static RENSATIX.Entites.Categories;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class MultiTransaction
        {
            /// <summary>
            /// Builds one display row per whole transaction, with each transaction treated as a
            /// single unit. When idMultiTransaction is positive, it lists only the transactions
            /// already saved in that multi-transaction. Otherwise it lists the transactions named
            /// in idsTransactions. The facture argument may be null, and it is then loaded only if
            /// it is needed.
            /// </summary>
            private List<VMRechercheDetailTransac> GetTransactionsCompletesPourAffichage(MySqlConnector.MySqlCommand commande, int idMultiTransaction, List<int> idsTransactions, Entites.Transaction.Facture facture)
            {
                var liste = new List<VMRechercheDetailTransac>();

                // With no multi-transaction and no ids, there is nothing to filter on, so an empty
                // list is returned before any query runs.
                if (idMultiTransaction == 0 && (idsTransactions == null || idsTransactions.Count == 0)) return liste;

                // @idMulti is added in both modes, because the left join always refers to it. In
                // the id-list mode it holds 0, and rows with no matching detail then read as
                // iddetail 0, quantity 0 and mode 3 through ifnull.
                commande.Parameters.Add("@idMulti", System.Data.DbType.Int32).Value = idMultiTransaction;
                // Column 7 is the net total of the transaction: each line is quantity times the
                // discounted price, with the discounted price cast to decimal(10,2) first. For
                // example, quantity 3, price 10 and discount 0.15 gives 10 − 1.50 = 8.50, times 3
                // = 25.50. The left join keeps only detail rows that cover the whole transaction:
                // those with no line, group or ensemble id and with retenue_contractuelle = 0.
                commande.CommandText = "select t.idtransactions, ifnull(t.reference,0), t.date_transaction, " +
                    "if(c.type_client = 1, c.nom, concat(ifnull(c.prenom,''), ' ', c.nom)), " +
                    "ifnull(concat(pj.num, ' ', pj.nom),''), ifnull(t.commande_client,''), " +
                    "concat(ifnull(t.expedie_a1,''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ' ', ifnull(t.expedie_a4,'')), " +
                    "ifnull((select sum(cast(d.qte_vendue * cast(d.prix - (d.prix * ifnull(d.escompte,0)) as decimal(10,2)) as decimal(10,2))) from transactions_detail as d where d.idtransaction = t.idtransactions),0), " +
                    "ifnull(mt.iddetail,0), ifnull(mt.description,''), ifnull(mt.quantite_facturer,0), ifnull(mt.mode_facturation,3), mt.idcomptegl " +
                    "from transactions as t " +
                    "join client_s as c on c.idclient = t.idclient " +
                    "left join projet_contracteur as pj on pj.id = t.idprojet_contracteur " +
                    "left join facturation_multitransaction_detail as mt on mt.idtransaction = t.idtransactions and mt.idmultitransaction = @idMulti and mt.idlignetransaction is null and mt.idgroupe_transaction is null and mt.idensemble_transaction is null and mt.retenue_contractuelle = 0 ";
                // Turns the left join into a filter, so only transactions that already have a
                // whole-transaction detail in this multi-transaction are kept, in the order of
                // their detail ids.
                if (idMultiTransaction > 0) commande.CommandText += "where mt.iddetail is not null order by mt.iddetail;";
                else
                {
                    var lstParametres = new List<string>();
                    // Distinct removes repeated ids, so a transaction asked for twice appears only
                    // once in the IN list.
                    foreach (int i in idsTransactions.Distinct())
                    {
                        // Parameter names come from the current count: @transaction0,
                        // @transaction1, and so on. Each id is bound as a parameter instead of
                        // being pasted into the SQL text.
                        string nomParametre = "@transaction" + lstParametres.Count.ToString();
                        commande.Parameters.Add(nomParametre, System.Data.DbType.Int32).Value = i;
                        lstParametres.Add(nomParametre);
                    }

                    commande.CommandText += $"where t.idtransactions in ({string.Join(",", lstParametres)}) order by t.reference;";
                }
                // The reader is disposed by the using block before the same command runs the
                // account, invoice and totals queries below. Those queries cannot run while this
                // reader is still open on the connection.
                using (MySqlConnector.MySqlDataReader reader = commande.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column 8 is the saved detail id, or 0 if there is none. The line, group
                        // and ensemble ids are null because each row stands for a whole
                        // transaction.
                        var detail = new VMRechercheDetailTransac(reader.GetInt32(8), idMultiTransaction, reader.GetInt32(0), null, null, null);
                        detail.Reference = reader.GetInt32(1);
                        detail.DateTransaction = reader.GetDateTime(2);
                        detail.Client = reader.GetString(3);
                        detail.Projet = reader.GetString(4);
                        detail.CommandeClient = reader.GetString(5);
                        detail.ExpedieA = reader.GetString(6);
                        detail.Prix = reader.GetDecimal(7);
                        // Both quantities are fixed at 1, so that Prix, the transaction's net
                        // total, works as the amount of one unit.
                        detail.QuantiteVendue = 1;
                        detail.QuantitePreparer = 1;
                        detail.Description = reader.GetString(9);
                        detail.QuantiteFacturer = reader.GetDecimal(10);
                        // If a detail is saved, its stored mode is used. Otherwise the value 5 is
                        // cast to TypeDeFacture.
                        detail.ModeFacturation = (Entites.Transaction.Facture.TypeDeFacture)(detail.IdDetail != 0 ? reader.GetInt16(11) : 5);
                        if (!reader.IsDBNull(12)) detail.IdCompteGL = reader.GetInt32(12);
                        detail.ModeReservation = ModeReservation.nonApplicable; detail.CodeProduit = string.Empty;
                        liste.Add(detail);
                    }
                }
                // The parameters are cleared here, because GetCompteParId and the later calls
                // reuse this command and add their own parameters.
                commande.Parameters.Clear();

                // Caches each GL account by id, so rows that share an account cost only one
                // GetCompteParId query.
                var dictionnaireCompteGL = new Dictionary<int, RENSATIX.Comptabilite.CompteGL>();
                foreach (var detail in liste.Where(d => d.IdCompteGL != null))
                {
                    var idCompte = detail.IdCompteGL.Value;
                    if (!dictionnaireCompteGL.ContainsKey(idCompte)) dictionnaireCompteGL[idCompte] = Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, idCompte);
                    detail.CompteRevenu = dictionnaireCompteGL[idCompte];
                }

                // Invoice amounts are looked up only for a saved multi-transaction that returned
                // rows. In the id-list mode nothing has been invoiced yet.
                if (idMultiTransaction > 0 && liste.Count > 0)
                {
                    if (facture == null) facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParMultiTransaction(commande, idMultiTransaction);
                    // For a flat-rate (forfaitaire) invoice, each transaction gets its total on
                    // this invoice number and is flagged as billed.
                    if (facture != null && facture.Type == Entites.Transaction.Facture.TypeDeFacture.forfaitaire)
                    {
                        foreach (var detail in liste)
                        {
                            detail.MontantFacture = Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetTotauxParTransaction(commande, detail.IdTransaction, facture.Numero, null).Item2;
                            detail.Facturer = true;
                        }
                    }
                }
                // Facturer is set to true only in the flat-rate branch, where facture is known to
                // be non-null, so facture.IdFacture is read only in that case. Other rows pass
                // null for the invoice id.
                foreach (var detail in liste) detail.MontantDejaFacture = Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetTotauxParTransaction(commande, detail.IdTransaction, null, (!detail.Facturer ? null : (int?)facture.IdFacture)).Item2;
                return liste;
            }

            /// <summary>
            /// Returns every display row of one invoice: its line, group and ensemble details, then
            /// the whole-transaction rows of its multi-transaction, then the contractual retention
            /// row, if any.
            /// </summary>
            public List<VMRechercheDetailTransac> GetDetailsPourAffichageParFacture(MySqlConnector.MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = idFacture;
                // The four UNION ALL branches must return the same 26 columns in the same order,
                // because the reader below reads them by position. Group rows and ensemble rows
                // use quantity 1, with the net sum of their lines as the price. Group rows leave
                // out lines that belong to an ensemble. An ensemble row takes its Ligne from one
                // of its lines. The retention branch fills in placeholders and a null Ref.
                // Ordering on isnull(Ref) first puts that null-Ref row last. TotalFacturer adds up
                // the quantity billed for the same item on all invoices that are not reversed.
                commande.CommandText = "select multiDtl.iddetail, multiDtl.idmultitransaction, dtl.idtransaction, ifnull(dtl.idtransactions_detail, 0), ifnull(dtl.idgroupe,0), ifnull(dtl.idtransactions_ensemble,0), " +
                    "if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), ifnull(concat(pj.num, ' ', pj.nom), ''), ifnull(t.commande_client,''), t.reference Ref, t.date_transaction, dtl.ligne Ligne, " +
                    "ifnull(p.numero,''), ifnull(dtl.description, ''), ifnull(dtl.qte_vendue, 0), ifnull(dtl.prix, 0),  ifnull(dtl.escompte,0), " +
                    "concat(ifnull(t.expedie_a1,''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ifnull(t.expedie_a4,'')) ExpedieA, multiDtl.quantite_facturer, multiDtl.mode_facturation, multiDtl.retenue_contractuelle, multiDtl.retenue_montant, ifnull(p.non_taxable, 0), ifnull(dtl.idproduit,0), " +
                    "ifnull((select sum(multiDtl2.quantite_facturer) from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idlignetransaction = multiDtl.idlignetransaction),0) TotalFacturer, " +
                    " ifnull(f.idtransactions_facture,0) from facturation_multitransaction_detail as multiDtl join transactions_detail as dtl on dtl.idtransactions_detail = multiDtl.idlignetransaction join transactions as t on t.idtransactions = dtl.idtransaction join client_s as c on c.idclient = t.idclient left join projet_contracteur as pj on pj.id = t.idprojet_contracteur left join produit as p on p.id = dtl.idproduit " +
                    "join transactions_facture as f on f.idmultitransaction = multiDtl.idmultitransaction and f.idtransactions_facture = @id union all " +
                    "select multiDtl.iddetail, multiDtl.idmultitransaction, gr.idtransaction, 0, gr.idgroupe_transaction, 0, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), ifnull(concat(pj.num, ' ', pj.nom), ''), ifnull(t.commande_client,''), t.reference Ref, t.date_transaction, gr.ordre Ligne, '', gr.nom, 1, " +
                    "ifnull((select sum( cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.prix,0) - cast((ifnull(dtl.prix,0) * ifnull(dtl.escompte,0)) as decimal(10,2)) ) as decimal(10,2)) ) from transactions_detail as dtl where dtl.idgroupe = gr.idgroupe_transaction and dtl.idtransactions_ensemble is null),0), 0, " +
                    "concat(ifnull(t.expedie_a1,''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ifnull(t.expedie_a4,'')) ExpedieA, multiDtl.quantite_facturer, multiDtl.mode_facturation, multiDtl.retenue_contractuelle, multiDtl.retenue_montant, 0, 0, " +
                    "ifnull((select sum(multiDtl2.quantite_facturer) from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idgroupe_transaction = multiDtl.idgroupe_transaction),0) TotalFacturer, " +
                    "ifnull(f.idtransactions_facture,0) from facturation_multitransaction_detail as multiDtl join transactions_groupe as gr on gr.idgroupe_transaction = multiDtl.idgroupe_transaction join transactions as t on t.idtransactions = gr.idtransaction join client_s as c on c.idclient = t.idclient left join projet_contracteur as pj on pj.id = t.idprojet_contracteur " +
                    "join transactions_facture as f on f.idmultitransaction = multiDtl.idmultitransaction and f.idtransactions_facture = @id union all " +
                    "select multiDtl.iddetail, multiDtl.idmultitransaction, ens.idtransaction, 0, 0, ens.idtransactions_ensemble, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), ifnull(concat(pj.num, ' ', pj.nom), ''), ifnull(t.commande_client,''), t.reference Ref, t.date_transaction, (select dtl.ligne from transactions_detail as dtl where dtl.idtransactions_ensemble = ens.idtransactions_ensemble limit 1) Ligne, ens2.code_ensemble, ens.description, 1, " +
                    "ifnull((select sum( cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.prix,0) - cast((ifnull(dtl.prix,0) * ifnull(dtl.escompte,0)) as decimal(10,2)) ) as decimal(10,2)) ) from transactions_detail as dtl where dtl.idtransactions_ensemble = ens.idtransactions_ensemble),0), 0, " +
                    "concat(ifnull(t.expedie_a1,''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ifnull(t.expedie_a4,'')) ExpedieA, multiDtl.quantite_facturer, multiDtl.mode_facturation, multiDtl.retenue_contractuelle, multiDtl.retenue_montant, 0, 0, " +
                    "ifnull((select sum(multiDtl2.quantite_facturer) from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idensemble_transaction = multiDtl.idensemble_transaction),0) TotalFacturer, " +
                    "ifnull(f.idtransactions_facture,0) from facturation_multitransaction_detail as multiDtl join transactions_ensemble_produit as ens on ens.idtransactions_ensemble = multiDtl.idensemble_transaction join ensemble_produit as ens2 on ens2.idensemble = ens.idensemble join transactions as t on t.idtransactions = ens.idtransaction join client_s as c on c.idclient = t.idclient left join projet_contracteur as pj on pj.id = t.idprojet_contracteur " +
                    "join transactions_facture as f on f.idmultitransaction = multiDtl.idmultitransaction and f.idtransactions_facture = @id union all " +
                    "select multiDtl.iddetail, multiDtl.idmultitransaction , 0, 0,0,0, '', '', '', null Ref, '0001-01-01', 0, '', '', 0, 0, 0, '', multiDtl.quantite_facturer, multiDtl.mode_facturation, multiDtl.retenue_contractuelle,  multiDtl.retenue_montant, 0, 0, 0, f.idtransactions_facture from facturation_multitransaction_detail as multiDtl " +
                    "join transactions_facture as f on f.idmultitransaction = multiDtl.idmultitransaction and f.idtransactions_facture = @id where multiDtl.retenue_contractuelle = 1 order by isnull(Ref), Ref, Ligne;";
                // The reader is not in a using block, so it is disposed by hand further down,
                // before the command is reused.
                var lecteur = commande.ExecuteReader();
                var liste = new List<VMRechercheDetailTransac>();
                while (lecteur.Read())
                {
                    var detail = new VMRechercheDetailTransac(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(3), lecteur.GetInt32(4), lecteur.GetInt32(5));
                    detail.Client = lecteur.GetString(6); detail.Projet = lecteur.GetString(7); detail.CommandeClient = lecteur.GetString(8);
                    // Reference is set only when it is present, so the retention row, whose Ref is
                    // null, keeps the property's default.
                    if (!lecteur.IsDBNull(9)) detail.Reference = lecteur.GetInt32(9);
                    detail.DateTransaction = lecteur.GetDateTime(10); detail.Ligne = lecteur.GetInt32(11); detail.CodeProduit = lecteur.GetString(12);
                    detail.Description = lecteur.GetString(13); detail.QuantiteVendue = lecteur.GetDecimal(14); detail.Prix = lecteur.GetDecimal(15);
                    detail.Escompte = lecteur.GetDecimal(16); detail.ExpedieA = lecteur.GetString(17); detail.QuantiteFacturer = lecteur.GetDecimal(18);
                    detail.ModeFacturation = (Entites.Transaction.Facture.TypeDeFacture)lecteur.GetInt16(19);
                    // Convert.ToBoolean on an integer is true for any nonzero value. The same
                    // applies to NonTaxable and Facturer below.
                    detail.RetenueContractuelle = Convert.ToBoolean(lecteur.GetInt16(20));
                    if (!lecteur.IsDBNull(21)) detail.RetenueMontant = lecteur.GetDecimal(21);
                    detail.NonTaxable = Convert.ToBoolean(lecteur.GetInt16(22));
                    detail.IdProduit = lecteur.GetInt32(23);
                    detail.QuantiteTotalFacturer = lecteur.GetDecimal(24);
                    // Column 25 is the invoice id, which the join forces to equal @id. So Facturer
                    // is true for every row whenever idFacture is nonzero.
                    detail.Facturer = Convert.ToBoolean(lecteur.GetInt32(25));
                    liste.Add(detail);
                }
                // Disposing the reader and clearing @id must come before GetFactureParId, which
                // reuses this command.
                lecteur.Dispose();
                commande.Parameters.Clear();
                // The invoice record is loaded to find its multi-transaction id. Without a
                // positive one, no whole-transaction rows are added.
                var facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(commande, idFacture);
                if (facture != null && facture.IdMultiTransaction > 0)
                {
                    var listeComplete = GetTransactionsCompletesPourAffichage(commande, facture.IdMultiTransaction, null, facture);
                    // The whole-transaction rows go just before the first retention row, so the
                    // retention stays last. For example, in [line A, line B, retention], the index
                    // is 2, and the rows land between B and the retention. With no retention row,
                    // they are appended at the end.
                    int index = liste.FindIndex(d => d.RetenueContractuelle);
                    liste.InsertRange(index < 0 ? liste.Count : index, listeComplete);
                }
                return liste;
            }

            /// <summary>
            /// Lists every multi-transaction detail that bills the given transaction line on an
            /// invoice that is not reversed. An unbilled line gives an empty list.
            /// </summary>
            public List<Detail> GetDetailFacturer(MySqlConnector.MySqlCommand commande, int idLigneTransaction)
            {
                commande.Parameters.Add("@idLigneTransac", System.Data.DbType.Int32).Value = idLigneTransaction;
                // dtl.* is read by position, so the reader relies on the table's column order: id,
                // multi-transaction, line, group, ensemble, quantity, mode, retention flag,
                // retention amount.
                commande.CommandText = "select dtl.* from transactions_facture as f join facturation_multitransaction_detail as dtl on dtl.idmultitransaction = f.idmultitransaction and dtl.idlignetransaction = @idLigneTransac where f.renverse is null;";
                var lecteur = commande.ExecuteReader();
                var liste = new List<Detail>();
                while (lecteur.Read())
                {
                    int? idLigneTransac = null;
                    // At most one of the three link ids is normally set. Null columns stay null
                    // instead of becoming 0.
                    if (!lecteur.IsDBNull(2)) idLigneTransac = lecteur.GetInt32(2);
                    int? idGroupeTransac = null;
                    if (!lecteur.IsDBNull(3)) idGroupeTransac = lecteur.GetInt32(3);
                    int? idEnsembleTransac = null;
                    if (!lecteur.IsDBNull(4)) idEnsembleTransac = lecteur.GetInt32(4);
                    var detail = new Detail(lecteur.GetInt32(0), lecteur.GetInt32(1), idLigneTransac, idGroupeTransac, idEnsembleTransac);
                    detail.QuantiteFacturer = lecteur.GetDecimal(5);
                    detail.ModeFacturation = (Entites.Transaction.Facture.TypeDeFacture)lecteur.GetInt16(6);
                    detail.RetenueContractuelle = Convert.ToBoolean(lecteur.GetInt16(7));
                    if (!lecteur.IsDBNull(8)) detail.RetenueMontant = lecteur.GetDecimal(8);
                    liste.Add(detail);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return liste;
            }

            /// <summary>
            /// Returns the retention detail of a multi-transaction, or null when it has none.
            /// Unlike GetDetailFacturer, it does not check whether the invoice was reversed.
            /// </summary>
            public Detail GetRetenueContractuelle(MySqlConnector.MySqlCommand commande, int idMultiTransaction)
            {
                commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = idMultiTransaction;
                // Uses the same positional column layout as GetDetailFacturer.
                commande.CommandText = "select dtl.* from facturation_multitransaction_detail as dtl where idmultitransaction = @id and retenue_contractuelle = 1;";
                var lecteur = commande.ExecuteReader();
                Detail retenue = null;
                // Only the first matching row is read. Any further retention rows are ignored.
                if (lecteur.Read())
                {
                    int? idLigneTransac = null;
                    if (!lecteur.IsDBNull(2)) idLigneTransac = lecteur.GetInt32(2);
                    int? idGroupeTransac = null;
                    if (!lecteur.IsDBNull(3)) idGroupeTransac = lecteur.GetInt32(3);
                    int? idEnsembleTransac = null;
                    if (!lecteur.IsDBNull(4)) idEnsembleTransac = lecteur.GetInt32(4);
                    retenue = new Detail(lecteur.GetInt32(0), lecteur.GetInt32(1), idLigneTransac, idGroupeTransac, idEnsembleTransac);
                    retenue.QuantiteFacturer = lecteur.GetDecimal(5);
                    retenue.ModeFacturation = (Entites.Transaction.Facture.TypeDeFacture)lecteur.GetInt16(6);
                    retenue.RetenueContractuelle = Convert.ToBoolean(lecteur.GetInt16(7));
                    if (!lecteur.IsDBNull(8)) retenue.RetenueMontant = lecteur.GetDecimal(8);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return retenue;
            }

            /// <summary>
            /// Returns the billing mode already stored for this detail's line, group or ensemble on
            /// an invoice that is not reversed, or null if there is none.
            /// </summary>
            public Entites.Transaction.Facture.TypeDeFacture? GetModeFacturerParDetail(MySqlConnector.MySqlCommand commande, Detail dtl)
            {
                // The id is chosen in the priority order line, then group, then ensemble, taking
                // the first that is positive. The WHERE clause below must follow the same order,
                // so that @id and the column it is compared with agree.
                if (dtl.IdLigneTransaction.HasValue && dtl.IdLigneTransaction.Value > 0) commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = dtl.IdLigneTransaction.Value;
                else if (dtl.IdGroupeTransaction.HasValue && dtl.IdGroupeTransaction.Value > 0) commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = dtl.IdGroupeTransaction.Value;
                else if (dtl.IdEnsembleTransaction.HasValue && dtl.IdEnsembleTransaction.Value > 0) commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = dtl.IdEnsembleTransaction.Value;

                // The WHERE keyword is appended now, and its condition is added by one of the
                // branches that follow.
                commande.CommandText = "select dtl.mode_facturation from facturation_multitransaction_detail as dtl join transactions_facture as f on f.idmultitransaction = dtl.idmultitransaction and f.renverse is null where ";
                if (dtl.IdLigneTransaction.HasValue && dtl.IdLigneTransaction.Value > 0) commande.CommandText += "dtl.idlignetransaction = @id ";
                else if (dtl.IdGroupeTransaction.HasValue && dtl.IdGroupeTransaction.Value > 0) commande.CommandText += "dtl.idgroupe_transaction = @id ";
                else if (dtl.IdEnsembleTransaction.HasValue && dtl.IdEnsembleTransaction.Value > 0) commande.CommandText += "dtl.idensemble_transaction = @id ";
                // Several invoices can bill the same item, so limit 1 returns the mode from any
                // one of them.
                commande.CommandText += "limit 1;";
                var lecteur = commande.ExecuteReader();
                Entites.Transaction.Facture.TypeDeFacture? modeFacturer = null;
                if (lecteur.Read()) modeFacturer = (Entites.Transaction.Facture.TypeDeFacture)lecteur.GetInt16(0);
                lecteur.Dispose();
                commande.Parameters.Clear();
                return modeFacturer;
            }

            /// <summary>
            /// Loads the projects linked to the given id through
            /// facturation_multitransaction_projet, matched on its idtransaction column.
            /// </summary>
            public List<ProjetContracteur> GetProjetsParTransaction(MySqlConnector.MySqlCommand commande, int idMultiTransac)
            {
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idMultiTransac;
                // pj.* is read by position, so the constructor arguments follow the column order
                // of projet_contracteur.
                commande.CommandText = "select pj.* from facturation_multitransaction_projet as mt join projet_contracteur as pj on pj.id = mt.idprojet where mt.idtransaction = @id;";
                var lecteur = commande.ExecuteReader();
                var liste = new List<ProjetContracteur>();
                while (lecteur.Read())
                {
                    int? idPaiementType = null;
                    // Columns 4, 6 and 14 can be null, and they are passed as null instead of
                    // being read directly. A null in any other column read here would throw.
                    if (!lecteur.IsDBNull(4)) idPaiementType = lecteur.GetInt32(4);
                    DateTime? dateStatut = null;
                    if (!lecteur.IsDBNull(6)) dateStatut = lecteur.GetDateTime(6);
                    decimal? retenueGarantie = null;
                    if (!lecteur.IsDBNull(14)) retenueGarantie = lecteur.GetDecimal(14);
                    var projet = new ProjetContracteur(lecteur.GetInt32(0), lecteur.GetString(1), lecteur.GetString(2), lecteur.GetInt32(3), idPaiementType, (ProjetContracteur.Statut)lecteur.GetInt16(5), dateStatut, lecteur.GetInt32(7), lecteur.GetString(8), lecteur.GetString(9), lecteur.GetString(10), lecteur.GetInt32(11), lecteur.GetInt32(12), lecteur.GetBoolean(13), retenueGarantie);
                    liste.Add(projet);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
        }
    }
}
