/*
 * Each method reads at most one row of the comptes_gl table and turns it into a
 * Comptabilite.CompteGL, choosing the row in a different way: by exact number, by id, first or
 * last by numero, the neighbour before or after a given number, the active bank account with the
 * highest no_cheque, or the row flagged for direct deposit. Every method creates its own
 * Connexion, takes its MySqlCommande, binds any parameter, opens the connection, reads only the
 * first row, then closes the connection and clears the parameters. When no row matches, each
 * method returns null. The first, last, previous and next queries together let a caller step
 * through the accounts in numero order, passing the current account's number back in each time.
 * All seven copies of the row mapping read columns by position from select *, so they depend on
 * the table's column order.
 */
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using RENSATIX.Comptabilite;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class CompteGL
        {
            /// <summary>
            /// Looks up an account by exact numero, bound as a string parameter. Returns null when
            /// no row matches. If several rows share the number, only the first row the server
            /// returns is mapped and the rest are ignored.
            /// </summary>
            public Comptabilite.CompteGL GetCompteParNumero(string num)
            {
                // The using block disposes the Connexion even if a call inside throws. In that
                // case the explicit Close and Parameters.Clear at the end of the block are
                // skipped.
                using (Connexion connexion = new Connexion())
                {
                    // The command comes from the Connexion and already carries the connection that
                    // is opened a few lines below, so the parameter and text can be set before
                    // opening.
                    var command = connexion.MySqlCommande;
                    // Binding num as a parameter keeps the value out of the SQL text. The same
                    // parameter name is used nowhere else in this method.
                    command.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = num;
                    // Because of select *, the ordinals read below follow the table's column
                    // order. Adding, dropping or reordering columns in comptes_gl shifts every
                    // index in all the mapping blocks of this class.
                    command.CommandText = "select * from comptes_gl where numero = @num;";

                    command.Connection.Open();

                    // Only one Read call is made, so at most the first row of the result is
                    // consumed.
                    var mySqlDataReader = command.ExecuteReader();
                    Comptabilite.CompteGL compte = null;
                    // Read returns false on an empty result, which leaves compte at null and makes
                    // the method return null.
                    if (mySqlDataReader.Read())
                    {
                        // Columns 7 and 8 may be NULL, so they are first collected into nullable
                        // ints. The constructor takes them as arguments rather than as properties
                        // set afterwards.
                        int? idCompteInstitution = null;
                        if (!mySqlDataReader.IsDBNull(7))
                            idCompteInstitution = mySqlDataReader.GetInt32(7);
                        int? idCompteCentrale = null;
                        if (!mySqlDataReader.IsDBNull(8))
                            idCompteCentrale = mySqlDataReader.GetInt32(8);
                        // Constructor arguments by ordinal: 0 is read as int, 1 and 2 as strings,
                        // 3 as a short cast to the Categorie enum, 4 and 6 as shorts turned into
                        // bools, and 5 as int. Columns 0 to 6 have no IsDBNull check, so a NULL in
                        // any of them makes the Get call throw. A value in column 3 with no
                        // matching enum member still casts without error.
                        compte = new Comptabilite.CompteGL(mySqlDataReader.GetInt32(0), mySqlDataReader.GetString(1), mySqlDataReader.GetString(2), (Comptabilite.CompteGL.Categorie)mySqlDataReader.GetInt16(3), Convert.ToBoolean(mySqlDataReader.GetInt16(4)), mySqlDataReader.GetInt32(5), Convert.ToBoolean(mySqlDataReader.GetInt16(6)), idCompteInstitution, idCompteCentrale);
                        // Column 9 is read without a NULL check and must hold a value.
                        // Convert.ToBoolean on a short gives false for 0 and true for any other
                        // value, so both 1 and 2 become true.
                        compte.DefautDepotDirect = Convert.ToBoolean(mySqlDataReader.GetInt16(9));
                        // Columns 10 to 17 are optional. When a column is NULL its property is
                        // simply not assigned and keeps whatever value the constructor left.
                        if (!mySqlDataReader.IsDBNull(10))
                            compte.IdInstitutionFinanciere = mySqlDataReader.GetInt32(10);
                        if (!mySqlDataReader.IsDBNull(11))
                            compte.IdCentraleDeTraitement = mySqlDataReader.GetInt32(11);
                        if (!mySqlDataReader.IsDBNull(12))
                            compte.NumeroOrganismeEmetteur = mySqlDataReader.GetString(12);
                        if (!mySqlDataReader.IsDBNull(13))
                            compte.NumeroSuccursale = mySqlDataReader.GetString(13);
                        if (!mySqlDataReader.IsDBNull(14))
                            compte.NumeroCompte = mySqlDataReader.GetString(14);
                        if (!mySqlDataReader.IsDBNull(15))
                            compte.UrlTraitementEnLigne = mySqlDataReader.GetString(15);
                        if (!mySqlDataReader.IsDBNull(16))
                            compte.UsernameDepotDirect = mySqlDataReader.GetString(16);
                        // Column 17 is read as an int, unlike columns 12 to 16, which are read as
                        // strings.
                        if (!mySqlDataReader.IsDBNull(17))
                            compte.NumeroFichierDDFournisseur = mySqlDataReader.GetInt32(17);
                    }
                    // Closing here, before the return, ends the connection while the method still
                    // holds the reader. Clearing the parameters then empties the command obtained
                    // from this Connexion.
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return compte;
                }
            }

            /// <summary>
            /// Looks up an account by its key column idcomptes_gl. The optional database and
            /// address are passed straight to the Connexion constructor, so only this method can
            /// point the lookup elsewhere; all the other methods use the parameterless Connexion.
            /// </summary>
            public Comptabilite.CompteGL GetCompteParId(int id, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    var command = connexion.MySqlCommande;
                    // The id is bound as Int32 to match the integer key column compared in the
                    // query below.
                    command.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
                    command.CommandText = "select * from comptes_gl where idcomptes_gl = @id;";

                    command.Connection.Open();

                    var mySqlDataReader = command.ExecuteReader();
                    Comptabilite.CompteGL compte = null;
                    // Returns null when the id does not exist.
                    if (mySqlDataReader.Read())
                    {
                        int? idCompteInstitution = null;
                        if (!mySqlDataReader.IsDBNull(7))
                            idCompteInstitution = mySqlDataReader.GetInt32(7);
                        int? idCompteCentrale = null;
                        if (!mySqlDataReader.IsDBNull(8))
                            idCompteCentrale = mySqlDataReader.GetInt32(8);
                        // Same column mapping as in GetCompteParNumero. Any change to the ordinals
                        // must be made identically in every copy in this class.
                        compte = new Comptabilite.CompteGL(mySqlDataReader.GetInt32(0), mySqlDataReader.GetString(1), mySqlDataReader.GetString(2), (Comptabilite.CompteGL.Categorie)mySqlDataReader.GetInt16(3), Convert.ToBoolean(mySqlDataReader.GetInt16(4)), mySqlDataReader.GetInt32(5), Convert.ToBoolean(mySqlDataReader.GetInt16(6)), idCompteInstitution, idCompteCentrale);
                        compte.DefautDepotDirect = Convert.ToBoolean(mySqlDataReader.GetInt16(9));
                        if (!mySqlDataReader.IsDBNull(10))
                            compte.IdInstitutionFinanciere = mySqlDataReader.GetInt32(10);
                        if (!mySqlDataReader.IsDBNull(11))
                            compte.IdCentraleDeTraitement = mySqlDataReader.GetInt32(11);
                        if (!mySqlDataReader.IsDBNull(12))
                            compte.NumeroOrganismeEmetteur = mySqlDataReader.GetString(12);
                        if (!mySqlDataReader.IsDBNull(13))
                            compte.NumeroSuccursale = mySqlDataReader.GetString(13);
                        if (!mySqlDataReader.IsDBNull(14))
                            compte.NumeroCompte = mySqlDataReader.GetString(14);
                        if (!mySqlDataReader.IsDBNull(15))
                            compte.UrlTraitementEnLigne = mySqlDataReader.GetString(15);
                        if (!mySqlDataReader.IsDBNull(16))
                            compte.UsernameDepotDirect = mySqlDataReader.GetString(16);
                        if (!mySqlDataReader.IsDBNull(17))
                            compte.NumeroFichierDDFournisseur = mySqlDataReader.GetInt32(17);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return compte;
                }
            }

            /// <summary>
            /// Returns the account with the smallest numero, or null when the table is empty. The
            /// order follows the column's type and collation; if numero is stored as text, "10"
            /// sorts before "9".
            /// </summary>
            public Comptabilite.CompteGL GetPremierCompteGL()
            {
                using (Connexion connexion = new Connexion())
                {
                    var command = connexion.MySqlCommande;
                    // No parameters are bound, so the Parameters.Clear call at the end has nothing
                    // to remove.
                    command.CommandText = "select * from comptes_gl order by numero limit 1;";

                    command.Connection.Open();

                    var dataReader = command.ExecuteReader();
                    Comptabilite.CompteGL compte = null;
                    if (dataReader.Read())
                    {
                        int? idCompteInstitution = null;
                        if (!dataReader.IsDBNull(7))
                            idCompteInstitution = dataReader.GetInt32(7);
                        int? idCompteCentrale = null;
                        if (!dataReader.IsDBNull(8))
                            idCompteCentrale = dataReader.GetInt32(8);
                        // Same mapping as the other methods. Columns 7 and 8 feed the constructor,
                        // while columns 9 to 17 are set afterward as properties.
                        compte = new Comptabilite.CompteGL(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), (Comptabilite.CompteGL.Categorie)dataReader.GetInt16(3), Convert.ToBoolean(dataReader.GetInt16(4)), dataReader.GetInt32(5), Convert.ToBoolean(dataReader.GetInt16(6)), idCompteInstitution, idCompteCentrale);
                        compte.DefautDepotDirect = Convert.ToBoolean(dataReader.GetInt16(9));
                        if (!dataReader.IsDBNull(10))
                            compte.IdInstitutionFinanciere = dataReader.GetInt32(10);
                        if (!dataReader.IsDBNull(11))
                            compte.IdCentraleDeTraitement = dataReader.GetInt32(11);
                        if (!dataReader.IsDBNull(12))
                            compte.NumeroOrganismeEmetteur = dataReader.GetString(12);
                        if (!dataReader.IsDBNull(13))
                            compte.NumeroSuccursale = dataReader.GetString(13);
                        if (!dataReader.IsDBNull(14))
                            compte.NumeroCompte = dataReader.GetString(14);
                        if (!dataReader.IsDBNull(15))
                            compte.UrlTraitementEnLigne = dataReader.GetString(15);
                        if (!dataReader.IsDBNull(16))
                            compte.UsernameDepotDirect = dataReader.GetString(16);
                        if (!dataReader.IsDBNull(17))
                            compte.NumeroFichierDDFournisseur = dataReader.GetInt32(17);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return compte;
                }
            }

            /// <summary>
            /// Returns the account with the largest numero, the mirror of GetPremierCompteGL, or
            /// null when the table is empty.
            /// </summary>
            public Comptabilite.CompteGL GetDernierCompteGL()
            {
                using (Connexion connexion = new Connexion())
                {
                    var command = connexion.MySqlCommande;
                    // Descending order with limit 1 keeps only the last row in numero order.
                    command.CommandText = "select * from comptes_gl order by numero desc limit 1;";

                    command.Connection.Open();

                    var dataReader = command.ExecuteReader();
                    Comptabilite.CompteGL compte = null;
                    if (dataReader.Read())
                    {
                        int? idCompteInstitution = null;
                        if (!dataReader.IsDBNull(7))
                            idCompteInstitution = dataReader.GetInt32(7);
                        int? idCompteCentrale = null;
                        if (!dataReader.IsDBNull(8))
                            idCompteCentrale = dataReader.GetInt32(8);
                        // Same column mapping as the other methods in this class.
                        compte = new Comptabilite.CompteGL(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), (Comptabilite.CompteGL.Categorie)dataReader.GetInt16(3), Convert.ToBoolean(dataReader.GetInt16(4)), dataReader.GetInt32(5), Convert.ToBoolean(dataReader.GetInt16(6)), idCompteInstitution, idCompteCentrale);
                        compte.DefautDepotDirect = Convert.ToBoolean(dataReader.GetInt16(9));
                        if (!dataReader.IsDBNull(10))
                            compte.IdInstitutionFinanciere = dataReader.GetInt32(10);
                        if (!dataReader.IsDBNull(11))
                            compte.IdCentraleDeTraitement = dataReader.GetInt32(11);
                        if (!dataReader.IsDBNull(12))
                            compte.NumeroOrganismeEmetteur = dataReader.GetString(12);
                        if (!dataReader.IsDBNull(13))
                            compte.NumeroSuccursale = dataReader.GetString(13);
                        if (!dataReader.IsDBNull(14))
                            compte.NumeroCompte = dataReader.GetString(14);
                        if (!dataReader.IsDBNull(15))
                            compte.UrlTraitementEnLigne = dataReader.GetString(15);
                        if (!dataReader.IsDBNull(16))
                            compte.UsernameDepotDirect = dataReader.GetString(16);
                        if (!dataReader.IsDBNull(17))
                            compte.NumeroFichierDDFournisseur = dataReader.GetInt32(17);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return compte;
                }
            }

            /// <summary>
            /// Returns the account whose numero comes just before compteEnCours. With numbers 100,
            /// 200 and 300, passing 200 gives 100, and passing 100 gives null, so stepping back
            /// stops at the first account instead of wrapping around. compteEnCours does not have
            /// to exist in the table; passing 150 also gives 100.
            /// </summary>
            public Comptabilite.CompteGL GetPrecedentCompteGL(string compteEnCours)
            {
                using (Connexion connexion = new Connexion())
                {
                    var command = connexion.MySqlCommande;
                    // The current number is bound as a string, so the comparison in the query
                    // follows the server's rules for comparing that value with the numero column.
                    command.Parameters.Add("@encours", MySqlConnector.MySqlDbType.String).Value = compteEnCours;
                    // The strict less-than excludes the current account itself. Descending order
                    // with limit 1 then keeps the closest smaller numero.
                    command.CommandText = "select * from comptes_gl where numero < @encours order by numero desc limit 1;";

                    command.Connection.Open();

                    var dataReader = command.ExecuteReader();
                    Comptabilite.CompteGL compte = null;
                    if (dataReader.Read())
                    {
                        int? idCompteInstitution = null;
                        if (!dataReader.IsDBNull(7))
                            idCompteInstitution = dataReader.GetInt32(7);
                        int? idCompteCentrale = null;
                        if (!dataReader.IsDBNull(8))
                            idCompteCentrale = dataReader.GetInt32(8);
                        // Same column mapping as the other methods in this class.
                        compte = new Comptabilite.CompteGL(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), (Comptabilite.CompteGL.Categorie)dataReader.GetInt16(3), Convert.ToBoolean(dataReader.GetInt16(4)), dataReader.GetInt32(5), Convert.ToBoolean(dataReader.GetInt16(6)), idCompteInstitution, idCompteCentrale);
                        compte.DefautDepotDirect = Convert.ToBoolean(dataReader.GetInt16(9));
                        if (!dataReader.IsDBNull(10))
                            compte.IdInstitutionFinanciere = dataReader.GetInt32(10);
                        if (!dataReader.IsDBNull(11))
                            compte.IdCentraleDeTraitement = dataReader.GetInt32(11);
                        if (!dataReader.IsDBNull(12))
                            compte.NumeroOrganismeEmetteur = dataReader.GetString(12);
                        if (!dataReader.IsDBNull(13))
                            compte.NumeroSuccursale = dataReader.GetString(13);
                        if (!dataReader.IsDBNull(14))
                            compte.NumeroCompte = dataReader.GetString(14);
                        if (!dataReader.IsDBNull(15))
                            compte.UrlTraitementEnLigne = dataReader.GetString(15);
                        if (!dataReader.IsDBNull(16))
                            compte.UsernameDepotDirect = dataReader.GetString(16);
                        if (!dataReader.IsDBNull(17))
                            compte.NumeroFichierDDFournisseur = dataReader.GetInt32(17);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return compte;
                }
            }

            /// <summary>
            /// Returns the account whose numero comes just after compteEnCours. With numbers 100,
            /// 200 and 300, passing 200 gives 300, and passing 300 gives null, so stepping forward
            /// stops at the last account.
            /// </summary>
            public Comptabilite.CompteGL GetSuivantCompteGL(string compteEnCours)
            {
                using (Connexion connexion = new Connexion())
                {
                    var command = connexion.MySqlCommande;
                    command.Parameters.Add("@encours", MySqlConnector.MySqlDbType.String).Value = compteEnCours;
                    // The strict greater-than skips the current account. Ascending order with
                    // limit 1 picks the nearest larger numero.
                    command.CommandText = "select * from comptes_gl where numero > @encours order by numero limit 1;";

                    command.Connection.Open();

                    var dataReader = command.ExecuteReader();
                    Comptabilite.CompteGL compte = null;
                    if (dataReader.Read())
                    {
                        int? idCompteInstitution = null;
                        if (!dataReader.IsDBNull(7))
                            idCompteInstitution = dataReader.GetInt32(7);
                        int? idCompteCentrale = null;
                        if (!dataReader.IsDBNull(8))
                            idCompteCentrale = dataReader.GetInt32(8);
                        // Same column mapping as the other methods in this class.
                        compte = new Comptabilite.CompteGL(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), (Comptabilite.CompteGL.Categorie)dataReader.GetInt16(3), Convert.ToBoolean(dataReader.GetInt16(4)), dataReader.GetInt32(5), Convert.ToBoolean(dataReader.GetInt16(6)), idCompteInstitution, idCompteCentrale);
                        compte.DefautDepotDirect = Convert.ToBoolean(dataReader.GetInt16(9));
                        if (!dataReader.IsDBNull(10))
                            compte.IdInstitutionFinanciere = dataReader.GetInt32(10);
                        if (!dataReader.IsDBNull(11))
                            compte.IdCentraleDeTraitement = dataReader.GetInt32(11);
                        if (!dataReader.IsDBNull(12))
                            compte.NumeroOrganismeEmetteur = dataReader.GetString(12);
                        if (!dataReader.IsDBNull(13))
                            compte.NumeroSuccursale = dataReader.GetString(13);
                        if (!dataReader.IsDBNull(14))
                            compte.NumeroCompte = dataReader.GetString(14);
                        if (!dataReader.IsDBNull(15))
                            compte.UrlTraitementEnLigne = dataReader.GetString(15);
                        if (!dataReader.IsDBNull(16))
                            compte.UsernameDepotDirect = dataReader.GetString(16);
                        if (!dataReader.IsDBNull(17))
                            compte.NumeroFichierDDFournisseur = dataReader.GetInt32(17);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return compte;
                }
            }

            /// <summary>
            /// Picks, among rows with both compte_bancaire and actif equal to 1, the one with the
            /// highest no_cheque. Returns null when no active bank account exists. If two such rows
            /// share the highest no_cheque, the query gives no further order, so which one comes
            /// back is up to the server.
            /// </summary>
            public Comptabilite.CompteGL GetCompteBancaire()
            {
                using (Connexion connexion = new Connexion())
                {
                    var command = connexion.MySqlCommande;
                    // The filter compares the flags to 1 only. Rows storing another non-zero value
                    // in these columns are excluded here, even though the mapping code would read
                    // such a value as true.
                    command.CommandText = "select * from comptes_gl where compte_bancaire = 1 and actif = 1 order by no_cheque desc limit 1;";

                    command.Connection.Open();

                    var dataReader = command.ExecuteReader();
                    Comptabilite.CompteGL compte = null;
                    if (dataReader.Read())
                    {
                        int? idCompteInstitution = null;
                        if (!dataReader.IsDBNull(7))
                            idCompteInstitution = dataReader.GetInt32(7);
                        int? idCompteCentrale = null;
                        if (!dataReader.IsDBNull(8))
                            idCompteCentrale = dataReader.GetInt32(8);
                        // Same column mapping as the other methods in this class.
                        compte = new Comptabilite.CompteGL(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), (Comptabilite.CompteGL.Categorie)dataReader.GetInt16(3), Convert.ToBoolean(dataReader.GetInt16(4)), dataReader.GetInt32(5), Convert.ToBoolean(dataReader.GetInt16(6)), idCompteInstitution, idCompteCentrale);
                        compte.DefautDepotDirect = Convert.ToBoolean(dataReader.GetInt16(9));
                        if (!dataReader.IsDBNull(10))
                            compte.IdInstitutionFinanciere = dataReader.GetInt32(10);
                        if (!dataReader.IsDBNull(11))
                            compte.IdCentraleDeTraitement = dataReader.GetInt32(11);
                        if (!dataReader.IsDBNull(12))
                            compte.NumeroOrganismeEmetteur = dataReader.GetString(12);
                        if (!dataReader.IsDBNull(13))
                            compte.NumeroSuccursale = dataReader.GetString(13);
                        if (!dataReader.IsDBNull(14))
                            compte.NumeroCompte = dataReader.GetString(14);
                        if (!dataReader.IsDBNull(15))
                            compte.UrlTraitementEnLigne = dataReader.GetString(15);
                        if (!dataReader.IsDBNull(16))
                            compte.UsernameDepotDirect = dataReader.GetString(16);
                        if (!dataReader.IsDBNull(17))
                            compte.NumeroFichierDDFournisseur = dataReader.GetInt32(17);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return compte;
                }
            }

            /// <summary>
            /// Returns the row whose defaut_depot_direct column equals 1, or null when none is
            /// flagged.
            /// </summary>
            public Comptabilite.CompteGL GetComptePourDepotDirect()
            {
                using (Connexion connexion = new Connexion())
                {
                    var command = connexion.MySqlCommande;
                    // The query has neither order by nor limit. If several rows carry the flag,
                    // only the first row the server sends is mapped, and the others are left
                    // unread in the reader.
                    command.CommandText = "select * from comptes_gl where defaut_depot_direct = 1;";

                    command.Connection.Open();

                    var dataReader = command.ExecuteReader();
                    Comptabilite.CompteGL compte = null;
                    // A single Read picks one row even when the filter matches more than one.
                    if (dataReader.Read())
                    {
                        int? idCompteInstitution = null;
                        if (!dataReader.IsDBNull(7))
                            idCompteInstitution = dataReader.GetInt32(7);
                        int? idCompteCentrale = null;
                        if (!dataReader.IsDBNull(8))
                            idCompteCentrale = dataReader.GetInt32(8);
                        // Same column mapping as the other methods. Column 9, read into
                        // DefautDepotDirect, is the flag this method filtered on, so a returned
                        // account has it set to true.
                        compte = new Comptabilite.CompteGL(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), (Comptabilite.CompteGL.Categorie)dataReader.GetInt16(3), Convert.ToBoolean(dataReader.GetInt16(4)), dataReader.GetInt32(5), Convert.ToBoolean(dataReader.GetInt16(6)), idCompteInstitution, idCompteCentrale);
                        compte.DefautDepotDirect = Convert.ToBoolean(dataReader.GetInt16(9));
                        if (!dataReader.IsDBNull(10))
                            compte.IdInstitutionFinanciere = dataReader.GetInt32(10);
                        if (!dataReader.IsDBNull(11))
                            compte.IdCentraleDeTraitement = dataReader.GetInt32(11);
                        if (!dataReader.IsDBNull(12))
                            compte.NumeroOrganismeEmetteur = dataReader.GetString(12);
                        if (!dataReader.IsDBNull(13))
                            compte.NumeroSuccursale = dataReader.GetString(13);
                        if (!dataReader.IsDBNull(14))
                            compte.NumeroCompte = dataReader.GetString(14);
                        if (!dataReader.IsDBNull(15))
                            compte.UrlTraitementEnLigne = dataReader.GetString(15);
                        if (!dataReader.IsDBNull(16))
                            compte.UsernameDepotDirect = dataReader.GetString(16);
                        if (!dataReader.IsDBNull(17))
                            compte.NumeroFichierDDFournisseur = dataReader.GetInt32(17);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                    // compte is null when no flagged row was found, matching the empty-result
                    // behaviour of the other methods.
                    return compte;
                }
            }

        }

    }
}
