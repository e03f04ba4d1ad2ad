/*
 * Builds and runs MySQL queries on a MySqlCommand supplied by the caller. The queries search
 * transaction content that has no invoice yet, total how much of a transaction has been billed,
 * read the tracking history of multi-transaction billing, and load one general-ledger account.
 * Each method follows the same pattern: it adds its parameters, sets the command text, reads every
 * row into view or domain objects, disposes the reader, then clears the parameters so the same
 * command can serve the next call. The search method appends to CommandText, while the other
 * methods replace it. Result columns are read by position, so the select lists and the reader
 * indexes must stay aligned.
 */
using MySqlConnector;
using RENSATIX;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class MultiTransaction
        {
            /// <summary>
            /// Returns at most 500 rows that combine three kinds of row: whole groups, whole
            /// product sets (ensembles), and individual detail lines that belong to neither. All
            /// three are limited to transactions of a type other than 1 or 5 that have no invoice
            /// linked by idtransaction. A blank text filter or a non-positive id adds neither its
            /// parameter nor its SQL clause. The command must arrive with no parameters already
            /// named like the ones added here.
            /// </summary>
            public List<Transaction.MultiTransaction.VMRechercheDetailTransac> GetGroupeEnsembleDetailPourRecherche(MySqlCommand commande, string client, string reference, string commandeClient, string projet, int idProjet, string expedieA, int idVendeur)
            {
                // Client, reference and project numbers match by prefix, for example "12" becomes
                // "12%". The customer order matches anywhere in the value.
                if (!string.IsNullOrWhiteSpace(client))
                    commande.Parameters.Add("@client", System.Data.DbType.String).Value = client + "%";
                if (!string.IsNullOrWhiteSpace(reference))
                    commande.Parameters.Add("@ref", System.Data.DbType.String).Value = reference + "%";
                if (!string.IsNullOrWhiteSpace(projet))
                    commande.Parameters.Add("@numProj", System.Data.DbType.String).Value = projet + "%";
                if (!string.IsNullOrWhiteSpace(commandeClient))
                    commande.Parameters.Add("@commClient", System.Data.DbType.String).Value = "%" + commandeClient + "%";
                if (idProjet > 0)
                    commande.Parameters.Add("@idProj", System.Data.DbType.Int32).Value = idProjet;
                if (idVendeur > 0)
                    commande.Parameters.Add("@vendeur", System.Data.DbType.Int32).Value = idVendeur;

                // Splitting on spaces lets multi-word input match words in any order. For example,
                // "jean tremblay" gives @motClient0 "%jean%" and @motClient1 "%tremblay%". A row
                // then matches if c.numero starts with the whole text or if each word appears in
                // either prenom or nom.
                string[] motsClient = string.IsNullOrWhiteSpace(client) ? new string[0] : client.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                string[] motsProjet = string.IsNullOrWhiteSpace(projet) ? new string[0] : projet.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                string[] motsExpedieA = string.IsNullOrWhiteSpace(expedieA) ? new string[0] : expedieA.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < motsClient.Length; i++)
                    commande.Parameters.Add("@motClient" + i, System.Data.DbType.String).Value = "%" + motsClient[i].Replace("'", "") + "%";
                for (int i = 0; i < motsProjet.Length; i++)
                    commande.Parameters.Add("@motProjet" + i, System.Data.DbType.String).Value = "%" + motsProjet[i].Replace("'", "") + "%";
                for (int i = 0; i < motsExpedieA.Length; i++)
                    commande.Parameters.Add("@motExpedieA" + i, System.Data.DbType.String).Value = "%" + motsExpedieA[i].Replace("'", "") + "%";

                // This is the group branch. The line total is the sum over the group's detail
                // lines that are not in an ensemble, computed as qty × (price − round(price ×
                // discount, 2)). For example, 2 × (10.00 − 1.50) = 17.00 with a 0.15 discount.
                // That total fills the price column, while the quantity columns are fixed at 1 and
                // the discount at 0. TotalFacturer and ModeFacturation come only from invoices
                // whose renverse is null, and ModeFacturation takes the first such row. Column 20
                // carries the group id.
                commande.CommandText += "select gr.idtransaction, 0, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), ifnull(concat(pj.num, ' ', pj.nom), ''), ifnull(t.commande_client,''), t.reference Ref, t.date_transaction DateTransaction, gr.ordre Ordre, '', gr.nom, 1, 1, ifnull((select sum( cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.prix,0) - cast((ifnull(dtl.prix,0) * ifnull(dtl.escompte,0)) as decimal(10,2)) ) as decimal(10,2)) ) from transactions_detail as dtl where dtl.idgroupe = gr.idgroupe_transaction and dtl.idtransactions_ensemble is null),0), 0, concat(ifnull(t.expedie_a1,''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ifnull(t.expedie_a4,'')) ExpedieA, 0, 0, ifnull((select sum(multiDtl2.quantite_facturer) from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idgroupe_transaction = gr.idgroupe_transaction),0) TotalFacturer, ifnull((select multiDtl2.mode_facturation from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idgroupe_transaction = gr.idgroupe_transaction limit 1),0) ModeFacturation, 3, gr.idgroupe_transaction, 0 from transactions_groupe as gr left join transactions_facture as f on f.idtransaction = gr.idtransaction join transactions as t on t.idtransactions = gr.idtransaction and t.type_transaction <> 1 and t.type_transaction <> 5 ";
                // These filters sit in the inner join's ON clause on transactions, so they reject
                // rows exactly as a WHERE clause would. The same four clauses are repeated in each
                // branch because every branch joins transactions separately.
                if (!string.IsNullOrWhiteSpace(reference))
                    commande.CommandText += "and t.reference like @ref ";
                if (!string.IsNullOrWhiteSpace(commandeClient))
                    commande.CommandText += "and t.commande_client like @commClient ";
                if (idProjet > 0)
                    commande.CommandText += "and t.idprojet_contracteur = @idProj ";
                if (idVendeur > 0)
                    commande.CommandText += "and t.idusager_vendeur = @vendeur ";
                commande.CommandText += "join client_s as c on c.idclient = t.idclient ";
                // The client condition is appended to the inner join on client_s. A client with no
                // matching number and no matching words removes the row. With zero words, "1=1"
                // makes the word part true.
                if (!string.IsNullOrWhiteSpace(client))
                {
                    commande.CommandText += "and (c.numero like @client or (1=1 ";
                    for (int i = 0; i < motsClient.Length; i++)
                        commande.CommandText += "and (c.prenom like @motClient" + i + " or c.nom like @motClient" + i + ") ";
                    commande.CommandText += "))";
                }

                // The project is an inner join with the text filter only when no project id is
                // given. Otherwise it is a left join, so transactions without a project still
                // appear with an empty project string, and a positive idProjet has already
                // filtered on t.idprojet_contracteur.
                if (idProjet == 0 && !string.IsNullOrWhiteSpace(projet))
                {
                    commande.CommandText += "join projet_contracteur as pj on pj.id = t.idprojet_contracteur and (pj.num like @numProj or (1=1 ";
                    for (int i = 0; i < motsProjet.Length; i++)
                        commande.CommandText += "and pj.nom like @motProjet" + i + " ";
                    commande.CommandText += ")) ";
                }
                else
                    commande.CommandText += "left join projet_contracteur as pj on pj.id = t.idprojet_contracteur ";

                // The group by closes the group branch, collapsing any duplicates produced by the
                // left join to invoices. Next is the ensemble branch. Its Ordre is the line number
                // of one of its detail lines, which can be null when it has none. Column 8 is the
                // set's code, the amount is summed over lines with this ensemble id, and column 21
                // carries the ensemble id while column 20 is 0.
                commande.CommandText += "where f.idtransactions_facture is null group by gr.idgroupe_transaction union all select ens.idtransaction, 0, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), ifnull(concat(pj.num, ' ', pj.nom), ''), ifnull(t.commande_client,''), t.reference Ref, t.date_transaction DateTransaction, (select dtl.ligne from transactions_detail as dtl where dtl.idtransactions_ensemble = ens.idtransactions_ensemble limit 1) Ordre, ens2.code_ensemble, ens.description, 1, 1, ifnull((select sum( cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.prix,0) - cast((ifnull(dtl.prix,0) * ifnull(dtl.escompte,0)) as decimal(10,2)) ) as decimal(10,2)) ) from transactions_detail as dtl where dtl.idtransactions_ensemble = ens.idtransactions_ensemble),0), 0, concat(ifnull(t.expedie_a1,''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ifnull(t.expedie_a4,'')) ExpedieA, 0, 0, ifnull((select sum(multiDtl2.quantite_facturer) from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idensemble_transaction = ens.idtransactions_ensemble),0) TotalFacturer, ifnull((select multiDtl2.mode_facturation from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idensemble_transaction = ens.idtransactions_ensemble limit 1),0) ModeFacturation, 3, 0, ens.idtransactions_ensemble from transactions_ensemble_produit as ens join ensemble_produit as ens2 on ens.idensemble = ens.idensemble left join transactions_facture as f on f.idtransaction = ens.idtransaction join transactions as t on t.idtransactions = ens.idtransaction and t.type_transaction <> 1 and t.type_transaction <> 5 ";
                if (!string.IsNullOrWhiteSpace(reference))
                    commande.CommandText += "and t.reference like @ref ";
                if (!string.IsNullOrWhiteSpace(commandeClient))
                    commande.CommandText += "and t.commande_client like @commClient ";
                if (idProjet > 0)
                    commande.CommandText += "and t.idprojet_contracteur = @idProj ";
                if (idVendeur > 0)
                    commande.CommandText += "and t.idusager_vendeur = @vendeur ";
                commande.CommandText += "join client_s as c on c.idclient = t.idclient ";
                if (!string.IsNullOrWhiteSpace(client))
                {
                    commande.CommandText += "and (c.numero like @client or (1=1 ";
                    for (int i = 0; i < motsClient.Length; i++)
                        commande.CommandText += "and (c.prenom like @motClient" + i + " or c.nom like @motClient" + i + ") ";
                    commande.CommandText += "))";
                }

                if (idProjet == 0 && !string.IsNullOrWhiteSpace(projet))
                {
                    commande.CommandText += "join projet_contracteur as pj on pj.id = t.idprojet_contracteur and (pj.num like @numProj or (1=1 ";
                    for (int i = 0; i < motsProjet.Length; i++)
                        commande.CommandText += "and pj.nom like @motProjet" + i + " ";
                    commande.CommandText += ")) ";
                }
                else
                    commande.CommandText += "left join projet_contracteur as pj on pj.id = t.idprojet_contracteur ";

                // This is the detail-line branch. Column 1 is the line id, and the real quantity,
                // shipped quantity, price, discount, taxable flag and product id are returned.
                // Mode reservation falls back to 3 when the product has no category, which is the
                // same value the aggregate branches use. Both trailing id columns are 0.
                commande.CommandText += "where f.idtransactions_facture is null group by ens.idtransactions_ensemble union all select dtl.idtransaction, dtl.idtransactions_detail, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), ifnull(concat(pj.num, ' ', pj.nom), ''), ifnull(t.commande_client,''), t.reference Ref, t.date_transaction DateTransaction, dtl.ligne Ordre, ifnull(p.numero,''), ifnull(dtl.description, ''), ifnull(dtl.qte_vendue, 0), ifnull(dtl.qte_expedie, 0), ifnull(dtl.prix, 0), ifnull(dtl.escompte,0), concat(ifnull(t.expedie_a1,''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ifnull(t.expedie_a4,'')) ExpedieA, ifnull(p.non_taxable, false), ifnull(dtl.idproduit,0), ifnull((select sum(multiDtl2.quantite_facturer) from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idlignetransaction = dtl.idtransactions_detail),0) TotalFacturer, ifnull((select multiDtl2.mode_facturation from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idlignetransaction = dtl.idtransactions_detail limit 1),0) ModeFacturation, ifnull(cat.mode_reservation, 3), 0, 0 from transactions_detail as dtl left join transactions_facture as f on f.idtransaction = dtl.idtransaction join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction <> 1 and t.type_transaction <> 5 ";
                if (!string.IsNullOrWhiteSpace(reference))
                    commande.CommandText += "and t.reference like @ref ";
                if (!string.IsNullOrWhiteSpace(commandeClient))
                    commande.CommandText += "and t.commande_client like @commClient ";
                if (idProjet > 0)
                    commande.CommandText += "and t.idprojet_contracteur = @idProj ";
                if (idVendeur > 0)
                    commande.CommandText += "and t.idusager_vendeur = @vendeur ";
                commande.CommandText += "join client_s as c on c.idclient = t.idclient ";
                if (!string.IsNullOrWhiteSpace(client))
                {
                    commande.CommandText += "and (c.numero like @client or (1=1 ";
                    for (int i = 0; i < motsClient.Length; i++)
                        commande.CommandText += "and (c.prenom like @motClient" + i + " or c.nom like @motClient" + i + ") ";
                    commande.CommandText += "))";
                }

                if (idProjet == 0 && !string.IsNullOrWhiteSpace(projet))
                {
                    commande.CommandText += "join projet_contracteur as pj on pj.id = t.idprojet_contracteur and (pj.num like @numProj or (1=1 ";
                    for (int i = 0; i < motsProjet.Length; i++)
                        commande.CommandText += "and pj.nom like @motProjet" + i + " ";
                    commande.CommandText += ")) ";
                }
                else
                    commande.CommandText += "left join projet_contracteur as pj on pj.id = t.idprojet_contracteur ";

                // Lines with an empty description, or that belong to a group or an ensemble, are
                // excluded here because those lines are already represented by the aggregate rows
                // above.
                commande.CommandText += "left join produit as p on p.id = dtl.idproduit left join categories as cat on cat.idcategories = p.categorieproduit where f.idtransactions_facture is null and ifnull(dtl.description, '') <> '' and dtl.idgroupe is null and dtl.idtransactions_ensemble is null ";
                // The HAVING clause follows the detail branch's WHERE and tests its ExpedieA
                // alias. That alias joins the four ship-to fields, so each word must appear
                // somewhere in that address text.
                if (!string.IsNullOrWhiteSpace(expedieA))
                {
                    commande.CommandText += "having 1=1 ";
                    for (int i = 0; i < motsExpedieA.Length; i++)
                        commande.CommandText += "and ExpedieA like @motExpedieA" + i + " ";
                }
                // The ordering and the 500-row limit apply to the whole union: newest first, then
                // by reference and line order within a date.
                commande.CommandText += "order by DateTransaction desc, Ref, Ordre limit 500;";

                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Transaction.MultiTransaction.VMRechercheDetailTransac> liste = new List<Transaction.MultiTransaction.VMRechercheDetailTransac>();
                while (lecteur.Read())
                {
                    // The constructor receives the transaction id, the line id (0 for aggregate
                    // rows), the group id and the ensemble id. Exactly one of the last three is
                    // non-zero, and it tells which branch produced the row.
                    Transaction.MultiTransaction.VMRechercheDetailTransac visuMT = new Transaction.MultiTransaction.VMRechercheDetailTransac(0, 0, lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(20), lecteur.GetInt32(21));
                    visuMT.Client = lecteur.GetString(2);
                    visuMT.Projet = lecteur.GetString(3);
                    visuMT.CommandeClient = lecteur.GetString(4);
                    visuMT.Reference = lecteur.GetInt32(5);
                    visuMT.DateTransaction = lecteur.GetDateTime(6);
                    // Ordre can be null for an ensemble with no detail lines, so Ligne is left at
                    // its default in that case.
                    if (!lecteur.IsDBNull(7))
                        visuMT.Ligne = lecteur.GetInt32(7);
                    visuMT.CodeProduit = lecteur.GetString(8);
                    visuMT.Description = lecteur.GetString(9);
                    visuMT.QuantiteVendue = lecteur.GetDecimal(10);
                    visuMT.QuantitePreparer = lecteur.GetDecimal(11);
                    visuMT.Prix = lecteur.GetDecimal(12);
                    visuMT.Escompte = lecteur.GetDecimal(13);
                    visuMT.ExpedieA = lecteur.GetString(14);
                    // non_taxable is read as a 16-bit integer, and any non-zero value becomes
                    // true.
                    visuMT.NonTaxable = Convert.ToBoolean(lecteur.GetInt16(15));
                    visuMT.IdProduit = lecteur.GetInt32(16);
                    visuMT.QuantiteTotalFacturer = lecteur.GetDecimal(17);
                    visuMT.ModeFacturation = (Transaction.Facture.TypeDeFacture)lecteur.GetInt16(18);
                    visuMT.ModeReservation = (Categories.ModeReservation)lecteur.GetInt16(19);
                    liste.Add(visuMT);
                }
                // The parameters are cleared only after reading. The same command object carries
                // state between calls, so the next query starts with no leftover @-names.
                lecteur.Dispose();
                commande.Parameters.Clear();
                return liste;
            }

            /// <summary>
            /// Returns the transaction's subtotal and the dollar amount already billed when lines
            /// are billed by percentage. A union of two rows is summed: one holds the subtotal and
            /// 0, the other 0 and the billed amount. Only invoices with null renverse count. Each
            /// billed row contributes round(line total × quantite_facturer / 100, 2). For example,
            /// a 17.00 line billed at 25 gives 4.25. A transaction with no lines or no billing
            /// returns 0 for that part because of ifnull.
            /// </summary>
            public (decimal sousTotal, decimal aFacturer) GetFacturerParTransactionPourModePourcentage(MySqlCommand commande, int idTransaction)
            {
                commande.Parameters.Add("@idTransac", System.Data.DbType.Int32).Value = idTransaction;
                // Here the net unit price is round(price − price × discount, 2), so the discount
                // is not rounded separately as it is in the search query.
                commande.CommandText = "select sum(ST), sum(Fact) from (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) ST, 0 Fact from transactions_detail as dtl where dtl.idtransaction = @idTransac union all select 0 ST, ifnull(sum(cast(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) * (dtl_mt.quantite_facturer / 100) as decimal(10,2))),0) Fact from transactions_detail as dtl join facturation_multitransaction_detail as dtl_mt on dtl_mt.idlignetransaction = dtl.idtransactions_detail join transactions_facture as f on f.idmultitransaction = dtl_mt.idmultitransaction and f.renverse is null where dtl.idtransaction = @idTransac) x;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                decimal sousTotal = 0;
                decimal aFacturer = 0;
                // The outer select always yields one row, and the zeros only matter if Read
                // returns false.
                if (lecteur.Read())
                {
                    sousTotal = lecteur.GetDecimal(0);
                    aFacturer = lecteur.GetDecimal(1);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return (sousTotal, aFacturer);
            }
            /// <summary>
            /// Uses the same two-part sum as the percentage method, but quantite_facturer is
            /// treated as a quantity. Each billed row contributes round(quantite_facturer × net
            /// unit price, 2). For example, 3 units at a net 8.50 gives 25.50. The second tuple
            /// element is therefore a dollar amount despite its name.
            /// </summary>
            public (decimal sousTotal, decimal quantiteAFacturer) GetFacturerParTransactionPourModeQuantite(MySqlCommand commande, int idTransaction)
            {
                commande.Parameters.Add("@idTransac", System.Data.DbType.Int32).Value = idTransaction;
                commande.CommandText = "select sum(ST), sum(Fact) from (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) ST, 0 Fact from transactions_detail as dtl where dtl.idtransaction = @idTransac union all select 0 ST, ifnull(sum(cast(dtl_mt.quantite_facturer * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) Fact from transactions_detail as dtl join facturation_multitransaction_detail as dtl_mt on dtl_mt.idlignetransaction = dtl.idtransactions_detail join transactions_facture as f on f.idmultitransaction = dtl_mt.idmultitransaction and f.renverse is null where dtl.idtransaction = @idTransac) x";
                MySqlDataReader lecteur = commande.ExecuteReader();
                decimal sousTotal = 0;
                decimal aFacturer = 0;
                if (lecteur.Read())
                {
                    sousTotal = lecteur.GetDecimal(0);
                    aFacturer = lecteur.GetDecimal(1);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return (sousTotal, aFacturer);
            }

            /// <summary>
            /// Reads tracking rows from facturation_multitransaction_suivi, combining every
            /// supplied filter with AND. The id and reference count only when positive. actionPoser
            /// of -1 or less means any action, so 0 is a real filter. Product code and user must
            /// match exactly. The result is unsorted and unlimited.
            /// </summary>
            public List<Transaction.MultiTransaction.Suivi> GetHistoriqueDeLaTransaction(MySqlCommand commande, int idTransaction, int reference, DateTime? du, DateTime? au, int actionPoser, string produit, string usager)
            {
                if (idTransaction > 0)
                    commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = idTransaction;
                if (reference > 0)
                    commande.Parameters.Add("@ref", System.Data.DbType.Int32).Value = reference;
                // du is truncated to midnight and au is pushed to 23:59:59 of its day, so both
                // bounds include whole days. For example, du = au = a single date returns that
                // entire day.
                if (du != null)
                    commande.Parameters.Add("@du", System.Data.DbType.DateTime).Value = ((DateTime)du).Date;
                if (au != null)
                    commande.Parameters.Add("@au", System.Data.DbType.DateTime).Value = new DateTime(((DateTime)au).Year, ((DateTime)au).Month, ((DateTime)au).Day, 23, 59, 59);
                if (actionPoser > -1)
                    commande.Parameters.Add("@action", System.Data.DbType.Int16).Value = actionPoser;
                if (!string.IsNullOrWhiteSpace(produit))
                    commande.Parameters.Add("@prod", System.Data.DbType.String).Value = produit;
                if (!string.IsNullOrWhiteSpace(usager))
                    commande.Parameters.Add("@user", System.Data.DbType.String).Value = usager;

                commande.CommandText = "select * from facturation_multitransaction_suivi ";
                commande.CommandText += "where 1=1 ";

                // When both an id and a reference are given, a row matching either one is kept
                // rather than requiring both.
                if (idTransaction > 0 && reference > 0)
                    commande.CommandText += "and (idmultitransaction = @id or reference = @ref) ";
                else if (idTransaction > 0)
                    commande.CommandText += "and idmultitransaction = @id ";
                else if (reference > 0)
                    commande.CommandText += "and reference = @ref ";

                if (du != null)
                    commande.CommandText += "and date >= @du ";
                if (au != null)
                    commande.CommandText += "and date <= @au ";
                if (actionPoser > -1)
                    commande.CommandText += "and action = @action ";
                if (!string.IsNullOrWhiteSpace(produit))
                    commande.CommandText += "and code_produit = @prod ";
                if (!string.IsNullOrWhiteSpace(usager))
                    commande.CommandText += "and usager = @user ";

                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Transaction.MultiTransaction.Suivi> liste = new List<Transaction.MultiTransaction.Suivi>();
                while (lecteur.Read())
                {
                    // select * is read by position, so the 17 fields must stay in the table's
                    // column order. Columns 14 to 16 are cast to the invoice type, the status and
                    // the action enums.
                    liste.Add(new Transaction.MultiTransaction.Suivi(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetDateTime(3), lecteur.GetString(4), lecteur.GetString(5), lecteur.GetString(6), lecteur.GetString(7), lecteur.GetDecimal(8), lecteur.GetDecimal(9), lecteur.GetString(10), lecteur.GetString(11), lecteur.GetDecimal(12), lecteur.GetDecimal(13), (Transaction.Facture.TypeDeFacture)lecteur.GetInt16(14), (Transaction.MultiTransaction.Suivi.Statut)lecteur.GetInt16(15), (Transaction.MultiTransaction.Suivi.Action)lecteur.GetInt16(16)));
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
        }
        public partial class CompteGL
        {
            public CompteGL()
            {
            }

            /// <summary>
            /// Returns the account with that id, or null if no row exists. Positions 0 to 6 and 9
            /// must be non-null. Positions 7 and 8 are passed to the constructor as nullable
            /// values, and each of positions 10 to 17 is assigned only when present, leaving the
            /// property at whatever the constructor set.
            /// </summary>
            public RENSATIX.Comptabilite.CompteGL GetCompteParId(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "select * from comptes_gl where idcomptes_gl = @id;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                RENSATIX.Comptabilite.CompteGL compteGl = null;
                if (lecteur.Read())
                {
                    int? banque = null;
                    if (!lecteur.IsDBNull(7))
                        banque = lecteur.GetInt32(7);
                    int? modePaiement = null;
                    if (!lecteur.IsDBNull(8))
                        modePaiement = lecteur.GetInt32(8);
                    // Columns 4 and 6 are stored as small integers and become booleans, where any
                    // non-zero value counts as true. Column 3 is cast to the account category
                    // enum.
                    compteGl = new RENSATIX.Comptabilite.CompteGL(lecteur.GetInt32(0), lecteur.GetString(1), lecteur.GetString(2), (RENSATIX.Comptabilite.CompteGL.Categorie)lecteur.GetInt16(3), Convert.ToBoolean(lecteur.GetInt16(4)), lecteur.GetInt32(5), Convert.ToBoolean(lecteur.GetInt16(6)), banque, modePaiement);

                    compteGl.DefautDepotDirect = Convert.ToBoolean(lecteur.GetInt16(9));
                    if (!lecteur.IsDBNull(10))
                        compteGl.IdInstitutionFinanciere = lecteur.GetInt32(10);
                    if (!lecteur.IsDBNull(11))
                        compteGl.IdCentraleDeTraitement = lecteur.GetInt32(11);
                    if (!lecteur.IsDBNull(12))
                        compteGl.NumeroOrganismeEmetteur = lecteur.GetString(12);
                    if (!lecteur.IsDBNull(13))
                        compteGl.NumeroSuccursale = lecteur.GetString(13);
                    if (!lecteur.IsDBNull(14))
                        compteGl.NumeroCompte = lecteur.GetString(14);
                    if (!lecteur.IsDBNull(15))
                        compteGl.UrlTraitementEnLigne = lecteur.GetString(15);
                    if (!lecteur.IsDBNull(16))
                        compteGl.UsernameDepotDirect = lecteur.GetString(16);
                    if (!lecteur.IsDBNull(17))
                        compteGl.NumeroFichierDDFournisseur = lecteur.GetInt32(17);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return compteGl;
            }
        }

    }
}
