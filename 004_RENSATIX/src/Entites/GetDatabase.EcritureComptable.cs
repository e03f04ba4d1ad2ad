/*
 * Reads accounting entries from the ecriture_comptable table through a Connexion, one method per
 * kind of lookup: by id, by number, first, last, previous, next, the whole table, or a filtered
 * search. Each method opens its own connection, sets its parameters and SQL on the connection's
 * command, reads the rows, then closes the connection and clears the parameters before returning.
 * The lookups by id, number and position map all twelve columns of a row into the full
 * EcritureComptable constructor. The search runs a narrower query and uses a nine-argument
 * constructor instead. The first, last, previous and next lookups walk the entries by their numero
 * column, so they can serve step-by-step navigation.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Exercice;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class EcritureComptable
        {
            #region *** constructeurs ***
            public EcritureComptable() { }
            #endregion

            #region *** méthodes ***
            /// <summary>
            /// Retourne un objet ecritureComptable en fonction de son id
            /// </summary>
            /// <param name="idEcriture">Id de l'écriture comptable recherché.</param>
            /// <returns>Un objet de type ecritureComptable en fonction de son id.</returns>
            public RENSATIX.Comptabilite.EcritureComptable GetEcritureParId(int idEcriture)
            {
                // Instanciation de la connexion à la base de données (La fermeture de connexion se fait grace au using)
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;

                    // The parameter is registered before the SQL text is assigned; both must be
                    // set before ExecuteReader, and the order between them does not matter.
                    mySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idEcriture;
                    mySqlCommande.CommandText = "select * from ecriture_comptable where idecriture_comptable = @id;";
                    mySqlCommande.Connection.Open(); // Ouverture de la connexion
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    RENSATIX.Comptabilite.EcritureComptable ecritureComptableCourant = null;

                    // Only the first row is read; when no entry has this id the method returns
                    // null rather than throwing.
                    if (datareader.Read())
                    {
                        // Columns 5 (description) and 6 (cours) may be NULL in the table, so they
                        // are checked with IsDBNull first; GetString or GetDecimal would throw on
                        // a NULL value.
                        string description = null;
                        if (!datareader.IsDBNull(5))
                            description = datareader.GetString(5);

                        decimal? cours = null;
                        if (!datareader.IsDBNull(6))
                            cours = datareader.GetDecimal(6);

                        // Columns are read by position from select *, so this mapping depends on
                        // the table's column order: adding or reordering columns in
                        // ecriture_comptable shifts every index. Columns 7 and 8 are cast to
                        // enums, and columns 9 and 10 are read as small integers where 0 gives
                        // false and any other value gives true.
                        ecritureComptableCourant = new RENSATIX.Comptabilite.EcritureComptable(datareader.GetInt32(0), datareader.GetInt32(1), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetDateTime(4), description, cours, (RENSATIX.Comptabilite.EcritureComptable.Module)datareader.GetInt16(7), (RENSATIX.Comptabilite.EcritureComptable.TypeEcritureComptable)datareader.GetInt16(8), Convert.ToBoolean(datareader.GetInt16(9)), Convert.ToBoolean(datareader.GetInt16(10)), datareader.GetInt32(11));
                    }

                    mySqlCommande.Connection.Close();  // Fermeture de la connexion
                    mySqlCommande.Parameters.Clear();
                    return ecritureComptableCourant;
                }
            }

            /// <summary>
            /// Same mapping as GetEcritureParId, but the match is on the entry number instead of
            /// the id. Without an order by, if several rows share a number, the first row the
            /// server returns is used.
            /// </summary>
            public RENSATIX.Comptabilite.EcritureComptable GetEcritureParNumero(int numero)
            {
                // Instanciation de la connexion à la base de données (La fermeture de connexion se fait grace au using)
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;

                    mySqlCommande.Parameters.Add("@num", MySqlDbType.Int32).Value = numero;
                    mySqlCommande.CommandText = "select * from ecriture_comptable where numero = @num;";
                    mySqlCommande.Connection.Open(); // Ouverture de la connexion
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    RENSATIX.Comptabilite.EcritureComptable ecritureComptableCourant = null;

                    if (datareader.Read())
                    {
                        string description = null;
                        if (!datareader.IsDBNull(5))
                            description = datareader.GetString(5);

                        decimal? cours = null;
                        if (!datareader.IsDBNull(6))
                            cours = datareader.GetDecimal(6);

                        ecritureComptableCourant = new RENSATIX.Comptabilite.EcritureComptable(datareader.GetInt32(0), datareader.GetInt32(1), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetDateTime(4), description, cours, (RENSATIX.Comptabilite.EcritureComptable.Module)datareader.GetInt16(7), (RENSATIX.Comptabilite.EcritureComptable.TypeEcritureComptable)datareader.GetInt16(8), Convert.ToBoolean(datareader.GetInt16(9)), Convert.ToBoolean(datareader.GetInt16(10)), datareader.GetInt32(11));
                    }

                    mySqlCommande.Connection.Close();  // Fermeture de la connexion
                    mySqlCommande.Parameters.Clear();
                    return ecritureComptableCourant;
                }
            }

            /// <summary>
            /// Returns the entry with the lowest numero, or null when the table is empty.
            /// </summary>
            public RENSATIX.Comptabilite.EcritureComptable GetPremiereEcriture()
            {
                // Instanciation de la connexion à la base de données (La fermeture de connexion se fait grace au using)
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    mySqlCommande.CommandText = "select * from ecriture_comptable order by numero limit 1;";
                    mySqlCommande.Connection.Open(); // Ouverture de la connexion
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    RENSATIX.Comptabilite.EcritureComptable ecritureComptableCourant = null;

                    if (datareader.Read())
                    {
                        string description = null;
                        if (!datareader.IsDBNull(5))
                            description = datareader.GetString(5);

                        decimal? cours = null;
                        if (!datareader.IsDBNull(6))
                            cours = datareader.GetDecimal(6);

                        ecritureComptableCourant = new RENSATIX.Comptabilite.EcritureComptable(datareader.GetInt32(0), datareader.GetInt32(1), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetDateTime(4), description, cours, (RENSATIX.Comptabilite.EcritureComptable.Module)datareader.GetInt16(7), (RENSATIX.Comptabilite.EcritureComptable.TypeEcritureComptable)datareader.GetInt16(8), Convert.ToBoolean(datareader.GetInt16(9)), Convert.ToBoolean(datareader.GetInt16(10)), datareader.GetInt32(11));
                    }

                    mySqlCommande.Connection.Close();  // Fermeture de la connexion
                    mySqlCommande.Parameters.Clear();
                    return ecritureComptableCourant;
                }
            }

            /// <summary>
            /// Returns the entry with the highest numero, or null when the table is empty.
            /// </summary>
            public RENSATIX.Comptabilite.EcritureComptable GetDerniereEcriture()
            {
                // Instanciation de la connexion à la base de données (La fermeture de connexion se fait grace au using)
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande; 
                    mySqlCommande.CommandText = "select * from ecriture_comptable order by numero desc limit 1;";
                    mySqlCommande.Connection.Open(); // Ouverture de la connexion
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    RENSATIX.Comptabilite.EcritureComptable ecritureComptableCourant = null;

                    if (datareader.Read())
                    {
                        string description = null;
                        if (!datareader.IsDBNull(5))
                            description = datareader.GetString(5);

                        decimal? cours = null;
                        if (!datareader.IsDBNull(6))
                            cours = datareader.GetDecimal(6);

                        ecritureComptableCourant = new RENSATIX.Comptabilite.EcritureComptable(datareader.GetInt32(0), datareader.GetInt32(1), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetDateTime(4), description, cours, (RENSATIX.Comptabilite.EcritureComptable.Module)datareader.GetInt16(7), (RENSATIX.Comptabilite.EcritureComptable.TypeEcritureComptable)datareader.GetInt16(8), Convert.ToBoolean(datareader.GetInt16(9)), Convert.ToBoolean(datareader.GetInt16(10)), datareader.GetInt32(11));
                    }

                    mySqlCommande.Connection.Close();  // Fermeture de la connexion
                    mySqlCommande.Parameters.Clear();
                    return ecritureComptableCourant;
                }
            }

            /// <summary>
            /// Finds the largest numero strictly below ecritureEnCours. With entries numbered 3, 5
            /// and 8, passing 6 gives 5 and passing 3 gives null. The value passed does not need to
            /// match an existing entry.
            /// </summary>
            public RENSATIX.Comptabilite.EcritureComptable GetPrecedenteEcriture(int ecritureEnCours)
            {
                // Instanciation de la connexion à la base de données (La fermeture de connexion se fait grace au using)
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    mySqlCommande.Parameters.Add("@encours", MySqlDbType.Int32).Value = ecritureEnCours;
                    mySqlCommande.CommandText = "select * from ecriture_comptable where numero < @encours order by numero desc limit 1;";
                    mySqlCommande.Connection.Open(); // Ouverture de la connexion
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    RENSATIX.Comptabilite.EcritureComptable ecritureComptableCourant = null;

                    if (datareader.Read())
                    {
                        string description = null;
                        if (!datareader.IsDBNull(5))
                            description = datareader.GetString(5);

                        decimal? cours = null;
                        if (!datareader.IsDBNull(6))
                            cours = datareader.GetDecimal(6);

                        ecritureComptableCourant = new RENSATIX.Comptabilite.EcritureComptable(datareader.GetInt32(0), datareader.GetInt32(1), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetDateTime(4), description, cours, (RENSATIX.Comptabilite.EcritureComptable.Module)datareader.GetInt16(7), (RENSATIX.Comptabilite.EcritureComptable.TypeEcritureComptable)datareader.GetInt16(8), Convert.ToBoolean(datareader.GetInt16(9)), Convert.ToBoolean(datareader.GetInt16(10)), datareader.GetInt32(11));
                    }

                    mySqlCommande.Connection.Close();  // Fermeture de la connexion
                    mySqlCommande.Parameters.Clear();
                    return ecritureComptableCourant;
                }
            }

            /// <summary>
            /// Finds the smallest numero strictly above ecritureEnCours. With entries numbered 3, 5
            /// and 8, passing 6 gives 8 and passing 8 gives null.
            /// </summary>
            public RENSATIX.Comptabilite.EcritureComptable GetSuivanteEcriture(int ecritureEnCours)
            {
                // Instanciation de la connexion à la base de données (La fermeture de connexion se fait grace au using)
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    mySqlCommande.Parameters.Add("@encours", MySqlDbType.Int32).Value = ecritureEnCours;
                    mySqlCommande.CommandText = "select * from ecriture_comptable where numero > @encours order by numero limit 1;";
                    mySqlCommande.Connection.Open(); // Ouverture de la connexion
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    RENSATIX.Comptabilite.EcritureComptable ecritureComptableCourant = null;

                    if (datareader.Read())
                    {
                        string description = null;
                        if (!datareader.IsDBNull(5))
                            description = datareader.GetString(5);

                        decimal? cours = null;
                        if (!datareader.IsDBNull(6))
                            cours = datareader.GetDecimal(6);

                        ecritureComptableCourant = new RENSATIX.Comptabilite.EcritureComptable(datareader.GetInt32(0), datareader.GetInt32(1), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetDateTime(4), description, cours, (RENSATIX.Comptabilite.EcritureComptable.Module)datareader.GetInt16(7), (RENSATIX.Comptabilite.EcritureComptable.TypeEcritureComptable)datareader.GetInt16(8), Convert.ToBoolean(datareader.GetInt16(9)), Convert.ToBoolean(datareader.GetInt16(10)), datareader.GetInt32(11));
                    }

                    mySqlCommande.Connection.Close();  // Fermeture de la connexion
                    mySqlCommande.Parameters.Clear();
                    return ecritureComptableCourant;
                }
            }
            /// <summary>
            /// Retourne une liste complète des écritures
            /// </summary>
            /// <returns></returns>
            public List<RENSATIX.Comptabilite.EcritureComptable> GetLstEcriture()
            {
                // Instanciation de la connexion à la base de données (La fermeture de connexion se fait grace au using)
                using (Connexion conn = new Connexion(true))
                {
                    // Loads every row of the table with no filter or limit.
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    // There is no order by, so the list follows whatever order the server returns,
                    // not numero order.
                    mySqlCommande.CommandText = "select * from ecriture_comptable;";
                    mySqlCommande.Connection.Open(); // Ouverture de la connexion
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    List<RENSATIX.Comptabilite.EcritureComptable> lstEcritures = new List<RENSATIX.Comptabilite.EcritureComptable>();

                    while (datareader.Read())
                    {
                        string description = null;
                        if (!datareader.IsDBNull(5))
                            description = datareader.GetString(5);

                        decimal? cours = null;
                        if (!datareader.IsDBNull(6))
                            cours = datareader.GetDecimal(6);

                        lstEcritures.Add(new RENSATIX.Comptabilite.EcritureComptable(datareader.GetInt32(0), datareader.GetInt32(1), datareader.GetInt32(2), datareader.GetInt32(3), datareader.GetDateTime(4), description, cours, (RENSATIX.Comptabilite.EcritureComptable.Module)datareader.GetInt16(7), (RENSATIX.Comptabilite.EcritureComptable.TypeEcritureComptable)datareader.GetInt16(8), Convert.ToBoolean(datareader.GetInt16(9)), Convert.ToBoolean(datareader.GetInt16(10)), datareader.GetInt32(11)));
                    }

                    mySqlCommande.Connection.Close();  // Fermeture de la connexion
                    return lstEcritures;
                }
            }
            /// <summary>
            /// Execute une requête pour obtenir des écritures avec les critères fournis en paramètre
            /// </summary>
            /// <param name="numero"></param>
            /// <param name="date">Format : yyyyMMdd, yyyyMM, yyyy</param>
            /// <param name="description"></param>
            /// <param name="noCheque"></param>
            /// <param name="mtn"></param>
            /// <param name="devise"></param>
            /// <param name="type"></param>
            /// <returns></returns>
            public List<RENSATIX.Comptabilite.EcritureComptable> GetLstEcriturePourRecherche(string numero, string date, string description, string noCheque, decimal mtn, string devise, int type)
            {
                // Loads the settings of the signed-in user; one of them decides whether the search
                // is limited to the first open period.
                Entites.Parametre.Comptabilite.Usager usager = new Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);
                Periode prdEnCours = null;

                /// Cette condition, ajoutée sur demande d'un client, permet de n'afficher que les écritures dans l'exercice courant
                /// si elle se trouve dans l'onglet "Écritures" et que l'option "RechercheEcritureComptablePeriodeOuverte" est vrai
                /// <see cref="NavigationOngletEcriture"/>
                if (usager.RechercheEcritureComptablePeriodeOuverte)
                    prdEnCours = Singleton.GetInstance.GetDatabase.GetExercice.GetPremierePeriodeOuverte();

                // A value of 0 in these three variables means that part of the date is not
                // filtered.
                int anneeRecherchee = 0;
                int moisRecherche = 0;
                int jourRecherche = 0;

                // Instanciation de la connexion à la base de données (La fermeture de connexion se fait grace au using)
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;

                    // The period start is bound only when an open period was actually found;
                    // GetPremierePeriodeOuverte may return null even when the option is on.
                    if (prdEnCours != null)
                        mySqlCommande.Parameters.Add("@per_debut", MySqlDbType.Date).Value = prdEnCours.Debut;

                    // Prefix match. For example "12" becomes "12%", which matches numbers 12, 120
                    // and 1234 once the SQL compares them with like.
                    if (!string.IsNullOrWhiteSpace(numero))
                        mySqlCommande.Parameters.Add("@num", MySqlDbType.String).Value = string.Format("{0}%", numero);

                    if (!string.IsNullOrWhiteSpace(noCheque))
                        mySqlCommande.Parameters.Add("@noCheque", MySqlDbType.String).Value = string.Format("{0}%", noCheque);

                    // The currency text is wrapped as "%text%", so it can match anywhere inside
                    // the ISO code, the symbol or either description.
                    if (!string.IsNullOrWhiteSpace(devise))
                        mySqlCommande.Parameters.Add("@dev", MySqlDbType.String).Value = string.Format("%{0}%", devise);

                    // A type of -1, or any negative value, means all types.
                    if (type > -1)
                        mySqlCommande.Parameters.Add("@type", MySqlDbType.Int16).Value = type;

                    // A zero amount means no amount filter, so a search for entries of exactly
                    // zero cannot be made.
                    if (mtn != decimal.Zero)
                        mySqlCommande.Parameters.Add("@mtn", MySqlDbType.Decimal).Value = mtn;

                    // Only lengths 8, 6 and 4 are parsed; a 5- or 7-character value passes this
                    // test but sets no component, so it adds no date filter.
                    if (!string.IsNullOrWhiteSpace(date) && date.Length >= 4)
                    {
                        // A FormatException is swallowed, but components already parsed are kept.
                        // For example "2023ab" sets the year to 2023, then fails on the month, so
                        // the search filters on the year only.
                        try
                        {
                            // For example "20230415" gives year 2023, month 4 and day 15.
                            if (date.Length == 8)
                            {
                                anneeRecherchee = Convert.ToInt32(date.Substring(0, 4));
                                moisRecherche = Convert.ToInt32(date.Substring(4, 2));
                                jourRecherche = Convert.ToInt32(date.Substring(6, 2));
                            }
                            else if (date.Length == 6)
                            {
                                anneeRecherchee = Convert.ToInt32(date.Substring(0, 4));
                                moisRecherche = Convert.ToInt32(date.Substring(4, 2));
                            }
                            else if (date.Length == 4)
                                anneeRecherchee = Convert.ToInt32(date);
                        }
                        catch (FormatException) { }

                        // Each component is filtered only if it is positive. For example "202300"
                        // gives month 0, so only the year 2023 is filtered.
                        if (anneeRecherchee > 0)
                            mySqlCommande.Parameters.Add("@year", MySqlDbType.Int32).Value = anneeRecherchee;

                        if (moisRecherche > 0)
                            mySqlCommande.Parameters.Add("@month", MySqlDbType.Int32).Value = moisRecherche;

                        if (jourRecherche > 0)
                            mySqlCommande.Parameters.Add("@day", MySqlDbType.Int32).Value = jourRecherche;
                    }

                    // Base query. Montant adds up the absolute value of the entry's detail lines
                    // whose debit_credit is 0, and is 0 when there are none. The cheque number
                    // comes out as '' when no cheque is joined. The text ends right after the
                    // devise join on purpose, so the next clause can extend it.
                    mySqlCommande.CommandText = "select e.idecriture_comptable, e.numero, e.date, e.description, ifnull(ch.numero_cheque, ''), ifnull((select sum(abs(dtl.montant)) from ecriture_comptable_detail as dtl where dtl.idecriture = e.idecriture_comptable and dtl.debit_credit = 0), 0) Montant, d.iso_code, e.type, e.annule from ecriture_comptable as e join devise as d on d.iddevise = e.iddevise ";

                    // Because this text directly follows the devise join, the "and" becomes part
                    // of that join's on condition. It must therefore be appended before the cheque
                    // join below, or the SQL would be invalid.
                    if (!string.IsNullOrWhiteSpace(devise))
                        mySqlCommande.CommandText += "and (d.iso_code like @dev or d.symbol like @dev or d.description_fr like @dev or d.description_an like @dev) ";

                    // With a cheque number, the inner join keeps only entries with a matching
                    // cheque. Without one, the left join keeps every entry, and the ifnull above
                    // turns its missing cheque into ''.
                    if (!string.IsNullOrWhiteSpace(noCheque))
                        mySqlCommande.CommandText += "join ecriture_comptable_cheque as ch on ch.idecriture_comptable = e.idecriture_comptable and ch.numero_cheque like @noCheque ";
                    else
                        mySqlCommande.CommandText += "left join ecriture_comptable_cheque as ch on ch.idecriture_comptable = e.idecriture_comptable ";

                    // The always-true condition lets every following filter start with "and",
                    // whichever of them are present.
                    mySqlCommande.CommandText += "where 1 = 1 ";

                    // Tests the same condition as the @per_debut parameter above, so the filter is
                    // only used when an open period was found and the parameter was added.
                    if (prdEnCours != null)
                        mySqlCommande.CommandText += "and date(e.date) >= @per_debut ";

                    if (!string.IsNullOrWhiteSpace(numero))
                        mySqlCommande.CommandText += "and e.numero like @num ";

                    // The year, month and day filters are independent. For example "202304"
                    // matches every day of April 2023.
                    if (anneeRecherchee > 0)
                        mySqlCommande.CommandText += "and year(e.date) = @year ";

                    if (moisRecherche > 0)
                        mySqlCommande.CommandText += "and month(e.date) = @month ";

                    if (jourRecherche > 0)
                        mySqlCommande.CommandText += "and day(e.date) = @day ";

                    if (type > -1)
                        mySqlCommande.CommandText += "and e.type = @type ";

                    if (!string.IsNullOrWhiteSpace(description))
                    {
                        // The description is split on spaces, and each word becomes its own like
                        // condition joined with "and". So every word must appear somewhere in the
                        // description, in any order.
                        string[] lstMot = description.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        int indexMot = 0;
                        foreach (var mot in lstMot)
                        {
                            string nomParametre = "@desc" + indexMot++;
                            // Parameter names are numbered per word. For example "loyer mars"
                            // binds @desc0 = "%loyer%" and @desc1 = "%mars%". Apostrophes are
                            // removed from each word before it is bound.
                            mySqlCommande.Parameters.Add(nomParametre, MySqlDbType.String).Value = string.Format("%{0}%", mot.Replace("'", ""));
                            mySqlCommande.CommandText += "and e.description like " + nomParametre + " ";
                        }
                    }

                    // Filters on the computed Montant alias, which a where clause cannot
                    // reference. Both sides use abs, so searching for -50 or for 50 finds entries
                    // totalling 50.
                    if (mtn != decimal.Zero)
                        mySqlCommande.CommandText += "having abs(Montant) = abs(@mtn) ";

                    // Results are sorted from the highest numero down, and at most 500 rows are
                    // returned, so older matches beyond that are dropped.
                    mySqlCommande.CommandText += "order by e.numero desc limit 500;";
                    mySqlCommande.Connection.Open(); // Ouverture de la connexion

                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    List<RENSATIX.Comptabilite.EcritureComptable> lstEcritures = new List<RENSATIX.Comptabilite.EcritureComptable>();

                    while (datareader.Read())
                    {
                        // Indexes here follow the search's own select list, not the table: 3 is
                        // the description, 4 the cheque number, 5 Montant, 6 the currency ISO
                        // code, 7 the type and 8 the cancellation flag.
                        string descript = null;
                        if (!datareader.IsDBNull(3))
                            descript = datareader.GetString(3);

                        string cheque = null;
                        if (!datareader.IsDBNull(4))
                            cheque = datareader.GetString(4);

                        // Uses the nine-argument constructor, which takes the computed amount and
                        // the currency code instead of the table's raw columns.
                        lstEcritures.Add(new RENSATIX.Comptabilite.EcritureComptable(datareader.GetInt32(0), datareader.GetInt32(1), datareader.GetDateTime(2), descript, cheque, datareader.GetDecimal(5), datareader.GetString(6), (RENSATIX.Comptabilite.EcritureComptable.TypeEcritureComptable)datareader.GetInt16(7), Convert.ToBoolean(datareader.GetInt16(8))));
                    }

                    mySqlCommande.Connection.Close();  // Fermeture de la connexion
                    mySqlCommande.Parameters.Clear();
                    return lstEcritures;
                }
            }
            #endregion
        }
    }
}
