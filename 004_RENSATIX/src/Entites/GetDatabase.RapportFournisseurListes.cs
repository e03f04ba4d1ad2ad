/*
 * Builds and runs MySQL queries for supplier reports: a supplier list, a list of suppliers with
 * their contacts, the invoices of a period, and the invoices still open at a given date. Each
 * method opens a Connexion from database and address and uses its MySqlCommand. It adds a
 * parameter only when a filter is active and appends the matching SQL condition under the same
 * test, after a "where 1 = 1" so that each optional condition can start with "and". An order
 * clause is then chosen from TriePar, and each row is read by column position into Comptabilite
 * objects, with the text case normalized. The two invoice methods share one column layout, so
 * their reading loops match.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Classe réservée à GetDatabase pour le rapport des fournisseurs
        /// </summary>
        public partial class RapportFournisseur
        {
            /// <summary>
            /// Récupérer la liste des fournisseurs
            /// </summary>
            /// <param name="fournDe">Fournisseur de</param>
            /// <param name="fournA">Fournisseur à</param>
            /// <param name="actif">Si la page ne doit avoir qu'inactif = 0, sinon actif et inactif = null</param>
            /// <param name="type">Type fournisseur, si moins de 0 tout</param>
            /// <param name="triePar">Trier par où</param>
            /// <param name="database">Nom de la bd</param>
            /// <param name="address">Adresse ip du h2</param>
            /// <returns>La liste de fournisseur</returns>
            public List<Comptabilite.Fournisseur> GetLstFournisseurs(string fournDe, string fournA, bool? actif, int type, Comptabilite.Fournisseur.RapportFournisseur.TriePar triePar, string database = null, string address = null)
            {
                // Connexion
                using (Connexion cnn = new Connexion(database, address))
                {
                    // Variable
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // Paramètre
                    if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                    {
                        // The range is applied only when both bounds are non-blank, and the SQL
                        // condition below uses the same test, so a placeholder never appears
                        // without its parameter. Numbers are compared as strings, so "10" sorts
                        // between "1" and "2".
                        cmd.Parameters.Add("@fournDe", MySqlDbType.String).Value = fournDe;
                        cmd.Parameters.Add("@fournA", MySqlDbType.String).Value = fournA;
                    }

                    // Convert.ToInt16 turns true into 1 and false into 0. A null actif adds
                    // neither the parameter nor the condition, so active and inactive suppliers
                    // are both returned.
                    if (actif.HasValue)
                        cmd.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(actif.Value);

                    // Zero is a real type filter; only a negative value means every type.
                    if (type > -1)
                        cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = type;

                    // Requete
                    cmd.CommandText = "select f.idfournisseur, f.numero, f.nom Nom, f.adresse, f.ville, f.code_postal, p.iso_code, prov.iso_code, ifnull(c.description, ''), " +
                        "ifnull((select group_concat(t.numero separator ', ') from fournisseur_s_telephone as t where t.idfournisseur = f.idfournisseur), '') " +
                        "from fournisseur_s as f join pays_s as p on p.idpays = f.idpays join province_s as prov on prov.idprovince = f.idprovince " +
                        "left join comptes_gl as c on c.idcomptes_gl = f.idcompte_achat ";

                    // Where init
                    cmd.CommandText += "where 1 = 1 ";

                    // Recherche
                    if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                        cmd.CommandText += "and f.numero between @fournDe and @fournA ";

                    // Repeats the exact test used when the parameter was added; if the two tests
                    // drifted apart, the text would name an unbound parameter or leave a parameter
                    // unused.
                    if (actif.HasValue)
                        cmd.CommandText += "and f.actif = @actif ";

                    // Same pairing as the @type parameter above: both are driven by type > -1.
                    if (type > -1)
                        cmd.CommandText += "and f.type_fournisseur = @type ";

                    // Trie par
                    if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.numero)
                        cmd.CommandText += "order by f.numero;";
                    else if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.nom)
                        cmd.CommandText += "order by Nom;";
                    else if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.cleTri)
                        cmd.CommandText += "order by f.cle_tri, f.numero;";

                    // TriePar values other than numero, nom and cleTri add no order clause, so
                    // rows come back in whatever order the server returns them. "order by Nom"
                    // uses the select alias given to f.nom.
                    cmd.Connection.Open();

                    // Columns are read by position below, so the select list order (id, numero,
                    // nom, adresse, ville, code_postal, country iso, province iso, purchase
                    // account, phones) must stay in step with these indexes.
                    MySqlDataReader dr = cmd.ExecuteReader();
                    // A query with no matching rows returns an empty list, not null.
                    List<Comptabilite.Fournisseur> lstFourn = new List<Comptabilite.Fournisseur>();

                    // Each row becomes one supplier; the phone column already holds all of that
                    // supplier's numbers joined with ", " by group_concat, so a supplier with no
                    // phone still yields exactly one row.
                    while (dr.Read())
                    {
                        // Columns 8 and 9 are wrapped in ifnull with '' in the query, so GetString
                        // gets an empty string there instead of DBNull. The purchase account uses
                        // a left join so suppliers without one are kept. The iso codes and phones
                        // are lowercased instead of capitalized.
                        Comptabilite.Fournisseur fourn = new Comptabilite.Fournisseur(dr.GetInt32(0),
                            dr.GetString(1))
                        {
                            Nom = Methodes.ToLowerFirstLetterCapitalize(dr.GetString(2)),
                            Adresse = Methodes.ToLowerFirstLetterCapitalize(dr.GetString(3)),
                            Ville = Methodes.ToLowerFirstLetterCapitalize(dr.GetString(4)),
                            CodePostal = Methodes.ToLowerFirstLetterCapitalize(dr.GetString(5)),
                            Pays = dr.GetString(6).ToLower(),
                            Province = dr.GetString(7).ToLower(),
                            CompteAchat = Methodes.ToLowerFirstLetterCapitalize(dr.GetString(8)),
                            StrTelephone = dr.GetString(9).ToLower()
                        };

                        // Order in the list follows the order clause chosen above.
                        lstFourn.Add(fourn);
                    }

                    // These cleanup calls run only when the loop finishes normally; the using
                    // block still disposes the Connexion if anything throws earlier.
                    cmd.Connection.Close();
                    // Removes the parameters this call added to the command.
                    cmd.Parameters.Clear();

                    // Returned after the cleanup, still inside the using block.
                    return lstFourn;
                }
            }

            /// <summary>
            /// Récupérer la liste des contacts
            /// </summary>
            /// <param name="fournDe">Fournisseur de</param>
            /// <param name="fournA">Fournisseur à</param>
            /// <param name="actif">Si la page ne doit avoir qu'inactif = 0, sinon actif et inactif = null</param>
            /// <param name="type">Type fournisseur, si moins de 0 tout</param>
            /// <param name="triePar">Trier par où</param>
            /// <param name="database">Nom de la bd</param>
            /// <param name="address">Adresse ip du h2</param>
            /// <returns>La liste de fournisseur</returns>
            public List<Comptabilite.Fournisseur> GetLstContacts(string fournDe, string fournA, bool? actif, int type, Comptabilite.Fournisseur.RapportFournisseur.TriePar triePar, string database = null, string address = null)
            {
                // Connexion
                using (Connexion cnn = new Connexion(database, address))
                {
                    // Variable
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // Paramètre
                    if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                    {
                        // Same range rule as the supplier list, but the two halves of the union
                        // below both use @fournDe and @fournA, so each parameter is added once and
                        // referenced twice.
                        cmd.Parameters.Add("@fournDe", MySqlDbType.String).Value = fournDe;
                        cmd.Parameters.Add("@fournA", MySqlDbType.String).Value = fournA;
                    }

                    // One @actif parameter serves the condition in both halves of the union.
                    if (actif.HasValue)
                        cmd.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(actif.Value);

                    // A negative type skips the filter in both halves.
                    if (type > -1)
                        cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = type;

                    // Requete
                    cmd.CommandText = "select IdFourn, NumFourn, Nom, Adr, Prov, Tel, Courriel, Contact, TypeContact from " +
                        "(select f.idfournisseur IdFourn, f.numero NumFourn, f.nom Nom, concat(f.adresse, ', ', f.ville, ' ', f.code_postal) Adr, prov.iso_code Prov, " +
                        "ifnull((select group_concat(t.numero separator ', ') from fournisseur_s_telephone as t where t.idfournisseur = f.idfournisseur), '') Tel, ifnull(f.courriel, '') Courriel, " +
                        "'' Contact, 0 TypeContact " +
                        "from fournisseur_s as f join province_s as prov on prov.idprovince = f.idprovince ";

                    // Where init
                    cmd.CommandText += "where 1 = 1 ";

                    // Recherche
                    if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                        cmd.CommandText += "and f.numero between @fournDe and @fournA ";

                    // First half of the union: one row per supplier, carrying the supplier's own
                    // phones and email, an empty contact name and type 0.
                    if (actif.HasValue)
                        cmd.CommandText += "and f.actif = @actif ";

                    // The supplier half must get the same filters as the contact half, or the
                    // report would show contacts of suppliers it leaves out.
                    if (type > -1)
                        cmd.CommandText += "and f.type_fournisseur = @type ";

                    // Second half: one row per contact, using the contact's phone and email. The
                    // inner join drops suppliers without contacts from this half only, so such a
                    // supplier still appears through the first half. Its columns line up by
                    // position with the first half, which union all requires.
                    cmd.CommandText += "union all " +
                        "select f.idfournisseur IdFourn, f.numero NumFourn, f.nom Nom, concat(f.adresse, ', ', f.ville, ' ', f.code_postal) Adr, prov.iso_code Prov, " +
                        "ifnull(con.telephone, '') Tel, ifnull(con.courriel, '') Courriel, con.nom Contact, con.type TypeContact " +
                        "from fournisseur_s as f join province_s as prov on prov.idprovince = f.idprovince " +
                        "join fournisseur_s_contact as con on con.idfournisseur = f.idfournisseur ";

                    // Restarts the where clause for the second select, so its optional filters can
                    // again begin with "and".
                    cmd.CommandText += "where 1 = 1 ";

                    // Recherche
                    if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                        cmd.CommandText += "and f.numero between @fournDe and @fournA ";

                    // Same active filter as in the first half.
                    if (actif.HasValue)
                        cmd.CommandText += "and f.actif = @actif ";

                    // Same type filter as in the first half.
                    if (type > -1)
                        cmd.CommandText += "and f.type_fournisseur = @type ";

                    // Wrapping the union in the derived table x lets a single order clause sort
                    // the rows of both halves together.
                    cmd.CommandText += ") x ";

                    // Trie par
                    if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.numero)
                        cmd.CommandText += "order by NumFourn;";
                    else if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.nom)
                        cmd.CommandText += "order by Nom;";
                    else if (triePar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.cleTri)
                        cmd.CommandText += "order by (select f.cle_tri from fournisseur_s f where f.idfournisseur = x.IdFourn), NumFourn;";

                    // x has no cle_tri column, so the cleTri sort fetches it with a subquery on
                    // IdFourn. Ties under every sort are not broken further, so a supplier's own
                    // row is not placed ahead of its contacts by the query.
                    cmd.Connection.Open();

                    // Column indexes below follow the outer select: IdFourn, NumFourn, Nom, Adr,
                    // Prov, Tel, Courriel, Contact, TypeContact.
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Comptabilite.Fournisseur> lstFourn = new List<Comptabilite.Fournisseur>();

                    while (dr.Read())
                    {
                        // Adr is built in SQL as "adresse, ville code_postal", so Adresse holds
                        // the full line here. A supplier's own row gets an empty NomContact and
                        // TypeContact 0 cast to Parametre.TypeContact.
                        Comptabilite.Fournisseur fourn = new Comptabilite.Fournisseur(dr.GetInt32(0),
                            dr.GetString(1))
                        {
                            Nom = Methodes.ToLowerFirstLetterCapitalize(dr.GetString(2)),
                            Adresse = Methodes.ToLowerFirstLetterCapitalize(dr.GetString(3)),
                            Province = dr.GetString(4).ToLower(),
                            StrTelephone = dr.GetString(5).ToLower(),
                            Courriel = dr.GetString(6).ToLower(),
                            NomContact = Methodes.ToLowerFirstLetterCapitalize(dr.GetString(7)),
                            TypeContact = (Parametre.TypeContact)dr.GetInt16(8)
                        };

                        lstFourn.Add(fourn);
                    }

                    // Same cleanup as in GetLstFournisseurs: it runs only when no exception was
                    // raised.
                    cmd.Connection.Close();
                    // Clears the @fournDe, @fournA, @actif and @type parameters added by this
                    // call.
                    cmd.Parameters.Clear();

                    return lstFourn;
                }
            }

            /// <summary>
            /// Récupérer la liste des factures par rapport aux filtres
            /// </summary>
            /// <param name="du">Du</param>
            /// <param name="au">Au</param>
            /// <param name="fournDe">Fournisseur de</param>
            /// <param name="fournA">Fournisseur à</param>
            /// <param name="facture">Si on retourne les factures</param>
            /// <param name="credit">Si on retourne les crédit</param>
            /// <param name="exclureFacturesPayees">Exclure les factures payées</param>
            /// <param name="idDevise">Devise</param>
            /// <param name="idSucc">Succursale</param>
            /// <param name="trierPar">Trier par où</param>
            /// <param name="database">Nom de la bd</param>
            /// <param name="address">Adresse ip du h2</param>
            /// <returns>Les lstFacture en double selon les filtres</returns>
            public List<Comptabilite.Fournisseur.Transfert.Facture> GetLstFactures(DateTime du, DateTime au, string fournDe, string fournA, bool facture, bool credit, bool exclureFacturesPayees, int idDevise, int idSucc, Comptabilite.Fournisseur.RapportFournisseur.TriePar trierPar, string database = null, string address = null)
            {
                // Connexion
                using (Connexion cnn = new Connexion(database, address))
                {
                    // Variable
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // Paramètre
                    cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    // Both dates keep only their day part, and the query compares date(f.date)
                    // between them inclusively, so a call with du and au on the same day returns
                    // that whole day's invoices.
                    cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                    // Unlike the supplier lists, this range is not placed in the where clause: the
                    // condition is appended right after the supplier join, so it becomes part of
                    // that inner join's on clause and drops invoices of suppliers outside the
                    // range.
                    if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                    {
                        cmd.Parameters.Add("@fournDe", MySqlDbType.String).Value = fournDe;
                        cmd.Parameters.Add("@fournA", MySqlDbType.String).Value = fournA;
                    }

                    // When invoices are not wanted, rows of type 0 are excluded; the parameter and
                    // the condition use the same test.
                    if (!facture)
                        cmd.Parameters.Add("@fact", MySqlDbType.Int16).Value = 0;

                    // When credits are not wanted, rows of type 1 are excluded. If both flags are
                    // false, types 0 and 1 are both removed.
                    if (!credit)
                        cmd.Parameters.Add("@credit", MySqlDbType.Int16).Value = 1;

                    // A value of 0 or less means every currency.
                    if (idDevise > 0)
                        cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = idDevise;

                    // A value of 0 or less means every branch.
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // Requete
                    cmd.CommandText = "select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, trim(concat(ifnull((select group_concat(distinct(r.numero) " +
                        "separator ', ') from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc " +
                        "join reception as r on r.idreception = loc.idreception where dtl.idfacture = f.idfacture), ''), ' ', ifnull((select " +
                        "group_concat(distinct(t.reference) separator ', ') from fournisseur_s_facture_detail as dtl join transactions_detail as dtlTransac on " +
                        "dtlTransac.idtransactions_detail = dtl.idtransaction_detail join transactions as t on t.idtransactions = dtlTransac.idtransaction where " +
                        "dtl.idfacture = f.idfacture), ''))) Ref, fourn.nom, f.sous_total, ifnull(f.transport, 0) - ifnull(f.frais_retour, 0), f.escompte, f.taxe1, " +
                        "f.taxe2, d.iso_code, f.mode_inscription, f.iddevise ";

                    // Adds Montant, the control amount, and Paye, the sum of payment lines plus
                    // their discounts for this invoice dated up to @au, with cancelled cheques
                    // (cheque_annule 1) left out. ifnull turns "no payment" into 0. Example:
                    // Montant 500.00 with payments 300.00 and 200.00 gives Paye 500.00.
                    if (exclureFacturesPayees)
                        cmd.CommandText += ", ctrl.montant Montant, ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from fournisseur_s_paiement_detail as dtl join " +
                            "fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement and date(pmt.date) <= date(@au) and " +
                            "(pmt.cheque_annule is null or pmt.cheque_annule = 0) where " +
                            "dtl.idfournisseur_facture = f.idfacture) , 0) Paye ";

                    // The invoice's payable row gives its description and, in the join below, the
                    // accounts-payable account used to find the control line.
                    cmd.CommandText += "from fournisseur_s_facture as f join payable as p on p.idpayable = f.idpayable ";

                    // The control line is the GL line of the invoice on the payable account with
                    // ordre 1, on debit_credit 0 for type 1 and 1 otherwise. Being an inner join,
                    // it also drops invoices that lack such a line.
                    if (exclureFacturesPayees)
                        cmd.CommandText += "join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = f.idfacture and ctrl.idcompte = p.idcompte_a_payer and " +
                             "ctrl.debit_credit = if (f.type = 1, 0, 1) and ctrl.ordre = 1 ";

                    // Suppliers are always joined, since fourn.nom is selected and used for
                    // sorting.
                    cmd.CommandText += "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";

                    // Must stay right after the supplier join text so that it attaches to that
                    // join's on clause.
                    if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                        cmd.CommandText += "and fourn.numero between @fournDe and @fournA ";

                    // The where clause starts here with the date range, so each later optional
                    // filter can begin with "and".
                    cmd.CommandText += "join devise as d on d.iddevise = f.iddevise where date(f.date) between date(@du) and date(@au) ";

                    // @fact holds 0, so invoice rows are removed.
                    if (!facture)
                        cmd.CommandText += "and f.type <> @fact ";

                    // @credit holds 1, so credit rows are removed.
                    if (!credit)
                        cmd.CommandText += "and f.type <> @credit ";

                    if (idDevise > 0)
                        cmd.CommandText += "and f.iddevise = @idDev ";

                    // Only invoices of the given branch.
                    if (idSucc > 0)
                        cmd.CommandText += "and f.idsuccursale = @idSucc ";

                    // having is used because a where clause cannot refer to the select aliases
                    // Montant and Paye. Example: Montant 500.00 and Paye 300.00 keeps the invoice;
                    // Paye 500.00 drops it.
                    if (exclureFacturesPayees)
                        cmd.CommandText += "having Montant - Paye <> 0 ";

                    // Trier par
                    if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.date)
                        cmd.CommandText += "order by f.date;";
                    else if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.cleTri)
                        cmd.CommandText += "order by fourn.cle_tri, f.date;";
                    else if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.nom)
                        cmd.CommandText += "order by fourn.nom, f.date;";
                    else if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.numero)
                        cmd.CommandText += "order by f.numero;";
                    else if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.reference)
                        cmd.CommandText += "order by Ref, fourn.nom, f.date;";

                    // TriePar values other than the five tested add no order clause. The reference
                    // sort uses the Ref alias, then the supplier name and the date.
                    cmd.Connection.Open();

                    // Columns 0 to 15 come first in the select; Montant and Paye, when present,
                    // come after them and are not read into the Facture.
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Comptabilite.Fournisseur.Transfert.Facture> lstFact = new List<Comptabilite.Fournisseur.Transfert.Facture>();

                    while (dr.Read())
                    {
                        // Ref joins the distinct reception numbers and the distinct transaction
                        // references, each group separated by ", ", with a space between the two
                        // groups, and is trimmed. Example: receptions "R1, R2" and no references
                        // give "R1, R2 ", trimmed to "R1, R2"; none at all gives "".
                        Comptabilite.Fournisseur.Transfert.Facture fact = new Comptabilite.Fournisseur.Transfert.Facture(dr.GetInt32(0))
                        {
                            IdPayable = dr.GetInt32(1),
                            Payable = dr.GetString(2),
                            TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)dr.GetInt16(3),
                            Numero = dr.GetString(4),
                            Date = dr.GetDateTime(5),
                            Reference = dr.GetString(6),
                            Fournisseur = Methodes.ToLowerFirstLetterCapitalize(dr.GetString(7)),
                            SousTotal = dr.GetDecimal(8)
                        };

                        // Column 9 is the transport minus return fees, each null counted as 0.
                        // Example: transport 25.00 and fees 5.00 give 20.00.
                        if (!dr.IsDBNull(9))
                            fact.Transport = dr.GetDecimal(9);

                        if (!dr.IsDBNull(10))
                            fact.Escompte = dr.GetDecimal(10);

                        if (!dr.IsDBNull(11))
                            fact.Taxe1 = dr.GetDecimal(11);

                        if (!dr.IsDBNull(12))
                            fact.Taxe2 = dr.GetDecimal(12);

                        // The currency iso code comes from the devise join, which is an inner
                        // join, so every row has one.
                        fact.Devise = dr.GetString(13);

                        // A stored 0 gives false and any other value gives true.
                        fact.ModeInscription = Convert.ToBoolean(dr.GetInt16(14));

                        // Kept alongside the iso code so callers can compare currencies by id.
                        fact.IdDevise = dr.GetInt32(15);

                        lstFact.Add(fact);
                    }

                    // Like the other methods, the connection is closed and the parameters cleared
                    // only when reading completes without an exception.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstFact;
                }
            }

            /// <summary>
            /// Récupérer la liste des factures par rapport aux filtres
            /// </summary>
            /// <param name="du">Du - Jusqu'à cette date en TEMPS RÉEL</param>
            /// <param name="fournDe">Fournisseur de</param>
            /// <param name="fournA">Fournisseur à</param>
            /// <param name="facture">Si on retourne les factures</param>
            /// <param name="credit">Si on retourne les crédit</param>
            /// <param name="idDevise">Devise</param>
            /// <param name="idSucc">Succursale</param>
            /// <param name="trierPar">Trier par où</param>
            /// <param name="database">Nom de la bd</param>
            /// <param name="address">Adresse ip du h2</param>
            /// <returns>Les lstFacture en double selon les filtres</returns>
            public List<Comptabilite.Fournisseur.Transfert.Facture> GetLstFacturesEnDateDu(DateTime du, string fournDe, string fournA, bool facture, bool credit, int idDevise, int idSucc, Comptabilite.Fournisseur.RapportFournisseur.TriePar trierPar, string database = null, string address = null)
            {
                // Connexion
                using (Connexion cnn = new Connexion(database, address))
                {
                    // Variable
                    MySqlCommand cmd = cnn.MySqlCommande;

                    // The connection is opened before any query text is set, so the command's
                    // connection is already open when it is handed to Parametre.Comptabilite on
                    // the next line.
                    cmd.Connection.Open();
                    // Its IdDeviseDefaut becomes @idDeviseDefault, which the payment sum uses to
                    // decide whether to convert amounts.
                    Parametre.Comptabilite paramCPT = new Parametre.Comptabilite(cmd);

                    // Paramètre
                    cmd.Parameters.Add("@idDeviseDefault", MySqlDbType.Int32).Value = paramCPT.IdDeviseDefaut;

                    // du is the only date: invoices dated up to and including du, and payments
                    // dated up to du, are counted.
                    cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;

                    // Same range as in GetLstFactures; the condition is appended to the supplier
                    // join's on clause.
                    if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                    {
                        cmd.Parameters.Add("@fournDe", MySqlDbType.String).Value = fournDe;
                        cmd.Parameters.Add("@fournA", MySqlDbType.String).Value = fournA;
                    }

                    // Same invoice and credit exclusion as in GetLstFactures: @fact 0 and @credit
                    // 1.
                    if (!facture)
                        cmd.Parameters.Add("@fact", MySqlDbType.Int16).Value = 0;

                    if (!credit)
                        cmd.Parameters.Add("@credit", MySqlDbType.Int16).Value = 1;

                    // Currency and branch filters apply only for ids greater than 0.
                    if (idDevise > 0)
                        cmd.Parameters.Add("@idDev", MySqlDbType.Int32).Value = idDevise;

                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // Requete
                    cmd.CommandText = "select f.idfacture, f.idpayable, p.description, f.type, f.numero, f.date, trim(concat(ifnull((select group_concat(distinct(r.numero) " +
                        "separator ', ') from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc " +
                        "join reception as r on r.idreception = loc.idreception where dtl.idfacture = f.idfacture), ''), ' ', ifnull((select " +
                        "group_concat(distinct(t.reference) separator ', ') from fournisseur_s_facture_detail as dtl join transactions_detail as dtlTransac on " +
                        "dtlTransac.idtransactions_detail = dtl.idtransaction_detail join transactions as t on t.idtransactions = dtlTransac.idtransaction where " +
                        "dtl.idfacture = f.idfacture), ''))) Ref, fourn.nom, f.sous_total, ifnull(f.transport, 0) - ifnull(f.frais_retour, 0), f.escompte, f.taxe1, " +
                        "f.taxe2, d.iso_code, f.mode_inscription, f.iddevise, ctrl.montant Montant, " +
                        "ifnull((select sum(cast((dtl.montant + ifnull(dtl.escompte, 0)) / if (d.iddevise <> @idDeviseDefault and p.iddevise = @idDeviseDefault, " +
                        "ifnull(f.exchange_rate, 1), 1) as decimal(10, 2))) from fournisseur_s_paiement_detail as dtl join " +
                        "fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement and date(pmt.date) <= date(@du) and " +
                        "(pmt.cheque_annule is null or pmt.cheque_annule = 0) where " +
                        "dtl.idfournisseur_facture = f.idfacture) , 0) Paye " +
                        "from fournisseur_s_facture as f join payable as p on p.idpayable = f.idpayable " +
                        "join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = f.idfacture and ctrl.idcompte = p.idcompte_a_payer and " +
                         "ctrl.debit_credit = if (f.type = 1, 0, 1) and ctrl.ordre = 1 join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";

                    // Must follow the supplier join text directly, which the query string above
                    // ends with.
                    if (!string.IsNullOrWhiteSpace(fournDe) && !string.IsNullOrWhiteSpace(fournA))
                        cmd.CommandText += "and fourn.numero between @fournDe and @fournA ";

                    // Unlike GetLstFactures, there is no lower date bound: every invoice up to du
                    // is a candidate.
                    cmd.CommandText += "join devise as d on d.iddevise = f.iddevise where date(f.date) <= date(@du) ";

                    if (!facture)
                        cmd.CommandText += "and f.type <> @fact ";

                    if (!credit)
                        cmd.CommandText += "and f.type <> @credit ";

                    if (idDevise > 0)
                        cmd.CommandText += "and f.iddevise = @idDev ";

                    if (idSucc > 0)
                        cmd.CommandText += "and f.idsuccursale = @idSucc ";

                    // Always applied here: only invoices whose control amount differs from the
                    // payments to date are kept. In the payment sum, each line is divided by the
                    // invoice's exchange_rate when the invoice currency differs from the default
                    // while the payable uses the default; a null rate counts as 1. Example: a
                    // 130.00 payment at rate 1.30 counts as 100.00.
                    cmd.CommandText += "having Montant - Paye <> 0 ";

                    // Trier par
                    if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.date)
                        cmd.CommandText += "order by f.date;";
                    else if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.cleTri)
                        cmd.CommandText += "order by fourn.cle_tri, f.date;";
                    else if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.nom)
                        cmd.CommandText += "order by fourn.nom, f.date;";
                    else if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.numero)
                        cmd.CommandText += "order by f.numero;";
                    else if (trierPar == Comptabilite.Fournisseur.RapportFournisseur.TriePar.reference)
                        cmd.CommandText += "order by Ref, fourn.nom, f.date;";

                    // The connection was opened at the start, so the reader runs on it directly.
                    // Columns 0 to 15 match the layout of GetLstFactures, so the reading code is
                    // the same.
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Comptabilite.Fournisseur.Transfert.Facture> lstFact = new List<Comptabilite.Fournisseur.Transfert.Facture>();

                    while (dr.Read())
                    {
                        // Montant and Paye at positions 16 and 17 only served the having filter
                        // and are not stored.
                        Comptabilite.Fournisseur.Transfert.Facture fact = new Comptabilite.Fournisseur.Transfert.Facture(dr.GetInt32(0))
                        {
                            IdPayable = dr.GetInt32(1),
                            Payable = dr.GetString(2),
                            TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)dr.GetInt16(3),
                            Numero = dr.GetString(4),
                            Date = dr.GetDateTime(5),
                            Reference = dr.GetString(6),
                            Fournisseur = Methodes.ToLowerFirstLetterCapitalize(dr.GetString(7)),
                            SousTotal = dr.GetDecimal(8)
                        };

                        // Transport is already net of return fees, as in GetLstFactures.
                        if (!dr.IsDBNull(9))
                            fact.Transport = dr.GetDecimal(9);

                        if (!dr.IsDBNull(10))
                            fact.Escompte = dr.GetDecimal(10);

                        if (!dr.IsDBNull(11))
                            fact.Taxe1 = dr.GetDecimal(11);

                        if (!dr.IsDBNull(12))
                            fact.Taxe2 = dr.GetDecimal(12);

                        fact.Devise = dr.GetString(13);

                        // A stored 0 gives false and any other value gives true.
                        fact.ModeInscription = Convert.ToBoolean(dr.GetInt16(14));

                        fact.IdDevise = dr.GetInt32(15);

                        lstFact.Add(fact);
                    }

                    // Runs only on normal completion; it also removes the @idDeviseDefault
                    // parameter added before the others.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // An empty list means no open invoice matched the filters at that date.
                    return lstFact;
                }
            }
        }
    }
}
