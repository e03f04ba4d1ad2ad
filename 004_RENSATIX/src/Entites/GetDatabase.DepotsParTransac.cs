/*
 * Reads payment, deposit, ledger and profitability data for the facturation part of GetDatabase
 * from MySQL. Each method opens its own Connexion, with default settings or the given database and
 * address, and binds its arguments as parameters on that connection's command. It then runs one
 * select, maps each row by column position into a Transaction entity, and closes the connection
 * and clears the parameters before returning. Three deposit-detail methods share the same
 * nine-column mapping of transactions_paiement_detail. The profitability method builds a
 * multi-branch union, sorts its rows so headers, lines, comments and closers interleave, and
 * derives a few amounts per row.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.EcritureComptable.Detail;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        //sous entite facturation
        public partial class Facturation
        {
            /// <summary>
            /// Getting for each facture list of ecart de caisse
            /// </summary>
            /// <param name="idFacture">id facture</param>
            /// <returns>List of ecart de caisse shown as payments</returns>
            public List<Entites.Transaction.Paiement> GetLstEcartDeCaissePourAffichageParFacture(int idFacture)
            {
                // The using block disposes the Connexion even when the query or a cast throws; the
                // explicit Close and Parameters.Clear further down only run when every row maps
                // without error.
                using (Connexion conn = new Connexion())
                {
                    // The command belongs to the Connexion, so parameters added here stay on it
                    // until the Clear call at the end of the block.
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                    // Each ecart detail row is shaped as a payment: a fixed amount of 0 at index
                    // 4, French and English labels at 5 and 6, two empty strings at 7 and 8, the
                    // flag 1 at 9, the detail id at 10 and the invoice id at 11. The thirteenth
                    // column, the literal 1, is never read.
                    cmd.CommandText = $"select dtl.idecart_caisse, ec.numero, ec.date, dtl.montant, 0, 'Écart de caisse', 'Balance discrepancy', '', '', 1, dtl.idecart_caisse_detail, dtl.idfacture, 1 from ecart_caisse_detail as dtl join ecart_caisse as ec on ec.idecart_caisse = dtl.idecart_caisse where dtl.idfacture = @idFact;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Entites.Transaction.Paiement> pmt = new List<Entites.Transaction.Paiement>();
                    // One Paiement is built per ecart_caisse_detail row tied to the invoice; an
                    // invoice with no ecart rows gives an empty list, not null.
                    while (reader.Read())
                    {
                        // The where clause matches dtl.idfacture to the argument, so rows that
                        // reach here never hold NULL in column 11, and idFact ends up equal to
                        // idFacture.
                        int? idFact = null;
                        if (!reader.IsDBNull(11))
                            idFact = reader.GetInt32(11);
                        // Column 9 holds the literal 1, so the boolean argument is true for every
                        // ecart row.
                        pmt.Add(new Entites.Transaction.Paiement(reader.GetInt32(0), reader.GetString(1), reader.GetDateTime(2), reader.GetDecimal(3), reader.GetDecimal(4), reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), Convert.ToBoolean(reader.GetInt16(9)), reader.GetInt32(10), idFact));
                    }
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                    return pmt;
                }
            }

            /// <summary>
            /// Renvoi toutes les details d'un deptot du comptant
            /// </summary>
            /// <param name="pIdTransac">Identifiant de la transactions</param>
            /// <param name="database">Base de donne</param>
            /// <param name="address">Serveur</param>
            /// <returns>Liste de paiement</returns>
            public List<Entites.Transaction.Paiement.Detail> GetLstDepotParTransac(int pIdTransac, string database = null, string address = null)
            {
                // database and address default to null and are passed unchanged to Connexion.
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = pIdTransac;
                    // The join keeps only details whose payment header has annule NULL, so lines
                    // of cancelled payments are dropped. Only lines with no idfacture are kept.
                    // dtl.* ties the mapping below to the table's column order: a column added or
                    // moved in transactions_paiement_detail shifts every index read here.
                    cmd.CommandText = "select dtl.* from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idtransaction = @idTransac and dtl.idfacture is null;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Entites.Transaction.Paiement.Detail> pmt = new List<Entites.Transaction.Paiement.Detail>();
                    while (reader.Read())
                    {
                        // The nullable columns are handled differently. Indexes 2, 3, 4 and 6 stay
                        // null. The note at 7 becomes an empty string when NULL, and the amount at
                        // 8 becomes 0. Columns 0, 1 and 5 are read without a check and throw if
                        // NULL.
                        int? idUsagerRaporteur = null;
                        if (!reader.IsDBNull(2))
                            idUsagerRaporteur = reader.GetInt32(2);
                        int? idFact = null;
                        if (!reader.IsDBNull(3))
                            idFact = reader.GetInt32(3);
                        int? idEcart = null;
                        if (!reader.IsDBNull(4))
                            idEcart = reader.GetInt32(4);
                        decimal? montantPaye = null;
                        if (!reader.IsDBNull(6))
                            montantPaye = reader.GetDecimal(6);
                        string noteDetailPmt = string.Empty;
                        if (!reader.IsDBNull(7))
                            noteDetailPmt = reader.GetString(7);
                        decimal montantReport = 0;
                        if (!reader.IsDBNull(8))
                            montantReport = reader.GetDecimal(8);
                        // The constructor takes the values in table order, with the nullable ids
                        // and amounts passed as read above.
                        pmt.Add(new Entites.Transaction.Paiement.Detail(reader.GetInt32(0), reader.GetInt32(1), idUsagerRaporteur, idFact, idEcart, reader.GetDecimal(5), montantPaye, noteDetailPmt, montantReport));
                    }
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                    return pmt;
                }
            }

            /// <summary>
            /// Renvoi toutes les details d'un deptot du comptant
            /// </summary>
            /// <param name="idPmt">identifiant du paiement</param>
            /// <param name="pIdTransac">Identifiant de la transactions</param>
            /// <returns>Liste de paiement</returns>
            public List<Entites.Transaction.Paiement.Detail> GetLstDepotParPaiementEtTransac(int idPmt, int pIdTransac)
            {
                // This has the same row mapping as GetLstDepotParTransac, but it is narrowed to
                // one payment. It has no join on transactions_paiement, so lines of a cancelled
                // payment are returned as well.
                using (Connexion conn = new Connexion())
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPmt;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = pIdTransac;
                    // This uses the same idfacture filter as GetTotalDepotParPaiementEtTransac, so
                    // that method returns the sum over the montant column of the rows listed here.
                    cmd.CommandText = "select dtl.* from transactions_paiement_detail as dtl where dtl.idpaiement = @idPmt and dtl.idtransaction = @idTransac and dtl.idfacture is null;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Entites.Transaction.Paiement.Detail> pmt = new List<Entites.Transaction.Paiement.Detail>();
                    // The mapping is identical to the one in GetLstDepotParTransac and
                    // GetDetailPaiementParNumeroAcomba; a change to the table layout has to be
                    // applied to all three.
                    while (reader.Read())
                    {
                        int? idUsagerRaporteur = null;
                        if (!reader.IsDBNull(2))
                            idUsagerRaporteur = reader.GetInt32(2);
                        int? idFact = null;
                        if (!reader.IsDBNull(3))
                            idFact = reader.GetInt32(3);
                        int? idEcart = null;
                        if (!reader.IsDBNull(4))
                            idEcart = reader.GetInt32(4);
                        decimal? montantPaye = null;
                        if (!reader.IsDBNull(6))
                            montantPaye = reader.GetDecimal(6);
                        string noteDetailPmt = string.Empty;
                        if (!reader.IsDBNull(7))
                            noteDetailPmt = reader.GetString(7);
                        decimal montantReport = 0;
                        if (!reader.IsDBNull(8))
                            montantReport = reader.GetDecimal(8);
                        pmt.Add(new Entites.Transaction.Paiement.Detail(reader.GetInt32(0), reader.GetInt32(1), idUsagerRaporteur, idFact, idEcart, reader.GetDecimal(5), montantPaye, noteDetailPmt, montantReport));
                    }
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                    return pmt;
                }
            }

            /// <summary>
            /// Renvoi tous les details d'inscription comptable d'un paiement
            /// </summary>
            /// <param name="idDetailPaiement">identifiant de la ligne de paiement</param>
            /// <returns>Liste de gl ayant participer(s) a crediter/debiter l'argent du paiement</returns>
            public List<Entites.Transaction.Paiement.GL> GetLstPaiementGLsParDetail(int idDetailPaiement)
            {
                using (Connexion conn = new Connexion())
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@id", DbType.Int32).Value = idDetailPaiement;
                    // The eight columns are read by position: five ints at 0 to 4, a decimal at 5,
                    // a debit or credit code at 6 and a flag at 7.
                    cmd.CommandText = "select * from transactions_paiement_gl where idpaiement_detail = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Entites.Transaction.Paiement.GL> pmtGLs = new List<Entites.Transaction.Paiement.GL>();
                    while (reader.Read())
                    {
                        // The cast to DebitCredit does not check that the Int16 is a defined
                        // member of the enum. Convert.ToBoolean turns any non-zero value at index
                        // 7 into true, so 1 and 2 both mean true.
                        var pmtGL = new Entites.Transaction.Paiement.GL(reader.GetInt32(0), reader.GetInt32(1),
                            reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4),
                            reader.GetDecimal(5), (DebitCredit)reader.GetInt16(6), Convert.ToBoolean(reader.GetInt16(7)));
                        pmtGLs.Add(pmtGL);
                    }
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                    return pmtGLs;
                }
            }

            /// <summary>
            /// Looks a detail line up by its numero_acomba text, with no filter on cancellation or
            /// invoice.
            /// </summary>
            public Entites.Transaction.Paiement.Detail GetDetailPaiementParNumeroAcomba(string numAcom)
            {
                using (Connexion conn = new Connexion())
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@numAcom", MySqlDbType.String).Value = numAcom;
                    cmd.CommandText = $"select * from transactions_paiement_detail where numero_acomba = @numAcom;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // Stays null when no row matches, so callers get null rather than an exception
                    // for an unknown number.
                    Entites.Transaction.Paiement.Detail dtlPmt = null;
                    // Each row overwrites dtlPmt, so when several lines share the number the last
                    // row read is returned. The query has no order by, so which row that is isn't
                    // fixed.
                    while (reader.Read())
                    {
                        int? idUsagerRaporteur = null;
                        if (!reader.IsDBNull(2))
                            idUsagerRaporteur = reader.GetInt32(2);
                        int? idFact = null;
                        if (!reader.IsDBNull(3))
                            idFact = reader.GetInt32(3);
                        int? idEcart = null;
                        if (!reader.IsDBNull(4))
                            idEcart = reader.GetInt32(4);
                        decimal? montantPaye = null;
                        if (!reader.IsDBNull(6))
                            montantPaye = reader.GetDecimal(6);
                        string noteDetailPmt = string.Empty;
                        if (!reader.IsDBNull(7))
                            noteDetailPmt = reader.GetString(7);
                        decimal montantReport = 0;
                        if (!reader.IsDBNull(8))
                            montantReport = reader.GetDecimal(8);
                        dtlPmt = new Entites.Transaction.Paiement.Detail(reader.GetInt32(0), reader.GetInt32(1), idUsagerRaporteur, idFact, idEcart, reader.GetDecimal(5), montantPaye, noteDetailPmt, montantReport);
                    }
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                    return dtlPmt;
                }
            }

            /// <summary>
            /// Totals the montant of the lines with no invoice for one payment and transaction,
            /// with the same filter as GetLstDepotParPaiementEtTransac.
            /// </summary>
            public decimal GetTotalDepotParPaiementEtTransac(int idPmt, int idTransac)
            {
                using (Connexion conn = new Connexion())
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPmt;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // sum() returns a single row even when no row matches, with a NULL value in
                    // that case. That NULL is left as 0.
                    cmd.CommandText = "select sum(dtl.montant) from transactions_paiement_detail as dtl where dtl.idpaiement = @idPmt and dtl.idtransaction = @idTransac and dtl.idfacture is null;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // For example, no matching lines give 0, and two lines of 100.00 and 25.50
                    // give 125.50.
                    decimal somCompte = 0;
                    if (reader.Read() && !reader.IsDBNull(0))
                        somCompte = reader.GetDecimal(0);
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                    return somCompte;
                }
            }

            /// <summary>
            /// Renvoi l'idcompte marquer comme etant le compte controle parmi les comptes credite/debite pour un paiement donnee
            /// </summary>
            /// <param name="idDtlPmt">Identifiant de la ligne de paiement</param>
            /// <param name="database">Base de donne</param>
            /// <param name="address">Serveur</param>
            /// <returns>Identifiant du compte controle lie au paiement</returns>
            public int? GetIdCompteControle(int idDtlPmt, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idDtlPmt", MySqlDbType.Int32).Value = idDtlPmt;
                    // Only GL rows flagged compte_controle = 1 are candidates for the control
                    // account of the payment line.
                    cmd.CommandText = "select idcompte from transactions_paiement_gl where idpaiement_detail = @idDtlPmt and compte_controle = 1;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    int? idCompte = null;
                    // Only the first row is read. With several flagged rows the one returned is
                    // not fixed because there is no order by, and with none the result is null.
                    if (reader.Read())
                        idCompte = reader.GetInt32(0);
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                    return idCompte;
                }
            }

            /// <summary>
            /// Getting list of transaction's detail by transaction to make the profitability dashboard
            /// </summary>
            /// <returns>List of transaction's detail</returns>
            public List<ProfitabiliteDetail> GetProfitabiliteDetailParTransac(int idTransac, bool avecExtra)
            {
                // Returns one ProfitabiliteDetail per row of a union query. When avecExtra is
                // true, lines of linked transactions are included too.
                using (Connexion conn = new Connexion())
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                    // Every branch must return 27 columns in the same order, because union all
                    // matches columns by position and the reader reads indexes 0 to 26. The first
                    // branch's aliases (IdDetailTransac, Ligne, Ordre, Type) name the columns used
                    // by the order by. Type 0 is one header per group, with Ligne 0. Type 3 is a
                    // real detail line, whose Ligne is null when it is an expense. It sums the
                    // forfait cost and sale amounts, counting only forfait rows whose invoice is
                    // not reversed, including those with no matching invoice. group by collapses
                    // the forfait join back to one row per line. Type 4 is a line's profitability
                    // comment. Type 6 is one closer per group, with a null Ligne.
                    cmd.CommandText = $"select 0 IdDetailTransac, 0, 0, grTransac.idgroupe_transaction, 0, 0 Ligne, grTransac.nom, 0, '', 0, 0, 0, 0, grTransac.ordre Ordre, 0, 0, 0, null, null, 0 Type," +
                        "null,0,0,0,0,0,null " +
                        $"from transactions_groupe as grTransac where grTransac.idtransaction = @idTransac " +
                        "union all " +
                        "select dtl.idtransactions_detail IdDetailTransac, dtl.idproduit, dtl.idstock, dtl.idgroupe, dtl.idfacture, if (dtl.est_une_depense = 1, null, dtl.ligne) Ligne, dtl.description, dtl.qte_vendue, um.codefr, dtl.cout, dtl.provision_transport, dtl.escompte, dtl.prix, (select grTransac.ordre from transactions_groupe as grTransac where grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, sum(" +
                        $"ifnull(if (fac.renverse is null, f.coutant_facture, 0), 0)), " +
                        $"sum(" +
                        $"ifnull(if (fac.renverse is null, f.vendant_facture, 0), 0)), " +
                        $"ifnull(p.categorieproduit, 0), dtl.budget, (select sum(round(comm_dtl.quantite * comm_dtl.cout, 2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail), 3 Type,dtl.idtransactions_ensemble, ifnull((select ins.idtransactions_installation_detaille from transactions_installation_detaille as ins where ins.idlignetransaction = dtl.idtransactions_detail limit 1), 0),ifnull(stck.prixdetail, 0),dtl.cout_geler, " +
                        "ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0), dtl.est_une_depense, (select sum(round(comm_dtl.quantite * comm_dtl.cout, 2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail and comm_dtl.payer = 1) " +
                        $"from transactions_detail as dtl " +
                        $"left join produit as p on p.id = dtl.idproduit " +
                        $"left join stock as stck on stck.id = dtl.idstock " +
                        $"left join unite_vente as um on um.id = dtl.idunite_mesure " +
                        $"left join detail_forfaitaire as f on f.idlignetransaction = dtl.idtransactions_detail " +
                        $"left join transactions_facture as fac on fac.numero = f.facture " +
                        $"where dtl.idtransaction = @idTransac and dtl.retenue_contractuelle = 0 and((dtl.description is not null and dtl.description <> '' or dtl.qte_vendue is not null or dtl.cout is not null or dtl.prix is not null)) " +
                        $"group by dtl.idtransactions_detail " +

                        $"union all " +
                        $"select dtl.idtransactions_detail IdDetailTransac, 0, 0, 0, 0, dtl.ligne Ligne, dtl.commentaire_profitabilite, 0, '', 0, 0, 0, 0, (select grTransac.ordre from transactions_groupe as grTransac where grTransac.idgroupe_transaction = dtl.idgroupe) Ordre, 0, 0, 0, null, null, 4 Type,dtl.idtransactions_ensemble,0, 0,dtl.cout_geler,0,0 ,null " +
                        $"from transactions_detail as dtl " +
                        $"where dtl.idtransaction = @idTransac and dtl.description is not null and dtl.description <> '' and dtl.commentaire_profitabilite is not null " +
                        $"group by dtl.idtransactions_detail " +

                        $"union all " +
                        $"select 0 IdDetailTransac, 0, 0, grTransac.idgroupe_transaction, 0, null Ligne, grTransac.nom, 0, '', 0, 0, 0, 0, grTransac.ordre Ordre, 0, 0, 0, null, null, 6 Type,null,0,0, 0,0,0,null " +
                        $"from transactions_groupe as grTransac where grTransac.idtransaction = @idTransac ";

                    // With avecExtra, detail lines from linked transactions are added as Type 8 in
                    // both directions. One branch takes lines of transactions where this one is
                    // the initial; the other takes lines of the initial transaction when this one
                    // is an extra. Both keep each line's est_une_depense.
                    if (avecExtra)
                        cmd.CommandText +=
                            $"union all " +
                            "select dtl.idtransactions_detail IdDetailTransac, dtl.idproduit, dtl.idstock, dtl.idgroupe, dtl.idfacture, null Ligne, dtl.description, dtl.qte_vendue, um.codefr, dtl.cout, dtl.provision_transport, dtl.escompte, dtl.prix, null Ordre, 0, 0, ifnull(p.categorieproduit, 0), dtl.budget, (select sum(round(comm_dtl.quantite * comm_dtl.cout, 2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail), 8 Type,dtl.idtransactions_ensemble, ifnull(ins.idtransactions_installation_detaille, 0),ifnull(stck.prixdetail, 0),dtl.cout_geler, ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0), dtl.est_une_depense, (select sum(round(comm_dtl.quantite * comm_dtl.cout, 2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail and comm_dtl.payer = 1) " +
                            $"from transactions_extra as ex join " +
                            $"transactions as t on t.idtransactions = ex.idtransaction_extra " +
                            $"join transactions_detail as dtl on dtl.idtransaction = t.idtransactions " +
                            $"left join produit as p on p.id = dtl.idproduit " +
                            $"left join stock as stck on stck.id = dtl.idstock " +
                            $"left join unite_vente as um on um.id = dtl.idunite_mesure " +
                            $"left join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail " +
                            $"where idtransaction_initial = @idTransac and dtl.retenue_contractuelle = 0 and((dtl.description is not null and dtl.description <> '' or dtl.qte_vendue is not null or dtl.cout is not null or dtl.prix is not null)) " +
                            $"group by dtl.idtransactions_detail " +

                            $"union all " +
                            "select dtl.idtransactions_detail IdDetailTransac, dtl.idproduit, dtl.idstock, dtl.idgroupe, dtl.idfacture, null Ligne, dtl.description, dtl.qte_vendue, um.codefr, dtl.cout, dtl.provision_transport, dtl.escompte, dtl.prix, null Ordre, 0, 0, ifnull(p.categorieproduit, 0), dtl.budget, (select sum(round(comm_dtl.quantite * comm_dtl.cout, 2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail), 8 Type,dtl.idtransactions_ensemble, ifnull(ins.idtransactions_installation_detaille, 0),ifnull(stck.prixdetail, 0),dtl.cout_geler, ifnull((select sum(f.montant_paye) from fournisseur_s_facture_detail as f where f.idtransaction_detail = dtl.idtransactions_detail),0),dtl.est_une_depense,(select sum(round(comm_dtl.quantite * comm_dtl.cout, 2)) from commande_poseur_detail as comm_dtl where comm_dtl.idlignetransaction = dtl.idtransactions_detail and  comm_dtl.payer = 1) " +
                            $"from transactions_extra as ex join " +
                            $"transactions as t on t.idtransactions = ex.idtransaction_initial " +
                            $"join transactions_detail as dtl on dtl.idtransaction = t.idtransactions " +
                            $"left join produit as p on p.id = dtl.idproduit " +
                            $"left join stock as stck on stck.id = dtl.idstock " +
                            $"left join unite_vente as um on um.id = dtl.idunite_mesure " +
                            $"left join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail " +
                            $"where idtransaction_extra = @idTransac and dtl.retenue_contractuelle = 0  and((dtl.description is not null and dtl.description <> '' or dtl.qte_vendue is not null or dtl.cout is not null or dtl.prix is not null)) " +
                            $"group by dtl.idtransactions_detail ";

                    // Sorts by group order, then line, with nulls last in both: isnull() yields 1
                    // for null, so rows without Ordre or Ligne fall after the numbered ones.
                    // Extra-transaction rows (Type 8) have null Ordre, so they always end up after
                    // every grouped row. The trailing Type key puts a group header (0) before its
                    // lines (3) and a line before its profitability comment (4); the Type = 6 key
                    // puts the group closer after the group's expense lines, whose Ligne is null too.
                    cmd.CommandText += "order by isnull(Ordre), Ordre, isnull(Ligne), Ligne, Type = 6, IdDetailTransac, Type;";

                    // The connection opens only after the whole command text, with its optional
                    // extra branches and the order by, has been built.
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<ProfitabiliteDetail> IdTransactionDetail = new List<ProfitabiliteDetail>();

                    // Column 13 (Ordre) is not read. It only serves the sort.
                    while (reader.Read())
                    {
                        ProfitabiliteDetail profitabilite0 = new ProfitabiliteDetail();

                        // Column 0 is read without a check because every branch yields either the
                        // literal 0 or the line id.
                        profitabilite0.IdLigneTransaction = reader.GetInt32(0);

                        if (!reader.IsDBNull(1))
                            profitabilite0.IdProduit = reader.GetInt32(1);

                        if (!reader.IsDBNull(2))
                            profitabilite0.IdStock = reader.GetInt32(2);

                        if (!reader.IsDBNull(3))
                            profitabilite0.IdGroupe = reader.GetInt32(3);

                        if (!reader.IsDBNull(4))
                            profitabilite0.IdFacture = reader.GetInt32(4);

                        if (!reader.IsDBNull(5))
                            profitabilite0.Ligne = reader.GetInt32(5);

                        if (!reader.IsDBNull(6))
                            profitabilite0.Description = reader.GetString(6);

                        // The quantity, cost, provision, discount and price columns keep the
                        // property defaults when NULL; only the line branches can return NULL
                        // here.
                        if (!reader.IsDBNull(7))
                            profitabilite0.QteVendue = reader.GetDecimal(7);

                        if (!reader.IsDBNull(8))
                            profitabilite0.UM = reader.GetString(8);

                        if (!reader.IsDBNull(9))
                            profitabilite0.Cout = reader.GetDecimal(9);

                        if (!reader.IsDBNull(10))
                            profitabilite0.Provision = reader.GetDecimal(10);

                        if (!reader.IsDBNull(11))
                            profitabilite0.Escompte = reader.GetDecimal(11);

                        if (!reader.IsDBNull(12))
                            profitabilite0.Prix = reader.GetDecimal(12);

                        // CoutantFacture and VendantFacture come from the forfait sums in the Type
                        // 3 branch. Every other branch yields 0 for them.
                        if (!reader.IsDBNull(14))
                            profitabilite0.CoutantFacture = reader.GetDecimal(14);

                        if (!reader.IsDBNull(15))
                            profitabilite0.VendantFacture = reader.GetDecimal(15);

                        // Every branch yields 0 or ifnull(p.categorieproduit, 0) here, so a line
                        // with no product gets category 0.
                        profitabilite0.IdCategorie = reader.GetInt32(16);

                        if (!reader.IsDBNull(17))
                            profitabilite0.Budget = reader.GetDecimal(17);

                        // Octroye is the sum of the installer order lines, each rounded to 2
                        // decimals before summing. It stays null for a line with no installer
                        // order.
                        if (!reader.IsDBNull(18))
                            profitabilite0.Octroye = reader.GetDecimal(18);

                        // The Type literals 0, 3, 4, 6 and 8 from the branches above become
                        // TypeDeLigne values by a plain cast.
                        profitabilite0.TypeLigne = (Transaction.Detail.TypeDeLigne)reader.GetInt16(19);

                        if (!reader.IsDBNull(20))
                            profitabilite0.IdTransactionEnsemble = reader.GetInt32(20);

                        // Columns 21 to 25 are read without null checks. The literal branches give
                        // 0 there, and the line branches wrap the installation id, stock price and
                        // supplier payment in ifnull; the cout_geler and est_une_depense values
                        // come straight from transactions_detail.
                        profitabilite0.IdInstallationDetaille = reader.GetInt32(21);
                        profitabilite0.PrixDetailStock = reader.GetDecimal(22);
                        profitabilite0.CoutGeler = Convert.ToBoolean(reader.GetInt16(23));
                        profitabilite0.MtnPayeFourn = reader.GetDecimal(24);
                        profitabilite0.EstUneDepense = Convert.ToBoolean(reader.GetInt16(25));
                        // OctroyePaye is the same installer-order sum limited to lines with payer
                        // = 1, so it never exceeds Octroye when the amounts are positive.
                        if (!reader.IsDBNull(26))
                            profitabilite0.OctroyePaye = reader.GetDecimal(26);
 
                        // The engaged amount is the granted amount minus what is paid, with an
                        // unpaid total counted as 0. For example, Octroye 500.00 with OctroyePaye
                        // 200.00 gives 300.00, and Octroye 500.00 with no paid lines gives 500.00.
                        if (profitabilite0.Octroye != null)
                            profitabilite0.OctroyeEngage = profitabilite0.Octroye.GetValueOrDefault() - profitabilite0.OctroyePaye.GetValueOrDefault();
                        // A fully paid order, such as 500.00 minus 500.00, gives 0. That result is
                        // stored as null, the same as having no order at all.
                        if (profitabilite0.OctroyeEngage == 0)
                            profitabilite0.OctroyeEngage = null;

                        // Escompte is treated as a fraction of the price. For example, Prix 199.99
                        // with Escompte 0.15 gives 199.99 − 29.9985 = 169.9915, which rounds to
                        // 169.99. With Prix 10.05 and Escompte 0.5 the result is 5.025, and
                        // AwayFromZero makes it 5.03 where banker's rounding would give 5.02.
                        profitabilite0.PrixModifiable = Math.Round(profitabilite0.Prix - (profitabilite0.Prix * profitabilite0.Escompte), 2, MidpointRounding.AwayFromZero);

                        IdTransactionDetail.Add(profitabilite0);
                    }
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                    return IdTransactionDetail;
                }
            }
        }
        //fin sous entite facturation
    }
}
