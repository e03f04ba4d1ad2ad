/*
 * Reads accounting-entry detail lines, entry cheques, model entries and client registrations from
 * a MySQL database and turns each result row into a domain object. Each method creates its own
 * Connexion inside a using block and builds parameters and SQL text on the command exposed by
 * MySqlCommande. It then opens the connection, reads rows by column position, closes the
 * connection and returns. Lookups that expect one record return null when nothing matches, and
 * list methods return an empty list. Because the select * queries are read by ordinal, these
 * methods depend on the column order of their tables.
 */
using Dapper;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class EcritureComptable
        {
            /// <summary>
            /// Returns true when numCheque is already recorded against account idCompte in any of
            /// three places: entry cheques whose entry has a detail line on that account with
            /// debit_credit = 1, supplier payments with a GL line on that account, and client
            /// payments with a GL line on that account. Each id above zero excludes that record, so
            /// the record being edited does not count against itself. Zero or a negative id
            /// excludes nothing. For example, editing entry 42 that already carries cheque 1005
            /// finds only other uses of 1005.
            /// </summary>
            public bool NumeroChequeUtilise(int idEcritureEnCours, int idPaiementFournisseurEnCours, int idPaiementClientEnCours, int idCompte, int numCheque)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // Each optional parameter is added only when its matching exclusion clause is
                    // appended below, so each condition here must stay paired with its clause.
                    if (idEcritureEnCours > 0) cmd.Parameters.Add("@idEcriture", MySqlDbType.Int32).Value = idEcritureEnCours;
                    if (idPaiementFournisseurEnCours > 0) cmd.Parameters.Add("@idPaiement", MySqlDbType.Int32).Value = idPaiementFournisseurEnCours;
                    if (idPaiementClientEnCours > 0) cmd.Parameters.Add("@idPmtClient", MySqlDbType.Int32).Value = idPaiementClientEnCours;
                    cmd.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = idCompte;
                    cmd.Parameters.Add("@numCheque", MySqlDbType.Int32).Value = numCheque;
                    // Fixes the debit_credit value that the first branch requires on the matching
                    // entry detail line. Supplier and client payment lines are matched on account
                    // alone.
                    cmd.Parameters.Add("@credit", MySqlDbType.Int16).Value = 1;
                    cmd.CommandText = "select ch.numero_cheque from ecriture_comptable_cheque as ch " +
                        "join ecriture_comptable_detail as dtl on dtl.idecriture = ch.idecriture_comptable and dtl.idcompte = @idCompte and dtl.debit_credit = @credit where ch.numero_cheque = @numCheque ";
                    // Appended before the first "union all", so this exclusion applies only to the
                    // entry-cheque branch.
                    if (idEcritureEnCours > 0) cmd.CommandText += " and ch.idecriture_comptable <> @idEcriture ";
                    // "union all" keeps duplicate rows. That costs nothing here, because only the
                    // existence of a row is tested.
                    cmd.CommandText += "union all select pmt.numero_cheque from fournisseur_s_paiement as pmt join fournisseur_s_paiement_gl as gl on gl.idpaiement = pmt.idfournisseur_paiement and gl.idcompte = @idCompte where pmt.numero_cheque = @numCheque ";
                    if (idPaiementFournisseurEnCours > 0) cmd.CommandText += "and pmt.idfournisseur_paiement <> @idPaiement ";
                    cmd.CommandText += "union all select pmt.numero_cheque from transactions_paiement as pmt join transactions_paiement_gl as gl on gl.idpaiement = pmt.idpaiement and gl.idcompte = @idCompte where pmt.numero_cheque = @numCheque ";
                    if (idPaiementClientEnCours > 0) cmd.CommandText += "and pmt.idpaiement <> @idPmtClient";
                    cmd.CommandText += ";";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // HasRows answers without reading any row, so a match in any one of the three
                    // branches is enough to return true.
                    bool rep = reader.HasRows;
                    cmd.Connection.Close();
                    // Parameters are cleared after closing, so the command holds no parameters
                    // once the method returns.
                    cmd.Parameters.Clear();
                    return rep;
                }
            }

            /// <summary>
            /// Loads every entry detail line with no filter and no ordering. Ordinals 0 to 5 are
            /// passed in the same order that the display query lists idecriture_comptable_detail,
            /// idecriture, idcompte, montant, debit_credit and ordre. Column 4 is read as Int16 and
            /// cast to the DebitCredit enum.
            /// </summary>
            public List<RENSATIX.Comptabilite.EcritureComptable.Detail> GetLstDetail()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.CommandText = "select * from ecriture_comptable_detail;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.EcritureComptable.Detail> lst = new List<RENSATIX.Comptabilite.EcritureComptable.Detail>();
                    while (reader.Read())
                    {
                        decimal? montantEtranger;
                        montantEtranger = null;
                        // The foreign amount at ordinal 6 may be NULL. GetDecimal throws on a
                        // DBNull value, so the field is left null in that case.
                        if (reader.IsDBNull(6) == false) montantEtranger = reader.GetDecimal(6);
                        lst.Add(new RENSATIX.Comptabilite.EcritureComptable.Detail(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetInt32(2),
                            reader.GetDecimal(3),
                            (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)reader.GetInt16(4),
                            reader.GetInt32(5),
                            montantEtranger
                        ));
                    }
                    cmd.Connection.Close();
                    return lst;
                }
            }

            /// <summary>
            /// Uses the same column mapping as GetLstDetail, limited to one entry and sorted by
            /// ordre, so the lines come back in their stored sequence. An entry with no lines
            /// yields an empty list.
            /// </summary>
            public List<RENSATIX.Comptabilite.EcritureComptable.Detail> GetLstDetailParEcriture(int idEcriture)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idEcriture", MySqlDbType.Int32).Value = idEcriture;
                    cmd.CommandText = "select * from ecriture_comptable_detail where idecriture = @idEcriture order by ordre;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.EcritureComptable.Detail> lst = new List<RENSATIX.Comptabilite.EcritureComptable.Detail>();
                    while (reader.Read())
                    {
                        decimal? montantEtranger;
                        montantEtranger = null;
                        if (reader.IsDBNull(6) == false) montantEtranger = reader.GetDecimal(6);
                        lst.Add(new RENSATIX.Comptabilite.EcritureComptable.Detail(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetInt32(2),
                            reader.GetDecimal(3),
                            (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)reader.GetInt16(4),
                            reader.GetInt32(5),
                            montantEtranger
                        ));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Builds the display form of an entry's lines. It joins the entry header and the GL
            /// account so that each line also carries a computed foreign amount, the account number
            /// and the account description. Every line is tagged TypeLigne.detail.
            /// </summary>
            public List<RENSATIX.Comptabilite.EcritureComptable.Detail> GetLstDetailParEcriturePourAffichage(int idEcriture)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idEcriture", MySqlDbType.Int32).Value = idEcriture;
                    // Column 6 resolves in three steps. First, a non-null, non-zero
                    // montant_etranger is used as its absolute value. Otherwise, when the entry
                    // has an exchange_rate, it is abs(montant) × exchange_rate cast to
                    // decimal(10,2). Otherwise it is 0. Example: montant -150.00 with no foreign
                    // amount and a rate of 1.3 gives 195.00. The inner join on comptes_gl leaves
                    // out any line whose account is missing from that table.
                    cmd.CommandText = "select dtl.idecriture_comptable_detail, dtl.idecriture, dtl.idcompte, dtl.montant, dtl.debit_credit, dtl.ordre, if (dtl.montant_etranger is not null and dtl.montant_etranger <> 0, abs(dtl.montant_etranger), if (/*c.iddevise <> e.iddevise and*/ e.exchange_rate is not null, cast(abs(dtl.montant) * e.exchange_rate as decimal(10, 2)), 0)), c.numero, c.description from ecriture_comptable as e join ecriture_comptable_detail as dtl on dtl.idecriture = e.idecriture_comptable join comptes_gl as c on c.idcomptes_gl = dtl.idcompte where e.idecriture_comptable = @idEcriture order by dtl.ordre;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.EcritureComptable.Detail> lst = new List<RENSATIX.Comptabilite.EcritureComptable.Detail>();
                    while (reader.Read())
                    {
                        // Ordinal 6 is read without a null check, because the SQL if() expression
                        // always produces a number.
                        lst.Add(new RENSATIX.Comptabilite.EcritureComptable.Detail(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetInt32(2),
                            reader.GetDecimal(3),
                            (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)reader.GetInt16(4),
                            reader.GetInt32(5),
                            reader.GetDecimal(6),
                            reader.GetString(7),
                            reader.GetString(8),
                            RENSATIX.Comptabilite.EcritureComptable.Detail.TypeLigne.detail
                        ));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Returns the cheque attached to an entry, or null when the entry has none.
            /// </summary>
            public RENSATIX.Comptabilite.EcritureComptable.Cheque GetChequeParEcriture(int idEcriture)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idEcri", MySqlDbType.Int32).Value = idEcriture;
                    cmd.CommandText = "select * from ecriture_comptable_cheque where idecriture_comptable = @idEcri;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.EcritureComptable.Cheque cque = null;
                    // Uses if rather than while, so only the first row is used if several cheque
                    // rows share the entry id.
                    if (reader.Read())
                    {
                        // Ordinals 3 to 6 and 9 to 11 may be NULL and are turned into null
                        // strings. Ordinals 0, 1, 2, 7 and 8 are read directly as integers.
                        string pourVous = null;
                        if (reader.IsDBNull(3) == false) pourVous = reader.GetString(3);
                        string anglais1 = null;
                        if (reader.IsDBNull(4) == false) anglais1 = reader.GetString(4);
                        string anglais2 = null;
                        if (reader.IsDBNull(5) == false) anglais2 = reader.GetString(5);
                        string piedCheque = null;
                        if (reader.IsDBNull(6) == false) piedCheque = reader.GetString(6);
                        string au = null;
                        if (reader.IsDBNull(9) == false) au = reader.GetString(9);
                        string ouLAuPorteurs = null;
                        if (reader.IsDBNull(10) == false) ouLAuPorteurs = reader.GetString(10);
                        string endos = null;
                        if (reader.IsDBNull(11) == false) endos = reader.GetString(11);
                        cque = new RENSATIX.Comptabilite.EcritureComptable.Cheque(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetInt32(2),
                            pourVous,
                            anglais1,
                            anglais2,
                            piedCheque,
                            reader.GetInt32(7),
                            reader.GetInt32(8),
                            au,
                            ouLAuPorteurs,
                            endos
                        );
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return cque;
                }
            }
            /// <summary>
            /// Searches only entries that have a row in ecriture_modele, so ordinary entries never
            /// appear. Each argument is an optional filter: a blank string or a type below zero
            /// leaves that filter out. Results are sorted by descending entry number and capped at
            /// 500 rows.
            /// </summary>
            public List<RENSATIX.Comptabilite.EcritureComptable> GetLstModelePourRecherche(string numero, string description, string devise, int type)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // Entry number is a prefix match. For example, "12" becomes "12%" and matches
                    // 12, 120 or 1234.
                    if (string.IsNullOrWhiteSpace(numero) == false) cmd.Parameters.Add("@num", MySqlDbType.String).Value = string.Format("{0}%", numero);
                    if (string.IsNullOrWhiteSpace(devise) == false) cmd.Parameters.Add("@dev", MySqlDbType.String).Value = string.Format("%{0}%", devise);
                    // Any type of -1 or below means all types.
                    if (type > -1) cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = type;
                    // The left join with ifnull returns an empty string, not NULL, for models
                    // without a cheque.
                    cmd.CommandText = "select e.idecriture_comptable, e.numero, e.date, e.description, ifnull(ch.numero_cheque, ''), d.iso_code, e.type, e.annule " +
                        "from ecriture_comptable as e join ecriture_modele as m on m.idecriture_comptable = e.idecriture_comptable " +
                        "join devise as d on d.iddevise = e.iddevise ";
                    // This condition is appended to the ON clause of the inner join on devise.
                    // Models whose currency fails it are therefore dropped, just as a WHERE
                    // condition would drop them. It must be appended before the left join text so
                    // that it attaches to the devise join.
                    if (string.IsNullOrWhiteSpace(devise) == false) cmd.CommandText += "and (d.iso_code like @dev or d.symbol like @dev or d.description_fr like @dev or d.description_an like @dev) ";
                    cmd.CommandText += "left join ecriture_comptable_cheque as ch on ch.idecriture_comptable = e.idecriture_comptable ";
                    // "where 1 = 1" lets every optional filter below begin with "and", whichever
                    // filters are present.
                    cmd.CommandText += "where 1 = 1 ";
                    if (string.IsNullOrWhiteSpace(numero) == false) cmd.CommandText += "and e.numero like @num ";
                    if (type > -1) cmd.CommandText += "and e.type = @type ";
                    if (string.IsNullOrWhiteSpace(description) == false)
                    {
                        // Splits on the space character only and drops empty pieces. Each
                        // remaining word must appear somewhere in the description, in any order.
                        // For example, "loyer  mars" produces @desc0 = '%loyer%' and @desc1 =
                        // '%mars%', both required.
                        var recherche = description.Split(new string[1] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int noMot = 0;
                        foreach (string item in recherche)
                        {
                            // The word counter keeps each parameter name unique. Apostrophes are
                            // removed from each word before it is wrapped in %…% wildcards.
                            cmd.Parameters.Add("@desc" + noMot, MySqlDbType.String).Value = "%" + item.Replace("'", "") + "%";
                            cmd.CommandText += "and e.description like @desc" + noMot + " ";
                            noMot++;
                        }
                    }
                    // The limit is applied after sorting, so the 500 highest entry numbers that
                    // match are returned.
                    cmd.CommandText += "order by e.numero desc limit 500;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.EcritureComptable> lst = new List<RENSATIX.Comptabilite.EcritureComptable>();
                    while (reader.Read())
                    {
                        string descriptionModele = null;
                        if (reader.IsDBNull(3) == false) descriptionModele = reader.GetString(3);
                        string numeroCQue = null;
                        if (reader.IsDBNull(4) == false) numeroCQue = reader.GetString(4);
                        // Ordinal 7 is read as Int16 and converted to a bool, where any non-zero
                        // value means true. Ordinal 6 is cast to TypeEcritureComptable.
                        lst.Add(new RENSATIX.Comptabilite.EcritureComptable(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetDateTime(2),
                            descriptionModele,
                            numeroCQue,
                            0,
                            reader.GetString(5),
                            (RENSATIX.Comptabilite.EcritureComptable.TypeEcritureComptable)reader.GetInt16(6),
                            Convert.ToBoolean(reader.GetInt16(7))
                        ));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
        }

        public partial class InscriptionClient
        {
            public InscriptionClient() { }

            /// <summary>
            /// Retourne une inscription selon l'id donné
            /// </summary>
            /// <param name="idIns">id de l'inscription</param>
            public Comptabilite.Client.InscriptionClient GetInscriptionParId(int idIns)
            {
                // Returns the registration with that primary key, or null when none exists.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idIns;
                    cmd.CommandText = "select * from inscription_client where idinscription_client = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Client.InscriptionClient ins = null;
                    if (reader.Read())
                    {
                        // Only ordinals 3, 5, 9 and 12 are checked for NULL. Every other ordinal
                        // is read directly, so a NULL there would make the Get call throw.
                        // Ordinals 10, 11 and 14 become bools, where non-zero means true. Ordinal
                        // 13 is cast to the Type enum, and an enum cast does not check its range.
                        int? idCont;
                        idCont = null;
                        if (reader.IsDBNull(3) == false) idCont = reader.GetInt32(3);
                        int? deposantAssocie;
                        deposantAssocie = null;
                        if (reader.IsDBNull(5) == false) deposantAssocie = reader.GetInt32(5);
                        string nomDeposant;
                        nomDeposant = null;
                        if (reader.IsDBNull(9) == false) nomDeposant = reader.GetString(9);
                        decimal? rsDesc;
                        rsDesc = null;
                        if (reader.IsDBNull(12) == false) rsDesc = reader.GetDecimal(12);
                        ins = new RENSATIX.Comptabilite.Client.InscriptionClient(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetInt32(2),
                            idCont,
                            reader.GetInt32(4),
                            deposantAssocie,
                            reader.GetInt32(6),
                            reader.GetInt32(7),
                            reader.GetDateTime(8),
                            nomDeposant,
                            System.Convert.ToBoolean(reader.GetInt16(10)),
                            System.Convert.ToBoolean(reader.GetInt16(11)),
                            rsDesc,
                            (RENSATIX.Comptabilite.Client.InscriptionClient.Type)reader.GetInt16(13),
                            Convert.ToBoolean(reader.GetInt16(14)),
                            reader.GetInt32(15)
                        );
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ins;
                }
            }

            /// <summary>
            /// Retourne une inscription selon le numéro unique donné
            /// </summary>
            /// <param name="num">Numéro unique de l'inscription</param>
            public Comptabilite.Client.InscriptionClient GetInscriptionParNumero(int num)
            {
                // Uses the same row mapping as GetInscriptionParId, keyed on numero. The query has
                // no ORDER BY, so if more than one row shares the number, whichever row the server
                // returns first is used.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = num;
                    cmd.CommandText = "select * from inscription_client where numero = @num;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Client.InscriptionClient ins = null;
                    if (reader.Read())
                    {
                        // Uses the same nullable handling as in GetInscriptionParId: ordinals 3,
                        // 5, 9 and 12 may be NULL.
                        int? idCont;
                        idCont = null;
                        if (reader.IsDBNull(3) == false) idCont = reader.GetInt32(3);
                        int? deposantAssocie;
                        deposantAssocie = null;
                        if (reader.IsDBNull(5) == false) deposantAssocie = reader.GetInt32(5);
                        string nomDeposant;
                        nomDeposant = null;
                        if (reader.IsDBNull(9) == false) nomDeposant = reader.GetString(9);
                        decimal? rsDesc;
                        rsDesc = null;
                        if (reader.IsDBNull(12) == false) rsDesc = reader.GetDecimal(12);
                        ins = new RENSATIX.Comptabilite.Client.InscriptionClient(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetInt32(2),
                            idCont,
                            reader.GetInt32(4),
                            deposantAssocie,
                            reader.GetInt32(6),
                            reader.GetInt32(7),
                            reader.GetDateTime(8),
                            nomDeposant,
                            System.Convert.ToBoolean(reader.GetInt16(10)),
                            System.Convert.ToBoolean(reader.GetInt16(11)),
                            rsDesc,
                            (RENSATIX.Comptabilite.Client.InscriptionClient.Type)reader.GetInt16(13),
                            Convert.ToBoolean(reader.GetInt16(14)),
                            reader.GetInt32(15)
                        );
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ins;
                }
            }

            /// <summary>
            /// Retourne une inscription selon la facture donnée
            /// </summary>
            /// <param name="idFacture">id de la facture</param>
            public Comptabilite.Client.InscriptionClient GetInscriptionParIdFacture(int idFacture, string database = null, string address = null)
            {
                // Unlike the other methods here, this one passes the optional database and address
                // to Connexion together with true.
                using (Connexion connexion = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                    // Looks the registration up by its invoice id. Only the first matching row is
                    // mapped, and null is returned when the invoice has no registration.
                    cmd.CommandText = "select * from inscription_client where idfacture = @idFact;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Client.InscriptionClient ins = null;
                    if (reader.Read())
                    {
                        // Uses the same nullable handling as in GetInscriptionParId: ordinals 3,
                        // 5, 9 and 12 may be NULL.
                        int? idCont;
                        idCont = null;
                        if (reader.IsDBNull(3) == false) idCont = reader.GetInt32(3);
                        int? deposantAssocie;
                        deposantAssocie = null;
                        if (reader.IsDBNull(5) == false) deposantAssocie = reader.GetInt32(5);
                        string nomDeposant;
                        nomDeposant = null;
                        if (reader.IsDBNull(9) == false) nomDeposant = reader.GetString(9);
                        decimal? rsDesc;
                        rsDesc = null;
                        if (reader.IsDBNull(12) == false) rsDesc = reader.GetDecimal(12);
                        ins = new RENSATIX.Comptabilite.Client.InscriptionClient(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetInt32(2),
                            idCont,
                            reader.GetInt32(4),
                            deposantAssocie,
                            reader.GetInt32(6),
                            reader.GetInt32(7),
                            reader.GetDateTime(8),
                            nomDeposant,
                            System.Convert.ToBoolean(reader.GetInt16(10)),
                            System.Convert.ToBoolean(reader.GetInt16(11)),
                            rsDesc,
                            (RENSATIX.Comptabilite.Client.InscriptionClient.Type)reader.GetInt16(13),
                            System.Convert.ToBoolean(reader.GetInt16(14)),
                            reader.GetInt32(15)
                        );
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ins;
                }
            }

            /// <summary>
            /// Récupère la première inscription
            /// </summary>
            public Comptabilite.Client.InscriptionClient GetPremiereInscription()
            {
                // Sorting by numero ascending with limit 1 picks the registration with the lowest
                // number. An empty table returns null.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.CommandText = "select * from inscription_client order by numero limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Client.InscriptionClient ins = null;
                    if (reader.Read())
                    {
                        // Uses the same nullable handling as in GetInscriptionParId: ordinals 3,
                        // 5, 9 and 12 may be NULL.
                        int? idCont;
                        idCont = null;
                        if (reader.IsDBNull(3) == false) idCont = reader.GetInt32(3);
                        int? deposantAssocie;
                        deposantAssocie = null;
                        if (reader.IsDBNull(5) == false) deposantAssocie = reader.GetInt32(5);
                        string nomDeposant;
                        nomDeposant = null;
                        if (reader.IsDBNull(9) == false) nomDeposant = reader.GetString(9);
                        decimal? rsDesc;
                        rsDesc = null;
                        if (reader.IsDBNull(12) == false) rsDesc = reader.GetDecimal(12);
                        ins = new RENSATIX.Comptabilite.Client.InscriptionClient(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetInt32(2),
                            idCont,
                            reader.GetInt32(4),
                            deposantAssocie,
                            reader.GetInt32(6),
                            reader.GetInt32(7),
                            reader.GetDateTime(8),
                            nomDeposant,
                            System.Convert.ToBoolean(reader.GetInt16(10)),
                            System.Convert.ToBoolean(reader.GetInt16(11)),
                            rsDesc,
                            (RENSATIX.Comptabilite.Client.InscriptionClient.Type)reader.GetInt16(13),
                            Convert.ToBoolean(reader.GetInt16(14)),
                            reader.GetInt32(15)
                        );
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ins;
                }
            }

            /// <summary>
            /// Récupère la dernière inscription
            /// </summary>
            public Comptabilite.Client.InscriptionClient GetDerniereInscription()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // Sorting descending picks the registration with the highest number. An empty
                    // table returns null.
                    cmd.CommandText = "select * from inscription_client order by numero desc limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    RENSATIX.Comptabilite.Client.InscriptionClient ins = null;
                    if (reader.Read())
                    {
                        // Uses the same nullable handling as in GetInscriptionParId: ordinals 3,
                        // 5, 9 and 12 may be NULL.
                        int? idCont;
                        idCont = null;
                        if (reader.IsDBNull(3) == false) idCont = reader.GetInt32(3);
                        int? deposantAssocie;
                        deposantAssocie = null;
                        if (reader.IsDBNull(5) == false) deposantAssocie = reader.GetInt32(5);
                        string nomDeposant;
                        nomDeposant = null;
                        if (reader.IsDBNull(9) == false) nomDeposant = reader.GetString(9);
                        decimal? rsDesc;
                        rsDesc = null;
                        if (reader.IsDBNull(12) == false) rsDesc = reader.GetDecimal(12);
                        ins = new RENSATIX.Comptabilite.Client.InscriptionClient(
                            reader.GetInt32(0),
                            reader.GetInt32(1),
                            reader.GetInt32(2),
                            idCont,
                            reader.GetInt32(4),
                            deposantAssocie,
                            reader.GetInt32(6),
                            reader.GetInt32(7),
                            reader.GetDateTime(8),
                            nomDeposant,
                            System.Convert.ToBoolean(reader.GetInt16(10)),
                            System.Convert.ToBoolean(reader.GetInt16(11)),
                            rsDesc,
                            (RENSATIX.Comptabilite.Client.InscriptionClient.Type)reader.GetInt16(13),
                            Convert.ToBoolean(reader.GetInt16(14)),
                            reader.GetInt32(15)
                        );
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return ins;
                }
            }
        }
    }
}
