/*
 * Reads payment-term rows from the terme_paiement table and turns each one into a
 * RENSATIX.Comptabilite.TermePaiement. Each of the eight public methods follows the same steps: it
 * opens its own Connexion, takes the command that connexion exposes, and binds at most one
 * parameter. It then runs a SELECT * and maps the first row, or every row for the list, by column
 * position before closing the connection. The single-row methods return null when no row
 * qualifies. GetPrecedentTerme and GetSuivantTerme step backward and forward through the rows in
 * numero order. The column-to-constructor mapping is written out in every method, so a change to
 * the table's column order or to the constructor must be repeated in all eight copies.
 */
using MySqlConnector;
using System.Collections.Generic;
using System.Windows.Forms;

using static RENSATIX.Comptabilite.TermePaiement;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class TermePaiement
        {
            /// <summary>
            /// Fonction pour extraire un objet <see cref="RENSATIX.Comptabilite.TermePaiement"/> de la BD selon l'idterme_paiement
            /// </summary>
            /// <param name="idTerme"></param>
            /// <returns></returns>
            public RENSATIX.Comptabilite.TermePaiement GetTermePaiementParId(int idTerme)
            {
                // Each call creates its own Connexion. The using block disposes it on every exit,
                // including when the query throws, while the explicit Close further down runs only
                // on the normal path.
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion(true))
                {
                    // The command belongs to this connexion, so the parameter and text set below
                    // stay attached to it until Parameters is cleared at the end.
                    MySqlCommand cmd = connexion.MySqlCommande;
                    //requête
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idTerme;
                    // The id is bound as @id instead of being spliced into the text, so its value
                    // never becomes part of the SQL. The $ prefix has no placeholders here and
                    // leaves the string unchanged.
                    cmd.CommandText = $"select * from terme_paiement where idterme_paiement = @id;";
                    // The connection must be open before ExecuteReader can read through it.
                    cmd.Connection.Open();
                    //stockage des données brutes dans une variable
                    MySqlDataReader dr = cmd.ExecuteReader();
                    //objet que nous retournerons
                    RENSATIX.Comptabilite.TermePaiement termePaiement = null;
                    // Read returns false when no row has this id, and termePaiement then stays
                    // null for the caller to test. Only the first row is mapped; if
                    // idterme_paiement is unique, there is at most one row.
                    if (dr.Read())
                    {
                        // Columns 5 to 12 may hold NULL. Each is tested with IsDBNull and left as
                        // a null nullable when empty, because calling the typed getter on a NULL
                        // column throws. The ordinals rely on select * returning the table's
                        // columns in their defined order.
                        int? nullEscNbJ = null;
                        if (!dr.IsDBNull(5)) nullEscNbJ = dr.GetInt32(5);
                        decimal? nullPrcRab = null;
                        // Column 6 is the only decimal column, and it is read with GetDecimal so
                        // the value never passes through a floating type.
                        if (!dr.IsDBNull(6)) nullPrcRab = dr.GetDecimal(6);
                        int? nullNbJour = null;
                        if (!dr.IsDBNull(7)) nullNbJour = dr.GetInt32(7);
                        TypeDePeriodicite? nullPerio = null;
                        // The smallint in column 8 is cast straight to TypeDePeriodicite. A cast
                        // does not check that the number names a defined member, so a stored 99
                        // would yield an unnamed enum value rather than an error.
                        if (!dr.IsDBNull(8)) nullPerio = (TypeDePeriodicite)dr.GetInt16(8);
                        int? nullJourDeFacturation = null;
                        if (!dr.IsDBNull(9)) nullJourDeFacturation = dr.GetInt32(9);
                        int? nullJourDeFinDeMois = null;
                        if (!dr.IsDBNull(10)) nullJourDeFinDeMois = dr.GetInt32(10);
                        int? nullComptePaiement = null;
                        if (!dr.IsDBNull(11)) nullComptePaiement = dr.GetInt32(11);
                        int? nullVerifPmtEnRetard = null;
                        // Column 12 goes to the constructor as its last argument, while column 13
                        // is applied separately after construction.
                        if (!dr.IsDBNull(12)) nullVerifPmtEnRetard = dr.GetInt32(12);

                        // The model type is written in full because, inside this nested class, the
                        // bare name TermePaiement means the enclosing GetDatabase.TermePaiement.
                        // Columns 0 to 4 are read with no IsDBNull check, so they must be non-NULL
                        // for the mapping to succeed. Column 4 is cast to TypeDeTerme unchecked,
                        // in the same way as the periodicity.
                        termePaiement = new RENSATIX.Comptabilite.TermePaiement
                            (
                                dr.GetInt32(0),
                                dr.GetString(1),
                                dr.GetString(2),
                                dr.GetString(3),
                                (TypeDeTerme)dr.GetInt16(4),
                                nullEscNbJ,
                                nullPrcRab,
                                nullNbJour,
                                nullPerio,
                                nullJourDeFacturation,
                                nullJourDeFinDeMois,
                                nullComptePaiement,
                                nullVerifPmtEnRetard
                            );
                        // When column 13 holds a value, it is written to VerificationPmtEnRetard
                        // after construction and replaces whatever the constructor stored there.
                        // When it is NULL, the property keeps its constructed value.
                        if (!dr.IsDBNull(13))
                            termePaiement.VerificationPmtEnRetard = dr.GetInt32(13);
                    }
                    //fermeture de la connexion avec la bd
                    cmd.Connection.Close();
                    // Empties the parameter list of the command taken from the connexion, so @id
                    // is no longer attached to it once the method returns.
                    cmd.Parameters.Clear();

                    //retour de l'objet
                    return termePaiement;
                }
            }

            /// <summary>
            /// Fonction pour extraire un objet <see cref="RENSATIX.Comptabilite.TermePaiement"/> de la base de donnée selon son numero.
            /// </summary>
            /// <param name="numero"></param>
            /// <returns></returns>
            public RENSATIX.Comptabilite.TermePaiement GetTermePaiementParNumero(string numero)
            {
                // Uses the same per-call Connexion, disposed by the using block, as
                // GetTermePaiementParId.
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion(true))
                {
                    // The @num parameter added next stays on this command until the Clear before
                    // returning.
                    MySqlCommand cmd = connexion.MySqlCommande;
                    //requête
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                    // numero is compared with the bound string @num under the column's type and
                    // collation. With a case-insensitive collation, for example, an input of 'ab'
                    // would also match a stored 'AB'.
                    cmd.CommandText = "select * from terme_paiement where numero = @num;";
                    // The connection must be open before the reader is created.
                    cmd.Connection.Open();
                    //stockage des données brutes dans une variable
                    MySqlDataReader dr = cmd.ExecuteReader();
                    //Objet que nous retournerons
                    RENSATIX.Comptabilite.TermePaiement termePaiement = null;
                    // Only the first returned row is mapped. If several rows share a numero, the
                    // query has no ORDER BY to fix which one comes first. The result is null when
                    // nothing matches.
                    if (dr.Read())
                    {
                        // Same nullable mapping of columns 5 to 12 as in the other methods; keep
                        // the ordinals in step with them.
                        int? nullEscNbJ = null;
                        if (!dr.IsDBNull(5)) nullEscNbJ = dr.GetInt32(5);
                        decimal? nullPrcRab = null;
                        if (!dr.IsDBNull(6)) nullPrcRab = dr.GetDecimal(6);
                        int? nullNbJour = null;
                        if (!dr.IsDBNull(7)) nullNbJour = dr.GetInt32(7);
                        TypeDePeriodicite? nullPerio = null;
                        if (!dr.IsDBNull(8)) nullPerio = (TypeDePeriodicite)dr.GetInt16(8);
                        int? nullJourDeFacturation = null;
                        if (!dr.IsDBNull(9)) nullJourDeFacturation = dr.GetInt32(9);
                        int? nullJourDeFinDeMois = null;
                        if (!dr.IsDBNull(10)) nullJourDeFinDeMois = dr.GetInt32(10);
                        int? nullComptePaiement = null;
                        if (!dr.IsDBNull(11)) nullComptePaiement = dr.GetInt32(11);
                        int? nullVerifPmtEnRetard = null;
                        if (!dr.IsDBNull(12)) nullVerifPmtEnRetard = dr.GetInt32(12);

                        // Columns 0 to 4 are required here as well; a NULL in any of them makes
                        // its getter throw before the object exists.
                        termePaiement = new RENSATIX.Comptabilite.TermePaiement
                            (
                                dr.GetInt32(0),
                                dr.GetString(1),
                                dr.GetString(2),
                                dr.GetString(3),
                                (TypeDeTerme)dr.GetInt16(4),
                                nullEscNbJ,
                                nullPrcRab,
                                nullNbJour,
                                nullPerio,
                                nullJourDeFacturation,
                                nullJourDeFinDeMois,
                                nullComptePaiement,
                                nullVerifPmtEnRetard
                            );
                        // A non-NULL column 13 overwrites VerificationPmtEnRetard after
                        // construction.
                        if (!dr.IsDBNull(13))
                            termePaiement.VerificationPmtEnRetard = dr.GetInt32(13);
                    }
                    //fermeture de la connexion avec la bd
                    cmd.Connection.Close();
                    // Removes @num from the command now that the reader has been consumed.
                    cmd.Parameters.Clear();

                    //retour de l'objet
                    return termePaiement;
                }
            }

            /// <summary>
            /// Fonction pour extraire un objet <see cref="RENSATIX.Comptabilite.TermePaiement"/> de la base de donnée selon
            /// son numero ou son abréviation.
            /// </summary>
            /// <param name="numOuAbr"></param>
            /// <returns></returns>
            public RENSATIX.Comptabilite.TermePaiement GetTermePaiementParNumeroOuAbr(string numOuAbr)
            {
                // Uses the same connection pattern as the other single-row lookups.
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion(true))
                {
                    // A single parameter is added to this command and is referenced twice in the
                    // query below.
                    MySqlCommand cmd = connexion.MySqlCommande;
                    //requête
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = numOuAbr;
                    // A row qualifies when either its numero or its abreviation equals the input.
                    // For example, with one row whose abreviation is 'N30' and another whose
                    // numero is 'N30', the input 'N30' matches both rows.
                    cmd.CommandText = "select * from terme_paiement where numero = @num or abreviation = @num;";
                    // The connection must be open before ExecuteReader.
                    cmd.Connection.Open();
                    //stockage des données brutes dans une variable
                    MySqlDataReader dr = cmd.ExecuteReader();
                    //Objet que nous retournerons
                    RENSATIX.Comptabilite.TermePaiement termePaiement = null;
                    // Only the first returned row is mapped, and without an ORDER BY the query
                    // does not fix which of several matches comes first. In the example above,
                    // either row may be the one returned. The result is null when neither column
                    // matches.
                    if (dr.Read())
                    {
                        // Nullable columns 5 to 12 are mapped exactly as in GetTermePaiementParId.
                        int? nullEscNbJ = null;
                        if (!dr.IsDBNull(5)) nullEscNbJ = dr.GetInt32(5);
                        decimal? nullPrcRab = null;
                        if (!dr.IsDBNull(6)) nullPrcRab = dr.GetDecimal(6);
                        int? nullNbJour = null;
                        if (!dr.IsDBNull(7)) nullNbJour = dr.GetInt32(7);
                        TypeDePeriodicite? nullPerio = null;
                        if (!dr.IsDBNull(8)) nullPerio = (TypeDePeriodicite)dr.GetInt16(8);
                        int? nullJourDeFacturation = null;
                        if (!dr.IsDBNull(9)) nullJourDeFacturation = dr.GetInt32(9);
                        int? nullJourDeFinDeMois = null;
                        if (!dr.IsDBNull(10)) nullJourDeFinDeMois = dr.GetInt32(10);
                        int? nullComptePaiement = null;
                        if (!dr.IsDBNull(11)) nullComptePaiement = dr.GetInt32(11);
                        int? nullVerifPmtEnRetard = null;
                        if (!dr.IsDBNull(12)) nullVerifPmtEnRetard = dr.GetInt32(12);

                        // Positions 0 to 4 are read without null checks and 4 is cast unchecked to
                        // TypeDeTerme.
                        termePaiement = new RENSATIX.Comptabilite.TermePaiement
                            (
                                dr.GetInt32(0),
                                dr.GetString(1),
                                dr.GetString(2),
                                dr.GetString(3),
                                (TypeDeTerme)dr.GetInt16(4),
                                nullEscNbJ,
                                nullPrcRab,
                                nullNbJour,
                                nullPerio,
                                nullJourDeFacturation,
                                nullJourDeFinDeMois,
                                nullComptePaiement,
                                nullVerifPmtEnRetard
                            );
                        // Column 13, when present, overrides VerificationPmtEnRetard after
                        // construction.
                        if (!dr.IsDBNull(13))
                            termePaiement.VerificationPmtEnRetard = dr.GetInt32(13);
                    }
                    //fermeture de la connexion avec la bd
                    cmd.Connection.Close();
                    // Clears the @num parameter from the command.
                    cmd.Parameters.Clear();

                    //retour de l'objet
                    return termePaiement;
                }
            }

            /// <summary>
            /// Fonction pour extraire une collection d'objet <see cref="RENSATIX.Comptabilite.TermePaiement"/>
            /// de la base de donnée.
            /// </summary>
            /// <returns>Collection d'objet <see cref="RENSATIX.Comptabilite.TermePaiement"/>.</returns>

            public List<RENSATIX.Comptabilite.TermePaiement> GetLstTermePaiement(string database = null, string address = null)
            {
                // Unlike the other methods, this one forwards its optional database and address
                // arguments to the Connexion constructor. Both are null when the caller omits
                // them.
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion(database, address, true))
                {
                    // No parameter is added to this command, which is why this method has no
                    // Parameters.Clear.
                    MySqlCommand cmd = connexion.MySqlCommande;
                    //requête
                    cmd.CommandText = "select * from terme_paiement order by numero;";
                    // The connection must be open before the reader can run the query.
                    cmd.Connection.Open();
                    //stockage des données brutes dans une variable
                    MySqlDataReader dr = cmd.ExecuteReader();
                    //collection que nous retournerons
                    List<RENSATIX.Comptabilite.TermePaiement> lstTermePaiement = new List<RENSATIX.Comptabilite.TermePaiement>();

                    // Maps every returned row in turn, so the list order is numero order from the
                    // query. An empty table gives an empty list, never null.
                    while (dr.Read()) //traitement des données brutes
                    {
                        // These locals are declared inside the loop and start at null for each
                        // row. A NULL in one row therefore can never pick up the previous row's
                        // value.
                        int? nullEscNbJ = null;
                        if (!dr.IsDBNull(5)) nullEscNbJ = dr.GetInt32(5);
                        decimal? nullPrcRab = null;
                        if (!dr.IsDBNull(6)) nullPrcRab = dr.GetDecimal(6);
                        int? nullNbJour = null;
                        if (!dr.IsDBNull(7)) nullNbJour = dr.GetInt32(7);
                        TypeDePeriodicite? nullPerio = null;
                        if (!dr.IsDBNull(8)) nullPerio = (TypeDePeriodicite)dr.GetInt16(8);
                        int? nullJourDeFacturation = null;
                        if (!dr.IsDBNull(9)) nullJourDeFacturation = dr.GetInt32(9);
                        int? nullJourDeFinDeMois = null;
                        if (!dr.IsDBNull(10)) nullJourDeFinDeMois = dr.GetInt32(10);
                        int? nullComptePaiement = null;
                        if (!dr.IsDBNull(11)) nullComptePaiement = dr.GetInt32(11);
                        int? nullVerifPmtEnRetard = null;
                        if (!dr.IsDBNull(12)) nullVerifPmtEnRetard = dr.GetInt32(12);

                        // A new object is built for each row, with columns 0 to 4 required
                        // non-NULL as in the single-row methods.
                        RENSATIX.Comptabilite.TermePaiement termePaiement = new RENSATIX.Comptabilite.TermePaiement
                            (
                                dr.GetInt32(0),
                                dr.GetString(1),
                                dr.GetString(2),
                                dr.GetString(3),
                                (TypeDeTerme)dr.GetInt16(4),
                                nullEscNbJ,
                                nullPrcRab,
                                nullNbJour,
                                nullPerio,
                                nullJourDeFacturation,
                                nullJourDeFinDeMois,
                                nullComptePaiement,
                                nullVerifPmtEnRetard
                            );
                        // A non-NULL column 13 overwrites VerificationPmtEnRetard on this row's
                        // object only.
                        if (!dr.IsDBNull(13))
                            termePaiement.VerificationPmtEnRetard = dr.GetInt32(13);

                        // Rows are appended in reader order, which preserves the ORDER BY numero
                        // sort.
                        lstTermePaiement.Add(termePaiement);
                    }
                    //fermeture de la connexion avec la bd
                    cmd.Connection.Close();

                    //retour de la collection
                    return lstTermePaiement;
                }
            }

            /// <summary>
            /// Fonction pour extraire le premier terme_paiement en ordre de numero du base de donnée
            /// </summary>
            /// <returns>L'objet termePaiement du premier terme_paiement en ordre du numero</returns>
            public RENSATIX.Comptabilite.TermePaiement GetPremierTerme()
            {
                // Uses the same per-call Connexion as the lookups above.
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion(true))
                {
                    // The query below binds no parameter.
                    MySqlCommand cmd = connexion.MySqlCommande;
                    //requête
                    cmd.CommandText = "select * from terme_paiement order by numero limit 1;";
                    // The connection must be open before ExecuteReader.
                    cmd.Connection.Open();
                    //stockage des données brutes dans une variable
                    MySqlDataReader dr = cmd.ExecuteReader();
                    //Objet que nous retournerons
                    RENSATIX.Comptabilite.TermePaiement termePaiement = null;
                    // The query sorts ascending and keeps one row, so this is the lowest numero.
                    // If numero is a text column, '10' sorts before '9'. An empty table returns
                    // null.
                    if (dr.Read())
                    {
                        // Nullable columns 5 to 12 are mapped as in every other method here.
                        int? nullEscNbJ = null;
                        if (!dr.IsDBNull(5)) nullEscNbJ = dr.GetInt32(5);
                        decimal? nullPrcRab = null;
                        if (!dr.IsDBNull(6)) nullPrcRab = dr.GetDecimal(6);
                        int? nullNbJour = null;
                        if (!dr.IsDBNull(7)) nullNbJour = dr.GetInt32(7);
                        TypeDePeriodicite? nullPerio = null;
                        if (!dr.IsDBNull(8)) nullPerio = (TypeDePeriodicite)dr.GetInt16(8);
                        int? nullJourDeFacturation = null;
                        if (!dr.IsDBNull(9)) nullJourDeFacturation = dr.GetInt32(9);
                        int? nullJourDeFinDeMois = null;
                        if (!dr.IsDBNull(10)) nullJourDeFinDeMois = dr.GetInt32(10);
                        int? nullComptePaiement = null;
                        if (!dr.IsDBNull(11)) nullComptePaiement = dr.GetInt32(11);
                        int? nullVerifPmtEnRetard = null;
                        if (!dr.IsDBNull(12)) nullVerifPmtEnRetard = dr.GetInt32(12);

                        // Columns 0 to 4 are read without null checks.
                        termePaiement = new RENSATIX.Comptabilite.TermePaiement
                            (
                                dr.GetInt32(0),
                                dr.GetString(1),
                                dr.GetString(2),
                                dr.GetString(3),
                                (TypeDeTerme)dr.GetInt16(4),
                                nullEscNbJ,
                                nullPrcRab,
                                nullNbJour,
                                nullPerio,
                                nullJourDeFacturation,
                                nullJourDeFinDeMois,
                                nullComptePaiement,
                                nullVerifPmtEnRetard
                            );
                        // Column 13, when present, overrides VerificationPmtEnRetard.
                        if (!dr.IsDBNull(13))
                            termePaiement.VerificationPmtEnRetard = dr.GetInt32(13);
                    }
                    //fermeture de la connexion avec la bd
                    cmd.Connection.Close();
                    // No parameter was added in this method, so this Clear leaves the command's
                    // parameter list empty as it already was.
                    cmd.Parameters.Clear();

                    //retour de l'objet
                    return termePaiement;
                }
            }

            /// <summary>
            /// Fonction pour extraire le dernier terme_paiement en ordre de numero du base de donnée
            /// </summary>
            /// <returns>L'objet termePaiement du dernier terme_paiement en ordre du numero</returns>
            public RENSATIX.Comptabilite.TermePaiement GetDernierTerme()
            {
                // Uses the same per-call Connexion as GetPremierTerme.
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion(true))
                {
                    // The query below binds no parameter.
                    MySqlCommand cmd = connexion.MySqlCommande;
                    //requête
                    cmd.CommandText = "select * from terme_paiement order by numero desc limit 1;";
                    // The connection must be open before the reader is created.
                    cmd.Connection.Open();
                    //stockage des données brutes dans une variable
                    MySqlDataReader dr = cmd.ExecuteReader();
                    //Objet que nous retournerons
                    RENSATIX.Comptabilite.TermePaiement termePaiement = null;
                    // With desc and limit 1, the query returns the highest numero. For text
                    // numeros '1', '2' and '10', that is '2'. An empty table returns null.
                    if (dr.Read())
                    {
                        // Nullable columns 5 to 12 are mapped as in the other methods.
                        int? nullEscNbJ = null;
                        if (!dr.IsDBNull(5)) nullEscNbJ = dr.GetInt32(5);
                        decimal? nullPrcRab = null;
                        if (!dr.IsDBNull(6)) nullPrcRab = dr.GetDecimal(6);
                        int? nullNbJour = null;
                        if (!dr.IsDBNull(7)) nullNbJour = dr.GetInt32(7);
                        TypeDePeriodicite? nullPerio = null;
                        if (!dr.IsDBNull(8)) nullPerio = (TypeDePeriodicite)dr.GetInt16(8);
                        int? nullJourDeFacturation = null;
                        if (!dr.IsDBNull(9)) nullJourDeFacturation = dr.GetInt32(9);
                        int? nullJourDeFinDeMois = null;
                        if (!dr.IsDBNull(10)) nullJourDeFinDeMois = dr.GetInt32(10);
                        int? nullComptePaiement = null;
                        if (!dr.IsDBNull(11)) nullComptePaiement = dr.GetInt32(11);
                        int? nullVerifPmtEnRetard = null;
                        if (!dr.IsDBNull(12)) nullVerifPmtEnRetard = dr.GetInt32(12);

                        // Columns 0 to 4 are required non-NULL and column 4 is cast unchecked to
                        // TypeDeTerme.
                        termePaiement = new RENSATIX.Comptabilite.TermePaiement
                            (
                                dr.GetInt32(0),
                                dr.GetString(1),
                                dr.GetString(2),
                                dr.GetString(3),
                                (TypeDeTerme)dr.GetInt16(4),
                                nullEscNbJ,
                                nullPrcRab,
                                nullNbJour,
                                nullPerio,
                                nullJourDeFacturation,
                                nullJourDeFinDeMois,
                                nullComptePaiement,
                                nullVerifPmtEnRetard
                            );
                        // Column 13, when present, overrides VerificationPmtEnRetard.
                        if (!dr.IsDBNull(13))
                            termePaiement.VerificationPmtEnRetard = dr.GetInt32(13);
                    }

                    //fermeture de la connexion avec la bd
                    cmd.Connection.Close();
                    // No parameter was added here, so the command's parameter list stays empty.
                    cmd.Parameters.Clear();

                    //retour de l'objet
                    return termePaiement;
                }
            }

            /// <summary>
            /// Fonction pour extraire le terme_paiement précédent celui ayant le numero spécifié du base de donnée
            /// </summary>
            /// <param name="termeEnCours">Le terme_paiement que nous souhaitons obtenir le précédent</param>
            /// <returns>L'objet termePaiement du terme_paiement précédent i.e terme
            /// ayant le numero spécifié</returns>
            public RENSATIX.Comptabilite.TermePaiement GetPrecedentTerme(string termeEnCours)
            {
                // Uses the same per-call Connexion as the other lookups.
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion(true))
                {
                    // @encours is attached to this command until the Clear at the end.
                    MySqlCommand cmd = connexion.MySqlCommande;
                    //requête
                    cmd.Parameters.Add("@encours", MySqlDbType.String).Value = termeEnCours;
                    // Keeps the numeros strictly below the input, then takes the greatest of them
                    // through desc and limit 1. With numeros 'A', 'B' and 'C', the input 'B' gives
                    // 'A'. The input need not exist: 'BB' gives 'B'.
                    cmd.CommandText = "select * from terme_paiement where numero < @encours order by numero desc limit 1;";
                    // The connection must be open before ExecuteReader.
                    cmd.Connection.Open();
                    //stockage des données brutes dans une variable
                    MySqlDataReader dr = cmd.ExecuteReader();
                    //Objet que nous retournerons
                    RENSATIX.Comptabilite.TermePaiement termePaiement = null;
                    // No row is returned when the input is at or before the first numero, for
                    // example 'A' above, and the method then returns null.
                    if (dr.Read())
                    {
                        // Nullable columns 5 to 12 are mapped as in the other methods.
                        int? nullEscNbJ = null;
                        if (!dr.IsDBNull(5)) nullEscNbJ = dr.GetInt32(5);
                        decimal? nullPrcRab = null;
                        if (!dr.IsDBNull(6)) nullPrcRab = dr.GetDecimal(6);
                        int? nullNbJour = null;
                        if (!dr.IsDBNull(7)) nullNbJour = dr.GetInt32(7);
                        TypeDePeriodicite? nullPerio = null;
                        if (!dr.IsDBNull(8)) nullPerio = (TypeDePeriodicite)dr.GetInt16(8);
                        int? nullJourDeFacturation = null;
                        if (!dr.IsDBNull(9)) nullJourDeFacturation = dr.GetInt32(9);
                        int? nullJourDeFinDeMois = null;
                        if (!dr.IsDBNull(10)) nullJourDeFinDeMois = dr.GetInt32(10);
                        int? nullComptePaiement = null;
                        if (!dr.IsDBNull(11)) nullComptePaiement = dr.GetInt32(11);
                        int? nullVerifPmtEnRetard = null;
                        if (!dr.IsDBNull(12)) nullVerifPmtEnRetard = dr.GetInt32(12);

                        // Columns 0 to 4 are read without null checks.
                        termePaiement = new RENSATIX.Comptabilite.TermePaiement
                            (
                                dr.GetInt32(0),
                                dr.GetString(1),
                                dr.GetString(2),
                                dr.GetString(3),
                                (TypeDeTerme)dr.GetInt16(4),
                                nullEscNbJ,
                                nullPrcRab,
                                nullNbJour,
                                nullPerio,
                                nullJourDeFacturation,
                                nullJourDeFinDeMois,
                                nullComptePaiement,
                                nullVerifPmtEnRetard
                            );
                        // Column 13, when present, overrides VerificationPmtEnRetard.
                        if (!dr.IsDBNull(13))
                            termePaiement.VerificationPmtEnRetard = dr.GetInt32(13);
                    }
                    //fermeture de la connexion avec la bd
                    cmd.Connection.Close();
                    // Removes @encours from the command.
                    cmd.Parameters.Clear();

                    //retour de l'objet
                    return termePaiement;
                }
            }

            /// <summary>
            /// Fonction pour extraire le terme_paiement suivant celui ayant le numero spécifié du base de donnée
            /// </summary>
            /// <param name="termeEnCours">Le terme_paiement que nous souhaitons obtenir le suivant</param>
            /// <returns>L'objet termePaiement du terme_paiement suivant i.e terme
            /// ayant le numero spécifié</returns>
            public RENSATIX.Comptabilite.TermePaiement GetSuivantTerme(string termeEnCours)
            {
                // Uses the same per-call Connexion as GetPrecedentTerme.
                using (RENSATIX.Connexion connexion = new RENSATIX.Connexion(true))
                {
                    // @encours is attached to this command until the Clear at the end.
                    MySqlCommand cmd = connexion.MySqlCommande;
                    //requête
                    cmd.Parameters.Add("@encours", MySqlDbType.String).Value = termeEnCours;
                    // Mirror of GetPrecedentTerme: it keeps numeros strictly above the input and
                    // takes the smallest through ascending order and limit 1. With 'A', 'B' and
                    // 'C', the input 'B' gives 'C' and 'BB' also gives 'C'.
                    cmd.CommandText = "select * from terme_paiement where numero > @encours order by numero limit 1;";
                    // The connection must be open before the reader is created.
                    cmd.Connection.Open();
                    //stockage des données brutes dans une variable
                    MySqlDataReader dr = cmd.ExecuteReader();
                    //Objet que nous retournerons
                    RENSATIX.Comptabilite.TermePaiement termePaiement = null;
                    // At or beyond the last numero, for example 'C', no row is returned and the
                    // result stays null.
                    if (dr.Read())
                    {
                        // Nullable columns 5 to 12 are mapped as in every other method.
                        int? nullEscNbJ = null;
                        if (!dr.IsDBNull(5)) nullEscNbJ = dr.GetInt32(5);
                        decimal? nullPrcRab = null;
                        if (!dr.IsDBNull(6)) nullPrcRab = dr.GetDecimal(6);
                        int? nullNbJour = null;
                        if (!dr.IsDBNull(7)) nullNbJour = dr.GetInt32(7);
                        TypeDePeriodicite? nullPerio = null;
                        if (!dr.IsDBNull(8)) nullPerio = (TypeDePeriodicite)dr.GetInt16(8);
                        int? nullJourDeFacturation = null;
                        if (!dr.IsDBNull(9)) nullJourDeFacturation = dr.GetInt32(9);
                        int? nullJourDeFinDeMois = null;
                        if (!dr.IsDBNull(10)) nullJourDeFinDeMois = dr.GetInt32(10);
                        int? nullComptePaiement = null;
                        if (!dr.IsDBNull(11)) nullComptePaiement = dr.GetInt32(11);
                        int? nullVerifPmtEnRetard = null;
                        if (!dr.IsDBNull(12)) nullVerifPmtEnRetard = dr.GetInt32(12);

                        // Columns 0 to 4 are required non-NULL, and the enum casts are unchecked.
                        termePaiement = new RENSATIX.Comptabilite.TermePaiement
                            (
                                dr.GetInt32(0),
                                dr.GetString(1),
                                dr.GetString(2),
                                dr.GetString(3),
                                (TypeDeTerme)dr.GetInt16(4),
                                nullEscNbJ,
                                nullPrcRab,
                                nullNbJour,
                                nullPerio,
                                nullJourDeFacturation,
                                nullJourDeFinDeMois,
                                nullComptePaiement,
                                nullVerifPmtEnRetard
                            );
                        // Column 13, when present, overrides VerificationPmtEnRetard.
                        if (!dr.IsDBNull(13))
                            termePaiement.VerificationPmtEnRetard = dr.GetInt32(13);
                    }
                    //fermeture de la connexion avec la bd
                    cmd.Connection.Close();
                    // Removes @encours from the command before returning.
                    cmd.Parameters.Clear();

                    //retour de l'objet
                    return termePaiement;
                }
            }
        }
    }
}
