/*
 * Reads supplier payments from a MySQL database into Comptabilite.Fournisseur.Paiement objects.
 * Three methods step through payments by their number (last, previous, next). One loads the detail
 * lines of a payment together with each invoice's exchange rate. Two build filtered search queries
 * by appending SQL fragments to the command text alongside matching named parameters. Each method
 * creates its own Connexion, uses that connection's MySqlCommand, opens, reads, closes and clears
 * the parameters before returning, so calls share no state besides the database.
 */
using MySqlConnector;
using Svg;
using Syncfusion.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class PaiementFournisseur
        {
            #region Méthodes

            /// <summary>
            /// Récupère le dernier paiement fournisseur selon le numéro
            /// </summary>
            /// <returns>Un paiement rempli</returns>
            public Comptabilite.Fournisseur.Paiement GetDernierPaiement()
            {
                // The connection lives only for this call; the using block disposes it even if the
                // query or a column read throws.
                using (Connexion cnn = new Connexion(true))
                {
                    // The query text and parameters are set on the command that the Connexion
                    // exposes, and its Connection is opened and closed by hand below.
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // Ramener le paiement
                    cmd.CommandText = "select * from fournisseur_s_paiement order by numero desc limit 1;";

                    // Ouvrir
                    cmd.Connection.Open();

                    // Ordering by numero descending with limit 1 yields the payment with the
                    // highest number, or no row at all when the table is empty.
                    MySqlDataReader lect = cmd.ExecuteReader();
                    // Stays null when no row comes back, so callers must handle a null result for
                    // an empty table.
                    Comptabilite.Fournisseur.Paiement pmt = null;

                    // Si resultat
                    if (lect.Read())
                    {
                        // Columns are read by position from select *, so this mapping depends on
                        // the physical column order of fournisseur_s_paiement. Positions 0 and 1
                        // are the id and the number, the same pair the search methods below pass
                        // to this constructor.
                        pmt = new Comptabilite.Fournisseur.Paiement(lect.GetInt32(0), lect.GetInt32(1));
                        pmt.IdFournisseur = lect.GetInt32(2);
                        pmt.IdPayable = lect.GetInt32(3);
                        pmt.IdPeriode = lect.GetInt32(4);
                        pmt.IdModePaiement = lect.GetInt32(5);
                        pmt.Date = lect.GetDateTime(6);
                        pmt.Montant = lect.GetDecimal(7);
                        // Nullable columns are checked with IsDBNull first, because the typed
                        // getters throw on NULL. When the value is NULL the property keeps
                        // whatever the constructor gave it.
                        if (!lect.IsDBNull(8)) pmt.Escompte = lect.GetDecimal(8);
                        if (!lect.IsDBNull(9)) pmt.Description = lect.GetString(9);
                        // These flags are stored as small integers, so they are read with GetInt16
                        // and any non-zero value becomes true.
                        pmt.PaiementAutorise = Convert.ToBoolean(lect.GetInt16(10));
                        pmt.ImprimerEnvoyer = Convert.ToBoolean(lect.GetInt16(11));
                        pmt.ImpactGL = Convert.ToBoolean(lect.GetInt16(12));
                        pmt.InscritGL = Convert.ToBoolean(lect.GetInt16(13));
                        if (!lect.IsDBNull(14)) pmt.ExchangeRate = lect.GetDecimal(14);
                        pmt.IdUsager = lect.GetInt32(15);
                        // The stored small integer is cast straight to the enum. A value with no
                        // matching member is still accepted by the cast.
                        pmt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)lect.GetInt16(16);
                        if (!lect.IsDBNull(17)) pmt.NumeroCheque = lect.GetInt32(17);
                        pmt.ChequeAnnule = Convert.ToBoolean(lect.GetInt16(18));
                        if (!lect.IsDBNull(19)) pmt.NumeroChequeFournisseur = lect.GetString(19);
                        pmt.IdSuccursale = lect.GetInt32(20);
                        pmt.IdDevise = lect.GetInt32(21);
                        pmt.Renverser = Convert.ToBoolean(lect.GetInt16(22));
                    }

                    // Fermet la connexion
                    cmd.Connection.Close();

                    // Leaves the command with no parameters once the read is done; no parameter
                    // was added in this method.
                    cmd.Parameters.Clear();

                    // Returns from inside the using block, so the connection is still disposed
                    // after the return value is taken.
                    return pmt;
                }
            }

            /// <summary>
            /// Récupère le paiement fournisseur précédant le paiement en cours
            /// </summary>
            /// <param name="paiementEnCours">Numéro du paiement présentement chargé</param>
            /// <returns>Un paiement rempli</returns>
            public Comptabilite.Fournisseur.Paiement GetPrecedentPaiement(int paiementEnCours)
            {
                // Same flow as GetDernierPaiement, but the query is filtered relative to the
                // number the caller passes in.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // Ajout paremetre
                    cmd.Parameters.Add("@encours", MySqlDbType.Int32).Value = paiementEnCours;

                    // Ramener le paiement
                    cmd.CommandText = "select * from fournisseur_s_paiement where numero < @encours order by numero desc limit 1;";

                    // Ouvrir
                    cmd.Connection.Open();

                    // Keeps the numbers strictly below the current one and takes the highest of
                    // them. For example, with numbers 7, 9 and 12 and a current value of 10, the
                    // result is 9.
                    MySqlDataReader lect = cmd.ExecuteReader();
                    Comptabilite.Fournisseur.Paiement pmt = null;

                    // Si resultat
                    if (lect.Read())
                    {
                        // Same positional mapping as in GetDernierPaiement. A change to the
                        // table's columns has to be mirrored in all three navigation methods.
                        pmt = new Comptabilite.Fournisseur.Paiement(lect.GetInt32(0), lect.GetInt32(1));
                        pmt.IdFournisseur = lect.GetInt32(2);
                        pmt.IdPayable = lect.GetInt32(3);
                        pmt.IdPeriode = lect.GetInt32(4);
                        pmt.IdModePaiement = lect.GetInt32(5);
                        pmt.Date = lect.GetDateTime(6);
                        pmt.Montant = lect.GetDecimal(7);
                        if (!lect.IsDBNull(8)) pmt.Escompte = lect.GetDecimal(8);
                        if (!lect.IsDBNull(9)) pmt.Description = lect.GetString(9);
                        pmt.PaiementAutorise = Convert.ToBoolean(lect.GetInt16(10));
                        pmt.ImprimerEnvoyer = Convert.ToBoolean(lect.GetInt16(11));
                        pmt.ImpactGL = Convert.ToBoolean(lect.GetInt16(12));
                        pmt.InscritGL = Convert.ToBoolean(lect.GetInt16(13));
                        if (!lect.IsDBNull(14)) pmt.ExchangeRate = lect.GetDecimal(14);
                        pmt.IdUsager = lect.GetInt32(15);
                        pmt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)lect.GetInt16(16);
                        if (!lect.IsDBNull(17)) pmt.NumeroCheque = lect.GetInt32(17);
                        pmt.ChequeAnnule = Convert.ToBoolean(lect.GetInt16(18));
                        if (!lect.IsDBNull(19)) pmt.NumeroChequeFournisseur = lect.GetString(19);
                        pmt.IdSuccursale = lect.GetInt32(20);
                        pmt.IdDevise = lect.GetInt32(21);
                        pmt.Renverser = Convert.ToBoolean(lect.GetInt16(22));
                    }

                    // Fermet la connexion
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    // Null when no lower number exists, that is when the current payment is the
                    // first one or the table is empty.
                    return pmt;
                }
            }

            /// <summary>
            /// Récupère le Suivant paiement fournisseur valant le paiement en cours
            /// </summary>
            /// <param name="paiementEnCours">Numéro du paiement présentement chargé</param>
            /// <returns>Un paiement rempli</returns>
            public Comptabilite.Fournisseur.Paiement GetSuivantPaiement(int paiementEnCours)
            {
                // Mirror of GetPrecedentPaiement: it uses greater-than and ascending order, so it
                // finds the nearest higher number.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // Ajout paremetre
                    cmd.Parameters.Add("@encours", MySqlDbType.Int32).Value = paiementEnCours;

                    // Ramener le paiement
                    cmd.CommandText = "select * from fournisseur_s_paiement where numero > @encours order by numero limit 1;";

                    // Ouvrir
                    cmd.Connection.Open();

                    // With numbers 7, 9 and 12 and a current value of 10, this returns 12. With a
                    // current value of 12 there is no row and the result is null.
                    MySqlDataReader lect = cmd.ExecuteReader();
                    Comptabilite.Fournisseur.Paiement pmt = null;

                    // Si resultat
                    if (lect.Read())
                    {
                        pmt = new Comptabilite.Fournisseur.Paiement(lect.GetInt32(0), lect.GetInt32(1));
                        pmt.IdFournisseur = lect.GetInt32(2);
                        pmt.IdPayable = lect.GetInt32(3);
                        pmt.IdPeriode = lect.GetInt32(4);
                        pmt.IdModePaiement = lect.GetInt32(5);
                        pmt.Date = lect.GetDateTime(6);
                        pmt.Montant = lect.GetDecimal(7);
                        if (!lect.IsDBNull(8)) pmt.Escompte = lect.GetDecimal(8);
                        if (!lect.IsDBNull(9)) pmt.Description = lect.GetString(9);
                        pmt.PaiementAutorise = Convert.ToBoolean(lect.GetInt16(10));
                        pmt.ImprimerEnvoyer = Convert.ToBoolean(lect.GetInt16(11));
                        pmt.ImpactGL = Convert.ToBoolean(lect.GetInt16(12));
                        pmt.InscritGL = Convert.ToBoolean(lect.GetInt16(13));
                        if (!lect.IsDBNull(14)) pmt.ExchangeRate = lect.GetDecimal(14);
                        pmt.IdUsager = lect.GetInt32(15);
                        pmt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)lect.GetInt16(16);
                        if (!lect.IsDBNull(17)) pmt.NumeroCheque = lect.GetInt32(17);
                        pmt.ChequeAnnule = Convert.ToBoolean(lect.GetInt16(18));
                        if (!lect.IsDBNull(19)) pmt.NumeroChequeFournisseur = lect.GetString(19);
                        pmt.IdSuccursale = lect.GetInt32(20);
                        pmt.IdDevise = lect.GetInt32(21);
                        pmt.Renverser = Convert.ToBoolean(lect.GetInt16(22));
                    }

                    // Fermet la connexion
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    // Null when the current payment already has the highest number.
                    return pmt;
                }
            }
            /// <summary>
            /// Récupère la liste de détails d'un paiement fournisseur et retoure cela sous forme de liste
            /// </summary>
            /// <param name="idPmt">Id du paiement qu'on a besoins du détail</param>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.Paiement.Detail> GetLstDetailPaiement(int idPmt)
            {
                // Each detail row is joined to its invoice so that the invoice's exchange_rate
                // comes back as an extra column right after the detail columns.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // Ajout paremetre
                    cmd.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPmt;

                    // Enoncé
                    cmd.CommandText = "select dtl.*, f.exchange_rate from fournisseur_s_paiement_detail as dtl "
                        + "join fournisseur_s_facture as f on f.idfacture = dtl.idfournisseur_facture where idfournisseur_paiement = @idPmt;";

                    // Ouvrir la connexion
                    cmd.Connection.Open();

                    // Exécuter l'énoncé
                    MySqlDataReader lect = cmd.ExecuteReader();

                    // Création de la liste temporaire
                    List<Comptabilite.Fournisseur.Paiement.Detail> lstDtl = new List<Comptabilite.Fournisseur.Paiement.Detail>();

                    // Parcourir les résultats de l'énoncé
                    while (lect.Read())
                    {
                        // Gestion des valeurs nullables
                        decimal? Escompte = null;
                        // Column 4 is the detail's discount. It stays null when the database value
                        // is NULL.
                        if (!lect.IsDBNull(4)) Escompte = lect.GetDecimal(4);

                        // Column 5 is the appended f.exchange_rate. A NULL rate becomes 0 rather
                        // than null, unlike the discount.
                        decimal TauxChange = 0;
                        if (!lect.IsDBNull(5)) TauxChange = lect.GetDecimal(5);

                        // Ajout des données dans eh temporaire
                        lstDtl.Add(new Comptabilite.Fournisseur.Paiement.Detail(lect.GetInt32(0), lect.GetInt32(1), lect.GetInt32(2), lect.GetDecimal(3), Escompte, TauxChange));
                    }
                    // fermé la connexion
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    // Empty list, never null, when the payment has no detail rows. Because the
                    // join is an inner join, details whose invoice row is missing are also left
                    // out.
                    return lstDtl;
                }
            }

            /// <summary>
            /// Récupère la liste des paiements fournisseurs pour la recherche
            /// </summary>
            /// <param name="fourn">Nom fournisseurs examiné</param>
            /// <param name="num">Numéro du paiement</param>
            /// <param name="date">Date du paiement</param>
            /// <param name="description">Description du paiement</param>
            /// <param name="facture">Numéros de facture liés au paiement</param>
            /// <param name="montant">Montant du paiement</param>
            /// <param name="type">Type de paiement</param>
            /// <param name="cheque">Numéro du chèque représenté par le paiement</param>
            /// <param name="reference">Numéro(s) de référence liés aux réceptions/Tansactions lié aux factures du paiements</param>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.Paiement> GetLstPaiementsPourRecherche(string fourn, int num, string date, string description,
                string facture, decimal montant, int type, int cheque, string reference)
            {
                // Stays 0 unless the date text parses. The zeros also steer which date conditions
                // are appended further down.
                int year = 0, month = 0, day = 0;

                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // Every filter has a sentinel meaning "not used": a blank string, 0 for num,
                    // montant and cheque, and -1 for type. Only filters that pass their check get
                    // a parameter here and a matching SQL condition later.
                    if (!string.IsNullOrWhiteSpace(fourn)) cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = string.Format("{0}%", fourn);
                    // The number is matched as a text prefix: num 12 becomes "12%", which matches
                    // payment numbers 12, 120 or 1234.
                    if (num > 0) cmd.Parameters.Add("@num", MySqlDbType.String).Value = string.Format("{0}%", num);
                    // The amount is compared for exact equality, so 0 cannot be searched for; it
                    // means "any amount".
                    if (montant != 0) cmd.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = montant;
                    if (type > -1) cmd.Parameters.Add("@type", MySqlDbType.Int32).Value = type;
                    if (cheque > 0) cmd.Parameters.Add("@cheque", MySqlDbType.Int32).Value = cheque;
                        
                    // The date text is read as digits only: 4 characters give a year, 6 give year
                    // and month, and 8 give year, month and day. Any other length of 4 or more (5,
                    // 7, 9…) matches no branch and adds no date filter.
                    if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                    {
                        try
                        {
                            // Text that is not numeric throws FormatException, which is swallowed.
                            // Parts parsed before the failing substring are kept, so an
                            // 8-character value whose day part fails still filters on year and
                            // month.
                            if (date.Length == 8)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                                day = Convert.ToInt32(date.Substring(6, 2));
                            }
                            else if (date.Length == 6)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                            }
                            else if (date.Length == 4) year = Convert.ToInt32(date);
                        }
                        catch (FormatException) { }

                        // A part is added only when it parsed to a positive value, so a zero or
                        // negative result simply drops that part of the filter.
                        if (year > 0) cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        if (month > 0) cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                        if (day > 0) cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                    }

                    // Enoncé
                    cmd.CommandText = "select p.idfournisseur_paiement, p.numero, f.nom, p.date, ifnull(p.description, ''), " +
                        // sous-requête factures du paiement
                        "ifnull((select group_concat(f2.numero separator ', ') from fournisseur_s_paiement_detail as dtl2 join fournisseur_s_facture as f2 " +
                        "on f2.idfacture = dtl2.idfournisseur_facture where dtl2.idfournisseur_paiement = p.idfournisseur_paiement), '') Facture, " +
                        "p.montant, p.type, p.numero_cheque, " +
                        // sous-requête pour ramener tout les numéros de reférences reliées aux factures du paiement
                        "trim(concat(ifnull((select group_concat(distinct(r.numero) separator ', ') from fournisseur_s_paiement_detail as dtl_p join fournisseur_s_facture_detail as dtl " +
                        "on dtl.idfacture = dtl_p.idfournisseur_facture join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r " +
                        "on r.idreception = loc.idreception where dtl_p.idfournisseur_paiement = p.idfournisseur_paiement), ''), ' ', ifnull((select group_concat(distinct(t.reference) separator ', ') " +
                        "from fournisseur_s_paiement_detail as dtl_p join fournisseur_s_facture_detail as dtl on dtl.idfacture = dtl_p.idfournisseur_facture join transactions_detail as dtlTransac " +
                        "on dtlTransac.idtransactions_detail = dtl.idtransaction_detail join transactions as t on t.idtransactions = dtlTransac.idtransaction where dtl_p.idfournisseur_paiement = p.idfournisseur_paiement), ''))) Ref " +
                        "from fournisseur_s_paiement as p join fournisseur_s as f on f.idfournisseur = p.idfournisseur ";

                    // Nom du fournisseur
                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        // Nothing has been added after the join yet, so this "and" extends the
                        // join's ON clause rather than a WHERE clause. A payment matches when the
                        // supplier number starts with the text, or when the name contains every
                        // word.
                        cmd.CommandText += "and (f.numero like @fourn or (1 = 1 ";

                        // Apostrophes become spaces before splitting, so "ab'cd" turns into the
                        // two words "ab" and "cd", each of which must be found in the name.
                        string[] lstNomRech = fourn.Replace("'", " ").Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        int i = 0;
                        foreach (string nomRech in lstNomRech)
                        {
                            // Each word gets its own numbered parameter. For "ab cd" the clause
                            // becomes f.nom like @nomRech0 and f.nom like @nomRech1, with values
                            // "%ab%" and "%cd%".
                            cmd.CommandText += "and f.nom like @nomRech" + i + " ";
                            cmd.Parameters.Add("@nomRech" + i, MySqlDbType.String).Value = "%" + nomRech + "%";
                            i++;
                        }
                        // Closes both the OR group and the outer parenthesis. The next step adds
                        // "where 1 = 1" only if at least one of the where-level filters (num,
                        // date, amount, type, cheque, description) is active, so the "and"
                        // conditions that follow always have a WHERE to attach to.
                        cmd.CommandText += ")) ";
                    }
                    // NE pas rajouter de where en même temps que le and
                    if (!(num <= 0 && year <= 0 && month <= 0 && day <= 0 && montant == 0 && type <= -1 && cheque <= 0) || !string.IsNullOrWhiteSpace(description)) cmd.CommandText += "where 1 = 1 ";
                    // Numéro du paiement
                    if (num > 0) cmd.CommandText += "and p.numero like @num ";
                    // Date du paiement
                    if (year > 0) cmd.CommandText += "and year(p.date) = @year ";
                    if (month > 0) cmd.CommandText += "and month(p.date) = @month ";
                    if (day > 0) cmd.CommandText += "and day(p.date) = @day ";
                    // Montant du paiement
                    if (montant != 0) cmd.CommandText += "and p.montant = @mtn ";
                    // Type du paiement
                    if (type > -1) cmd.CommandText += "and p.type = @type ";
                    // Numéro de chèque
                    if (cheque > 0) cmd.CommandText += "and p.numero_cheque = @cheque ";
                    // Description du paiement
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        // Description words are split the same way as supplier words, and each one
                        // must appear somewhere in the description.
                        string[] lstMotCle = description.Replace("'", " ").Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        int i = 0;
                        foreach (string motCle in lstMotCle)
                        {
                            cmd.CommandText += "and p.description like @motCle" + i + " ";
                            cmd.Parameters.Add("@motCle" + i, MySqlDbType.String).Value = "%" + motCle + "%";
                            i++;
                        }
                    }
                    // 'Having' pour les factures et les références
                    if (!string.IsNullOrWhiteSpace(facture) || !string.IsNullOrWhiteSpace(reference)) cmd.CommandText += "having 1 = 1 ";
                    // Numéros de factures liés au paiement
                    if (!string.IsNullOrWhiteSpace(facture))
                    {
                        // Facture and Ref are aliases of computed columns, so they are filtered in
                        // HAVING rather than WHERE, which MySQL allows on select aliases even
                        // without GROUP BY.
                        string[] lstFact = facture.Replace("'", " ").Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        int i = 0;
                        foreach (string fact in lstFact)
                        {
                            // Facture holds the payment's invoice numbers joined with ", ", so
                            // each word only has to appear anywhere in that list.
                            cmd.CommandText += "and Facture like @fact" + i + " ";
                            cmd.Parameters.Add("@fact" + i, MySqlDbType.String).Value = "%" + fact + "%";
                            i++;
                        }
                    }
                    // Numéros de références reliés à la facture, servira à ramener un paiement relié à plusieurs factures
                    if (!string.IsNullOrWhiteSpace(reference))
                    {
                        // Ref joins the distinct reception numbers and the distinct transaction
                        // references of the payment's invoice lines. The outer trim drops the
                        // separating space when one of the two lists is empty.
                        string[] lstRef = reference.Replace("'", " ").Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        int i = 0;
                        foreach (string refe in lstRef)
                        {
                            // Each reference word must appear in the combined Ref text, which lets
                            // a single word find a payment whose invoices span several receptions
                            // or transactions.
                            cmd.CommandText += "and Ref like @refe" + i + " ";
                            cmd.Parameters.Add("@refe" + i, MySqlDbType.String).Value = "%" + refe + "%";
                            i++;
                        }
                    }
                    // Complété la requête
                    cmd.CommandText += "order by p.date desc limit 500;";

                    // The finished query is ordered by date, newest first, and capped at 500 rows,
                    // so broad searches return only the most recent 500 matches.
                    cmd.Connection.Open();

                    // Exécute l'énoncé
                    MySqlDataReader lect = cmd.ExecuteReader();

                    // Créer la liste
                    List<Comptabilite.Fournisseur.Paiement> lstPaiement = new List<Comptabilite.Fournisseur.Paiement>();

                    // Each row is mapped by the positions of the explicit select list above, not
                    // by table order.
                    while (lect.Read())
                    {
                        // Columns 0 and 1 are p.idfournisseur_paiement and p.numero.
                        Comptabilite.Fournisseur.Paiement pmt = new Comptabilite.Fournisseur.Paiement(lect.GetInt32(0), lect.GetInt32(1));

                        pmt.Fournisseur = lect.GetString(2);
                        pmt.Date = lect.GetDateTime(3);
                        // Read without a NULL check: the query wraps description, Facture and the
                        // trimmed Ref in ifnull(…, ''), so a missing value arrives as an empty
                        // string.
                        pmt.Description = lect.GetString(4);
                        pmt.Facture = lect.GetString(5);
                        pmt.Montant = lect.GetDecimal(6);
                        pmt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)lect.GetInt16(7);

                        // The cheque number is the one column here with no ifnull, so it is
                        // checked before reading.
                        if (!lect.IsDBNull(8)) pmt.NumeroCheque = lect.GetInt32(8);

                        // The combined reception and transaction references go to RefRensatix.
                        pmt.RefRensatix = lect.GetString(9);

                        lstPaiement.Add(pmt);
                    }

                    // The reader is not closed before this point; closing the connection ends the
                    // read.
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    // Returns an empty list when nothing matches.
                    return lstPaiement;
                }
            }

            /// <summary>
            /// Récupère la liste des paiements fournisseurs non autorisé pour le rapport de pré-approbation et autorisation de paiements
            /// </summary>
            /// <param name="type">Type de paiement</param>
            /// <param name="fourn">chaîne de caractère pour nom ou numéro du fournisseur</param>
            /// <param name="num">chaîne de caractère pour numéro du paiement</param>
            /// <param name="date">chaîne de caractère pour date (aaaa, aaaamm ou aaaammjj)</param>
            /// <param name="idModePmt">id du mode de paiement pour le filtrage</param>
            /// <param name="description">chaîne de caractère pour la description du paiement</param>
            /// <param name="mtn">montant du paiement</param>
            /// <param name="esc">escompte du paiement</param>
            /// <param name="user">chaîne de caractère utilisateur qui a produit le paiement</param>
            /// <returns></returns>
            public List<Comptabilite.Fournisseur.Paiement> GetLstPaiementsNonAutorise(int type, string fourn, string num, string date,
            int idModePmt, string description, decimal mtn, decimal esc, string user)
            {
                // Same date handling as the search method: 4, 6 or 8 digits give year, year and
                // month, or year, month and day.
                int year = 0, month = 0, day = 0;

                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // Ajout paramètres requêtes
                    if (type > -1) cmd.Parameters.Add("@type", MySqlDbType.Int32).Value = type;
                    // Unlike GetLstPaiementsPourRecherche, the number here is a string, so any
                    // text is used as a prefix after having "%" appended.
                    if (!string.IsNullOrWhiteSpace(fourn)) cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = string.Format("{0}%", fourn);
                    if (!string.IsNullOrWhiteSpace(num)) cmd.Parameters.Add("@num", MySqlDbType.String).Value = string.Format("{0}%", num);
                    if (idModePmt > 0) cmd.Parameters.Add("@idModePmt", MySqlDbType.Int32).Value = idModePmt;
                    if (mtn != 0) cmd.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = mtn;
                    if (esc != 0) cmd.Parameters.Add("@esc", MySqlDbType.Decimal).Value = esc;
                    // The user filter matches a login prefix, or every word in the first or last
                    // name, as built further down.
                    if (!string.IsNullOrWhiteSpace(user)) cmd.Parameters.Add("@user", MySqlDbType.String).Value = string.Format("{0}%", user);
                    // A FormatException while parsing the date text is swallowed, and any part
                    // already parsed still filters.
                    if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                    {
                        try
                        {
                            if (date.Length == 8)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                                day = Convert.ToInt32(date.Substring(6, 2));
                            }
                            else if (date.Length == 6)
                            {
                                year = Convert.ToInt32(date.Substring(0, 4));
                                month = Convert.ToInt32(date.Substring(4, 2));
                            }
                            else if (date.Length == 4) year = Convert.ToInt32(date);
                        }
                        catch (FormatException) { }

                        if (year > 0) cmd.Parameters.Add("@year", MySqlDbType.Int32).Value = year;
                        if (month > 0) cmd.Parameters.Add("@month", MySqlDbType.Int32).Value = month;
                        if (day > 0) cmd.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                    }

                    // Enoncé
                    cmd.CommandText = "select p.idfournisseur_paiement, p.type, f.nom, p.numero, p.date, mp.nom, p.description, p.montant, p.escompte, concat(u.prenom, ' ', u.nom), p.idfournisseur from fournisseur_s_paiement as p " +
                        "join fournisseur_s as f on f.idfournisseur = p.idfournisseur ";

                    // Nom du fournisseur
                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        // As in the search method, this "and" extends the ON clause of the
                        // supplier join. The mode and user joins are appended after it, so the
                        // supplier condition stays attached to the first join.
                        cmd.CommandText += "and (f.numero like @fourn or (1 = 1 ";

                        // Words are split on spaces only here; apostrophes are not replaced,
                        // unlike in the search method.
                        string[] lstNomRech = fourn.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        int i = 0;
                        foreach (string nomRech in lstNomRech)
                        {
                            cmd.CommandText += "and f.nom like @nomRech" + i + " ";
                            cmd.Parameters.Add("@nomRech" + i, MySqlDbType.String).Value = "%" + nomRech + "%";
                            i++;
                        }
                        cmd.CommandText += ")) ";
                    }

                    // Inner joins: a payment without a matching payment mode or user row is left
                    // out of the report.
                    cmd.CommandText += "join mode_paiement_s as mp on mp.idmode_paiement = p.idmode_paiement join usager as u on u.id = p.idusager ";

                    // Le nom de l'utilisateur
                    if (!string.IsNullOrWhiteSpace(user))
                    {
                        // The user condition goes in the ON clause of the usager join, right after
                        // the join text appended above.
                        cmd.CommandText += "and (u.nomusager like @user or (1 = 1 ";

                        string[] lstNomsRech = user.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        int i = 0;
                        foreach (string nomRech in lstNomsRech)
                        {
                            // Each word may match either the first or the last name, but every
                            // word must match one of them. For "ab cd", "ab" could be found in the
                            // first name and "cd" in the last.
                            cmd.CommandText += "and (u.prenom like @nomUser" + i + " or u.nom like @nomUser" + i + ") ";
                            cmd.Parameters.Add("@nomUser" + i, MySqlDbType.String).Value = "%" + nomRech + "%";
                            i++;
                        }
                        cmd.CommandText += ")) ";
                    }

                    // The WHERE clause is always present and keeps only payments not yet
                    // authorized, so every later filter can start with "and".
                    cmd.CommandText += "where p.paiement_autorise = 0 ";

                    // Type de paiement
                    if (type > -1) cmd.CommandText += "and p.type = @type ";
                    // Numéro du paiement
                    if (!string.IsNullOrWhiteSpace(num)) cmd.CommandText += "and p.numero like @num ";
                    // Date du paiement
                    if (year > 0) cmd.CommandText += "and year(p.date) = @year ";
                    // Month and day are tested separately from the year, so an 8-digit value
                    // filters on all three parts of the date.
                    if (month > 0) cmd.CommandText += "and month(p.date) = @month ";
                    if (day > 0) cmd.CommandText += "and day(p.date) = @day ";
                    // Mode de paiement du paiement
                    if (idModePmt > 0) cmd.CommandText += "and p.idmode_paiement = @idModePmt ";
                    // Montant du paiement
                    if (mtn != 0) cmd.CommandText += "and p.montant = @mtn ";
                    // Escompte du paiement
                    if (esc != 0) cmd.CommandText += "and p.escompte = @esc ";
                    // Description du paiement
                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        // Each description word must appear in the description. A NULL description
                        // never matches like, so such payments drop out once description words are
                        // given.
                        string[] lstMotCle = description.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        int i = 0;
                        foreach (string motCle in lstMotCle)
                        {
                            cmd.CommandText += "and p.description like @motCle" + i + " ";
                            cmd.Parameters.Add("@motCle" + i, MySqlDbType.String).Value = "%" + motCle + "%";
                            i++;
                        }
                    }
                    // Sorted by supplier name and then payment number, with no row limit, unlike
                    // the search method.
                    cmd.CommandText += "order by f.nom, p.numero;";

                    cmd.Connection.Open();

                    // Exécute l'énoncé
                    MySqlDataReader lect = cmd.ExecuteReader();

                    // Créer la liste
                    List<Comptabilite.Fournisseur.Paiement> lstPaiement = new List<Comptabilite.Fournisseur.Paiement>();

                    while (lect.Read())
                    {
                        // This select list puts the number at position 3, so the constructor
                        // receives columns 0 and 3 here instead of 0 and 1.
                        Comptabilite.Fournisseur.Paiement pmt = new Comptabilite.Fournisseur.Paiement(lect.GetInt32(0), lect.GetInt32(3));

                        // The type comes from column 1 and is cast to the enum as in the other
                        // methods.
                        pmt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)lect.GetInt16(1);
                        pmt.Fournisseur = lect.GetString(2);
                        pmt.Date = lect.GetDateTime(4);
                        pmt.ModePaiement = lect.GetString(5);
                        // Description and discount can be NULL, so they are read only when
                        // present.
                        if (!lect.IsDBNull(6)) pmt.Description = lect.GetString(6);
                        pmt.Montant = lect.GetDecimal(7);
                        if (!lect.IsDBNull(8)) pmt.Escompte = lect.GetDecimal(8);
                        // Column 9 is the user's first and last name joined by concat.
                        pmt.Usager = lect.GetString(9);
                        pmt.IdFournisseur = lect.GetInt32(10);

                        lstPaiement.Add(pmt);
                    }

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    // One entry per unauthorized payment that matches; the list is empty when
                    // there are none.
                    return lstPaiement;
                }
            }
            #endregion
        }
    }
}
