/*
 * Reads bank reconciliation headers and their detail lines from the MySQL tables
 * conciliation_bancaire and conciliation_bancaire_detail and turns them into
 * RENSATIX.Comptabilite.ConciliationBancaire objects. Each method creates its own Connexion, takes
 * its MySqlCommand, binds parameters, opens the connection, reads, then closes it and clears the
 * parameters before the using block disposes the Connexion. Single lookups return null when no row
 * matches, and list methods return an empty list. Navigation works on the numero column, the
 * search method builds its SQL text piece by piece, and the detail method merges three sources
 * with UNION ALL.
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
        public partial class ConciliationBancaire
        {
            #region "Get"

            /// <summary>
            /// Looks up the reconciliation of one bank account for one calendar day, returning null
            /// when there is none.
            /// </summary>
            public RENSATIX.Comptabilite.ConciliationBancaire GetConciliationParDateEtCompte(DateTime date, int idCompte)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand macommande = maConnexion.MySqlCommande;
                    // date.Date drops the time part, and date() is applied on both sides in the
                    // SQL, so only the day is compared; a call with 14:30 on a day matches a row
                    // stored at 09:00 on that same day.
                    macommande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    macommande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = idCompte;
                    // The reader ordinals 0 to 5 follow the column order that select * returns, so
                    // adding or reordering columns in conciliation_bancaire changes what each
                    // constructor argument receives; the same holds for every select * lookup
                    // below.
                    macommande.CommandText = "select * from conciliation_bancaire where idcompte_bancaire = @idCompte and date(date) = date(@date);";
                    macommande.Connection.Open();
                    MySqlDataReader _MySqlDataReader = macommande.ExecuteReader();
                    RENSATIX.Comptabilite.ConciliationBancaire ret = null;
                    // Only the first row is read, and ret stays null when the query returns
                    // nothing.
                    if (_MySqlDataReader.Read())
                        ret = new RENSATIX.Comptabilite.ConciliationBancaire(_MySqlDataReader.GetInt32(0), _MySqlDataReader.GetInt32(1), _MySqlDataReader.GetInt32(2), _MySqlDataReader.GetDateTime(3),
                            _MySqlDataReader.GetDecimal(4), _MySqlDataReader.GetDecimal(5));
                    // The connection is closed and the parameters cleared before returning, so the
                    // command carries no bindings once this call ends.
                    macommande.Connection.Close();
                    macommande.Parameters.Clear();
                    return ret;
                }
            }

            /// <summary>
            /// Exact match on numero, unlike the prefix LIKE used by the search method.
            /// </summary>
            public RENSATIX.Comptabilite.ConciliationBancaire GetConciliationParNumero(int numeroConciliation)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand macommande = maConnexion.MySqlCommande;
                    macommande.Parameters.Add("@num", MySqlDbType.Int32).Value = numeroConciliation;
                    macommande.CommandText = "select * from conciliation_bancaire where numero = @num;";
                    macommande.Connection.Open();
                    MySqlDataReader _MySqlDataReader = macommande.ExecuteReader();
                    RENSATIX.Comptabilite.ConciliationBancaire ret = null;
                    if (_MySqlDataReader.Read())
                        ret = new RENSATIX.Comptabilite.ConciliationBancaire(_MySqlDataReader.GetInt32(0), _MySqlDataReader.GetInt32(1), _MySqlDataReader.GetInt32(2), _MySqlDataReader.GetDateTime(3),
                            _MySqlDataReader.GetDecimal(4), _MySqlDataReader.GetDecimal(5));
                    macommande.Connection.Close();
                    macommande.Parameters.Clear();
                    return ret;
                }
            }

            /// <summary>
            /// Smallest numero in the whole table, across all accounts; null when the table is
            /// empty.
            /// </summary>
            public RENSATIX.Comptabilite.ConciliationBancaire GetPremiereConciliation()
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand macommande = maConnexion.MySqlCommande;
                    macommande.CommandText = "select * from conciliation_bancaire order by numero limit 1;";
                    macommande.Connection.Open();
                    MySqlDataReader _MySqlDataReader = macommande.ExecuteReader();
                    RENSATIX.Comptabilite.ConciliationBancaire ret = null;
                    if (_MySqlDataReader.Read())
                        ret = new RENSATIX.Comptabilite.ConciliationBancaire(_MySqlDataReader.GetInt32(0), _MySqlDataReader.GetInt32(1), _MySqlDataReader.GetInt32(2), _MySqlDataReader.GetDateTime(3),
                            _MySqlDataReader.GetDecimal(4), _MySqlDataReader.GetDecimal(5));
                    macommande.Connection.Close();
                    macommande.Parameters.Clear();
                    return ret;
                }
            }

            /// <summary>
            /// Same query as the first lookup, but sorted descending, so it returns the highest
            /// numero or null on an empty table.
            /// </summary>
            public RENSATIX.Comptabilite.ConciliationBancaire GetDerniereConciliation()
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand macommande = maConnexion.MySqlCommande;
                    macommande.CommandText = "select * from conciliation_bancaire order by numero desc limit 1;";
                    macommande.Connection.Open();
                    MySqlDataReader _MySqlDataReader = macommande.ExecuteReader();
                    RENSATIX.Comptabilite.ConciliationBancaire ret = null;
                    if (_MySqlDataReader.Read())
                        ret = new RENSATIX.Comptabilite.ConciliationBancaire(_MySqlDataReader.GetInt32(0), _MySqlDataReader.GetInt32(1), _MySqlDataReader.GetInt32(2), _MySqlDataReader.GetDateTime(3),
                            _MySqlDataReader.GetDecimal(4), _MySqlDataReader.GetDecimal(5));
                    macommande.Connection.Close();
                    macommande.Parameters.Clear();
                    return ret;
                }
            }

            /// <summary>
            /// The comparison is strict and the value need not exist: with numeros 3, 5 and 8,
            /// passing 6 returns 5, and passing 3 returns null.
            /// </summary>
            public RENSATIX.Comptabilite.ConciliationBancaire GetPrecedenteConciliation(int conciliationEnCours)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand macommande = maConnexion.MySqlCommande;
                    macommande.Parameters.Add("@encours", MySqlDbType.Int32).Value = conciliationEnCours;
                    macommande.CommandText = "select * from conciliation_bancaire where numero < @encours order by numero desc limit 1;";
                    macommande.Connection.Open();
                    MySqlDataReader _MySqlDataReader = macommande.ExecuteReader();
                    RENSATIX.Comptabilite.ConciliationBancaire ret = null;
                    if (_MySqlDataReader.Read())
                        ret = new RENSATIX.Comptabilite.ConciliationBancaire(_MySqlDataReader.GetInt32(0), _MySqlDataReader.GetInt32(1), _MySqlDataReader.GetInt32(2), _MySqlDataReader.GetDateTime(3),
                            _MySqlDataReader.GetDecimal(4), _MySqlDataReader.GetDecimal(5));
                    macommande.Connection.Close();
                    macommande.Parameters.Clear();
                    return ret;
                }
            }

            /// <summary>
            /// Mirror of the previous lookup: with numeros 3, 5 and 8, passing 6 returns 8, and
            /// passing 8 returns null.
            /// </summary>
            public RENSATIX.Comptabilite.ConciliationBancaire GetSuivanteConciliation(int conciliationEnCours)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand macommande = maConnexion.MySqlCommande;
                    macommande.Parameters.Add("@encours", MySqlDbType.Int32).Value = conciliationEnCours;
                    macommande.CommandText = "select * from conciliation_bancaire where numero > @encours order by numero limit 1;";
                    macommande.Connection.Open();
                    MySqlDataReader _MySqlDataReader = macommande.ExecuteReader();
                    RENSATIX.Comptabilite.ConciliationBancaire ret = null;
                    if (_MySqlDataReader.Read())
                        ret = new RENSATIX.Comptabilite.ConciliationBancaire(_MySqlDataReader.GetInt32(0), _MySqlDataReader.GetInt32(1), _MySqlDataReader.GetInt32(2), _MySqlDataReader.GetDateTime(3),
                            _MySqlDataReader.GetDecimal(4), _MySqlDataReader.GetDecimal(5));
                    macommande.Connection.Close();
                    macommande.Parameters.Clear();
                    return ret;
                }
            }

            /// <summary>
            /// Search used for lists: num and compte are prefix or word filters, date is a yyyy,
            /// yyyymm or yyyymmdd string, and idDev limits the account currency when above zero.
            /// </summary>
            public List<RENSATIX.Comptabilite.ConciliationBancaire> GetLstConciliationBancairePourRecherche(string num, string date, string compte, int idDev)
            {
                // Zero means no filter on that part; the values are set only by the date parsing
                // below.
                int year = 0;
                int month = 0;
                int day = 0;
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand macommande = maConnexion.MySqlCommande;
                    // The trailing % makes this a prefix match, so "12" matches numero 12, 120 and
                    // 1234.
                    if (!string.IsNullOrWhiteSpace(num))
                        macommande.Parameters.Add("@num", MySqlDbType.String).Value = string.Format("{0}%", num);
                    // The whole compte text is used as a prefix on the account number, and it is
                    // also split into words for the description match further down.
                    if (!string.IsNullOrWhiteSpace(compte))
                        macommande.Parameters.Add("@compte", MySqlDbType.String).Value = string.Format("{0}%", compte);
                    if (idDev > 0)
                        macommande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = idDev;

                    // Strings shorter than four characters skip date filtering; lengths 5, 7 or
                    // above 8 enter the block but fit no branch, so no date filter is added.
                    if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                    {
                        try
                        {
                            // yyyymmdd: "20230415" gives year 2023, month 4 and day 15.
                            if (date.Length == 8)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                                day = Convert.ToInt32(date.Substring(6, 2));
                            }
                            else if (date.Length == 6)
                            {
                                // yyyymm: only year and month are filled, so every day of that
                                // month matches.
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                            }
                            else if (date.Length == 4)
                                year = Convert.ToInt32(date);
                        }
                        catch (FormatException) { }
                        // A FormatException stops the parse where it failed but keeps what was set
                        // before: "2023ab" leaves year 2023 and month 0, so only the year filter
                        // applies.
                        if (year > 0)
                            macommande.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        // A parsed value of zero or below, such as "00" for the month, adds no
                        // parameter and no SQL condition.
                        if (month > 0)
                            macommande.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                        if (day > 0)
                            macommande.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                    }

                    // The base query joins each reconciliation to its bank account in comptes_gl;
                    // the account and currency filters that follow are appended to this join's ON
                    // clause, which is why they must come before the devise join.
                    macommande.CommandText = "select con.numero, con.date, c.numero, c.description, d.iso_code " +
                        "from conciliation_bancaire as con " +
                        "join comptes_gl as c on c.idcomptes_gl = con.idcompte_bancaire ";

                    if (!string.IsNullOrWhiteSpace(compte))
                    {
                        // The account matches either by number prefix or by its description
                        // containing every word typed.
                        macommande.CommandText += "and (c.numero like @compte or (1 = 1 ";
                        // "Banque Nationale" gives @desc0 = "%Banque%" and @desc1 = "%Nationale%",
                        // producing "c.numero like @compte or (1 = 1 and c.description like @desc0
                        // and c.description like @desc1 )".
                        string[] tabCompte = compte.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < tabCompte.Length; i++)
                        {
                            macommande.Parameters.Add("@desc" + i, MySqlDbType.String).Value = "%" + tabCompte[i] + "%";
                            macommande.CommandText += "and c.description like @desc" + i + " ";
                        }
                        macommande.CommandText += ")) ";
                    }
                    
                    // Filters the account's currency inside the same inner join ON clause, so
                    // reconciliations on accounts in other currencies drop out.
                    if (idDev > 0)
                        macommande.CommandText += "and c.iddevise = @idDev ";
                    macommande.CommandText += "join devise as d on d.iddevise = c.iddevise ";
                    // The where keyword is added only when at least one of the following
                    // conditions exists; "1 = 1" lets each condition start with "and".
                    if (!string.IsNullOrWhiteSpace(num) || year > 0 || month > 0 || day > 0)
                        macommande.CommandText += "where 1 = 1 ";
                    if (!string.IsNullOrWhiteSpace(num))
                        macommande.CommandText += "and con.numero like @num ";
                    // year(), month() and day() are tested one by one, so a day given with a month
                    // also matches that day in each month of the year.
                    if (year > 0)
                        macommande.CommandText += "and year(con.date) = @year ";
                    if (month > 0)
                        macommande.CommandText += "and month(con.date) = @month ";
                    if (day > 0)
                        macommande.CommandText += "and day(con.date) = @day ";
                    // Newest reconciliations first, capped at 500 rows.
                    macommande.CommandText += "order by con.date desc limit 500;";
                    macommande.Connection.Open();
                    MySqlDataReader _MySqlDataReader = macommande.ExecuteReader();
                    List<RENSATIX.Comptabilite.ConciliationBancaire> ret = new List<RENSATIX.Comptabilite.ConciliationBancaire>();
                    // The five-argument constructor receives the reconciliation numero and date,
                    // the account number and description, and the currency ISO code, in the
                    // select's column order.
                    while (_MySqlDataReader.Read())
                        ret.Add(new RENSATIX.Comptabilite.ConciliationBancaire(_MySqlDataReader.GetInt32(0), _MySqlDataReader.GetDateTime(1), _MySqlDataReader.GetString(2), _MySqlDataReader.GetString(3), _MySqlDataReader.GetString(4)));
                    macommande.Connection.Close();
                    macommande.Parameters.Clear();
                    return ret;
                }
            }

            /// <summary>
            /// Finds every reconciliation that contains a given accounting entry detail line, with
            /// the bank account description stored in Compte.
            /// </summary>
            public List<RENSATIX.Comptabilite.ConciliationBancaire> GetConciliationParDetailEcriture(int idEcritureComptableDetail)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand macommande = maConnexion.MySqlCommande;
                    macommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idEcritureComptableDetail;
                    // c.* supplies ordinals 0 to 5 for the constructor, so co.description lands at
                    // ordinal 6 only while conciliation_bancaire has six columns.
                    macommande.CommandText = "select c.*, co.description from conciliation_bancaire_detail as dtl " +
                        "join conciliation_bancaire as c on c.idconciliation_bancaire = dtl.idconciliation " +
                        "join comptes_gl as co on co.idcomptes_gl = c.idcompte_bancaire where dtl.idecriture_comptable_detail = @id;";
                    macommande.Connection.Open();
                    MySqlDataReader _MySqlDataReader = macommande.ExecuteReader();
                    List<RENSATIX.Comptabilite.ConciliationBancaire> ret = new List<RENSATIX.Comptabilite.ConciliationBancaire>();
                    while (_MySqlDataReader.Read())
                    {
                        RENSATIX.Comptabilite.ConciliationBancaire cb = new RENSATIX.Comptabilite.ConciliationBancaire(_MySqlDataReader.GetInt32(0), _MySqlDataReader.GetInt32(1), _MySqlDataReader.GetInt32(2), _MySqlDataReader.GetDateTime(3),
                            _MySqlDataReader.GetDecimal(4), _MySqlDataReader.GetDecimal(5));
                        // The description is read without a null check, so the joined comptes_gl
                        // row is expected to carry one.
                        cb.Compte = _MySqlDataReader.GetString(6);
                        ret.Add(cb);
                    }
                    macommande.Connection.Close();
                    macommande.Parameters.Clear();
                    return ret;
                }
            }

            /// <summary>
            /// Liste de tous les détails d'une conciliation: (IdEcriture, idconciliation_bancaire_detail, module, type, type inscription, date, numero, cheque, description, montant, mode paiement, debit_credit, cheque annule, idperiode, idexercice, n'est plus en circulation, iddetail conciliation)
            /// </summary>
            public List<RENSATIX.Comptabilite.ConciliationBancaire.AffConciliation> GetLstDetailParConciliation(int idConciliation, int idCompte)
            {
                // Loads every line of one reconciliation from three sources merged with UNION ALL:
                // accounting entry details, supplier payments and supplier invoices, each carrying
                // the same seventeen columns.
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand macommande = maConnexion.MySqlCommande;
                    macommande.Parameters.Add("@idCon", MySqlDbType.Int32).Value = idConciliation;
                    // The numeric codes are bound as parameters and used only by the supplier
                    // payment branch; @idCompte is used only by the invoice branch.
                    macommande.Parameters.Add("@mpCheque", MySqlDbType.Int16).Value = 1;
                    macommande.Parameters.Add("@typeCheque", MySqlDbType.Int16).Value = 2;
                    macommande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = idCompte;
                    macommande.Parameters.Add("@depotFourn", MySqlDbType.Int16).Value = 4;
                    macommande.Parameters.Add("@pmtFourn", MySqlDbType.Int16).Value = 5;
                    macommande.Parameters.Add("@refundFourn", MySqlDbType.Int16).Value = 6;
                    // Each branch must keep the same column count and order because the reader
                    // below reads ordinals 0 to 16; the literal Module column is 0 for entry
                    // details and 2 for both supplier branches, and the final order by Date sorts
                    // the merged result.
                    macommande.CommandText = "select e.idecriture_comptable, dtl_con.idecriture_comptable_detail, 0 Module, e.type, 0, e.date Date, e.numero, ifnull(ch.numero_cheque, ''), e.description, dtl_e.montant, '' MP, dtl_e.debit_credit, e.annule, e.idperiode, ex.idexercice, dtl_con.nest_plus_en_circulation, dtl_con.idconciliation_bancaire_detail from conciliation_bancaire as con " +
                            "join conciliation_bancaire_detail as dtl_con on dtl_con.idconciliation = con.idconciliation_bancaire " +
                            "join ecriture_comptable_detail as dtl_e on dtl_e.idecriture_comptable_detail = dtl_con.idecriture_comptable_detail " +
                            "join ecriture_comptable as e on e.idecriture_comptable = dtl_e.idecriture " +
                            "left join ecriture_comptable_cheque as ch on ch.idecriture_comptable = e.idecriture_comptable " +
                            "join exercice_periode as ex on ex.idexercice_periode = e.idperiode " +
                            "where con.idconciliation_bancaire = @idCon " +
                            "group by dtl_e.idecriture_comptable_detail " +

                            "union all " +
                            "select ar.idecriture, pmt.idfournisseur_paiement, 2 Module, if (mp.type = @mpCheque, @typeCheque, 0), dtl.type_inscription_aff, " +
                            "pmt.date Date, pmt.numero, ifnull(pmt.numero_cheque, ''), fourn.nom, " +
                            "if (pmt.exchange_rate is null, pmt.montant * -1, round((pmt.montant / pmt.exchange_rate),2) * -1), " +
                            "mp.nom, if (pmt.montant >= 0, 1, 0), pmt.cheque_annule, pmt.idperiode, ex.idexercice, dtl_con.nest_plus_en_circulation, dtl_con.idconciliation_bancaire_detail from conciliation_bancaire as con " +
                            "join conciliation_bancaire_detail as dtl_con on dtl_con.idconciliation = con.idconciliation_bancaire " +
                            "join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl_con.idfournisseur_paiement " +
                            "join ecriture_comptable_archive_detail as dtl on dtl.idinscription = pmt.idfournisseur_paiement " +
                            "and dtl.module_client = 6 and (dtl.type_inscription_aff = @depotFourn or dtl.type_inscription_aff = @pmtFourn or dtl.type_inscription_aff = @refundFourn) " +
                            "join ecriture_comptable_archive as ar on ar.idecriture_comptable_archive = dtl.idecriture_comptable_archive " +
                            "join fournisseur_s as fourn on fourn.idfournisseur = pmt.idfournisseur " +
                            "join mode_paiement_s as mp on mp.idmode_paiement = pmt.idmode_paiement " +
                            "join exercice_periode as ex on ex.idexercice_periode = pmt.idperiode " +
                            "where con.idconciliation_bancaire = @idCon " +
                            "group by dtl.idinscription " +

                            "union all " +
                            "select ar.idecriture, fact.idfacture, 2 Module, 0, dtl.type_inscription_aff, dtl.date Date, fact.numero, '', fourn.nom, " +
                            "dtl_con.montant, '', dtl_con.debit_credit, 0, " +
                            "fact.idperiode, ex.idexercice, dtl_con.nest_plus_en_circulation, dtl_con.idconciliation_bancaire_detail from conciliation_bancaire as con " +
                            "join conciliation_bancaire_detail as dtl_con on dtl_con.idconciliation = con.idconciliation_bancaire " +
                            "join fournisseur_s_facture as fact on fact.idfacture = dtl_con.idfournisseur_facture " +
                            "join ecriture_comptable_archive_detail as dtl on dtl.idinscription = fact.idfacture " +
                            "and dtl.idcompte_gl = @idCompte and dtl.module_client = 6 " +
                            "join ecriture_comptable_archive as ar on ar.idecriture_comptable_archive = dtl.idecriture_comptable_archive " +
                            "join fournisseur_s as fourn on fourn.idfournisseur = fact.idfournisseur " +
                            "join exercice_periode as ex on ex.idexercice_periode = fact.idperiode " +
                            "where con.idconciliation_bancaire = @idCon " +
                            "group by dtl_con.idconciliation_bancaire_detail " +
                            "order by Date;";

                    // In the payment branch the amount is negated and, when an exchange rate
                    // exists, divided by it and rounded: montant 100 with rate 1.25 gives -80.00,
                    // and with no rate gives -100; debit_credit is 1 when montant is zero or more.
                    macommande.Connection.Open();
                    MySqlDataReader _MySqlDataReader = macommande.ExecuteReader();
                    List<RENSATIX.Comptabilite.ConciliationBancaire.AffConciliation> ret = new List<RENSATIX.Comptabilite.ConciliationBancaire.AffConciliation>();
                    while (_MySqlDataReader.Read())
                    {
                        RENSATIX.Comptabilite.ConciliationBancaire.AffConciliation aff = new RENSATIX.Comptabilite.ConciliationBancaire.AffConciliation();
                        // IdEcriture comes from the archive entry in the supplier branches and can
                        // be NULL, in which case the property keeps its default.
                        if (!_MySqlDataReader.IsDBNull(0)) 
                            aff.IdEcriture = _MySqlDataReader.GetInt32(0);
                        // Column 1 holds the entry detail id, the payment id or the invoice id
                        // depending on the branch.
                        aff.IdDetail = _MySqlDataReader.GetInt32(1);
                        // The short codes from the query are cast directly to the enums, so each
                        // code a branch can produce needs a matching enum value.
                        aff.Module = (RENSATIX.Comptabilite.EcritureComptable.Module)_MySqlDataReader.GetInt16(2);
                        aff.TypeEcriture = (RENSATIX.Comptabilite.EcritureComptable.TypeEcritureComptable)_MySqlDataReader.GetInt16(3);
                        aff.TypeInscription = (RENSATIX.Comptabilite.EcritureComptable.TypeInscription)_MySqlDataReader.GetInt16(4);
                        aff.Date = _MySqlDataReader.GetDateTime(5);
                        aff.Numero = _MySqlDataReader.GetString(6);
                        // The cheque number is never NULL here: ifnull supplies an empty string in
                        // the first two branches and the third selects a literal.
                        aff.Cheque = _MySqlDataReader.GetString(7);
                        if (!_MySqlDataReader.IsDBNull(8))
                            aff.Description = _MySqlDataReader.GetString(8);
                        if (!_MySqlDataReader.IsDBNull(9)) 
                            aff.Montant = _MySqlDataReader.GetDecimal(9);
                        // The payment mode is an empty literal in the entry and invoice branches
                        // and mp.nom in the payment branch, read without a null check.
                        aff.ModePaiement = _MySqlDataReader.GetString(10);
                        aff.DebitCredit = (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)_MySqlDataReader.GetInt16(11);
                        // Convert.ToBoolean turns any nonzero code into true and zero into false;
                        // the invoice branch always yields false here.
                        aff.ChequeAnnule = Convert.ToBoolean(_MySqlDataReader.GetInt16(12));
                        aff.IdPeriode = _MySqlDataReader.GetInt32(13);
                        aff.IdExercice = _MySqlDataReader.GetInt32(14);
                        // Read per line from conciliation_bancaire_detail, so each of the three
                        // branches reports its own flag.
                        aff.NestPlusEnCirculation = Convert.ToBoolean(_MySqlDataReader.GetInt16(15));
                        // The detail row id is the last column in every branch, letting callers
                        // update or remove the exact reconciliation line.
                        aff.IdDetailConciliationBancaire = _MySqlDataReader.GetInt32(16);
                        ret.Add(aff);
                    }
                    macommande.Connection.Close();
                    macommande.Parameters.Clear();
                    return ret;
                }
            }

            #endregion
        }
    }
}
