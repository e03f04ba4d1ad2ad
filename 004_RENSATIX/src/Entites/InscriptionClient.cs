/*
 * Reads client ledger entries and their detail lines from a MySQL database and turns each result
 * row into Comptabilite.Client.InscriptionClient or InscriptionClient.Detail objects. Every method
 * follows the same pattern: it opens a Connexion in a using block, takes its MySqlCommand, adds
 * typed parameters, sets the SQL, reads rows by column position, then closes the connection and
 * clears the parameters. Single-row lookups return null when no row matches, and list lookups
 * return an empty list. Two methods build their SQL step by step from optional criteria. The
 * payment lookup also works out a holdback amount in memory, using tax groups fetched through the
 * Singleton database access.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class InscriptionClient
        {
            #region PK

            /// <summary>
            /// Finds the entry whose numero comes just before inscriptionEnCours by sorting numero
            /// downward and keeping the first row below it. With existing numbers 101, 104 and 107,
            /// passing 105 returns 104, and passing 101 returns null. The input does not have to be
            /// an existing numero.
            /// </summary>
            public Comptabilite.Client.InscriptionClient GetPrecedenteInscription(int inscriptionEnCours)
            {
                // The using block disposes the Connexion on every exit path, including when the
                // reader throws.
                using (Connexion cnn = new Connexion(readUncommited: true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // The value is passed as a typed Int32 parameter and is never concatenated
                    // into the SQL text.
                    cmd.Parameters.Add("@encours", MySqlDbType.Int32).Value = inscriptionEnCours;

                    // select * ties the ordinal reads below to the physical column order of
                    // inscription_client: columns 0 to 15 must stay in this order for the mapping
                    // to hold.
                    cmd.CommandText = "select * from inscription_client where numero < @encours order by numero desc limit 1;";

                    cmd.Connection.Open();

                    // The reader is read while the connection is open, so the close further down
                    // has to come after the last read.
                    MySqlDataReader leDR = cmd.ExecuteReader();

                    // Stays null when no earlier numero exists, and the method returns that null
                    // to the caller.
                    Comptabilite.Client.InscriptionClient lInsCln = null;

                    if (leDR.Read())
                    {
                        // Columns 3, 5, 9 and 12 are the nullable ones. Each is tested with
                        // IsDBNull first, because GetInt32, GetString or GetDecimal would throw on
                        // a database NULL.
                        int? idFacture = null;
                        if (!leDR.IsDBNull(3))
                            idFacture = leDR.GetInt32(3);
                        int? idFactAssocie = null;
                        if (!leDR.IsDBNull(5))
                            idFactAssocie = leDR.GetInt32(5);
                        string description = null;
                        if (!leDR.IsDBNull(9))
                            description = leDR.GetString(9);
                        decimal? montant = null;
                        if (!leDR.IsDBNull(12))
                            montant = leDR.GetDecimal(12);

                        // The flag columns 10, 11 and 14 are read as Int16 and turned into bool
                        // with Convert.ToBoolean, so 0 becomes false and any other value becomes
                        // true. Column 13 is cast straight to the Type enum, so an unknown stored
                        // number still produces an enum value that has no name.
                        lInsCln = new Comptabilite.Client.InscriptionClient   (
                                                                                leDR.GetInt32(0),                        //idinscription_client
                                                                                leDR.GetInt32(1),                                      //idclient
                                                                                leDR.GetInt32(2),                                      //idcollaboratrice
                                                                                idFacture,                                                  //idfacture
                                                                                leDR.GetInt32(4),                                  //idsuccursale
                                                                                idFactAssocie,                            //idsuccursale_a:
                                                                                leDR.GetInt32(6),                                 //idrecevable
                                                                                leDR.GetInt32(7),                                      //numero
                                                                                leDR.GetDateTime(8),                                     //date
                                                                                description,                                       //description
                                                                                Convert.ToBoolean(leDR.GetInt16(10)),     //grand_livre
                                                                                Convert.ToBoolean(leDR.GetInt16(11)),     //annule
                                                                                montant,                                                //montant
                                                                                (Comptabilite.Client.InscriptionClient.Type)leDR.GetInt16(13), //type
                                                                                Convert.ToBoolean(leDR.GetInt16(14)),       //rapproche
                                                                                leDR.GetInt32(15)                                   //idEcriture
                                                                               );
                    }

                    // The connection is closed explicitly before the using block ends. The
                    // parameters are then cleared so that the command obtained from Connexion no
                    // longer holds @encours.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lInsCln;
                }
            }

            /// <summary>
            /// Mirror of GetPrecedenteInscription: it returns the first entry whose numero is
            /// strictly greater than inscriptionEnCours, taken in ascending order. With numbers
            /// 101, 104 and 107, passing 104 returns 107, and passing 107 or more returns null.
            /// </summary>
            public Comptabilite.Client.InscriptionClient GetSuivanteInscription(int inscriptionEnCours)
            {
                using (Connexion cnn = new Connexion(readUncommited: true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@encours", MySqlDbType.Int32).Value = inscriptionEnCours;

                    // There is no desc here, so limit 1 keeps the smallest numero that is still
                    // above the current one.
                    cmd.CommandText = "select * from inscription_client where numero > @encours order by numero limit 1;";

                    cmd.Connection.Open();

                    MySqlDataReader leDR = cmd.ExecuteReader();

                    // Stays null when inscriptionEnCours is already at or past the highest numero.
                    Comptabilite.Client.InscriptionClient lInsCln = null;

                    if (leDR.Read())
                    {
                        // The same null guards as the previous-entry lookup, on the same four
                        // nullable columns.
                        int? idFacture = null;
                        if (!leDR.IsDBNull(3))
                            idFacture = leDR.GetInt32(3);
                        int? idFactAssocie = null;
                        if (!leDR.IsDBNull(5))
                            idFactAssocie = leDR.GetInt32(5);
                        string description = null;
                        if (!leDR.IsDBNull(9))
                            description = leDR.GetString(9);
                        decimal? montant = null;
                        if (!leDR.IsDBNull(12))
                            montant = leDR.GetDecimal(12);

                        // The column-to-argument mapping is identical to GetPrecedenteInscription,
                        // so a change to the table layout has to be made in both places, and in
                        // GetLstInscriptionParIdFacture as well.
                        lInsCln = new Comptabilite.Client.InscriptionClient   (
                                                                                leDR.GetInt32(0),                        //idinscription_client
                                                                                leDR.GetInt32(1),                                      //idclient
                                                                                leDR.GetInt32(2),                                      //idcollaboratrice
                                                                                idFacture,                                                  //idfacture
                                                                                leDR.GetInt32(4),                                  //idsuccursale
                                                                                idFactAssocie,                               //idsuccursale_a:
                                                                                leDR.GetInt32(6),                                 //idrecevable
                                                                                leDR.GetInt32(7),                                      //numero
                                                                                leDR.GetDateTime(8),                                     //date
                                                                                description,                                       //description
                                                                                Convert.ToBoolean(leDR.GetInt16(10)),     //grand_livre
                                                                                Convert.ToBoolean(leDR.GetInt16(11)),     //annule
                                                                                montant,                                                //montant
                                                                                (Comptabilite.Client.InscriptionClient.Type)leDR.GetInt16(13), //type
                                                                                Convert.ToBoolean(leDR.GetInt16(14)),       //rapproche
                                                                                leDR.GetInt32(15)                                   //idEcriture
                                                                               );
                    }

                    // Close and parameter cleanup happen in the same order as in the other
                    // readers.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lInsCln;
                }
            }

            /// <summary>
            /// Returns every entry linked to the given invoice id, in whatever order the database
            /// produces, since the SQL has no order by. An id with no match gives an empty list,
            /// never null.
            /// </summary>
            public List<Comptabilite.Client.InscriptionClient> GetLstInscriptionParIdFacture(int idFacture)
            {
                using (Connexion cnn = new Connexion(readUncommited: true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;

                    // This is plain equality on idfacture, so entries whose idfacture is NULL can
                    // never be returned here.
                    cmd.CommandText = "select * from inscription_client where idfacture = @idFact;";

                    cmd.Connection.Open();

                    MySqlDataReader leDR = cmd.ExecuteReader();

                    // The list is created before the loop, so a result with no rows still returns
                    // an empty list.
                    List<Comptabilite.Client.InscriptionClient> lst = new List<Comptabilite.Client.InscriptionClient>();

                    while (leDR.Read())
                    {
                        // The local variable names differ from the other readers, but column 3
                        // still goes into the idfacture argument and column 5 into the following
                        // nullable argument, exactly as in GetPrecedenteInscription.
                        int? idFactAssociee = null;
                        if (!leDR.IsDBNull(3))
                            idFactAssociee = leDR.GetInt32(3);
                        int? idFactSuccAss = null;
                        if (!leDR.IsDBNull(5))
                            idFactSuccAss = leDR.GetInt32(5);
                        string description = null;
                        if (!leDR.IsDBNull(9))
                            description = leDR.GetString(9);
                        decimal? montant = null;
                        if (!leDR.IsDBNull(12))
                            montant = leDR.GetDecimal(12);


                        // One InscriptionClient is built per row, using the same 16-argument
                        // constructor and ordinal layout as the single-row lookups.
                        lst.Add   (
                                   new Comptabilite.Client.InscriptionClient    (
                                                                                    leDR.GetInt32(0),                        //idinscription_client
                                                                                    leDR.GetInt32(1),                                      //idclient
                                                                                    leDR.GetInt32(2),                                      //idcollaboratrice
                                                                                    idFactAssociee,         //idfacture
                                                                                    leDR.GetInt32(4),                                  //idsuccursale
                                                                                    idFactSuccAss,                               //idsuccursale_a:
                                                                                    leDR.GetInt32(6),                                 //idrecevable
                                                                                    leDR.GetInt32(7),                                      //numero
                                                                                    leDR.GetDateTime(8),                                     //date
                                                                                    description,                                       //description
                                                                                    Convert.ToBoolean(leDR.GetInt16(10)),     //grand_livre
                                                                                    Convert.ToBoolean(leDR.GetInt16(11)),     //annule
                                                                                    montant,                                           //montant
                                                                                    (Comptabilite.Client.InscriptionClient.Type)leDR.GetInt16(13), //type
                                                                                    Convert.ToBoolean(leDR.GetInt16(14)),       //rapproche
                                                                                    leDR.GetInt32(15)                                   //idEcriture
                                                                                     )
                                  );
                    }

                    // Runs after the loop has drained the reader, and then releases the parameter.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            /// Searches entries from several optional criteria and returns at most 500 summary
            /// rows, newest first. An empty or whitespace string leaves a text criterion out.
            /// idRecevable 0 or less means any receivable account, and type -1 or less means any
            /// type. The date text is read as digits in the form yyyy, yyyymm or yyyymmdd.
            /// </summary>
            public List<Comptabilite.Client.InscriptionClient> GetLstInscriptionPourRecherche(string client, string numero, string date, string description, string facture, int idRecevable, int type)
            {
                // These hold the parsed date parts. A part left at 0 means no filter on it, and
                // the later SQL clauses test these same variables.
                int year = 0;
                int month = 0;
                int day = 0;

                using (Connexion cnn = new Connexion(readUncommited: true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // The client, numero and invoice criteria get a trailing % only, so they match
                    // values that start with the typed text. For example, numero "12" matches 12,
                    // 120 and 1234.
                    if (!String.IsNullOrWhiteSpace(client))
                        cmd.Parameters.Add("@numClient", MySqlDbType.String).Value = String.Format("{0}%", client);
                    if (!String.IsNullOrWhiteSpace(numero))
                        cmd.Parameters.Add("@num", MySqlDbType.String).Value = String.Format("{0}%", numero);
                    if (!String.IsNullOrWhiteSpace(facture))
                        cmd.Parameters.Add("@fact", MySqlDbType.String).Value = String.Format("{0}%", facture);
                    // The @idRec and @type parameters are added only when their SQL clauses will
                    // be added further down. This condition must stay identical to the one used
                    // when the SQL text is built.
                    if (idRecevable > 0)
                        cmd.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRecevable;
                    if (type > -1)
                        cmd.Parameters.Add("@type", MySqlDbType.Int32).Value = type;

                    // Date text shorter than four characters is ignored altogether.
                    if (!String.IsNullOrWhiteSpace(date))
                    {
                        if (date.Length >= 4)
                        {
                            try
                            {
                                // Eight characters split as 4+2+2 into year, month and day, and
                                // six split as 4+2 into year and month. Lengths 5, 7 and 9 or more
                                // match no branch, so no date filter applies.
                                if (date.Length == 8)
                                {
                                    // The parts are assigned one by one, so a FormatException on a
                                    // later part keeps the parts already parsed. For example,
                                    // "nnnnxx" with a numeric year and letters in place of the
                                    // month still filters on the year alone.
                                    year = Convert.ToInt32(date.Substring(0, 4));
                                    month = Convert.ToInt32(date.Substring(4, 2));
                                    day = Convert.ToInt32(date.Substring(6, 2));
                                }
                                else if (date.Length == 6)
                                {
                                    year = Convert.ToInt32(date.Substring(0, 4));
                                    month = Convert.ToInt32(date.Substring(4, 2));
                                }
                                else if (date.Length == 4)
                                    year = Convert.ToInt32(date);
                            }
                            catch (FormatException) {; }
                            // Only parts greater than zero become parameters. After a failed parse
                            // of the year, nothing in the date criterion applies.
                            if (year > 0)
                                cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                            if (month > 0)
                                cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                            if (day > 0)
                                cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                        }
                    }

                    // The base query ends inside the ON clause of the client_s join, so the client
                    // text added next extends that join condition instead of starting a WHERE.
                    // Because the join is an inner join, this still removes entries whose client
                    // does not match.
                    cmd.CommandText = "select c.idinscription_client, if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, ''))), c.numero, c.date, ifnull(c.description, ''), ifnull(f.numero, ''), r.description, c.type from inscription_client as c join client_s as cli on cli.idclient = c.idclient ";

                    if (!String.IsNullOrWhiteSpace(client))
                    {
                        // The client criterion matches either the start of the client numero or
                        // every word of the text. Each word has to appear in the last name or the
                        // first name, and the (1 = 1 prefix lets each word's clause begin with
                        // and.
                        cmd.CommandText += @"and (cli.numero like @numClient or (1 = 1 ";
                        // For the input "ab cd", the words "ab" and "cd" become @cli0 = %ab% and
                        // @cli1 = %cd%. The result is: cli.numero like 'ab cd%' or (1 = 1 and (nom
                        // or prenom like %ab%) and (nom or prenom like %cd%)).
                        string[] lstClient = client.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int noClient = 0;
                        foreach (string item in lstClient)
                        {
                            // The running counter gives each word its own parameter name, so
                            // repeated words do not collide.
                            string nomParam = "@cli" + noClient++;
                            cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + item + "%";
                            cmd.CommandText += @"and (cli.nom like " + nomParam + " or cli.prenom like " + nomParam + ") ";
                        }
                        // Closes both the (1 = 1 group and the outer or group opened above.
                        // Without this, the SQL would have unbalanced parentheses.
                        cmd.CommandText += @")) ";
                    }

                    // With an invoice criterion, the invoice join is an inner join filtered on the
                    // invoice number, so entries without a matching invoice drop out. Without the
                    // criterion, a left join keeps them and the select shows an empty string
                    // through ifnull(f.numero, ''). Both branches end with where 1 = 1 so that
                    // every later filter can start with and.
                    if (!String.IsNullOrWhiteSpace(facture))
                        cmd.CommandText += "join transactions_facture as f on f.idtransactions_facture = c.idfacture and f.numero like @fact join recevable as r on r.idrecevable = c.idrecevable where 1 = 1 ";
                    else
                        cmd.CommandText += "left join transactions_facture as f on f.idtransactions_facture = c.idfacture join recevable as r on r.idrecevable = c.idrecevable where 1 = 1 ";

                    if (!String.IsNullOrWhiteSpace(numero))
                        cmd.CommandText += "and c.numero like @num ";
                    if (idRecevable > 0)
                        cmd.CommandText += "and c.idrecevable = @idRec ";
                    if (type > -1)
                        cmd.CommandText += "and c.type = @type ";

                    // Year, month and day are compared separately through year(), month() and
                    // day() on c.date. A criterion with year and month therefore matches every day
                    // of that month.
                    if (year > 0)
                        cmd.CommandText += "and year(c.date) = @year ";
                    if (month > 0)
                        cmd.CommandText += "and month(c.date) = @month ";
                    if (day > 0)
                        cmd.CommandText += "and day(c.date) = @day ";

                    // The description is split on spaces, and each word must appear somewhere in
                    // c.description, in any order. For "abc de", both %abc% and %de% must match.
                    if (!String.IsNullOrWhiteSpace(description))
                    {
                        string[] lstDesc = description.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int noDesc = 0;
                        foreach (string item in lstDesc)
                        {
                            string nomParam = "@desc" + noDesc++;
                            cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = "%" + item + "%";
                            cmd.CommandText += @"and c.description like " + nomParam + " ";
                        }
                    }

                    // Sorts by date and then numero, newest first, and caps the result at 500
                    // rows, so larger matches are cut off at the oldest rows.
                    cmd.CommandText += "order by c.date desc, c.numero desc limit 500;";

                    cmd.Connection.Open();

                    // The SQL text and parameters are complete at this point. Any placeholder in
                    // the text without a matching parameter, or the reverse, would surface here.
                    MySqlDataReader leDR = cmd.ExecuteReader();

                    List<Comptabilite.Client.InscriptionClient> lst = new List<Comptabilite.Client.InscriptionClient>();

                    while (leDR.Read())
                    {
                        // This uses the 8-argument summary constructor. The client name in column
                        // 1 is the name alone when type_client is 1, and otherwise the first name,
                        // a space and the name. Columns 4 and 5 are already wrapped in ifnull, so
                        // GetString receives '' in place of NULL.
                        lst.Add   (
                                   new Comptabilite.Client.InscriptionClient    (
                                                                                    leDR.GetInt32(0),                        //idinscription_client
                                                                                    leDR.GetString(1),                              //client
                                                                                    leDR.GetInt32(2),                                      //numero
                                                                                    leDR.GetDateTime(3),                                     //date
                                                                                    leDR.GetString(4),                                 //description
                                                                                    leDR.GetString(5),                                 //Facture
                                                                                    leDR.GetString(6),                              //recevable
                                                                                    (Comptabilite.Client.InscriptionClient.Type)leDR.GetInt16(7) //type
                                                                                    )
                                  );
                    }

                    // Clears all the parameters, including the numbered @cliN and @descN ones
                    // added in the loops.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }

            }

            #endregion PK

            #region FK

            /// <summary>
            /// Returns the raw detail lines of one entry, ordered by their ordre column, straight
            /// from inscription_client_detail. An id with no lines gives an empty list.
            /// </summary>
            public List<Comptabilite.Client.InscriptionClient.Detail> GetLstDetailParInscription(int idIns)
            {
                using (Connexion cnn = new Connexion(readUncommited: true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idIns;

                    // dtl.* ties ordinals 0 to 6 to the physical column order of
                    // inscription_client_detail.
                    cmd.CommandText = "select dtl.* from inscription_client_detail as dtl where dtl.idinscription_client = @idIns order by dtl.ordre;";

                    cmd.Connection.Open();

                    MySqlDataReader leDR = cmd.ExecuteReader();

                    List<Comptabilite.Client.InscriptionClient.Detail> lst = new List<Comptabilite.Client.InscriptionClient.Detail>();

                    while (leDR.Read())
                    {
                        // Only the description in column 6 may be NULL here. The other columns are
                        // read directly, so a NULL in any of them would throw.
                        string description = null;
                        if (!leDR.IsDBNull(6))
                            description = leDR.GetString(6);

                        // Column 5 is read as Int16 and cast to
                        // EcritureComptable.Detail.DebitCredit, which is the same enum the
                        // accounting entry details use.
                        lst.Add   (
                                   new Comptabilite.Client.InscriptionClient.Detail   (
                                                                                       leDR.GetInt32(0),          //idinscription_client_detail
                                                                                       leDR.GetInt32(1),                        //idinscription_client
                                                                                       leDR.GetInt32(2),                              //idcompte
                                                                                       leDR.GetInt32(3),                               //ordre
                                                                                       leDR.GetDecimal(4),                            //montant
                                                                                       (Comptabilite.EcritureComptable.Detail.DebitCredit)leDR.GetInt16(5),  //debit_credit
                                                                                       description                                //description
                                                                                      )
                                  );
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }

            /// <summary>
            /// Returns the same detail lines prepared for display: each line also carries an amount
            /// converted by the entry's exchange rate, the GL account number, and a description
            /// that falls back to the account's description.
            /// </summary>
            public List<Comptabilite.Client.InscriptionClient.Detail> GetLstDetailParInscriptionPourAffichage(int idIns)
            {
                using (Connexion cnn = new Connexion(readUncommited: true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idIns;

                    // The converted amount is filled only when the GL account currency differs
                    // from the receivable account currency, and is otherwise 0. It uses the
                    // absolute amount, so the sign is dropped. For example, montant -100.00 at
                    // exchange_rate 1.35 gives 135.00, since the cast to decimal(10,2) rounds to
                    // cents.
                    cmd.CommandText = "select dtl.idinscription_client_detail, dtl.idinscription_client, dtl.idcompte, dtl.ordre, dtl.montant, dtl.debit_credit, " +
                                      "if (c.iddevise <> r.iddevise, cast(abs(dtl.montant) * ins.exchange_rate as decimal(10,2)), 0), c.numero, ifnull(dtl.description, c.description) " +
                                      "from inscription_client as ins " +
                                      "join inscription_client_detail as dtl on dtl.idinscription_client = ins.idinscription_client " +
                                      "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte " +
                                      "join recevable as r on r.idrecevable = ins.idrecevable " +
                                      "where ins.idinscription_client = @idIns order by dtl.ordre;";

                    cmd.Connection.Open();

                    MySqlDataReader leDR = cmd.ExecuteReader();

                    List<Comptabilite.Client.InscriptionClient.Detail> lst = new List<Comptabilite.Client.InscriptionClient.Detail>();

                    while (leDR.Read())
                    {
                        // The last argument, TypeLigne.detail, marks every line built here as a
                        // detail line. Columns 6 to 8 fill the display-only values: the converted
                        // amount, the account number and the description.
                        lst.Add   (
                                   new Comptabilite.Client.InscriptionClient.Detail   (
                                                                                       leDR.GetInt32(0),          //idinscription_client_detail
                                                                                       leDR.GetInt32(1),                        //idinscription_client
                                                                                       leDR.GetInt32(2),                              //idcompte
                                                                                       leDR.GetInt32(3),                               //ordre
                                                                                       leDR.GetDecimal(4),                            //montant
                                                                                       (Comptabilite.EcritureComptable.Detail.DebitCredit)leDR.GetInt16(5),  //debit_credit
                                                                                       leDR.GetDecimal(6),
                                                                                       leDR.GetString(7),
                                                                                       leDR.GetString(8),
                                                                                       Comptabilite.EcritureComptable.Detail.TypeLigne.detail //Type
                                                                                       )
                                  );
                    }

                    // Closes the connection only once all the lines have been read.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lst;
                }
            }
            #endregion FK

            #region Autres

            /// <summary>
            /// Builds the list of open balances a client can pay. It combines entries that still
            /// owe an amount with transactions of type_transaction 2 that still owe an amount. When
            /// idSucc is positive, the list is limited to one branch. For rows that carry a
            /// contractual holdback rate, it then computes the holdback amount with taxes and a
            /// label in the user's language.
            /// </summary>
            public List<Comptabilite.Client.InscriptionClient> GetLstInscriptionClientParClientPourPaiement(int idClient, int idSucc)
            {
                using (Connexion cnn = new Connexion(readUncommited: true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // The connection is opened before Parametre.Comptabilite is built on the same
                    // command, and the query parameters are added after it. IdDeviseDefaut is then
                    // used to decide when an amount must be converted.
                    cmd.Connection.Open();

                    Parametre.Comptabilite pCptee = new Parametre.Comptabilite(cmd, null, null);

                    cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    cmd.Parameters.Add("@idDeviseDefault", MySqlDbType.Int32).Value = pCptee.IdDeviseDefaut;

                    // @idSucc is added only for a positive idSucc, and both halves of the query
                    // use the same test when adding their branch filter.
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // Montant is the entry's line on the receivable account, chosen as the
                    // credit-side value 1 when ins.type is 3 and as 0 otherwise. It is multiplied
                    // by exchange_rate, or by 1 when the rate is missing, when the receivable
                    // currency is not the default one. Paye adds up the payment details, including
                    // their discount, from payments whose annule is null, plus the amounts in
                    // ecart_caisse_detail for the linked invoice. The retenue column yields 0 once
                    // another row names this invoice as idfacture_original. The filter compares
                    // ins.idfacture_a with @idClient.
                    cmd.CommandText = "select ins.idinscription_client, ifnull(f.numero, ins.numero), ins.date Date, ins.type Type, ins.idterme_paiement, cast(ctrl.montant * if (d.iddevise <> @idDeviseDefault, ifnull(ins.exchange_rate, 1),1) as decimal(10, 2)) Montant, ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idinscription_client = ins.idinscription_client) , 0) + ifnull((select sum(ec.montant) from ecart_caisse_detail as ec join ecart_caisse as ec2 on ec2.idecart_caisse = ec.idecart_caisse where ec.idfacture = f.idtransactions_facture),0) Paye, f.idtransactions_facture, f.idtransaction, d.iddevise, d.iso_code, f.sous_total, if (rc.idfacture_original is null, f.retenue_contractuelle, 0), t.idtaxe_groupe, 0 MontantTaxable, 0 MontantFacture, f.idmultitransaction from inscription_client as ins left join transactions_facture as f on f.idtransactions_facture = ins.idfacture join recevable as r on r.idrecevable = ins.idrecevable join devise as d on d.iddevise = r.iddevise join inscription_client_detail as ctrl on ctrl.idinscription_client = ins.idinscription_client and ctrl.idcompte = r.idcompte_a_recevoir and ctrl.debit_credit = if (ins.type = 3, 1, 0) left join transactions as t on t.idtransactions = f.idtransaction left join transactions_retenue_contractuelle as rc on rc.idfacture_original = f.idtransactions_facture where ins.idfacture_a = @idClient ";
                    if (idSucc > 0)
                        cmd.CommandText += "and ins.idsuccursale = @idSucc ";
                    // The having clause keeps only rows where Montant and Paye differ. For
                    // example, Montant 200.00 with Paye 150.00 stays (50.00 open), while Paye
                    // 200.00 drops the row. The union's second half gives each transaction id 0
                    // and Type -1. Its amount is the sum of qty × (price − price × discount),
                    // rounded per unit; for example, 3 units at 10.00 with discount 0.1 give 3 ×
                    // 9.00 = 27.00. Its Paye counts only payments tied to the transaction with no
                    // entry and no invoice. MontantTaxable keeps lines with no product or with a
                    // taxable product.
                    cmd.CommandText += "group by ins.idinscription_client having /*(Montant > 0 and Paye < Montant) or(Montant < 0 and Paye > Montant)*/ Montant - Paye <> 0 union all select 0, t.reference, t.date_transaction Date, -1 Type, t.idterme_paiement, (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), 0) from transactions_detail as dtl where dtl.idtransaction = t.idtransactions) Montant, ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idtransaction = t.idtransactions and dtl.idinscription_client is null and dtl.idfacture is null) , 0) Paye, 0, t.idtransactions, d.iddevise, d.iso_code, null, null, t.idtaxe_groupe, (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), 0) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions and (p.id is null or p.non_taxable = 0)) MontantTaxable, ifnull((select sum(f.sous_total + f.taxe1 + f.taxe2) from transactions_facture as f where f.idtransaction = t.idtransactions), 0) MontantFacture, 0  from transactions as t join recevable as r on r.idrecevable = t.idrecevable join devise as d on d.iddevise = r.iddevise where t.idclient = @idClient and t.type_transaction = 2 ";
                    if (idSucc > 0)
                        cmd.CommandText += "and t.idsuccursale = @idSucc ";
                    // Sorting on Type desc puts the Type -1 transaction rows after any entry of a
                    // higher type, and within each type the rows run from the newest date to the
                    // oldest.
                    cmd.CommandText += "group by t.idtransactions having /*(Montant > 0 and Paye<Montant) or(Montant < 0 and Paye > Montant)*/ Montant - Paye <> 0 order by Type desc, Date desc;";

                    MySqlDataReader leDR = cmd.ExecuteReader();

                    List<Comptabilite.Client.InscriptionClient> lst = new List<Comptabilite.Client.InscriptionClient>();

                    while (leDR.Read())
                    {
                        // The terms in column 4, the invoice id in column 7 and the transaction id
                        // in column 8 can be NULL: the invoice join is a left join, and the
                        // transaction half puts 0 in column 7 but reads idtransactions in column
                        // 8.
                        int? idConditionPaiement = null;
                        if (!leDR.IsDBNull(4))
                            idConditionPaiement = leDR.GetInt32(4);
                        int? idFact = null;
                        if (!leDR.IsDBNull(7))
                            idFact = leDR.GetInt32(7);
                        int? idTransac = null;
                        if (!leDR.IsDBNull(8))
                            idTransac = leDR.GetInt32(8);
                        // Entry rows show the invoice number when one exists and otherwise the
                        // entry numero. Transaction rows show t.reference.
                        Comptabilite.Client.InscriptionClient ins = new Comptabilite.Client.InscriptionClient   (
                                                                                                                    leDR.GetInt32(0),
                                                                                                                    leDR.GetString(1),
                                                                                                                    leDR.GetDateTime(2),
                                                                                                                    (Comptabilite.Client.InscriptionClient.Type)leDR.GetInt16(3),
                                                                                                                    idConditionPaiement,
                                                                                                                    leDR.GetDecimal(5),
                                                                                                                    leDR.GetDecimal(6),
                                                                                                                    idFact,
                                                                                                                    idTransac,
                                                                                                                    leDR.GetInt32(9),
                                                                                                                    leDR.GetString(10)
                                                                                                                );
                        // Columns 11 to 16 are optional, and they are set after construction only
                        // when not NULL. For transaction rows, the sub-total and the holdback are
                        // NULL, so RetenuePrc stays unset and those rows skip the holdback step
                        // below.
                        if (!leDR.IsDBNull(11))
                            ins.SousTotal = leDR.GetDecimal(11);
                        if (!leDR.IsDBNull(12))
                            ins.RetenuePrc = leDR.GetDecimal(12);
                        if (!leDR.IsDBNull(13))
                            ins.IdTaxeGroupe = leDR.GetInt32(13);
                        if (!leDR.IsDBNull(14))
                            ins.MontantTaxable = leDR.GetDecimal(14);
                        if (!leDR.IsDBNull(15))
                            ins.MontantFacture = leDR.GetDecimal(15);
                        if (!leDR.IsDBNull(16))
                            ins.IdMultiTransaction = leDR.GetInt32(16);

                        lst.Add(ins);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Only rows with a holdback rate above zero are processed, and a row with no
                    // sub-total is skipped. This step runs after the connection is closed and
                    // makes its own database calls through the Singleton.
                    foreach (Comptabilite.Client.InscriptionClient IC in lst.FindAll(i => i.RetenuePrc.HasValue && i.RetenuePrc.Value > decimal.Zero))
                    {
                        if (!IC.SousTotal.HasValue)
                            continue;

                        // The holdback is the sub-total times the rate, rounded to cents with
                        // midpoints away from zero. For example, 1000.00 × 0.10 gives 100.00.
                        decimal monRet = Math.Round(IC.SousTotal.Value * IC.RetenuePrc.Value, 2, MidpointRounding.AwayFromZero);
                        decimal montTaxe = 0;

                        // If the tax group is not found, montTaxe stays 0 and the holdback has no
                        // tax added.
                        Comptabilite.Taxe.Groupe grpTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(IC.IdTaxeGroupe, null, null);
                        if (grpTaxe != null)
                        {
                            foreach (Comptabilite.Taxe item in grpTaxe.LstTaxes)
                            {
                                // Each tax is rounded on its own before being summed. With rates
                                // 0.05 and 0.09975 on 100.00, the taxes are 5.00 and 9.975, which
                                // rounds to 9.98, so RetenueMonetaire becomes 114.98.
                                montTaxe += Math.Round(monRet * item.Taux, 2, MidpointRounding.AwayFromZero);
                            }
                        }
                        IC.RetenueMonetaire = monRet + montTaxe;

                        // The label is the same in both languages apart from the word. The amount
                        // uses the current culture's currency format ("C") and the rate uses its
                        // percent format ("P"), so 0.10 is shown as a percentage.
                        if (Langue.IsAnglais())
                            IC.StrRetenue = String.Format(" Holdback : {0} ({1})", IC.RetenueMonetaire.ToString("C"), IC.RetenuePrc.Value.ToString("P"));
                        else
                            IC.StrRetenue = String.Format(" Retenue : {0} ({1})", IC.RetenueMonetaire.ToString("C"), IC.RetenuePrc.Value.ToString("P"));
                    }

                    // Returns every row that had a non-zero open balance, including those without
                    // a holdback; StrRetenue and RetenueMonetaire are set only on the rows handled
                    // by the loop above.
                    return lst;
                }
            }

            #endregion Autres
        }
    }
}
