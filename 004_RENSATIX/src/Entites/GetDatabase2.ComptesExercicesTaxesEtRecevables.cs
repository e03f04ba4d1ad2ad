/*
 * Reads accounting reference data from MySQL (general ledger accounts, fiscal periods and years,
 * payment terms, taxes and tax groups, receivables and their tax exemptions) and maps each row
 * into the matching RENSATIX.Comptabilite object. Each method receives a caller-owned
 * MySqlCommand, overwrites its CommandText, executes it and reads the columns by position. It
 * closes or disposes the reader before returning so the same command and connection can run the
 * next query, since MySqlConnector allows only one open reader per connection. Methods that bind
 * parameters clear the parameter collection afterwards, so the next method starts with an empty
 * one. GetProchainNumeroCheque and IncrementNumeroCheque work as a pair: the first reads the
 * stored cheque number and the second writes back that number plus one.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class CompteGL
        {
            /// <summary>
            /// Builds one CompteGL for each row of comptes_gl. Nullable columns 7 and 8 go into the
            /// constructor as int?. Columns 10 to 17 are assigned to properties only when they are
            /// not NULL, so a NULL column leaves the property at whatever value the constructor
            /// gave it.
            /// </summary>
            public List<RENSATIX.Comptabilite.CompteGL> GetLstCompteGL(MySqlCommand commande)
            {
                // Because the query uses select *, every ordinal below follows the physical column
                // order of comptes_gl, and adding or reordering columns in the table shifts the
                // whole mapping.
                commande.CommandText = "select * from comptes_gl;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Comptabilite.CompteGL> lst = new List<RENSATIX.Comptabilite.CompteGL>();

                while (reader.Read())
                {
                    // IsDBNull is checked before GetInt32 because GetInt32 cannot return NULL. A
                    // NULL currency or cheque column therefore reaches the constructor as null
                    // rather than causing an error.
                    int? idDevise = null;
                    if (!reader.IsDBNull(7))
                        idDevise = reader.GetInt32(7);

                    int? noCheque = null;
                    if (!reader.IsDBNull(8))
                        noCheque = reader.GetInt32(8);

                    // Column 3 is a smallint cast directly to the Categorie enum, and the cast
                    // does not check whether the value matches a named member. Columns 4 and 6 are
                    // 0/1 smallints that Convert.ToBoolean turns into bools, where any nonzero
                    // value gives true.
                    RENSATIX.Comptabilite.CompteGL compteGL =
                        new RENSATIX.Comptabilite.CompteGL(
                        reader.GetInt32(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        (RENSATIX.Comptabilite.CompteGL.Categorie)reader.GetInt16(3),
                        Convert.ToBoolean(reader.GetInt16(4)),
                        reader.GetInt32(5),
                        Convert.ToBoolean(reader.GetInt16(6)),
                        idDevise, 
                        noCheque);

                    // Column 9 is read without a NULL check, so this mapping requires the direct
                    // deposit default flag to hold a value on every row.
                    compteGL.DefautDepotDirect = Convert.ToBoolean(reader.GetInt16(9));

                    // The banking and direct deposit fields below are all optional, and each one
                    // is assigned only when its column holds a value.
                    if (!reader.IsDBNull(10))
                        compteGL.IdInstitutionFinanciere = reader.GetInt32(10);

                    if (!reader.IsDBNull(11))
                        compteGL.IdCentraleDeTraitement = reader.GetInt32(11);

                    if (!reader.IsDBNull(12))
                        compteGL.NumeroOrganismeEmetteur = reader.GetString(12);

                    if (!reader.IsDBNull(13))
                        compteGL.NumeroSuccursale = reader.GetString(13);

                    if (!reader.IsDBNull(14))
                        compteGL.NumeroCompte = reader.GetString(14);

                    if (!reader.IsDBNull(15))
                        compteGL.UrlTraitementEnLigne = reader.GetString(15);

                    if (!reader.IsDBNull(16))
                        compteGL.UsernameDepotDirect = reader.GetString(16);

                    if (!reader.IsDBNull(17))
                        compteGL.NumeroFichierDDFournisseur = reader.GetInt32(17);

                    lst.Add(compteGL);
                }

                // The reader is closed before returning so the shared command's connection is free
                // for the caller's next query.
                reader.Close();

                return lst;
            }

            /// <summary>
            /// Returns the stored no_cheque of the given account. It returns 1 when no account has
            /// that id or when the column is NULL. For example, an account whose no_cheque is 42
            /// gives 42, and an unknown id gives 1.
            /// </summary>
            public int GetProchainNumeroCheque(MySqlCommand commande, int idCompte)
            {
                // The parameter is bound before the text is set and is cleared after the read, so
                // a later method that adds @idCompte again starts from an empty collection.
                commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = idCompte;
                commande.CommandText = "select no_cheque from comptes_gl where idcomptes_gl = @idCompte;";

                MySqlDataReader reader = commande.ExecuteReader();
                int noCheque = 1;
                if (reader.Read() && !reader.IsDBNull(0))
                    noCheque = reader.GetInt32(0);

                // The reader must be disposed before Parameters.Clear and before the command is
                // reused. Otherwise the connection still has an open reader.
                reader.Dispose();

                commande.Parameters.Clear();

                return noCheque;
            }

            /// <summary>
            /// Stores numCheque + 1 as the account's next cheque number. For example, passing 42
            /// writes 43. It is meant to receive the number that GetProchainNumeroCheque returned
            /// and that was just used.
            /// </summary>
            public void IncrementNumeroCheque(MySqlCommand commande, int idCompte, int numCheque)
            {
                numCheque += 1;
                commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = idCompte;
                commande.Parameters.Add("@num", MySqlDbType.Int32).Value = numCheque;
                commande.CommandText = "update comptes_gl set no_cheque = @num where idcomptes_gl = @idCompte;";

                // If no row has that id, the update affects zero rows and does not raise an error.
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Query helper for fiscal years and their periods in the exercice and exercice_periode
        /// tables.
        /// </summary>
        public class Exercice
        {
            public Exercice()
            {
            }

            /// <summary>
            /// Finds the period that contains the given moment. Returns null when no period covers
            /// it, and returns only the first row the server gives when periods overlap.
            /// </summary>
            public RENSATIX.Comptabilite.Exercice.Periode GetPeriodeParDate(MySqlCommand commande, DateTime date)
            {
                commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;

                // Wrapping both sides in date() drops the time of day. A timestamp late on the
                // last day of a period still matches that period, and a timestamp at midnight on
                // its first day matches too.
                commande.CommandText = "select * from exercice_periode where date(@date) between date(debut) and date(fin);";

                MySqlDataReader reader = commande.ExecuteReader();

                RENSATIX.Comptabilite.Exercice.Periode periode = null;

                // Column 2 is read as a 16-bit value and column 6 as a 0/1 flag, the same layout
                // that GetLstPeriode uses. Both mappings must change together.
                if (reader.Read())
                    periode = new RENSATIX.Comptabilite.Exercice.Periode(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        reader.GetInt16(2),
                        reader.GetDateTime(3),
                        reader.GetDateTime(4),
                        reader.GetString(5),
                        Convert.ToBoolean(reader.GetInt16(6)));

                reader.Dispose();
                commande.Parameters.Clear();

                return periode;
            }

            /// <summary>
            /// Returns the fermer flag of the period. It defaults to true, so an id with no
            /// matching row is treated as closed.
            /// </summary>
            public bool PeriodeFerme(MySqlCommand commande, int idPeriode)
            {
                commande.Parameters.Add("@idPer", MySqlDbType.Int32).Value = idPeriode;

                commande.CommandText = "select fermer from exercice_periode where idexercice_periode = @idPer;";

                MySqlDataReader reader = commande.ExecuteReader();

                bool fermer = true;
                if (reader.Read())
                    fermer = Convert.ToBoolean(reader.GetInt16(0));

                reader.Dispose();

                commande.Parameters.Clear();

                return fermer;
            }

            /// <summary>
            /// Loads every row of exercice_periode. The query has no order clause, so the list
            /// follows whatever order the server returns.
            /// </summary>
            public List<RENSATIX.Comptabilite.Exercice.Periode> GetLstPeriode(MySqlCommand commande)
            {
                commande.CommandText = "select * from exercice_periode;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Comptabilite.Exercice.Periode> lst = new List<RENSATIX.Comptabilite.Exercice.Periode>();
                while (reader.Read())
                    lst.Add(new RENSATIX.Comptabilite.Exercice.Periode(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        reader.GetInt16(2),
                        reader.GetDateTime(3),
                        reader.GetDateTime(4),
                        reader.GetString(5),
                        Convert.ToBoolean(reader.GetInt16(6))));
                reader.Close();

                // Clears parameters even though this method binds none, which also removes
                // anything a caller left on the command.
                commande.Parameters.Clear();

                return lst;
            }

            /// <summary>
            /// Returns at most ten fiscal years whose start date is before today, sorted by end
            /// date with the latest first. The limit counts rows, not calendar years, and the
            /// current year is included once it has started.
            /// </summary>
            public List<RENSATIX.Comptabilite.Exercice> GetLstExerciceDixDernieresAnnees(MySqlCommand commande)
            {
                commande.CommandText = "select * from exercice where date(debut) < curdate() order by fin desc limit 10;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Comptabilite.Exercice> lst = new List<RENSATIX.Comptabilite.Exercice>();

                // Columns 5 and 6 are read as non-nullable ints, and column 7 is a 0/1 flag
                // converted to bool.
                while (reader.Read())
                    lst.Add(new RENSATIX.Comptabilite.Exercice(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        reader.GetString(2),
                        reader.GetDateTime(3),
                        reader.GetDateTime(4),
                        reader.GetInt32(5),
                        reader.GetInt32(6),
                        Convert.ToBoolean(reader.GetInt16(7))));

                reader.Close();

                return lst;
            }
        }

        /// <summary>
        /// Query helper for payment terms stored in terme_paiement.
        /// </summary>
        public class TermePaiement
        {
            public TermePaiement()
            {
            }

            /// <summary>
            /// Loads every payment term ordered by numero. Columns 5 to 12 may be NULL and pass to
            /// the constructor as nullable values, while column 13 is set as a property only when
            /// present.
            /// </summary>
            public List<RENSATIX.Comptabilite.TermePaiement> GetLstTermePaiement(MySqlCommand commande)
            {
                commande.CommandText = "select * from terme_paiement order by numero;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Comptabilite.TermePaiement> lst = new List<RENSATIX.Comptabilite.TermePaiement>();
                while (reader.Read())
                {
                    int? jourLimitePMTI = null;
                    if (!reader.IsDBNull(5))
                        jourLimitePMTI = reader.GetInt32(5);

                    decimal? escompte = null;
                    if (!reader.IsDBNull(6))
                        escompte = reader.GetDecimal(6);

                    int? nbJourPmt = null;
                    if (!reader.IsDBNull(7))
                        nbJourPmt = reader.GetInt32(7);

                    // The periodicity smallint is cast to TypeDePeriodicite only when it is not
                    // NULL. The cast does not check that the value is a named member.
                    RENSATIX.Comptabilite.TermePaiement.TypeDePeriodicite? periodicite = null;
                    if (!reader.IsDBNull(8))
                        periodicite = (RENSATIX.Comptabilite.TermePaiement.TypeDePeriodicite)reader.GetInt16(8);

                    int? jourMensuel = null;
                    if (!reader.IsDBNull(9))
                        jourMensuel = reader.GetInt32(9);

                    int? mois = null;
                    if (!reader.IsDBNull(10))
                        mois = reader.GetInt32(10);

                    int? jour = null;
                    if (!reader.IsDBNull(11))
                        jour = reader.GetInt32(11);

                    int? txIntQuotidien = null;
                    if (!reader.IsDBNull(12))
                        txIntQuotidien = reader.GetInt32(12);

                    // Column 4 is a required smallint cast to TypeDeTerme. Columns 1 to 3 are read
                    // with GetString and so must not be NULL.
                    RENSATIX.Comptabilite.TermePaiement terme =
                        new RENSATIX.Comptabilite.TermePaiement(
                            reader.GetInt32(0),
                            reader.GetString(1),
                            reader.GetString(2),
                            reader.GetString(3),
                            (RENSATIX.Comptabilite.TermePaiement.TypeDeTerme)reader.GetInt16(4),
                            jourLimitePMTI,
                            escompte,
                            nbJourPmt,
                            periodicite,
                            jourMensuel,
                            mois,
                            jour,
                            txIntQuotidien);

                    if (!reader.IsDBNull(13))
                        terme.VerificationPmtEnRetard = reader.GetInt32(13);

                    lst.Add(terme);
                }
                // Disposing the reader frees the connection. No parameters are cleared because
                // none were bound.
                reader.Dispose();

                return lst;
            }

            /// <summary>
            /// Loads the single payment term with the given id, or returns null when none matches.
            /// The column mapping repeats GetLstTermePaiement exactly, so a change to the table
            /// layout must update both.
            /// </summary>
            public RENSATIX.Comptabilite.TermePaiement GetTermePaiementParId(MySqlCommand commande, int idTerme)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idTerme;

                commande.CommandText = "select * from terme_paiement where idterme_paiement = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                RENSATIX.Comptabilite.TermePaiement terme = null;

                if (reader.Read())
                {
                    int? jourLimitePMTI = null;
                    if (!reader.IsDBNull(5))
                        jourLimitePMTI = reader.GetInt32(5);

                    decimal? escompte = null;
                    if (!reader.IsDBNull(6))
                        escompte = reader.GetDecimal(6);

                    int? nbJourPmt = null;
                    if (!reader.IsDBNull(7))
                        nbJourPmt = reader.GetInt32(7);

                    RENSATIX.Comptabilite.TermePaiement.TypeDePeriodicite? periodicite = null;
                    if (!reader.IsDBNull(8))
                        periodicite = (RENSATIX.Comptabilite.TermePaiement.TypeDePeriodicite)reader.GetInt16(8);

                    int? jourMensuel = null;
                    if (!reader.IsDBNull(9))
                        jourMensuel = reader.GetInt32(9);

                    int? mois = null;
                    if (!reader.IsDBNull(10))
                        mois = reader.GetInt32(10);

                    int? jour = null;
                    if (!reader.IsDBNull(11))
                        jour = reader.GetInt32(11);

                    int? txIntQuotidien = null;
                    if (!reader.IsDBNull(12))
                        txIntQuotidien = reader.GetInt32(12);

                    terme =
                        new RENSATIX.Comptabilite.TermePaiement(
                            reader.GetInt32(0),
                            reader.GetString(1),
                            reader.GetString(2),
                            reader.GetString(3),
                            (RENSATIX.Comptabilite.TermePaiement.TypeDeTerme)reader.GetInt16(4),
                            jourLimitePMTI,
                            escompte,
                            nbJourPmt,
                            periodicite,
                            jourMensuel,
                            mois,
                            jour,
                            txIntQuotidien);

                    // VerificationPmtEnRetard stays at the object's default when column 13 is
                    // NULL.
                    if (!reader.IsDBNull(13))
                        terme.VerificationPmtEnRetard = reader.GetInt32(13);
                }

                reader.Dispose();

                commande.Parameters.Clear();

                return terme;
            }
        }

        /// <summary>
        /// Query helper for taxes in taxe_s and tax groups in taxe_s_groupe.
        /// </summary>
        public class Taxe
        {
            public Taxe()
            {
            }

            /// <summary>
            /// Loads the tax with the given id, or returns null. Column 4 (the abbreviation) and
            /// column 11 (the description) become an empty string when NULL, while every other
            /// column is read without a NULL check.
            /// </summary>
            public RENSATIX.Comptabilite.Taxe GetTaxeParId(MySqlCommand commande, int idTaxe)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idTaxe;

                commande.CommandText = "select * from taxe_s where idtaxe = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                RENSATIX.Comptabilite.Taxe taxe = null;

                if (reader.Read())
                {
                    string abreviation = string.Empty;
                    if (!reader.IsDBNull(4)) { abreviation = reader.GetString(4); }

                    string description = string.Empty;
                    if (!reader.IsDBNull(11)) { description = reader.GetString(11); }

                    // Column 5 is read as a decimal and passed as the rate. Columns 6 to 8 are
                    // ints, and columns 9 and 10 are 0/1 flags.
                    taxe =
                    new RENSATIX.Comptabilite.Taxe(
                        reader.GetInt32(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        reader.GetString(3),
                        abreviation,
                        reader.GetDecimal(5),
                        reader.GetInt32(6),
                        reader.GetInt32(7),
                        reader.GetInt32(8),
                        Convert.ToBoolean(reader.GetInt16(9)),
                        Convert.ToBoolean(reader.GetInt16(10)),
                        description);
                }
                reader.Dispose();

                commande.Parameters.Clear();

                return taxe;
            }

            /// <summary>
            /// Loads every tax ordered by numero, with the same column mapping and empty-string
            /// defaults as GetTaxeParId.
            /// </summary>
            public List<RENSATIX.Comptabilite.Taxe> GetLstTaxe(MySqlCommand commande)
            {
                commande.CommandText = "select * from taxe_s order by numero;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<RENSATIX.Comptabilite.Taxe> lst = new List<RENSATIX.Comptabilite.Taxe>();

                while (reader.Read())
                {
                    string abreviation = string.Empty;
                    if (!reader.IsDBNull(4)) { abreviation = reader.GetString(4); }

                    string description = string.Empty;
                    if (!reader.IsDBNull(11)) { description = reader.GetString(11); }

                    lst.Add(new RENSATIX.Comptabilite.Taxe(
                        reader.GetInt32(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        reader.GetString(3),
                        abreviation,
                        reader.GetDecimal(5),
                        reader.GetInt32(6),
                        reader.GetInt32(7),
                        reader.GetInt32(8),
                        Convert.ToBoolean(reader.GetInt16(9)),
                        Convert.ToBoolean(reader.GetInt16(10)),
                        description));
                }

                reader.Dispose();

                return lst;
            }

            /// <summary>
            /// Loads one tax group by id, or returns null. Only column 6 may be NULL, and it is
            /// passed as a nullable int.
            /// </summary>
            public RENSATIX.Comptabilite.Taxe.Groupe GetGroupeParId(MySqlCommand commande, int idGroupe)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idGroupe;

                commande.CommandText = "select * from taxe_s_groupe where idtaxe_groupe = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                RENSATIX.Comptabilite.Taxe.Groupe groupeTaxe = null;

                if (reader.Read())
                {
                    int? jourCalculTotal = null;
                    if (!reader.IsDBNull(6))
                        jourCalculTotal = reader.GetInt32(6);

                    groupeTaxe = new RENSATIX.Comptabilite.Taxe.Groupe(
                        reader.GetInt32(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        reader.GetString(3),
                        Convert.ToBoolean(reader.GetInt16(4)),
                        reader.GetInt32(5),
                        jourCalculTotal);
                }

                reader.Dispose();

                commande.Parameters.Clear();

                return groupeTaxe;
            }

            /// <summary>
            /// With seulementActif true (the default), only groups whose actif is 1 are returned.
            /// For example, passing false produces "select * from taxe_s_groupe order by numero;",
            /// and passing true inserts " where actif = 1" before the order clause.
            /// </summary>
            public List<RENSATIX.Comptabilite.Taxe.Groupe> GetLstGroupeTaxe(MySqlCommand commande, bool seulementActif = true)
            {
                commande.CommandText = string.Format("select * from taxe_s_groupe{0} order by numero;", seulementActif ? " where actif = 1" : string.Empty);

                MySqlDataReader reader = commande.ExecuteReader();

                List<RENSATIX.Comptabilite.Taxe.Groupe> lst = new List<RENSATIX.Comptabilite.Taxe.Groupe>();

                // Each row is mapped the same way as in GetGroupeParId, so both methods must
                // change together if the table changes.
                while (reader.Read())
                {
                    int? jourCalculTotal = null;
                    if (!reader.IsDBNull(6))
                        jourCalculTotal = reader.GetInt32(6);

                    lst.Add(new RENSATIX.Comptabilite.Taxe.Groupe(
                        reader.GetInt32(0),
                        reader.GetString(1),
                        reader.GetString(2),
                        reader.GetString(3),
                        Convert.ToBoolean(reader.GetInt16(4)),
                        reader.GetInt32(5),
                        jourCalculTotal));
                }

                reader.Dispose();

                return lst;
            }
        }

        public partial class Recevable
        {
            /// <summary>
            /// Query helper for receivables in the recevable table and their tax exemptions.
            /// </summary>
            public Recevable()
            {
            }

            /// <summary>
            /// Loads the receivable with the given id, or returns null. Columns 10 and 13 may be
            /// NULL and become nullable ints, while all other columns must hold values.
            /// </summary>
            public RENSATIX.Comptabilite.Recevable GetRecevableParId(MySqlCommand commande, int idRec)
            {
                commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;

                commande.CommandText = "select * from recevable where idrecevable = @idRec;";

                MySqlDataReader reader = commande.ExecuteReader();

                RENSATIX.Comptabilite.Recevable rec = null;
                if (reader.Read())
                {
                    int? idTerme = null;
                    if (!reader.IsDBNull(10))
                        idTerme = reader.GetInt32(10);

                    int? idProvision = null;
                    if (!reader.IsDBNull(13))
                        idProvision = reader.GetInt32(13);

                    // Column 9 is a 0/1 flag converted to bool, and the ints in columns 3 to 8, 11
                    // and 12 are passed in column order.
                    rec = new RENSATIX.Comptabilite.Recevable(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        reader.GetString(2),
                        reader.GetInt32(3),
                        reader.GetInt32(4),
                        reader.GetInt32(5),
                        reader.GetInt32(6),
                        reader.GetInt32(7),
                        reader.GetInt32(8),
                        Convert.ToBoolean(reader.GetInt16(9)),
                        idTerme,
                        reader.GetInt32(11),
                        reader.GetInt32(12),
                        idProvision);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return rec;
            }

            /// <summary>
            /// Loads receivables ordered by numero, and only those with actif = 1 unless
            /// seulementActif is false. When false, the format leaves an extra space before the
            /// order clause, which MySQL ignores.
            /// </summary>
            public List<RENSATIX.Comptabilite.Recevable> GetLstRecevables(MySqlCommand commande, bool seulementActif = true)
            {
                commande.CommandText = string.Format("select * from recevable {0} order by numero;", seulementActif ? "where actif = 1" : string.Empty);

                MySqlDataReader reader = commande.ExecuteReader();

                List<RENSATIX.Comptabilite.Recevable> lst = new List<RENSATIX.Comptabilite.Recevable>();

                while (reader.Read())
                {
                    int? idTerme = null;
                    if (!reader.IsDBNull(10))
                        idTerme = reader.GetInt32(10);

                    int? idProvision = null;
                    if (!reader.IsDBNull(13))
                        idProvision = reader.GetInt32(13);

                    lst.Add(new RENSATIX.Comptabilite.Recevable(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        reader.GetString(2),
                        reader.GetInt32(3),
                        reader.GetInt32(4),
                        reader.GetInt32(5),
                        reader.GetInt32(6),
                        reader.GetInt32(7),
                        reader.GetInt32(8),
                        Convert.ToBoolean(reader.GetInt16(9)),
                        idTerme,
                        reader.GetInt32(11),
                        reader.GetInt32(12),
                        idProvision));
                }

                reader.Dispose();

                return lst;
            }

            /// <summary>
            /// Lists the exemptions of one receivable together with the abbreviation, description
            /// and rate of each exempted tax and a currency label. Because the joins are inner
            /// joins, an exemption whose tax or currency row is missing is left out of the list.
            /// </summary>
            public List<RENSATIX.Comptabilite.Recevable.Exemption> GetLstExemptionParRecevable(MySqlCommand commande, int idRec)
            {
                commande.Parameters.Add("@idRec", MySqlDbType.Int32).Value = idRec;

                // The sixth column is built in SQL from the currency's ISO code and symbol. For
                // example, iso_code CAD and symbol $ give "CAD ($)".
                commande.CommandText = "select ex.idtaxe, ex.idrecevable, tx.abbreviation, tx.description, tx.taux, concat(d.iso_code, ' (', d.symbol, ')') from recevable_exemption as ex join taxe_s as tx on tx.idtaxe = ex.idtaxe join devise as d on d.iddevise = tx.iddevise where ex.idrecevable = @idRec;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<RENSATIX.Comptabilite.Recevable.Exemption> lst = new List<RENSATIX.Comptabilite.Recevable.Exemption>();

                while (reader.Read())
                    lst.Add(new RENSATIX.Comptabilite.Recevable.Exemption(
                        reader.GetInt32(0),
                        reader.GetInt32(1),
                        reader.GetString(2),
                        reader.GetString(3),
                        reader.GetDecimal(4),
                        reader.GetString(5)));

                // Disposing the reader and then clearing @idRec leaves the command ready for the
                // next call.
                reader.Dispose();
                commande.Parameters.Clear();

                return lst;
            }
        }
    }
}
