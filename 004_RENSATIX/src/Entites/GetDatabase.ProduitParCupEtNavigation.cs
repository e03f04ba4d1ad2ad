/*
 * Loads one row of the MySQL produit table into a Produit entity, either by its cup value or as
 * the neighbour of a given Numero so a caller can step backward and forward through products. Each
 * method opens its own Connexion and binds one parameter on the command that connection exposes.
 * It then runs a select *, maps the row by column position, and closes the connection and clears
 * the parameters before returning. All three methods share one mapping: columns 0 to 10 go to the
 * constructor, the rest are assigned to properties, and most later columns are guarded against
 * NULL. When no row matches, the result is null.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using Google.Cloud.Storage.V1;
using Google.Apis.Storage.v1.Data;
using System.Security.Cryptography;
using Dapper;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Produit
        {
            /// <summary>
            /// Returns the product whose cup column equals the given value, or null when none does.
            /// The optional database and address are passed straight to the Connexion constructor,
            /// which decides what null means for either. When several rows share the same cup, only
            /// the first one the server returns is mapped, since the reader is advanced just once.
            /// </summary>
            public RENSATIX.Entites.Produit GetProduitParCup(string cup, string database = null, string address = null)
            {
                // The using block disposes conn when the method leaves, including when a reader
                // call throws before the explicit Close below is reached.
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlConnector.MySqlCommand command = conn.MySqlCommande;
                    // The cup is bound as a parameter rather than spliced into the SQL text, so
                    // quotes or other characters in it are sent as data, not as SQL.
                    command.Parameters.Add("@cup", MySqlConnector.MySqlDbType.String).Value = cup;
                    // select * makes every index passed to the reader below depend on the physical
                    // column order of produit: adding, removing or reordering a column there
                    // shifts each later index and breaks the mapping in all three methods.
                    command.CommandText = "select * from produit where cup = @cup;";

                    // The connection is opened only after the parameter and SQL text are set,
                    // because ExecuteReader needs an open connection.
                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = command.ExecuteReader();
                    RENSATIX.Entites.Produit produit = null;
                    // A single Read means at most one row is mapped; when it returns false,
                    // produit stays null and is returned as such.
                    if (reader.Read())
                    {
                        // Columns 0 to 10 feed the constructor in order. These columns, like
                        // columns 11 to 29, 36 and 38, are read without an IsDBNull check, so the
                        // row must hold a non-null value of the matching type in each of them.
                        produit = new RENSATIX.Entites.Produit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetString(10));
                        // Flags stored as small integers become booleans through
                        // Convert.ToBoolean, which yields true for any non-zero value: 1 or -1
                        // gives true, 0 gives false. IgnorerReserve and InstallationDetaille
                        // follow the same rule.
                        produit.actif = Convert.ToBoolean(reader.GetInt16(11));
                        produit.Prix1 = reader.GetFloat(12);
                        produit.Prix2 = reader.GetFloat(13);
                        produit.Prix3 = reader.GetFloat(14);
                        produit.CUP = reader.GetString(15);
                        // Index 16 is skipped, so no property is set from it. The stored integer
                        // is cast straight to the enum; a value with no named member still casts
                        // without error and is kept as that number.
                        produit.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)reader.GetInt16(17);
                        produit.Style = reader.GetString(18);
                        produit.Couleur = reader.GetString(19);
                        produit.IdUniteAchat = reader.GetInt32(20);
                        produit.Longueur = reader.GetFloat(21);
                        produit.Largeur = reader.GetFloat(22);
                        produit.CoutPromotion = reader.GetFloat(23);
                        produit.PrixPromotion = reader.GetFloat(24);
                        produit.DuPromotion = reader.GetDateTime(25);
                        produit.AuPromotion = reader.GetDateTime(26);
                        produit.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
                        produit.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)reader.GetInt16(28);
                        produit.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));


                        // From here on, most columns may be NULL. For each guarded column that is
                        // NULL, the property is left untouched instead of being overwritten.
                        if (!reader.IsDBNull(30)) produit.SurchargeAchat = reader.GetDecimal(30);
                        if (!reader.IsDBNull(31)) produit.FinPromoCoutant = reader.GetDateTime(31);
                        if (!reader.IsDBNull(32)) produit.CodeSolvaria = reader.GetString(32);
                        if (!reader.IsDBNull(33)) produit.Collection = reader.GetString(33);
                        if (!reader.IsDBNull(34)) produit.Poid = reader.GetDecimal(34);
                        // The short is widened to int? and then cast to the nullable enum type;
                        // for a stored 2, the property holds the enum value numbered 2.
                        if (!reader.IsDBNull(35)) produit.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid?)(int?)reader.GetInt16(35);
                        // Columns 36 and 38 sit among the guarded ones but are read
                        // unconditionally, so they must not be NULL.
                        produit.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)reader.GetInt16(36);
                        if (!reader.IsDBNull(37)) produit.EscomptePromotion = reader.GetDecimal(37);
                        // GetBoolean reads column 38 directly as a boolean, unlike the
                        // Int16-plus-Convert path used for the earlier flags.
                        produit.EstNonTaxable = reader.GetBoolean(38);
                        if (!reader.IsDBNull(39)) produit.DebutEntentePrix = reader.GetDateTime(39);
                        if (!reader.IsDBNull(40)) produit.FinEntentePrix = reader.GetDateTime(40);
                        if (!reader.IsDBNull(41)) produit.PrixEntente = reader.GetDecimal(41);
                        if (!reader.IsDBNull(42)) produit.CoutEntente = reader.GetDecimal(42);
                        if (!reader.IsDBNull(43)) produit.EscompteEntente = reader.GetDecimal(43);
                        if (!reader.IsDBNull(44)) produit.UrlHandle = reader.GetString(44);
                        if (!reader.IsDBNull(45)) produit.Epaisseur = reader.GetDecimal(45);
                        if (!reader.IsDBNull(46)) produit.EnMultipleDe = reader.GetDecimal(46);
                        if (!reader.IsDBNull(47)) produit.EmplacementPlancher = reader.GetString(47);
                        if (!reader.IsDBNull(48)) produit.TypeVente = reader.GetString(48);
                        if (!reader.IsDBNull(49)) produit.IdPays = reader.GetInt32(49);
                        if (!reader.IsDBNull(50)) produit.Fabricant = reader.GetString(50);
                        if (!reader.IsDBNull(51)) produit.Importateur = reader.GetString(51);
                        if (!reader.IsDBNull(52)) produit.PDSF = reader.GetDecimal(52);
                        if (!reader.IsDBNull(53)) produit.CodeHS = reader.GetString(53);
                        if (!reader.IsDBNull(54)) produit.Couvrance = reader.GetDecimal(54);
                        if (!reader.IsDBNull(55)) produit.FacteurMultipleProcede = reader.GetDecimal(55);
                        if (!reader.IsDBNull(56)) produit.Essence = reader.GetString(56);
                        if (!reader.IsDBNull(57)) produit.Grade = reader.GetString(57);
                        if (!reader.IsDBNull(58)) produit.Modele = reader.GetString(58);
                        if (!reader.IsDBNull(59)) produit.Surface = reader.GetString(59);
                        if (!reader.IsDBNull(60)) produit.Attache = reader.GetString(60);
                        if (!reader.IsDBNull(61)) produit.Etat = reader.GetString(61);
                    }
                    // Closing the connection and clearing the parameters happen only on the normal
                    // path. Emptying the parameter collection leaves the command obtained from
                    // conn without the @cup entry.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    // Null here means no row matched the cup.
                    return produit;
                }
            }

            /// <summary>
            /// Returns the product whose Numero comes immediately after the given code in the
            /// server's ordering of that column, or null when code is at or past the last one. With
            /// Numero values A100, A200 and A300, code A200 returns A300 and code A300 returns
            /// null. The code need not exist itself: A150 returns A200.
            /// </summary>
            public RENSATIX.Entites.Produit GetProchainProduit(string code)
            {
                // Unlike GetProduitParCup, this method builds the connection through the
                // Connexion(bool) constructor, so the caller cannot choose the database or
                // address.
                using (Connexion conn = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand command = conn.MySqlCommande;
                    command.Parameters.Add("@numero", MySqlConnector.MySqlDbType.String).Value = code;
                    // The strict > excludes the product passed in, and ORDER BY ASC with LIMIT 1
                    // keeps only the nearest greater Numero. Which Numero counts as greater is
                    // decided by the server's comparison for that column's type, with code bound
                    // as a string.
                    command.CommandText = "SELECT * FROM produit WHERE Numero > @numero ORDER BY Numero ASC LIMIT 1";

                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = command.ExecuteReader();
                    RENSATIX.Entites.Produit produit = null;
                    
                    // Because of LIMIT 1, this loop body runs at most once; if no row comes back,
                    // it does not run and produit stays null.
                    while (reader.Read())
                    {
                        // The mapping below matches GetProduitParCup column for column, so a
                        // change to the table layout has to be repeated in all three copies.
                        produit = new RENSATIX.Entites.Produit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetString(10));
                        produit.actif = Convert.ToBoolean(reader.GetInt16(11));
                        produit.Prix1 = reader.GetFloat(12);
                        produit.Prix2 = reader.GetFloat(13);
                        produit.Prix3 = reader.GetFloat(14);
                        produit.CUP = reader.GetString(15);
                        produit.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)reader.GetInt16(17);
                        produit.Style = reader.GetString(18);
                        produit.Couleur = reader.GetString(19);
                        produit.IdUniteAchat = reader.GetInt32(20);
                        produit.Longueur = reader.GetFloat(21);
                        produit.Largeur = reader.GetFloat(22);
                        produit.CoutPromotion = reader.GetFloat(23);
                        produit.PrixPromotion = reader.GetFloat(24);
                        produit.DuPromotion = reader.GetDateTime(25);
                        produit.AuPromotion = reader.GetDateTime(26);
                        produit.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
                        produit.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)reader.GetInt16(28);
                        produit.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));

                        if (!reader.IsDBNull(30)) produit.SurchargeAchat = reader.GetDecimal(30);
                        if (!reader.IsDBNull(31)) produit.FinPromoCoutant = reader.GetDateTime(31);
                        if (!reader.IsDBNull(32)) produit.CodeSolvaria = reader.GetString(32);
                        if (!reader.IsDBNull(33)) produit.Collection = reader.GetString(33);
                        if (!reader.IsDBNull(34)) produit.Poid = reader.GetDecimal(34);
                        if (!reader.IsDBNull(35)) produit.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid?)(int?)reader.GetInt16(35);
                        produit.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)reader.GetInt16(36);
                        if (!reader.IsDBNull(37)) produit.EscomptePromotion = reader.GetDecimal(37);
                        produit.EstNonTaxable = reader.GetBoolean(38);
                        if (!reader.IsDBNull(39)) produit.DebutEntentePrix = reader.GetDateTime(39);
                        if (!reader.IsDBNull(40)) produit.FinEntentePrix = reader.GetDateTime(40);
                        if (!reader.IsDBNull(41)) produit.PrixEntente = reader.GetDecimal(41);
                        if (!reader.IsDBNull(42)) produit.CoutEntente = reader.GetDecimal(42);
                        if (!reader.IsDBNull(43)) produit.EscompteEntente = reader.GetDecimal(43);
                        if (!reader.IsDBNull(44)) produit.UrlHandle = reader.GetString(44);
                        if (!reader.IsDBNull(45)) produit.Epaisseur = reader.GetDecimal(45);
                        if (!reader.IsDBNull(46)) produit.EnMultipleDe = reader.GetDecimal(46);
                        if (!reader.IsDBNull(47)) produit.EmplacementPlancher = reader.GetString(47);
                        if (!reader.IsDBNull(48)) produit.TypeVente = reader.GetString(48);
                        if (!reader.IsDBNull(49)) produit.IdPays = reader.GetInt32(49);
                        if (!reader.IsDBNull(50)) produit.Fabricant = reader.GetString(50);
                        if (!reader.IsDBNull(51)) produit.Importateur = reader.GetString(51);
                        if (!reader.IsDBNull(52)) produit.PDSF = reader.GetDecimal(52);
                        if (!reader.IsDBNull(53)) produit.CodeHS = reader.GetString(53);
                        if (!reader.IsDBNull(54)) produit.Couvrance = reader.GetDecimal(54);
                        if (!reader.IsDBNull(55)) produit.FacteurMultipleProcede = reader.GetDecimal(55);
                        if (!reader.IsDBNull(56)) produit.Essence = reader.GetString(56);
                        if (!reader.IsDBNull(57)) produit.Grade = reader.GetString(57);
                        if (!reader.IsDBNull(58)) produit.Modele = reader.GetString(58);
                        if (!reader.IsDBNull(59)) produit.Surface = reader.GetString(59);
                        if (!reader.IsDBNull(60)) produit.Attache = reader.GetString(60);
                        if (!reader.IsDBNull(61)) produit.Etat = reader.GetString(61);
                    }
                    // The cleanup is the same as in GetProduitParCup: the connection closes and
                    // the @numero parameter is removed before returning.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    return produit;

                }
            }

            /// <summary>
            /// This mirrors GetProchainProduit: it returns the product with the greatest Numero
            /// strictly below code, or null when code is at or before the first. With Numero values
            /// A100, A200 and A300, code A200 returns A100, code A100 returns null and code A250
            /// returns A200.
            /// </summary>
            public RENSATIX.Entites.Produit GetPrecedentProduit(string code)
            {
                using (Connexion conn = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand command = conn.MySqlCommande;
                    command.Parameters.Add("@numero", MySqlConnector.MySqlDbType.String).Value = code;
                    // The < comparison together with ORDER BY Numero DESC puts the nearest smaller
                    // Numero first, and LIMIT 1 keeps only that row. With ASC instead of DESC, the
                    // query would return the lowest Numero below code rather than the nearest one.
                    command.CommandText = "SELECT * FROM produit WHERE Numero < @numero ORDER BY Numero DESC LIMIT 1";

                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = command.ExecuteReader();
                    RENSATIX.Entites.Produit produit = null;
                    // The loop runs at most one iteration since LIMIT 1 caps the result; if no row
                    // comes back, produit stays null.
                    while (reader.Read())
                    {

                        // The positional mapping is the same as in the other two methods,
                        // including the non-null requirement on columns 0 to 29, 36 and 38.
                        produit = new RENSATIX.Entites.Produit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetString(10));
                        produit.actif = Convert.ToBoolean(reader.GetInt16(11));
                        produit.Prix1 = reader.GetFloat(12);
                        produit.Prix2 = reader.GetFloat(13);
                        produit.Prix3 = reader.GetFloat(14);
                        produit.CUP = reader.GetString(15);
                        produit.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)reader.GetInt16(17);
                        produit.Style = reader.GetString(18);
                        produit.Couleur = reader.GetString(19);
                        produit.IdUniteAchat = reader.GetInt32(20);
                        produit.Longueur = reader.GetFloat(21);
                        produit.Largeur = reader.GetFloat(22);
                        produit.CoutPromotion = reader.GetFloat(23);
                        produit.PrixPromotion = reader.GetFloat(24);
                        produit.DuPromotion = reader.GetDateTime(25);
                        produit.AuPromotion = reader.GetDateTime(26);
                        produit.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
                        produit.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)reader.GetInt16(28);
                        produit.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));

                        if (!reader.IsDBNull(30)) produit.SurchargeAchat = reader.GetDecimal(30);
                        if (!reader.IsDBNull(31)) produit.FinPromoCoutant = reader.GetDateTime(31);
                        if (!reader.IsDBNull(32)) produit.CodeSolvaria = reader.GetString(32);
                        if (!reader.IsDBNull(33)) produit.Collection = reader.GetString(33);
                        if (!reader.IsDBNull(34)) produit.Poid = reader.GetDecimal(34);
                        if (!reader.IsDBNull(35)) produit.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid?)(int?)reader.GetInt16(35);
                        produit.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)reader.GetInt16(36);
                        if (!reader.IsDBNull(37)) produit.EscomptePromotion = reader.GetDecimal(37);
                        produit.EstNonTaxable = reader.GetBoolean(38);
                        if (!reader.IsDBNull(39)) produit.DebutEntentePrix = reader.GetDateTime(39);
                        if (!reader.IsDBNull(40)) produit.FinEntentePrix = reader.GetDateTime(40);
                        if (!reader.IsDBNull(41)) produit.PrixEntente = reader.GetDecimal(41);
                        if (!reader.IsDBNull(42)) produit.CoutEntente = reader.GetDecimal(42);
                        if (!reader.IsDBNull(43)) produit.EscompteEntente = reader.GetDecimal(43);
                        if (!reader.IsDBNull(44)) produit.UrlHandle = reader.GetString(44);
                        if (!reader.IsDBNull(45)) produit.Epaisseur = reader.GetDecimal(45);
                        if (!reader.IsDBNull(46)) produit.EnMultipleDe = reader.GetDecimal(46);
                        if (!reader.IsDBNull(47)) produit.EmplacementPlancher = reader.GetString(47);
                        if (!reader.IsDBNull(48)) produit.TypeVente = reader.GetString(48);
                        if (!reader.IsDBNull(49)) produit.IdPays = reader.GetInt32(49);
                        if (!reader.IsDBNull(50)) produit.Fabricant = reader.GetString(50);
                        if (!reader.IsDBNull(51)) produit.Importateur = reader.GetString(51);
                        if (!reader.IsDBNull(52)) produit.PDSF = reader.GetDecimal(52);
                        if (!reader.IsDBNull(53)) produit.CodeHS = reader.GetString(53);
                        if (!reader.IsDBNull(54)) produit.Couvrance = reader.GetDecimal(54);
                        if (!reader.IsDBNull(55)) produit.FacteurMultipleProcede = reader.GetDecimal(55);
                        if (!reader.IsDBNull(56)) produit.Essence = reader.GetString(56);
                        if (!reader.IsDBNull(57)) produit.Grade = reader.GetString(57);
                        if (!reader.IsDBNull(58)) produit.Modele = reader.GetString(58);
                        if (!reader.IsDBNull(59)) produit.Surface = reader.GetString(59);
                        if (!reader.IsDBNull(60)) produit.Attache = reader.GetString(60);
                        if (!reader.IsDBNull(61)) produit.Etat = reader.GetString(61);
                    }
                    // Cleanup runs before return, so the @numero parameter does not remain on the
                    // command held by conn.
                    conn.MySqlCommande.Connection.Close();
                    conn.MySqlCommande.Parameters.Clear();
                    // A null result tells the caller there is no earlier product to move to.
                    return produit;
                }
            }

        }
    }
}
