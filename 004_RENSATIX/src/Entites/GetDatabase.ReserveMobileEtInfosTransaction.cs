/*
 * Reads and updates sales-line data for billing, opening one short-lived MySQL connection per
 * call. Every method follows the same sequence: build a Connexion, take its command, bind typed
 * parameters, set the SQL text, open the connection, read or execute, then close before returning;
 * most methods also clear the parameters. Three list methods gather the outstanding lines of
 * type-2 transactions for one stock item into Transaction.Detail objects. The mobile variants also
 * fill display strings and build a status text through Detail.DeterminerStatutMobile and
 * StatutToStringMobile. The other methods are single lookups or checks on reserve-ignore records,
 * costs, suppliers, references, billing notes, latest stock rows, client order numbers and group
 * names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Google.Cloud.Storage.V1;
using CsvHelper;
using System.Configuration.Provider;
using System.Security.AccessControl;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Facturation
        {
            /// <summary>
            /// Lists the open sale lines for one stock item, with the quantity held by priority
            /// reservations, ready for a mobile screen. Each row becomes a Transaction.Detail whose
            /// raw fields are copied into the string-based *Mobile properties and whose status text
            /// is computed per line. The database and address are passed both to the connection and
            /// to DeterminerStatutMobile, so status lookups use the same server.
            /// </summary>
            public List<Transaction.Detail> GetLstReserveEtQteVendueMobile(int idStck, int idSucc, List<Entites.TypeEntite> lstStatutIns, bool retourBloque, List<Categories> lstCats, string database, string address, bool isAnglais, Parametre param)
            {
                // The using block disposes the connection even when reading or status computation
                // throws.
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = idStck;
                    // The parameter and the clause that uses it are added under the same test, so
                    // the SQL never names an unbound @idSucc. A value of 0 or below means every
                    // branch.
                    if (idSucc > 0)
                        command.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    // The column order here fixes the ordinals read below: 0 detail id, 1
                    // transaction id, 2 reference, 3 required date, 4 seller name, 5 line, 6 sold,
                    // 7 shipped, 8 summed reservation, 9 branch name, 10 unit code.
                    command.CommandText = "select dtl.idtransactions_detail, dtl.idtransaction, t.reference, t.date_requise, concat(u.prenom, ' ', u.nom), dtl.ligne, dtl.qte_vendue, dtl.qte_expedie, sum(p.quantite), s.nom, ifnull(um.codefr, '') " +
                                          "from transactions_detail as dtl " +
                                          "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 ";
                    // The branch test is appended to the ON clause of the inner join on
                    // transactions, so lines of other branches are dropped just as a WHERE
                    // condition would drop them.
                    if (idSucc > 0)
                        command.CommandText += "and t.idsuccursale = @idSucc ";
                    // The left joins keep lines that have no priority reservation or no unit of
                    // sale. The WHERE keeps only lines still owing stock, and the GROUP BY yields
                    // one row per detail with sum(p.quantite) over all of its reservations, or
                    // NULL when it has none.
                    command.CommandText += "left join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail join usager as u on u.id = t.idusager_vendeur join succursale as s on s.numero = t.idsuccursale left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                          $"where dtl.idstock = @idStck and ifnull(dtl.qte_vendue, 0) -ifnull(dtl.qte_expedie, 0) > 0 group by dtl.idtransactions_detail; ";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    List<Transaction.Detail> lstDtlTransac = new List<Transaction.Detail>();
                    while (dataReader.Read())
                    {
                        // The third constructor argument is passed as null; ordinal 5 is the line
                        // number.
                        Transaction.Detail detail = new Transaction.Detail(dataReader.GetInt32(0), dataReader.GetInt32(1), null, dataReader.GetInt32(5));
                        detail.Reference = dataReader.GetInt32(2);
                        // Required date, sold, shipped and reserved quantities can be NULL, so
                        // each one is checked before it is read and otherwise keeps its default.
                        if (!dataReader.IsDBNull(3))
                            detail.DateRequise = dataReader.GetDateTime(3);
                        // Columns 4, 9 and 10 are read without a NULL check; column 10 is wrapped
                        // in ifnull and so is never NULL.
                        detail.Vendeur = dataReader.GetString(4);
                        if (!dataReader.IsDBNull(6))
                            detail.QteVendue = dataReader.GetDecimal(6);
                        if (!dataReader.IsDBNull(7))
                            detail.QteExpedie = dataReader.GetDecimal(7);
                        if (!dataReader.IsDBNull(8))
                            detail.QteReserve = dataReader.GetDecimal(8);
                        detail.Succursale = dataReader.GetString(9);
                        detail.UM = dataReader.GetString(10);
                        detail.IdStock = idStck;
                        detail.ReferenceMobile = detail.Reference.ToString();
                        // ToShortDateString follows the current culture, so the displayed date
                        // format depends on the machine running this code.
                        detail.DateRequisMobile = detail.DateRequise.HasValue ? detail.DateRequise.Value.ToShortDateString() : string.Empty;
                        detail.VendeurMobile = detail.Vendeur;
                        detail.LigneMobile = detail.Ligne;
                        // Remaining quantity is sold minus shipped minus reserved, with a missing
                        // value counted as zero. For example, sold 10, shipped 3 and reservations
                        // 2 and 1 (summed to 3) give 4, shown as "4 " followed by the unit code.
                        // Reservations larger than the outstanding amount give a negative number.
                        decimal qte = (detail.QteVendue.HasValue ? detail.QteVendue.Value : decimal.Zero) - (detail.QteExpedie.HasValue ? detail.QteExpedie.Value : decimal.Zero)
                                                            - (detail.QteReserve.HasValue ? detail.QteReserve.Value : decimal.Zero);
                        // When the remainder is exactly zero, QteRequiseMobile is not assigned
                        // here and keeps whatever value the Detail already holds.
                        if (qte != decimal.Zero)
                            detail.QteRequiseMobile = string.Format("{0} {1}", Methodes.DecimalToString(qte), detail.UM);
                        // The reserved text stays empty both when there is no reservation and when
                        // the sum is zero.
                        detail.QteReserveMobile = detail.QteReserve.HasValue && detail.QteReserve.Value != decimal.Zero ? string.Format("{0} {1}", Methodes.DecimalToString(detail.QteReserve.Value), detail.UM) : string.Empty;
                        // A status string already on the detail is reused; only an empty or blank
                        // one triggers the computation below.
                        string statut = detail.StrStatut;
                        if (string.IsNullOrWhiteSpace(statut))
                        {
                            // DeterminerStatutMobile can return several statuses; each one is
                            // converted to text in the requested language.
                            List<Transaction.Detail.Statut> lstStatut = detail.DeterminerStatutMobile(retourBloque, lstCats, lstStatutIns, param, database, address);
                            foreach (Transaction.Detail.Statut st in lstStatut)
                            {
                                // Statuses are joined with newlines, so two statuses A and B give
                                // "A\nB"; a first text that is blank is replaced by the next one
                                // instead of starting the list.
                                if (string.IsNullOrWhiteSpace(statut))
                                    statut = Transaction.Detail.StatutToStringMobile(st, lstStatutIns, isAnglais);
                                else
                                    statut += string.Format("\n{0}", Transaction.Detail.StatutToStringMobile(st, lstStatutIns, isAnglais));
                            }
                            // The result is cached on StrStatut and also copied to StatutMobile
                            // below, so later reads of either property do not recompute it.
                            detail.StrStatut = statut;
                        }
                        detail.StatutMobile = statut;
                        detail.SuccursaleTransacMobile = detail.Succursale;
                        lstDtlTransac.Add(detail);
                    }
                    // Closing before returning releases the server connection. Parameters are
                    // cleared because the command belongs to the Connexion object.
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return lstDtlTransac;
                }
            }
            /// <summary>
            /// Lists the open sale lines for a stock item that have a record in
            /// transactions_detail_ignorer_reserve, adding the client name. This variant has no
            /// mobile formatting or status, and it connects through Connexion(true) instead of an
            /// explicit database and address.
            /// </summary>
            public List<Transaction.Detail> GetLstReserveEtQteVenduePourIgnorerReserve(int idStck, int idSucc)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = idStck;
                    if (idSucc > 0)
                        command.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    // Column 8 is a literal NULL, so no reservation quantity is returned here.
                    // Column 11 is the client's name alone when type_client is 1; otherwise it is
                    // first name, a space and last name, with a missing first name giving a
                    // leading space.
                    command.CommandText = "select dtl.idtransactions_detail, dtl.idtransaction, t.reference, t.date_requise, concat(u.prenom, ' ', u.nom), dtl.ligne, dtl.qte_vendue, dtl.qte_expedie, null, ifnull(s.nom,''), ifnull(um.codefr, ''), if (c.type_client = 1, c.nom, concat(ifnull(c.prenom,''), ' ', c.nom)) " +
                                          "from transactions_detail as dtl " +
                                          "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 join transactions_detail_ignorer_reserve as i on i.idlignetransaction = dtl.idtransactions_detail ";
                    // Here the branch filter is on the ignore record's branch, not on the
                    // transaction's branch, because the clause is appended after the inner join on
                    // transactions_detail_ignorer_reserve.
                    if (idSucc > 0)
                        command.CommandText += "and i.idsuccursale = @idSucc ";
                    // The branch name also comes from the ignore record through a left join; a
                    // branch number with no matching succursale row gives an empty name through
                    // ifnull.
                    command.CommandText += "join usager as u on u.id = t.idusager_vendeur left join succursale as s on s.numero = i.idsuccursale join client_s as c on c.idclient = t.idclient left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                          $"where dtl.idstock = @idStck and ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) > 0 group by dtl.idtransactions_detail; ";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    List<Transaction.Detail> lstDtlTransac = new List<Transaction.Detail>();
                    while (dataReader.Read())
                    {
                        Transaction.Detail detail = new Transaction.Detail(dataReader.GetInt32(0), dataReader.GetInt32(1), null, dataReader.GetInt32(5));
                        detail.Reference = dataReader.GetInt32(2);
                        if (!dataReader.IsDBNull(3))
                            detail.DateRequise = dataReader.GetDateTime(3);
                        detail.Vendeur = dataReader.GetString(4);
                        if (!dataReader.IsDBNull(6))
                            detail.QteVendue = dataReader.GetDecimal(6);
                        if (!dataReader.IsDBNull(7))
                            detail.QteExpedie = dataReader.GetDecimal(7);
                        // Ordinal 8 is always NULL in this query, so QteReserve is never set on
                        // these details.
                        if (!dataReader.IsDBNull(8))
                            detail.QteReserve = dataReader.GetDecimal(8);
                        detail.Succursale = dataReader.GetString(9);
                        detail.UM = dataReader.GetString(10);
                        // Client is read without a NULL check, unlike the nullable columns above.
                        detail.Client = dataReader.GetString(11);
                        detail.IdStock = idStck;
                        lstDtlTransac.Add(detail);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return lstDtlTransac;
                }
            }
            /// <summary>
            /// Mobile form of the ignore-reserve list: same join and filters as the method above,
            /// without the client column, plus the display strings and status text built the same
            /// way as in GetLstReserveEtQteVendueMobile.
            /// </summary>
            public List<Transaction.Detail> GetLstReserveEtQteVenduePourIgnorerReserveMobile(int idStck, int idSucc, List<Entites.TypeEntite> lstStatutIns, bool retourBloque, List<Categories> lstCats, string database, string address, bool isAnglais, Parametre param)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = idStck;
                    if (idSucc > 0)
                        command.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    command.CommandText = "select dtl.idtransactions_detail, dtl.idtransaction, t.reference, t.date_requise, concat(u.prenom, ' ', u.nom), dtl.ligne, dtl.qte_vendue, dtl.qte_expedie, null, ifnull(s.nom,''), ifnull(um.codefr, '') " +
                                          "from transactions_detail as dtl " +
                                          "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction = 2 join transactions_detail_ignorer_reserve as i on i.idlignetransaction = dtl.idtransactions_detail ";
                    if (idSucc > 0)
                        command.CommandText += "and i.idsuccursale = @idSucc ";
                    command.CommandText += "join usager as u on u.id = t.idusager_vendeur left join succursale as s on s.numero = i.idsuccursale left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                          $"where dtl.idstock = @idStck and ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) > 0 group by dtl.idtransactions_detail; ";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    List<Transaction.Detail> lstDtlTransac = new List<Transaction.Detail>();
                    while (dataReader.Read())
                    {
                        Transaction.Detail detail = new Transaction.Detail(dataReader.GetInt32(0), dataReader.GetInt32(1), null, dataReader.GetInt32(5));
                        detail.Reference = dataReader.GetInt32(2);
                        if (!dataReader.IsDBNull(3))
                            detail.DateRequise = dataReader.GetDateTime(3);
                        detail.Vendeur = dataReader.GetString(4);
                        if (!dataReader.IsDBNull(6))
                            detail.QteVendue = dataReader.GetDecimal(6);
                        if (!dataReader.IsDBNull(7))
                            detail.QteExpedie = dataReader.GetDecimal(7);
                        if (!dataReader.IsDBNull(8))
                            detail.QteReserve = dataReader.GetDecimal(8);
                        detail.Succursale = dataReader.GetString(9);
                        detail.UM = dataReader.GetString(10);
                        detail.IdStock = idStck;
                        detail.ReferenceMobile = detail.Reference.ToString();
                        detail.DateRequisMobile = detail.DateRequise.HasValue ? detail.DateRequise.Value.ToShortDateString() : string.Empty;
                        detail.VendeurMobile = detail.Vendeur;
                        detail.LigneMobile = detail.Ligne;
                        // Because column 8 is a literal NULL, QteReserve stays null and the
                        // remainder is just sold minus shipped. For example, sold 8 and shipped 5
                        // give 3, and QteReserveMobile is always empty.
                        decimal qte = (detail.QteVendue.HasValue ? detail.QteVendue.Value : decimal.Zero) - (detail.QteExpedie.HasValue ? detail.QteExpedie.Value : decimal.Zero)
                                                            - (detail.QteReserve.HasValue ? detail.QteReserve.Value : decimal.Zero);
                        if (qte != decimal.Zero)
                            detail.QteRequiseMobile = string.Format("{0} {1}", Methodes.DecimalToString(qte), detail.UM);
                        detail.QteReserveMobile = detail.QteReserve.HasValue && detail.QteReserve.Value != decimal.Zero ? string.Format("{0} {1}", Methodes.DecimalToString(detail.QteReserve.Value), detail.UM) : string.Empty;
                        string statut = detail.StrStatut;
                        if (string.IsNullOrWhiteSpace(statut))
                        {
                            List<Transaction.Detail.Statut> lstStatut = detail.DeterminerStatutMobile(retourBloque, lstCats, lstStatutIns, param, database, address);
                            foreach (Transaction.Detail.Statut st in lstStatut)
                            {
                                if (string.IsNullOrWhiteSpace(statut))
                                    statut = Transaction.Detail.StatutToStringMobile(st, lstStatutIns, isAnglais);
                                else
                                    statut += string.Format("\n{0}", Transaction.Detail.StatutToStringMobile(st, lstStatutIns, isAnglais));
                            }
                            detail.StrStatut = statut;
                        }
                        detail.StatutMobile = statut;
                        detail.SuccursaleTransacMobile = detail.Succursale;
                        lstDtlTransac.Add(detail);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return lstDtlTransac;
                }
            }
            /// <summary>
            /// Returns the ignore-reserve record for one sale line, or null when the line has none.
            /// </summary>
            public Transaction.Detail.IgnorerReserve GetSuccursaleReserve(int idLigneTransac, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                    command.CommandText = "select * from transactions_detail_ignorer_reserve where idlignetransaction = @idLigneTransac;";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    Transaction.Detail.IgnorerReserve ignorer = null;
                    // Only the first matching row is read. Ordinals 0 and 1 follow the table's
                    // column order because the query uses select *.
                    if (dataReader.Read())
                        ignorer = new Transaction.Detail.IgnorerReserve(dataReader.GetInt32(0), dataReader.GetInt32(1));
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return ignorer;
                }
            }
            /// <summary>
            /// Removes the ignore-reserve record of a sale line; with no matching row, the
            /// statement completes without effect.
            /// </summary>
            public void DeleteSuccursaleReserve(int idLigneTransac, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                    // Every row for this line id is deleted, not just the first one.
                    command.CommandText = "delete from transactions_detail_ignorer_reserve where idlignetransaction = @idLigneTransac;";
                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
            /// <summary>
            /// Returns the total cost of a transaction: for each line, quantity sold times the sum
            /// of cost and transport provision, with missing values taken as zero.
            /// </summary>
            public decimal GetCoutTotalParTransaction(int idTransac, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                    // Each line is rounded to two decimals before summing. For example, two lines
                    // each worth 3 × 1.111 = 3.333 round to 3.33 and total 6.66, whereas rounding
                    // the total 6.666 would give 6.67.
                    command.CommandText = "select sum( round( ifnull(qte_vendue, 0) * (ifnull(cout, 0) + ifnull(provision_transport, 0)), 2) ) from transactions_detail where idtransaction = @idTransac;";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    decimal result = 0;
                    // SUM over no lines yields NULL, which leaves the result at 0 for a
                    // transaction without detail rows.
                    if (dataReader.Read() && !dataReader.IsDBNull(0))
                        result = dataReader.GetDecimal(0);
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return result;
                }
            }
            /// <summary>
            /// Tells whether any sale line refers to the product; a caller can test this before
            /// deleting or changing the product.
            /// </summary>
            public bool IdProduitExisteDansTransaction(int idproduit, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idproduit", MySqlConnector.MySqlDbType.Int32).Value = idproduit;
                    // LIMIT 1 stops at the first match, because only existence matters.
                    command.CommandText = "select idtransactions_detail from transactions_detail where idproduit = @idproduit limit 1;";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    bool exist = false;
                    if (dataReader.Read())
                        exist = true;
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return exist;
                }
            }
            /// <summary>
            /// Returns the supplier detail linked to a sale line, or null when none exists.
            /// </summary>
            public Transaction.Detail.DetailFournisseur GetDetailFournisseur(int idlignetransaction, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idlignetransaction;
                    command.CommandText = "select * from transactions_detail_fournisseur where idlignetransaction = @idLigneTransac;";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    Transaction.Detail.DetailFournisseur detail = null;
                    if (dataReader.Read())
                        detail = new Transaction.Detail.DetailFournisseur(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetString(2));
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return detail;
                }
            }
            /// <summary>
            /// Returns the highest transaction reference, or 0 when the table is empty. Ordering by
            /// reference gives the largest value, for example 1045 among 1043, 1044 and 1045,
            /// whatever the insertion order.
            /// </summary>
            public int GetDerniereReference()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.CommandText = "select reference from transactions order by reference desc limit 1;";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    int reference = 0;
                    if (dataReader.Read())
                        reference = dataReader.GetInt32(0);
                    command.Connection.Close();
                    return reference;
                }
            }
            /// <summary>
            /// Builds one line of text from a client's notes that are marked for display at
            /// billing.
            /// </summary>
            public string GetNoteALaFacturation(int idClient)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                    // The join on client_s_activite keeps only notes attached to activities of
                    // this client; the filter keeps only notes flagged afficher_facturation = 1.
                    command.CommandText = "select note from client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite and a.idclient = @idClient where n.afficher_facturation = 1;";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    string notes = string.Empty;
                    while (dataReader.Read())
                    {
                        // Each doubled backslash is turned into a single one, and notes are joined
                        // with a space. For example, notes "A" and "B" give "A B"; no matching
                        // note gives an empty string.
                        if (string.IsNullOrWhiteSpace(notes))
                            notes = dataReader.GetString(0).Replace("\\\\", @"\");
                        else
                            notes += string.Format(" {0}", dataReader.GetString(0).Replace("\\\\", @"\"));
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return notes;
                }
            }

            /// <summary>
            /// Returns cost, retail price, supplier and promotion flag from the product's most
            /// recent stock row, the one with the highest id. When that row is a promotion, the
            /// cost is replaced by the cost of the latest non-promotion row.
            /// </summary>
            public Facturation.StructInfoProduit GetDernierCoutPrixEtFournPourProduit(int idProduit)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    command.CommandText = "select coutachat, prixdetail, fournisseur, est_promotion from stock where idproduit = @idProd order by id desc limit 1;";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    // With no stock row, the struct is returned with its default field values.
                    Facturation.StructInfoProduit result = new Facturation.StructInfoProduit();
                    bool isPromotion = false;
                    if (dataReader.Read())
                    {
                        result.cout = dataReader.GetDecimal(0);
                        result.prix = dataReader.GetDecimal(1);
                        result.fourn = dataReader.GetString(2);
                        isPromotion = dataReader.GetBoolean(3);
                    }
                    // Only the cost is replaced; the price and supplier stay those of the
                    // promotional row. If no non-promotion row exists, the promotional cost is
                    // kept.
                    if (isPromotion)
                    {
                        // The first reader must be closed before running another command on the
                        // same connection, which allows only one open reader at a time.
                        dataReader.Close();
                        command.CommandText = "select coutachat from stock where idproduit = @idProd and est_promotion = 0 order by id desc limit 1";
                        dataReader = command.ExecuteReader();
                        if (dataReader.Read())
                        {
                            result.cout = dataReader.GetDecimal(0);
                        }
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return result;
                }
            }
            /// <summary>
            /// Loads the product's most recent stock row as an Entites.Stock. When that row is a
            /// promotion, its purchase cost is overwritten with the cost of the latest
            /// non-promotion row. The pooling flag is passed straight to Connexion.
            /// </summary>
            public Entites.Stock GetDernierStockPourProduit(int idProduit, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    command.CommandText = "select * from stock where idproduit = @idProd order by id desc limit 1;";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    Entites.Stock stock = null;
                    if (dataReader.Read())
                    {
                        decimal? perTaxeUsager = null;
                        // Columns 20, 21, 22 and 24 are nullable and become null, null, null and
                        // an empty string when missing.
                        if (!dataReader.IsDBNull(20))
                            perTaxeUsager = dataReader.GetDecimal(20);
                        decimal? montantTaxeUsager = null;
                        if (!dataReader.IsDBNull(21))
                            montantTaxeUsager = dataReader.GetDecimal(21);
                        DateTime? dateDerniereVente = null;
                        if (!dataReader.IsDBNull(22))
                            dateDerniereVente = dataReader.GetDateTime(22);

                        string plageEmplacement = string.Empty;
                        if (!dataReader.IsDBNull(24))
                            plageEmplacement = dataReader.GetString(24);

                        // Every ordinal depends on the stock table's column order because of
                        // select *. Columns 17 to 19 are read as 16-bit integers and converted to
                        // booleans (non-zero is true), while column 23 is read as a boolean
                        // directly.
                        stock = new Entites.Stock(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(2), dataReader.GetDateTime(3), dataReader.GetDateTime(4), dataReader.GetString(5),
                        dataReader.GetString(6), dataReader.GetDouble(7), dataReader.GetDecimal(8), dataReader.GetString(9), dataReader.GetString(10), dataReader.GetDouble(11), dataReader.GetDouble(12),
                        dataReader.GetInt32(13), dataReader.GetDouble(14), dataReader.GetDecimal(15), dataReader.GetDecimal(16), Convert.ToBoolean(dataReader.GetInt16(17)), Convert.ToBoolean(dataReader.GetInt16(18)), Convert.ToBoolean(dataReader.GetInt16(19)), perTaxeUsager, montantTaxeUsager, dateDerniereVente, dataReader.GetBoolean(23), plageEmplacement);
                    }

                    // The extra query runs only when a row was found and it is a promotion.
                    if (stock != null && stock.EstPromotion)
                    {
                        // Closed first so the same command and connection can run a second reader.
                        dataReader.Close();
                        command.CommandText = "SELECT coutachat FROM stock where idproduit = @idProd and est_promotion = 0 order by id desc limit 1";
                        dataReader = command.ExecuteReader();
                        if (dataReader.Read())
                        {
                            // The cost is read as a double here, matching the type of coutAchat,
                            // whereas GetDernierCoutPrixEtFournPourProduit reads the same column
                            // as a decimal.
                            stock.coutAchat = dataReader.GetDouble(0);
                        }
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();
                    return stock;
                }
            }
            /// <summary>
            /// Tells whether another transaction of the same client already uses this client order
            /// number.
            /// </summary>
            public bool CommandeClientExist(int idTransactionEnCours, int idClient, string commandeClient)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    command.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idTransactionEnCours;
                    command.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;
                    command.Parameters.Add("@comm", MySqlConnector.MySqlDbType.String).Value = commandeClient;
                    // Excluding @id keeps the transaction being edited from matching itself. How
                    // the order text is compared follows the column's collation.
                    command.CommandText = "select idtransactions from transactions where idtransactions <> @id and idclient = @idClient and commande_client = @comm;";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    // HasRows tells existence without reading any row.
                    bool exist = dataReader.HasRows;
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return exist;
                }
            }
            /// <summary>
            /// Tells whether the client has at least one transaction of any type.
            /// </summary>
            public bool TransactionExistPourClient(int idClient)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    // This parameter is bound with a System.Data.DbType, unlike the MySqlDbType
                    // used elsewhere; both describe a 32-bit integer.
                    command.Parameters.Add("@id", System.Data.DbType.Int32).Value = idClient;
                    command.CommandText = "select idtransactions from transactions where idclient = @id limit 1;";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    bool existe = dataReader.HasRows;
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return existe;
                }
            }
            /// <summary>
            /// Returns each group name found in transactions_groupe once, in the order the server
            /// returns them.
            /// </summary>
            public List<string> GetLstGroupeExistant(string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand command = connexion.MySqlCommande;
                    // DISTINCT removes repeated names, so a name used by several groups appears
                    // once.
                    command.CommandText = "select distinct(nom) from transactions_groupe;";
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader dataReader = command.ExecuteReader();
                    List<string> lstResult = new List<string>();
                    while (dataReader.Read())
                    {
                        lstResult.Add(dataReader.GetString(0));
                    }
                    command.Connection.Close();
                    return lstResult;
                }
            }
        }
    }
}
