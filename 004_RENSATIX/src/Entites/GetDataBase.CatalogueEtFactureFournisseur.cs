/*
 * Reads supplier catalogue configurations and supplier invoices from MySQL and turns each result
 * row into the matching Comptabilite.Fournisseur object. Every method follows the same steps:
 * create a Connexion in a using block, take its MySqlCommande, bind any parameters, set the SQL
 * text, open the connection, read rows by column position, then close the connection and clear the
 * parameters before returning. The catalogue methods connect through the optional database and
 * address arguments, while the invoice methods use Connexion(true). Rows are read by index from
 * select *, so every mapping depends on the column order of the queried tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Comptabilité

        #region <Fournisseur>
        public partial class Fournisseur
        {
            /// <summary>
            /// Returns one catalogue configuration for the given supplier type, or null when no row
            /// matches. For the interne type with a non-blank compagnie, the query is narrowed to
            /// that db_compagnie. In every other case, all rows of the type match and the last one
            /// read is returned.
            /// </summary>
            public Comptabilite.Fournisseur.CatalogueFournisseur GetConfigurationCatalogueFournisseurParType(string compagnie, Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType type, string database = null, string address = null)
            {
                // The using block disposes the Connexion even if opening the connection or reading
                // throws, which skips the explicit Close and Clear at the end.
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    // The enum is bound as a 16-bit integer, the same width used when column 2 is
                    // read back with GetInt16 and cast to FournisseurType.
                    command.Parameters.Add("@typeFournisseur", MySqlDbType.Int16).Value = type;
                    // The parameter is bound whenever compagnie is non-blank, whatever the type,
                    // but the SQL only refers to it when the extra filter below is appended.
                    if (!string.IsNullOrWhiteSpace(compagnie))
                        command.Parameters.Add("@compagnie", MySqlDbType.String).Value = compagnie;
                    command.CommandText = "select * from fournisseur_s_catalogue where type_fournisseur = @typeFournisseur ";
                    // Example: type interne with compagnie "A" gives "... where type_fournisseur =
                    // @typeFournisseur and db_compagnie = @compagnie;". The same type with a blank
                    // compagnie returns every interne row, and only the last of those is kept.
                    if (type == Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType.interne && !string.IsNullOrWhiteSpace(compagnie))
                        command.CommandText += " and db_compagnie = @compagnie;";
                    // The connection is opened only after the command text and parameters are
                    // fully set, so the reader runs the finished query.
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Comptabilite.Fournisseur.CatalogueFournisseur catalogueFourn = null;
                    List<Comptabilite.Fournisseur.CatalogueFournisseur> lstCatalogueFourn = new List<Comptabilite.Fournisseur.CatalogueFournisseur>();
                    while (reader.Read())
                    {
                        // Columns 4 to 7 may be NULL and become string.Empty, so the object never
                        // receives null for these four values. Columns 0 to 3 are read without a
                        // null check, and a NULL in any of them makes the typed getter throw.
                        string pw = !reader.IsDBNull(4) ? reader.GetString(4) : string.Empty;
                        string wsUsername = !reader.IsDBNull(5) ? reader.GetString(5) : string.Empty;
                        string wsPassword = !reader.IsDBNull(6) ? reader.GetString(6) : string.Empty;
                        string wsWebsite = !reader.IsDBNull(7) ? reader.GetString(7) : string.Empty;

                        // Constructor arguments follow column order: integer id, string, type cast
                        // from smallint, string, then the four nullable strings prepared above.
                        lstCatalogueFourn.Add(new Comptabilite.Fournisseur.CatalogueFournisseur(reader.GetInt32(0), reader.GetString(1), (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType)reader.GetInt16(2), reader.GetString(3), pw, wsUsername, wsPassword, wsWebsite));
                    }
                    // The query has no ORDER BY, so which row counts as last depends on the order
                    // the server returns. An empty result leaves catalogueFourn null.
                    if (lstCatalogueFourn.Count > 0)
                        catalogueFourn = lstCatalogueFourn.Last();
                    // The connection is closed and the parameters are cleared so the command held
                    // by this Connexion has no leftover parameters when it is returned.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return catalogueFourn;
                }
            }

            /// <summary>
            /// Returns one catalogue configuration for each distinct pair of type_fournisseur and
            /// db_compagnie, mapped the same way as the single-type lookup. It returns an empty
            /// list when the table has no rows.
            /// </summary>
            public List<Comptabilite.Fournisseur.CatalogueFournisseur> GetLstConfigurationCatalogueFournisseur(string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    // Grouping by the two columns collapses rows that share both values into a
                    // single result row. The select * columns are taken from that grouped row, and
                    // no parameters are bound.
                    command.CommandText = "select * from fournisseur_s_catalogue group by type_fournisseur, db_compagnie;";
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Comptabilite.Fournisseur.CatalogueFournisseur> lstCatalogueFourn = new List<Comptabilite.Fournisseur.CatalogueFournisseur>();
                    while (reader.Read())
                    {
                        string pw = !reader.IsDBNull(4) ? reader.GetString(4) : string.Empty;
                        string wsUsername = !reader.IsDBNull(5) ? reader.GetString(5) : string.Empty;
                        string wsPassword = !reader.IsDBNull(6) ? reader.GetString(6) : string.Empty;
                        string wsWebsite = !reader.IsDBNull(7) ? reader.GetString(7) : string.Empty;

                        lstCatalogueFourn.Add(new Comptabilite.Fournisseur.CatalogueFournisseur(reader.GetInt32(0), reader.GetString(1), (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType)reader.GetInt16(2), reader.GetString(3), pw, wsUsername, wsPassword, wsWebsite));
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return lstCatalogueFourn;
                }
            }

            /// <summary>
            /// Like GetLstConfigurationCatalogueFournisseur, but each entry also carries the
            /// supplier's nom and courriel from fournisseur_s, and the list is sorted by supplier
            /// name for display.
            /// </summary>
            public List<Comptabilite.Fournisseur.CatalogueFournisseur> GetLstConfigurationCatalogueFournisseurAffichage(string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    // The inner join drops catalogue rows with no matching
                    // fournisseur_s.idfournisseur. The two joined columns come after the catalogue
                    // columns, at positions 8 and 9. ifnull turns a NULL courriel into '', so
                    // reading column 9 never meets a NULL.
                    command.CommandText = "select fc.*,f.nom,ifnull(f.courriel,'') from fournisseur_s_catalogue as fc join fournisseur_s as f on f.idfournisseur = fc.idfournisseur group by type_fournisseur,db_compagnie order by f.nom;";
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    List<Comptabilite.Fournisseur.CatalogueFournisseur> lstCatalogueFourn = new List<Comptabilite.Fournisseur.CatalogueFournisseur>();
                    while (reader.Read())
                    {
                        string pw = !reader.IsDBNull(4) ? reader.GetString(4) : string.Empty;
                        string wsUsername = !reader.IsDBNull(5) ? reader.GetString(5) : string.Empty;
                        string wsPassword = !reader.IsDBNull(6) ? reader.GetString(6) : string.Empty;
                        string wsWebsite = !reader.IsDBNull(7) ? reader.GetString(7) : string.Empty;

                        Comptabilite.Fournisseur.CatalogueFournisseur fourn = new Comptabilite.Fournisseur.CatalogueFournisseur(reader.GetInt32(0), reader.GetString(1), (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType)reader.GetInt16(2), reader.GetString(3), pw, wsUsername, wsPassword, wsWebsite);
                        // Column 8 is f.nom and is read without a null check, so a NULL supplier
                        // name would make GetString throw. Column 9 is the ifnull result and is
                        // always a string.
                        fourn.FournisseurConfigure = reader.GetString(8);
                        fourn.Courriel = reader.GetString(9);
                        lstCatalogueFourn.Add(fourn);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return lstCatalogueFourn;
                }
            }
        }
        #endregion

        #region <Facture fournisseur>
        public partial class FactureFournisseur
        {
            /// <summary>
            /// Parameterless constructor. The lookups below keep no state between calls, and each
            /// call opens its own Connexion.
            /// </summary>
            public FactureFournisseur()
            {
            }
            /// <summary>
            /// Looks up an invoice by its numero within one supplier and returns null when none
            /// matches. Only the first returned row is mapped.
            /// </summary>
            public Comptabilite.Fournisseur.FactureFournisseur GetFacture(string numero, int idFourn)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    command.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                    command.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                    // The pair (numero, idfournisseur) selects the invoice, so the same numero
                    // under another supplier is not returned.
                    command.CommandText = "select * from fournisseur_s_facture where numero = @num and idfournisseur = @idFourn;";
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Comptabilite.Fournisseur.FactureFournisseur fact = null;
                    // A single Read means at most one row becomes an object. On an empty result,
                    // fact stays null.
                    if (reader.Read())
                    {
                        // Columns 0 to 5 and 8 to 10 are read without null checks, so a NULL in
                        // any of them makes the typed getter throw. The columns wrapped in
                        // IsDBNull checks leave their property at its default when NULL.
                        fact = new Comptabilite.Fournisseur.FactureFournisseur(reader.GetInt32(0), reader.GetString(1));//idfacture, numero
                        fact.IdFournisseur = reader.GetInt32(2);
                        fact.IdPayeA = reader.GetInt32(3);
                        fact.IdPayable = reader.GetInt32(4);
                        fact.IdPeriode = reader.GetInt32(5);
                        // Nullable columns are assigned only when present. For example, a NULL
                        // Transport in column 11 leaves fact.Transport at whatever value the
                        // FactureFournisseur object starts with.
                        if (!reader.IsDBNull(6))
                            fact.IdTermePaiement = reader.GetInt32(6);
                        if (!reader.IsDBNull(7))
                            fact.IdTaxeGroupe = reader.GetInt32(7);
                        fact.IdCompteAchat = reader.GetInt32(8);
                        fact.Date = reader.GetDateTime(9);
                        fact.SousTotal = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11))
                            fact.Transport = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12))
                            fact.FraisRetour = reader.GetDecimal(12);
                        if (!reader.IsDBNull(13))
                            fact.Escompte = reader.GetDecimal(13);
                        if (!reader.IsDBNull(14))
                            fact.Taxe1 = reader.GetDecimal(14);
                        if (!reader.IsDBNull(15))
                            fact.Taxe2 = reader.GetDecimal(15);
                        if (!reader.IsDBNull(16))
                            fact.LibelleTaxe1 = reader.GetString(16);
                        if (!reader.IsDBNull(17))
                            fact.LibelleTaxe2 = reader.GetString(17);
                        if (!reader.IsDBNull(18))
                            fact.Commentaire = reader.GetString(18);
                        // Flag columns are stored as smallint and converted with
                        // Convert.ToBoolean, so 0 gives false and any other value gives true. For
                        // example, 1 or 2 both give true.
                        fact.ImpactGL = Convert.ToBoolean(reader.GetInt16(19));
                        fact.InscritGL = Convert.ToBoolean(reader.GetInt16(20));
                        if (!reader.IsDBNull(21))
                            fact.ExchangeRate = reader.GetDecimal(21);
                        // Column 22 is cast straight to the Type enum, so a value with no matching
                        // member is still stored as that number.
                        fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)reader.GetInt16(22);
                        if (!reader.IsDBNull(23))
                            fact.IdRequisition = reader.GetInt32(23);
                        if (!reader.IsDBNull(24))
                            fact.IdAppelService = reader.GetInt32(24);
                        // Column 25 is not read. Mapping continues at index 26, so these indexes
                        // depend on that column keeping its position.
                        fact.Renverser = Convert.ToBoolean(reader.GetInt16(26));
                        fact.ModeInscription = Convert.ToBoolean(reader.GetInt16(27));
                        fact.Retenir = Convert.ToBoolean(reader.GetInt16(28));
                        fact.IdSuccursale = reader.GetInt32(29);
                        fact.IdDevise = reader.GetInt32(30);
                        if (!reader.IsDBNull(31))
                            fact.RetenueContractuelle = reader.GetDecimal(31);
                    }
                    // The reader is left as is. Closing the connection and clearing @num and
                    // @idFourn happen after mapping and before fact is returned.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return fact;
                }
            }

            /// <summary>
            /// Same mapping as the numero lookup, but the row is selected by idfacture alone. It
            /// returns null when no invoice has that id.
            /// </summary>
            public Comptabilite.Fournisseur.FactureFournisseur GetFacture( int idFact)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    command.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
                    command.CommandText = "select * from fournisseur_s_facture where idfacture = @idFact;";
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Comptabilite.Fournisseur.FactureFournisseur fact = null;
                    // Only the first row is read, and the column-by-column mapping is the same as
                    // in GetFacture(string, int).
                    if (reader.Read())
                    {
                        fact = new Comptabilite.Fournisseur.FactureFournisseur(reader.GetInt32(0), reader.GetString(1));//idfacture, numero
                        fact.IdFournisseur = reader.GetInt32(2);
                        fact.IdPayeA = reader.GetInt32(3);
                        fact.IdPayable = reader.GetInt32(4);
                        fact.IdPeriode = reader.GetInt32(5);
                        if (!reader.IsDBNull(6))
                            fact.IdTermePaiement = reader.GetInt32(6);
                        if (!reader.IsDBNull(7))
                            fact.IdTaxeGroupe = reader.GetInt32(7);
                        fact.IdCompteAchat = reader.GetInt32(8);
                        fact.Date = reader.GetDateTime(9);
                        fact.SousTotal = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11))
                            fact.Transport = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12))
                            fact.FraisRetour = reader.GetDecimal(12);
                        if (!reader.IsDBNull(13))
                            fact.Escompte = reader.GetDecimal(13);
                        if (!reader.IsDBNull(14))
                            fact.Taxe1 = reader.GetDecimal(14);
                        if (!reader.IsDBNull(15))
                            fact.Taxe2 = reader.GetDecimal(15);
                        if (!reader.IsDBNull(16))
                            fact.LibelleTaxe1 = reader.GetString(16);
                        if (!reader.IsDBNull(17))
                            fact.LibelleTaxe2 = reader.GetString(17);
                        if (!reader.IsDBNull(18))
                            fact.Commentaire = reader.GetString(18);
                        fact.ImpactGL = Convert.ToBoolean(reader.GetInt16(19));
                        fact.InscritGL = Convert.ToBoolean(reader.GetInt16(20));
                        if (!reader.IsDBNull(21))
                            fact.ExchangeRate = reader.GetDecimal(21);
                        fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)reader.GetInt16(22);
                        if (!reader.IsDBNull(23))
                            fact.IdRequisition = reader.GetInt32(23);
                        if (!reader.IsDBNull(24))
                            fact.IdAppelService = reader.GetInt32(24);
                        fact.Renverser = Convert.ToBoolean(reader.GetInt16(26));
                        fact.ModeInscription = Convert.ToBoolean(reader.GetInt16(27));
                        fact.Retenir = Convert.ToBoolean(reader.GetInt16(28));
                        fact.IdSuccursale = reader.GetInt32(29);
                        fact.IdDevise = reader.GetInt32(30);
                        if (!reader.IsDBNull(31))
                            fact.RetenueContractuelle = reader.GetDecimal(31);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return fact;
                }
            }
            /// <summary>
            /// Returns the invoice with the lowest numero, or null when fournisseur_s_facture is
            /// empty. No parameters are bound, and the mapping matches the other lookups.
            /// </summary>
            public Comptabilite.Fournisseur.FactureFournisseur GetPremiereFacture()
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    // Ordering uses the numero column's own sort rules. If numero is stored as
                    // text, "10" sorts before "9", so the first invoice is not necessarily the
                    // numerically smallest.
                    command.CommandText = "select * from fournisseur_s_facture order by numero limit 1;";
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Comptabilite.Fournisseur.FactureFournisseur fact = null;
                    // With limit 1, at most one row comes back, so a single Read is enough.
                    if (reader.Read())
                    {
                        fact = new Comptabilite.Fournisseur.FactureFournisseur(reader.GetInt32(0), reader.GetString(1));//idfacture, numero
                        fact.IdFournisseur = reader.GetInt32(2);
                        fact.IdPayeA = reader.GetInt32(3);
                        fact.IdPayable = reader.GetInt32(4);
                        fact.IdPeriode = reader.GetInt32(5);
                        if (!reader.IsDBNull(6))
                            fact.IdTermePaiement = reader.GetInt32(6);
                        if (!reader.IsDBNull(7))
                            fact.IdTaxeGroupe = reader.GetInt32(7);
                        fact.IdCompteAchat = reader.GetInt32(8);
                        fact.Date = reader.GetDateTime(9);
                        fact.SousTotal = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11))
                            fact.Transport = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12))
                            fact.FraisRetour = reader.GetDecimal(12);
                        if (!reader.IsDBNull(13))
                            fact.Escompte = reader.GetDecimal(13);
                        if (!reader.IsDBNull(14))
                            fact.Taxe1 = reader.GetDecimal(14);
                        if (!reader.IsDBNull(15))
                            fact.Taxe2 = reader.GetDecimal(15);
                        if (!reader.IsDBNull(16))
                            fact.LibelleTaxe1 = reader.GetString(16);
                        if (!reader.IsDBNull(17))
                            fact.LibelleTaxe2 = reader.GetString(17);
                        if (!reader.IsDBNull(18))
                            fact.Commentaire = reader.GetString(18);
                        fact.ImpactGL = Convert.ToBoolean(reader.GetInt16(19));
                        fact.InscritGL = Convert.ToBoolean(reader.GetInt16(20));
                        if (!reader.IsDBNull(21))
                            fact.ExchangeRate = reader.GetDecimal(21);
                        fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)reader.GetInt16(22);
                        if (!reader.IsDBNull(23))
                            fact.IdRequisition = reader.GetInt32(23);
                        if (!reader.IsDBNull(24))
                            fact.IdAppelService = reader.GetInt32(24);
                        fact.Renverser = Convert.ToBoolean(reader.GetInt16(26));
                        fact.ModeInscription = Convert.ToBoolean(reader.GetInt16(27));
                        fact.Retenir = Convert.ToBoolean(reader.GetInt16(28));
                        fact.IdSuccursale = reader.GetInt32(29);
                        fact.IdDevise = reader.GetInt32(30);
                        if (!reader.IsDBNull(31))
                            fact.RetenueContractuelle = reader.GetDecimal(31);
                    }
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return fact;
                }
            }
            /// <summary>
            /// Returns the invoice with the highest numero, or null when the table is empty. It
            /// mirrors GetPremiereFacture except for the sort direction.
            /// </summary>
            public Comptabilite.Fournisseur.FactureFournisseur GetDerniereFacture()
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand command = conn.MySqlCommande;
                    // The descending order uses the same sort rules as GetPremiereFacture. With
                    // text values, "9" comes after "10" and would be returned ahead of it.
                    command.CommandText = "select * from fournisseur_s_facture order by numero desc limit 1;";
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    Comptabilite.Fournisseur.FactureFournisseur fact = null;
                    if (reader.Read())
                    {
                        fact = new Comptabilite.Fournisseur.FactureFournisseur(reader.GetInt32(0), reader.GetString(1));//idfacture, numero
                        fact.IdFournisseur = reader.GetInt32(2);
                        fact.IdPayeA = reader.GetInt32(3);
                        fact.IdPayable = reader.GetInt32(4);
                        fact.IdPeriode = reader.GetInt32(5);
                        if (!reader.IsDBNull(6))
                            fact.IdTermePaiement = reader.GetInt32(6);
                        if (!reader.IsDBNull(7))
                            fact.IdTaxeGroupe = reader.GetInt32(7);
                        fact.IdCompteAchat = reader.GetInt32(8);
                        fact.Date = reader.GetDateTime(9);
                        fact.SousTotal = reader.GetDecimal(10);
                        if (!reader.IsDBNull(11))
                            fact.Transport = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12))
                            fact.FraisRetour = reader.GetDecimal(12);
                        if (!reader.IsDBNull(13))
                            fact.Escompte = reader.GetDecimal(13);
                        if (!reader.IsDBNull(14))
                            fact.Taxe1 = reader.GetDecimal(14);
                        if (!reader.IsDBNull(15))
                            fact.Taxe2 = reader.GetDecimal(15);
                        if (!reader.IsDBNull(16))
                            fact.LibelleTaxe1 = reader.GetString(16);
                        if (!reader.IsDBNull(17))
                            fact.LibelleTaxe2 = reader.GetString(17);
                        if (!reader.IsDBNull(18))
                            fact.Commentaire = reader.GetString(18);
                        fact.ImpactGL = Convert.ToBoolean(reader.GetInt16(19));
                        fact.InscritGL = Convert.ToBoolean(reader.GetInt16(20));
                        if (!reader.IsDBNull(21))
                            fact.ExchangeRate = reader.GetDecimal(21);
                        fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)reader.GetInt16(22);
                        if (!reader.IsDBNull(23))
                            fact.IdRequisition = reader.GetInt32(23);
                        if (!reader.IsDBNull(24))
                            fact.IdAppelService = reader.GetInt32(24);
                        fact.Renverser = Convert.ToBoolean(reader.GetInt16(26));
                        fact.ModeInscription = Convert.ToBoolean(reader.GetInt16(27));
                        fact.Retenir = Convert.ToBoolean(reader.GetInt16(28));
                        fact.IdSuccursale = reader.GetInt32(29);
                        fact.IdDevise = reader.GetInt32(30);
                        if (!reader.IsDBNull(31))
                            fact.RetenueContractuelle = reader.GetDecimal(31);
                    }
                    // Parameters.Clear runs even though none were added, which keeps the closing
                    // steps the same as in the other methods.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return fact;
                }
            }
        }
        #endregion



        #endregion
    }
}
