/*
 * Reads products from the MySQL produit table, either as a whole RENSATIX.Entites.Produit or as
 * single values looked up by id, number, style or stock row. Every method follows the same path:
 * create a Connexion, take its MySqlCommande, bind any parameter, set the SQL, open the
 * connection, run a reader, copy the first row if there is one, close the connection and return.
 * Each call builds and disposes its own Connexion, so no state is kept between calls. The three
 * full-product readers use SELECT * and map columns by position, so they depend on the physical
 * column order of produit and must change together when that table changes. When no row matches,
 * the result is null, an empty string, two empty strings or 0, depending on the method.
 */
using MySqlConnector;
using System;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Produit
        {
            /// <summary>
            /// Returns the product with the highest Numero, or null when produit has no rows. The
            /// sort and the limit run in MySQL, so at most one row comes back over the connection.
            /// </summary>
            public RENSATIX.Entites.Produit GetDernierProduit()
            {
                // maConnexion is disposed at the end of the using block, whether the method
                // returns normally or throws.
                using (Connexion maConnexion = new(true))
                {
                    var commande = maConnexion.MySqlCommande;
                    // DESC with LIMIT 1 keeps only the row that sorts last by Numero. When several
                    // rows share that Numero, MySQL may return any one of them.
                    commande.CommandText = "SELECT * FROM produit ORDER BY Numero DESC LIMIT 1;";
                    // The connection has to be open before ExecuteReader is called, because
                    // MySqlCommand cannot run on a closed connection.
                    commande.Connection.Open();
                    MySqlDataReader dataReader = commande.ExecuteReader();
                    // produit stays null when the query yields no row, and that null is what the
                    // caller receives for an empty table.
                    RENSATIX.Entites.Produit produit = null;

                    // Because of LIMIT 1, this loop body runs zero or one time, so it behaves the
                    // same as the if used by the other two readers.
                    while (dataReader.Read())
                    {
                        // The constructor takes columns 0 to 10 by position. These typed getters
                        // throw on a NULL value, so every row read here needs values in those
                        // columns.
                        produit = new(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), dataReader.GetString(3), dataReader.GetString(4), dataReader.GetString(5), dataReader.GetInt32(6), dataReader.GetInt32(7), dataReader.GetDouble(8), dataReader.GetDouble(9), dataReader.GetString(10));
                        // Column 11 is stored as a small integer. Convert.ToBoolean maps 0 to
                        // false and any other value, for example 1 or -1, to true; columns 27 and
                        // 29 use the same rule.
                        produit.actif = Convert.ToBoolean(dataReader.GetInt16(11));
                        produit.Prix1 = dataReader.GetFloat(12);
                        produit.Prix2 = dataReader.GetFloat(13);
                        produit.Prix3 = dataReader.GetFloat(14);
                        produit.CUP = dataReader.GetString(15);
                        // Casting a short to an enum does not check that the value is defined. A
                        // stored 9 becomes ControleDeLaQuantite 9 even if no member has that
                        // value, and the casts from columns 28, 35 and 36 behave the same way.
                        produit.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)dataReader.GetInt16(17);
                        produit.Style = dataReader.GetString(18);
                        produit.Couleur = dataReader.GetString(19);
                        produit.IdUniteAchat = dataReader.GetInt32(20);
                        produit.Longueur = dataReader.GetFloat(21);
                        produit.Largeur = dataReader.GetFloat(22);
                        produit.CoutPromotion = dataReader.GetFloat(23);
                        produit.PrixPromotion = dataReader.GetFloat(24);
                        // The promotion dates in columns 25 and 26 are read without a null check,
                        // so a NULL there throws instead of leaving the dates unset.
                        produit.DuPromotion = dataReader.GetDateTime(25);
                        produit.AuPromotion = dataReader.GetDateTime(26);
                        produit.IgnorerReserve = Convert.ToBoolean(dataReader.GetInt16(27));
                        produit.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)dataReader.GetInt16(28);
                        produit.InstallationDetaille = Convert.ToBoolean(dataReader.GetInt16(29));
                        // From column 30 on, most reads are guarded by IsDBNull. A NULL leaves the
                        // property with whatever value the object already had after construction.
                        if (!dataReader.IsDBNull(30)) produit.SurchargeAchat = dataReader.GetDecimal(30);
                        if (!dataReader.IsDBNull(31)) produit.FinPromoCoutant = dataReader.GetDateTime(31);
                        if (!dataReader.IsDBNull(32)) produit.CodeSolvaria = dataReader.GetString(32);
                        if (!dataReader.IsDBNull(33)) produit.Collection = dataReader.GetString(33);
                        if (!dataReader.IsDBNull(34)) produit.Poid = dataReader.GetDecimal(34);
                        if (!dataReader.IsDBNull(35)) produit.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)dataReader.GetInt16(35);
                        // Column 36 is read without an IsDBNull guard even though it lies in the
                        // optional range, so it must always hold a value.
                        produit.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)dataReader.GetInt16(36);
                        if (!dataReader.IsDBNull(37)) produit.EscomptePromotion = dataReader.GetDecimal(37);
                        // Column 38 is also unguarded and uses GetBoolean directly, unlike the
                        // Convert.ToBoolean(GetInt16) pattern used for columns 11, 27 and 29.
                        produit.EstNonTaxable = dataReader.GetBoolean(38);
                        if (!dataReader.IsDBNull(39)) produit.DebutEntentePrix = dataReader.GetDateTime(39);
                        if (!dataReader.IsDBNull(40)) produit.FinEntentePrix = dataReader.GetDateTime(40);
                        if (!dataReader.IsDBNull(41)) produit.PrixEntente = dataReader.GetDecimal(41);
                        if (!dataReader.IsDBNull(42)) produit.CoutEntente = dataReader.GetDecimal(42);
                        if (!dataReader.IsDBNull(43)) produit.EscompteEntente = dataReader.GetDecimal(43);
                        if (!dataReader.IsDBNull(44)) produit.UrlHandle = dataReader.GetString(44);
                        if (!dataReader.IsDBNull(45)) produit.Epaisseur = dataReader.GetDecimal(45);
                        if (!dataReader.IsDBNull(46)) produit.EnMultipleDe = dataReader.GetDecimal(46);
                        if (!dataReader.IsDBNull(47)) produit.EmplacementPlancher = dataReader.GetString(47);
                        if (!dataReader.IsDBNull(48)) produit.TypeVente = dataReader.GetString(48);
                        if (!dataReader.IsDBNull(49)) produit.IdPays = dataReader.GetInt32(49);
                        if (!dataReader.IsDBNull(50)) produit.Fabricant = dataReader.GetString(50);
                        if (!dataReader.IsDBNull(51)) produit.Importateur = dataReader.GetString(51);
                        if (!dataReader.IsDBNull(52)) produit.PDSF = dataReader.GetDecimal(52);
                        if (!dataReader.IsDBNull(53)) produit.CodeHS = dataReader.GetString(53);
                        if (!dataReader.IsDBNull(54)) produit.Couvrance = dataReader.GetDecimal(54);
                        if (!dataReader.IsDBNull(55)) produit.FacteurMultipleProcede = dataReader.GetDecimal(55);
                        if (!dataReader.IsDBNull(56)) produit.Essence = dataReader.GetString(56);
                        if (!dataReader.IsDBNull(57)) produit.Grade = dataReader.GetString(57);
                        if (!dataReader.IsDBNull(58)) produit.Modele = dataReader.GetString(58);
                        if (!dataReader.IsDBNull(59)) produit.Surface = dataReader.GetString(59);
                        if (!dataReader.IsDBNull(60)) produit.Attache = dataReader.GetString(60);
                        if (!dataReader.IsDBNull(61)) produit.Etat = dataReader.GetString(61);
                    }
                    // The connection is closed before returning. produit has already been filled
                    // from the reader, so closing does not affect the object handed back.
                    commande.Connection.Close();
                    return produit;
                }
            }

            /// <summary>
            /// Works like GetDernierProduit but in ascending order: returns the product with the
            /// lowest Numero, or null on an empty table. Its mapping block repeats the one above,
            /// so a change to produit's columns has to be repeated in all three readers.
            /// </summary>
            public RENSATIX.Entites.Produit GetPremierProduit()
            {
                using (Connexion maConnexion = new(true))
                {
                    var commande = maConnexion.MySqlCommande;
                    // ASC with LIMIT 1 keeps the row that sorts first by Numero. When several rows
                    // tie, MySQL may return any one of them.
                    commande.CommandText = "SELECT * FROM produit ORDER BY Numero ASC LIMIT 1;";
                    commande.Connection.Open();
                    MySqlDataReader dataReader = commande.ExecuteReader();
                    RENSATIX.Entites.Produit produit = null;

                    // A single Read is enough here because LIMIT 1 allows at most one row.
                    if (dataReader.Read())
                    {
                        produit = new(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), dataReader.GetString(3), dataReader.GetString(4), dataReader.GetString(5), dataReader.GetInt32(6), dataReader.GetInt32(7), dataReader.GetDouble(8), dataReader.GetDouble(9), dataReader.GetString(10));
                        produit.actif = Convert.ToBoolean(dataReader.GetInt16(11));
                        produit.Prix1 = dataReader.GetFloat(12);
                        produit.Prix2 = dataReader.GetFloat(13);
                        produit.Prix3 = dataReader.GetFloat(14);
                        produit.CUP = dataReader.GetString(15);
                        produit.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)dataReader.GetInt16(17);
                        produit.Style = dataReader.GetString(18);
                        produit.Couleur = dataReader.GetString(19);
                        produit.IdUniteAchat = dataReader.GetInt32(20);
                        produit.Longueur = dataReader.GetFloat(21);
                        produit.Largeur = dataReader.GetFloat(22);
                        produit.CoutPromotion = dataReader.GetFloat(23);
                        produit.PrixPromotion = dataReader.GetFloat(24);
                        produit.DuPromotion = dataReader.GetDateTime(25);
                        produit.AuPromotion = dataReader.GetDateTime(26);
                        produit.IgnorerReserve = Convert.ToBoolean(dataReader.GetInt16(27));
                        produit.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)dataReader.GetInt16(28);
                        produit.InstallationDetaille = Convert.ToBoolean(dataReader.GetInt16(29));
                        if (!dataReader.IsDBNull(30)) produit.SurchargeAchat = dataReader.GetDecimal(30);
                        if (!dataReader.IsDBNull(31)) produit.FinPromoCoutant = dataReader.GetDateTime(31);
                        if (!dataReader.IsDBNull(32)) produit.CodeSolvaria = dataReader.GetString(32);
                        if (!dataReader.IsDBNull(33)) produit.Collection = dataReader.GetString(33);
                        if (!dataReader.IsDBNull(34)) produit.Poid = dataReader.GetDecimal(34);
                        // UniteMesurePoid is cast from column 35 only when that column is not
                        // NULL. Otherwise the enum keeps the value it already had.
                        if (!dataReader.IsDBNull(35)) produit.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)dataReader.GetInt16(35);
                        produit.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)dataReader.GetInt16(36);
                        if (!dataReader.IsDBNull(37)) produit.EscomptePromotion = dataReader.GetDecimal(37);
                        produit.EstNonTaxable = dataReader.GetBoolean(38);
                        if (!dataReader.IsDBNull(39)) produit.DebutEntentePrix = dataReader.GetDateTime(39);
                        if (!dataReader.IsDBNull(40)) produit.FinEntentePrix = dataReader.GetDateTime(40);
                        if (!dataReader.IsDBNull(41)) produit.PrixEntente = dataReader.GetDecimal(41);
                        if (!dataReader.IsDBNull(42)) produit.CoutEntente = dataReader.GetDecimal(42);
                        if (!dataReader.IsDBNull(43)) produit.EscompteEntente = dataReader.GetDecimal(43);
                        if (!dataReader.IsDBNull(44)) produit.UrlHandle = dataReader.GetString(44);
                        if (!dataReader.IsDBNull(45)) produit.Epaisseur = dataReader.GetDecimal(45);
                        if (!dataReader.IsDBNull(46)) produit.EnMultipleDe = dataReader.GetDecimal(46);
                        if (!dataReader.IsDBNull(47)) produit.EmplacementPlancher = dataReader.GetString(47);
                        if (!dataReader.IsDBNull(48)) produit.TypeVente = dataReader.GetString(48);
                        if (!dataReader.IsDBNull(49)) produit.IdPays = dataReader.GetInt32(49);
                        if (!dataReader.IsDBNull(50)) produit.Fabricant = dataReader.GetString(50);
                        if (!dataReader.IsDBNull(51)) produit.Importateur = dataReader.GetString(51);
                        if (!dataReader.IsDBNull(52)) produit.PDSF = dataReader.GetDecimal(52);
                        if (!dataReader.IsDBNull(53)) produit.CodeHS = dataReader.GetString(53);
                        if (!dataReader.IsDBNull(54)) produit.Couvrance = dataReader.GetDecimal(54);
                        if (!dataReader.IsDBNull(55)) produit.FacteurMultipleProcede = dataReader.GetDecimal(55);
                        if (!dataReader.IsDBNull(56)) produit.Essence = dataReader.GetString(56);
                        if (!dataReader.IsDBNull(57)) produit.Grade = dataReader.GetString(57);
                        if (!dataReader.IsDBNull(58)) produit.Modele = dataReader.GetString(58);
                        if (!dataReader.IsDBNull(59)) produit.Surface = dataReader.GetString(59);
                        if (!dataReader.IsDBNull(60)) produit.Attache = dataReader.GetString(60);
                        if (!dataReader.IsDBNull(61)) produit.Etat = dataReader.GetString(61);
                    }
                    commande.Connection.Close();
                    return produit;
                }
            }

            /// <summary>
            /// Returns the first product whose style equals the argument, or null when no product
            /// matches.
            /// </summary>
            public RENSATIX.Entites.Produit GetProduitParStyle(string style)
            {
                using (Connexion maConnexion = new(true))
                {
                    var commande = maConnexion.MySqlCommande;
                    // Parameters.Add returns the new MySqlParameter, and the chained assignment
                    // sets its Value; the leading discard only drops the value of that assignment.
                    // Binding the style as a parameter keeps its text out of the SQL string.
                    _ = commande.Parameters.Add("@style", MySqlDbType.String).Value = style;
                    // There is no ORDER BY and no LIMIT. When several products share a style,
                    // which one comes first is not fixed. Whether the comparison ignores case
                    // depends on the column's collation in MySQL.
                    commande.CommandText = "select * from produit where style = @style;";
                    commande.Connection.Open();
                    MySqlDataReader dataReader = commande.ExecuteReader();
                    RENSATIX.Entites.Produit produit = null;

                    // Only the first matching row is copied, and any further matches are left
                    // unread.
                    if (dataReader.Read())
                    {
                        produit = new(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), dataReader.GetString(3), dataReader.GetString(4), dataReader.GetString(5), dataReader.GetInt32(6), dataReader.GetInt32(7), dataReader.GetDouble(8), dataReader.GetDouble(9), dataReader.GetString(10));
                        produit.actif = Convert.ToBoolean(dataReader.GetInt16(11));
                        produit.Prix1 = dataReader.GetFloat(12);
                        produit.Prix2 = dataReader.GetFloat(13);
                        produit.Prix3 = dataReader.GetFloat(14);
                        produit.CUP = dataReader.GetString(15);
                        produit.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)dataReader.GetInt16(17);
                        produit.Style = dataReader.GetString(18);
                        produit.Couleur = dataReader.GetString(19);
                        produit.IdUniteAchat = dataReader.GetInt32(20);
                        produit.Longueur = dataReader.GetFloat(21);
                        produit.Largeur = dataReader.GetFloat(22);
                        produit.CoutPromotion = dataReader.GetFloat(23);
                        produit.PrixPromotion = dataReader.GetFloat(24);
                        produit.DuPromotion = dataReader.GetDateTime(25);
                        produit.AuPromotion = dataReader.GetDateTime(26);
                        produit.IgnorerReserve = Convert.ToBoolean(dataReader.GetInt16(27));
                        produit.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)dataReader.GetInt16(28);
                        produit.InstallationDetaille = Convert.ToBoolean(dataReader.GetInt16(29));
                        if (!dataReader.IsDBNull(30)) produit.SurchargeAchat = dataReader.GetDecimal(30);
                        if (!dataReader.IsDBNull(31)) produit.FinPromoCoutant = dataReader.GetDateTime(31);
                        if (!dataReader.IsDBNull(32)) produit.CodeSolvaria = dataReader.GetString(32);
                        if (!dataReader.IsDBNull(33)) produit.Collection = dataReader.GetString(33);
                        if (!dataReader.IsDBNull(34)) produit.Poid = dataReader.GetDecimal(34);
                        if (!dataReader.IsDBNull(35)) produit.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)dataReader.GetInt16(35);
                        produit.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)dataReader.GetInt16(36);
                        if (!dataReader.IsDBNull(37)) produit.EscomptePromotion = dataReader.GetDecimal(37);
                        produit.EstNonTaxable = dataReader.GetBoolean(38);
                        if (!dataReader.IsDBNull(39)) produit.DebutEntentePrix = dataReader.GetDateTime(39);
                        if (!dataReader.IsDBNull(40)) produit.FinEntentePrix = dataReader.GetDateTime(40);
                        if (!dataReader.IsDBNull(41)) produit.PrixEntente = dataReader.GetDecimal(41);
                        if (!dataReader.IsDBNull(42)) produit.CoutEntente = dataReader.GetDecimal(42);
                        if (!dataReader.IsDBNull(43)) produit.EscompteEntente = dataReader.GetDecimal(43);
                        if (!dataReader.IsDBNull(44)) produit.UrlHandle = dataReader.GetString(44);
                        if (!dataReader.IsDBNull(45)) produit.Epaisseur = dataReader.GetDecimal(45);
                        if (!dataReader.IsDBNull(46)) produit.EnMultipleDe = dataReader.GetDecimal(46);
                        if (!dataReader.IsDBNull(47)) produit.EmplacementPlancher = dataReader.GetString(47);
                        if (!dataReader.IsDBNull(48)) produit.TypeVente = dataReader.GetString(48);
                        if (!dataReader.IsDBNull(49)) produit.IdPays = dataReader.GetInt32(49);
                        if (!dataReader.IsDBNull(50)) produit.Fabricant = dataReader.GetString(50);
                        if (!dataReader.IsDBNull(51)) produit.Importateur = dataReader.GetString(51);
                        if (!dataReader.IsDBNull(52)) produit.PDSF = dataReader.GetDecimal(52);
                        if (!dataReader.IsDBNull(53)) produit.CodeHS = dataReader.GetString(53);
                        if (!dataReader.IsDBNull(54)) produit.Couvrance = dataReader.GetDecimal(54);
                        if (!dataReader.IsDBNull(55)) produit.FacteurMultipleProcede = dataReader.GetDecimal(55);
                        if (!dataReader.IsDBNull(56)) produit.Essence = dataReader.GetString(56);
                        if (!dataReader.IsDBNull(57)) produit.Grade = dataReader.GetString(57);
                        if (!dataReader.IsDBNull(58)) produit.Modele = dataReader.GetString(58);
                        if (!dataReader.IsDBNull(59)) produit.Surface = dataReader.GetString(59);
                        if (!dataReader.IsDBNull(60)) produit.Attache = dataReader.GetString(60);
                        if (!dataReader.IsDBNull(61)) produit.Etat = dataReader.GetString(61);
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return produit;
                }
            }

            /// <summary>
            /// Returns the numero of the product with the given id, or an empty string when no
            /// product has that id. database and address default to null and are passed to the
            /// six-argument Connexion constructor along with fixed values, whereas the other
            /// methods here use the one-argument form.
            /// </summary>
            public string GetNumProduitParId(int idProduit, string database = null, string address = null)
            {
                using (Connexion maConnexion = new(database, address, true, 0, null, null))
                {
                    var commande = maConnexion.MySqlCommande;
                    // idProduit is bound as an Int32 parameter, so the id is compared as a number.
                    _ = commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    commande.CommandText = "select numero from produit where id = @idProd;";
                    commande.Connection.Open();
                    MySqlDataReader dataReader = commande.ExecuteReader();
                    string numproduit = string.Empty;

                    // numero is read with GetString, so a NULL numero throws here instead of
                    // returning the empty default.
                    if (dataReader.Read()) numproduit = dataReader.GetString(0);

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return numproduit;
                }
            }

            /// <summary>
            /// Follows one stock row to its product: the stock row's idproduit selects the produit
            /// row whose numero is returned. The result is an empty string when no stock row has
            /// that id, or when its idproduit matches no product, because the inner join drops such
            /// rows.
            /// </summary>
            public string GetNumProduitParIdStock(int idStock)
            {
                using (Connexion maConnexion = new(true))
                {
                    var commande = maConnexion.MySqlCommande;
                    _ = commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idStock;
                    // The join condition p.id = s.idproduit is what links a stock line to its
                    // product, and the filter s.id = @id selects that one stock line.
                    commande.CommandText = "select p.numero from stock as s join produit as p on p.id = s.idproduit where s.id = @id;";
                    commande.Connection.Open();
                    MySqlDataReader dataReader = commande.ExecuteReader();
                    string numproduit = string.Empty;

                    // When several rows match, only the first numero read is kept.
                    if (dataReader.Read()) numproduit = dataReader.GetString(0);

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return numproduit;
                }
            }

            /// <summary>
            /// Returns a two-element array from the product behind the stock row: index 0 holds
            /// descriptionfr and index 1 holds descriptionan.
            /// </summary>
            public string[] GetDescriptionProduitParIdStock(int idStock)
            {
                using (Connexion maConnexion = new(true))
                {
                    var commande = maConnexion.MySqlCommande;
                    _ = commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idStock;
                    // The column order in this SELECT sets the array order below, so swapping the
                    // two columns here would swap the languages in the result.
                    commande.CommandText = "select p.descriptionfr, p.descriptionan from stock as s join produit as p on p.id = s.idproduit where s.id = @id;";
                    commande.Connection.Open();
                    MySqlDataReader dataReader = commande.ExecuteReader();
                    // Both slots start as empty strings. A missing stock row or product yields two
                    // empty strings instead of null, so callers can read [0] and [1] without a
                    // null check.
                    string[] description = { string.Empty, string.Empty };

                    if (dataReader.Read())
                    {
                        // GetString throws when a description column is NULL, so both descriptions
                        // need values for any product reached this way.
                        description[0] = dataReader.GetString(0);
                        description[1] = dataReader.GetString(1);
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return description;
                }
            }

            /// <summary>
            /// Returns the id of the product whose numero equals numProduit, or 0 when none
            /// matches. If numero is not unique, the row MySQL returns first wins.
            /// </summary>
            public int GetIdProduitParNumProduit(string numProduit)
            {
                using (Connexion maConnexion = new(true))
                {
                    var commande = maConnexion.MySqlCommande;
                    // numProduit is bound as a string parameter, so the value is sent as given,
                    // without being rebuilt into the SQL text.
                    _ = commande.Parameters.Add("@prod", MySqlDbType.String).Value = numProduit;
                    commande.CommandText = "select id from produit where numero = @prod;";
                    commande.Connection.Open();
                    MySqlDataReader dataReader = commande.ExecuteReader();
                    // 0 is also the not-found result, so a caller can tell it apart from a real
                    // product only if no produit row has id 0.
                    int id = 0;

                    // Only the first row's id is read, so extra rows with the same numero do not
                    // change the result.
                    if (dataReader.Read()) id = dataReader.GetInt32(0);

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    return id;
                }
            }
        }
    }
}
