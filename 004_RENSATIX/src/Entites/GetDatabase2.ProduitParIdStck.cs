/*
 * Maps MySQL product rows into Entites.Produit objects and answers small product lookups, each
 * through a MySqlCommand that the caller owns and passes in. Every method runs the same sequence
 * on that command: add its named parameters, set CommandText, run ExecuteReader, read, dispose the
 * reader, then clear Parameters so the command is ready for the next query. The three methods that
 * build full products share one positional mapping of the produit columns 0 through 61, so the
 * column order of the produit table is a contract with this code. Scalar lookups return 0 or
 * string.Empty when no row matches, and the single-product lookups return null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;
using RENSATIX.Entites;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Produit
        {
            #region Methodes

            /// <summary>
            /// Resolves a stock row id to its product by joining stock to produit. Because the
            /// query selects p.*, only produit columns come back, so the positional reads below use
            /// the same indexes as GetLstProduits. Returns null when no stock row has that id.
            /// </summary>
            public Entites.Produit GetProduitParIdStck(MySqlCommand commande, int idStck)
            {
                // The parameter goes onto the caller's shared command. The Parameters.Clear at the
                // end of each method here removes it again, so the next method starts from an
                // empty collection.
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.CommandText = "select p.* from stock as stck join produit as p on p.id = stck.idproduit where stck.id = @idStck;";

                // The open reader occupies the command's connection until it is disposed below. A
                // MySQL connection can serve only one open reader at a time, so the reader has to
                // be released before another query runs on that connection.
                var oReader = commande.ExecuteReader();
                Entites.Produit prod = null;
                // Only the first row is read. If more than one row matched, the others are
                // ignored.
                if (oReader.Read())
                {
                    // Columns 0 to 10 go to the constructor in this fixed order: an int, five
                    // strings, two ints, two doubles and a string. None of them is checked for
                    // NULL, so every row read here must hold values in these columns.
                    prod = new Entites.Produit(oReader.GetInt32(0), oReader.GetString(1), oReader.GetString(2), oReader.GetString(3), oReader.GetString(4), oReader.GetString(5), oReader.GetInt32(6), oReader.GetInt32(7), oReader.GetDouble(8), oReader.GetDouble(9), oReader.GetString(10));

                    // Convert.ToBoolean turns the SMALLINT flag into a bool: 0 gives false, and
                    // any other value, such as 1 or 2, gives true.
                    prod.actif = Convert.ToBoolean(oReader.GetInt16(11));
                    // Prices 1 to 3 are read as float, while later money columns such as 30, 41
                    // and 52 are read as decimal.
                    prod.Prix1 = oReader.GetFloat(12);
                    prod.Prix2 = oReader.GetFloat(13);
                    prod.Prix3 = oReader.GetFloat(14);
                    prod.CUP = oReader.GetString(15);
                    // Index 16 is never read, so the produit column at that position has no effect
                    // on this mapping. Adding or removing a column before index 61 shifts every
                    // read that follows it. The SMALLINT is cast to the enum without a range
                    // check, so a stored number with no matching member still becomes an enum
                    // value carrying that number.
                    prod.ControleQuantite = (Entites.Produit.ControleDeLaQuantite)oReader.GetInt16(17);
                    prod.Style = oReader.GetString(18);
                    prod.Couleur = oReader.GetString(19);
                    prod.IdUniteAchat = oReader.GetInt32(20);
                    prod.Longueur = oReader.GetFloat(21);
                    prod.Largeur = oReader.GetFloat(22);
                    prod.CoutPromotion = oReader.GetFloat(23);
                    prod.PrixPromotion = oReader.GetFloat(24);
                    // The promotion start and end dates in columns 25 and 26 are read without a
                    // NULL check, unlike the optional dates from column 31 onward.
                    prod.DuPromotion = oReader.GetDateTime(25);
                    prod.AuPromotion = oReader.GetDateTime(26);
                    prod.IgnorerReserve = Convert.ToBoolean(oReader.GetInt16(27));
                    prod.ENFacturationForfaitaire = (Entites.Produit.FacturationForfaitaire)oReader.GetInt16(28);
                    prod.InstallationDetaille = Convert.ToBoolean(oReader.GetInt16(29));
                    // From column 30 onward, most columns are optional. Each is assigned only when
                    // it is not NULL; otherwise the property is left with the value the
                    // constructor gave it.
                    if (!oReader.IsDBNull(30))
                        prod.SurchargeAchat = oReader.GetDecimal(30);

                    if (!oReader.IsDBNull(31))
                        prod.FinPromoCoutant = oReader.GetDateTime(31);

                    if (!oReader.IsDBNull(32))
                        prod.CodeSolvaria = oReader.GetString(32);

                    if (!oReader.IsDBNull(33))
                        prod.Collection = oReader.GetString(33);

                    if (!oReader.IsDBNull(34))
                        prod.Poid = oReader.GetDecimal(34);

                    if (!oReader.IsDBNull(35))
                        prod.UniteMesurePoid = (Entites.Produit.MesurePoid)oReader.GetInt16(35);

                    // Column 36 is read without a NULL check, unlike its neighbours 35 and 37.
                    prod.ConversionMetreCarre = (Entites.Produit.TypeConversion)oReader.GetInt16(36);

                    if (!oReader.IsDBNull(37))
                        prod.EscomptePromotion = oReader.GetDecimal(37);

                    // Column 38 is read with GetBoolean instead of the GetInt16 plus
                    // Convert.ToBoolean pattern used for the other flags, and it is not
                    // NULL-checked.
                    prod.EstNonTaxable = oReader.GetBoolean(38);

                    if (!oReader.IsDBNull(39))
                        prod.DebutEntentePrix = oReader.GetDateTime(39);

                    if (!oReader.IsDBNull(40))
                        prod.FinEntentePrix = oReader.GetDateTime(40);

                    if (!oReader.IsDBNull(41))
                        prod.PrixEntente = oReader.GetDecimal(41);

                    if (!oReader.IsDBNull(42))
                        prod.CoutEntente = oReader.GetDecimal(42);

                    if (!oReader.IsDBNull(43))
                        prod.EscompteEntente = oReader.GetDecimal(43);

                    if (!oReader.IsDBNull(44))
                        prod.UrlHandle = oReader.GetString(44);

                    if (!oReader.IsDBNull(45))
                        prod.Epaisseur = oReader.GetDecimal(45);

                    if (!oReader.IsDBNull(46))
                        prod.EnMultipleDe = oReader.GetDecimal(46);

                    if (!oReader.IsDBNull(47))
                        prod.EmplacementPlancher = oReader.GetString(47);

                    if (!oReader.IsDBNull(48))
                        prod.TypeVente = oReader.GetString(48);

                    if (!oReader.IsDBNull(49))
                        prod.IdPays = oReader.GetInt32(49);

                    if (!oReader.IsDBNull(50))
                        prod.Fabricant = oReader.GetString(50);

                    if (!oReader.IsDBNull(51))
                        prod.Importateur = oReader.GetString(51);

                    if (!oReader.IsDBNull(52))
                        prod.PDSF = oReader.GetDecimal(52);

                    if (!oReader.IsDBNull(53))
                        prod.CodeHS = oReader.GetString(53);

                    if (!oReader.IsDBNull(54))
                        prod.Couvrance = oReader.GetDecimal(54);

                    if (!oReader.IsDBNull(55))
                        prod.FacteurMultipleProcede = oReader.GetDecimal(55);

                    if (!oReader.IsDBNull(56))
                        prod.Essence = oReader.GetString(56);

                    if (!oReader.IsDBNull(57))
                        prod.Grade = oReader.GetString(57);

                    if (!oReader.IsDBNull(58))
                        prod.Modele = oReader.GetString(58);

                    if (!oReader.IsDBNull(59))
                        prod.Surface = oReader.GetString(59);

                    if (!oReader.IsDBNull(60))
                        prod.Attache = oReader.GetString(60);

                    if (!oReader.IsDBNull(61))
                        prod.Etat = oReader.GetString(61);

                }
                // The reader is disposed before Clear and return, which frees the connection for
                // the next command run on it.
                oReader.Dispose();
                // Clearing keeps the shared command reusable, because the next method adds its own
                // parameters to an empty collection.
                commande.Parameters.Clear();
                // A null result means no stock row matched the id.
                return prod;
            }

            /// <summary>
            /// Loads every product with no filter, using the same positional column mapping as
            /// GetProduitParIdStck. The list is never null; an empty table gives an empty list.
            /// </summary>
            public List<Entites.Produit> GetLstProduits(MySqlCommand commande)
            {
                // No parameters are added here, but Parameters.Clear still runs at the end, so
                // this call also removes any parameters the caller left on the command.
                commande.CommandText = "select * from produit;";

                var oReader = commande.ExecuteReader();
                List<Entites.Produit> prod = new List<Entites.Produit>();
                // Each row yields a new Produit. Rows arrive in whatever order the server returns
                // them, since the query has no ORDER BY.
                while (oReader.Read())
                {
                    // The constructor receives columns 0 to 10 in the same order as in the
                    // single-row builders.
                    var p = new Entites.Produit(oReader.GetInt32(0), oReader.GetString(1), oReader.GetString(2), oReader.GetString(3), oReader.GetString(4), oReader.GetString(5), oReader.GetInt32(6), oReader.GetInt32(7), oReader.GetDouble(8), oReader.GetDouble(9), oReader.GetString(10));

                    p.actif = Convert.ToBoolean(oReader.GetInt16(11));
                    p.Prix1 = oReader.GetFloat(12);
                    p.Prix2 = oReader.GetFloat(13);
                    p.Prix3 = oReader.GetFloat(14);
                    p.CUP = oReader.GetString(15);
                    // As in the single-row mapping, index 16 is skipped and 17 feeds the
                    // quantity-control enum.
                    p.ControleQuantite = (Entites.Produit.ControleDeLaQuantite)oReader.GetInt16(17);
                    p.Style = oReader.GetString(18);
                    p.Couleur = oReader.GetString(19);
                    p.IdUniteAchat = oReader.GetInt32(20);
                    p.Longueur = oReader.GetFloat(21);
                    p.Largeur = oReader.GetFloat(22);
                    p.CoutPromotion = oReader.GetFloat(23);
                    p.PrixPromotion = oReader.GetFloat(24);
                    p.DuPromotion = oReader.GetDateTime(25);
                    p.AuPromotion = oReader.GetDateTime(26);
                    p.IgnorerReserve = Convert.ToBoolean(oReader.GetInt16(27));
                    p.ENFacturationForfaitaire = (Entites.Produit.FacturationForfaitaire)oReader.GetInt16(28);
                    p.InstallationDetaille = Convert.ToBoolean(oReader.GetInt16(29));
                    // This NULL-checked block is the same in all three product builders. A column
                    // change has to be applied to each copy to keep the three mappings consistent.
                    if (!oReader.IsDBNull(30))
                        p.SurchargeAchat = oReader.GetDecimal(30);

                    if (!oReader.IsDBNull(31))
                        p.FinPromoCoutant = oReader.GetDateTime(31);

                    if (!oReader.IsDBNull(32))
                        p.CodeSolvaria = oReader.GetString(32);

                    if (!oReader.IsDBNull(33))
                        p.Collection = oReader.GetString(33);

                    if (!oReader.IsDBNull(34))
                        p.Poid = oReader.GetDecimal(34);

                    if (!oReader.IsDBNull(35))
                        p.UniteMesurePoid = (Entites.Produit.MesurePoid)oReader.GetInt16(35);

                    p.ConversionMetreCarre = (Entites.Produit.TypeConversion)oReader.GetInt16(36);

                    if (!oReader.IsDBNull(37))
                        p.EscomptePromotion = oReader.GetDecimal(37);

                    p.EstNonTaxable = oReader.GetBoolean(38);

                    if (!oReader.IsDBNull(39))
                        p.DebutEntentePrix = oReader.GetDateTime(39);

                    if (!oReader.IsDBNull(40))
                        p.FinEntentePrix = oReader.GetDateTime(40);

                    if (!oReader.IsDBNull(41))
                        p.PrixEntente = oReader.GetDecimal(41);

                    if (!oReader.IsDBNull(42))
                        p.CoutEntente = oReader.GetDecimal(42);

                    if (!oReader.IsDBNull(43))
                        p.EscompteEntente = oReader.GetDecimal(43);

                    if (!oReader.IsDBNull(44))
                        p.UrlHandle = oReader.GetString(44);

                    if (!oReader.IsDBNull(45))
                        p.Epaisseur = oReader.GetDecimal(45);

                    if (!oReader.IsDBNull(46))
                        p.EnMultipleDe = oReader.GetDecimal(46);

                    if (!oReader.IsDBNull(47))
                        p.EmplacementPlancher = oReader.GetString(47);

                    if (!oReader.IsDBNull(48))
                        p.TypeVente = oReader.GetString(48);

                    if (!oReader.IsDBNull(49))
                        p.IdPays = oReader.GetInt32(49);

                    if (!oReader.IsDBNull(50))
                        p.Fabricant = oReader.GetString(50);

                    if (!oReader.IsDBNull(51))
                        p.Importateur = oReader.GetString(51);

                    if (!oReader.IsDBNull(52))
                        p.PDSF = oReader.GetDecimal(52);

                    if (!oReader.IsDBNull(53))
                        p.CodeHS = oReader.GetString(53);

                    if (!oReader.IsDBNull(54))
                        p.Couvrance = oReader.GetDecimal(54);

                    if (!oReader.IsDBNull(55))
                        p.FacteurMultipleProcede = oReader.GetDecimal(55);

                    if (!oReader.IsDBNull(56))
                        p.Essence = oReader.GetString(56);

                    if (!oReader.IsDBNull(57))
                        p.Grade = oReader.GetString(57);

                    if (!oReader.IsDBNull(58))
                        p.Modele = oReader.GetString(58);

                    if (!oReader.IsDBNull(59))
                        p.Surface = oReader.GetString(59);

                    if (!oReader.IsDBNull(60))
                        p.Attache = oReader.GetString(60);

                    if (!oReader.IsDBNull(61))
                        p.Etat = oReader.GetString(61);

                    // The product is added only after all its columns are assigned, so the list
                    // keeps the reader's row order.
                    prod.Add(p);

                }
                oReader.Dispose();
                // The clear runs even though nothing was added, which leaves the command empty for
                // the caller's next query.
                commande.Parameters.Clear();
                return prod;
            }

            /// <summary>
            /// Returns the numero of the product with that id, or string.Empty when no product
            /// matches. Callers therefore cannot tell a missing product from one whose stored
            /// numero is empty.
            /// </summary>
            public string GetNumProduitParId(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select numero from produit where id = @idProd;";

                var oReader = commande.ExecuteReader();
                // This default is what the method returns when Read finds no row.
                string numeroProduit = string.Empty;
                if (oReader.Read())
                    numeroProduit = oReader.GetString(0);

                oReader.Dispose();
                commande.Parameters.Clear();
                return numeroProduit;
            }

            /// <summary>
            /// Finds a product through its supplier link: the join keeps produit rows whose
            /// produit_fournisseur entry matches both the supplier code and the supplier id.
            /// Returns null when nothing matches. When several rows match, only the first one read
            /// is mapped, and with no ORDER BY the server decides which row comes first.
            /// </summary>
            public Entites.Produit GetProduitParCodeFournisseurEtIdFournisseur(MySqlCommand commande, string codefournisseur, int idfournisseur)
            {
                // The supplier code is bound as a string parameter, so its value never becomes
                // part of the SQL text.
                commande.Parameters.Add("@codefourn", MySqlDbType.String).Value = codefournisseur;
                commande.Parameters.Add("@idfourn", MySqlDbType.Int32).Value = idfournisseur;
                // Selecting p.* limits the output to produit columns. The mapping below therefore
                // uses the same indexes as the other two product builders, even though
                // produit_fournisseur is joined.
                commande.CommandText = "select p.* from produit as p join produit_fournisseur as pf on pf.idproduit = p.id where pf.code_fournisseur = @codefourn and pf.idfournisseur = @idfourn;";
                var oReader = commande.ExecuteReader();
                Entites.Produit prod = null;
                // Only the first matching row is turned into a product.
                if (oReader.Read())
                {
                    prod = new Entites.Produit(oReader.GetInt32(0), oReader.GetString(1), oReader.GetString(2), oReader.GetString(3), oReader.GetString(4), oReader.GetString(5), oReader.GetInt32(6), oReader.GetInt32(7), oReader.GetDouble(8), oReader.GetDouble(9), oReader.GetString(10));

                    prod.actif = Convert.ToBoolean(oReader.GetInt16(11));
                    prod.Prix1 = oReader.GetFloat(12);
                    prod.Prix2 = oReader.GetFloat(13);
                    prod.Prix3 = oReader.GetFloat(14);
                    prod.CUP = oReader.GetString(15);
                    // Index 16 is skipped here as well, and the enum cast has no range check.
                    prod.ControleQuantite = (Entites.Produit.ControleDeLaQuantite)oReader.GetInt16(17);
                    prod.Style = oReader.GetString(18);
                    prod.Couleur = oReader.GetString(19);
                    prod.IdUniteAchat = oReader.GetInt32(20);
                    prod.Longueur = oReader.GetFloat(21);
                    prod.Largeur = oReader.GetFloat(22);
                    prod.CoutPromotion = oReader.GetFloat(23);
                    prod.PrixPromotion = oReader.GetFloat(24);
                    prod.DuPromotion = oReader.GetDateTime(25);
                    prod.AuPromotion = oReader.GetDateTime(26);
                    prod.IgnorerReserve = Convert.ToBoolean(oReader.GetInt16(27));
                    prod.ENFacturationForfaitaire = (Entites.Produit.FacturationForfaitaire)oReader.GetInt16(28);
                    prod.InstallationDetaille = Convert.ToBoolean(oReader.GetInt16(29));
                    if (!oReader.IsDBNull(30))
                        prod.SurchargeAchat = oReader.GetDecimal(30);

                    if (!oReader.IsDBNull(31))
                        prod.FinPromoCoutant = oReader.GetDateTime(31);

                    if (!oReader.IsDBNull(32))
                        prod.CodeSolvaria = oReader.GetString(32);

                    if (!oReader.IsDBNull(33))
                        prod.Collection = oReader.GetString(33);

                    if (!oReader.IsDBNull(34))
                        prod.Poid = oReader.GetDecimal(34);

                    if (!oReader.IsDBNull(35))
                        prod.UniteMesurePoid = (Entites.Produit.MesurePoid)oReader.GetInt16(35);

                    prod.ConversionMetreCarre = (Entites.Produit.TypeConversion)oReader.GetInt16(36);

                    if (!oReader.IsDBNull(37))
                        prod.EscomptePromotion = oReader.GetDecimal(37);

                    // As in the other builders, column 38 uses GetBoolean without a NULL check.
                    prod.EstNonTaxable = oReader.GetBoolean(38);

                    if (!oReader.IsDBNull(39))
                        prod.DebutEntentePrix = oReader.GetDateTime(39);

                    if (!oReader.IsDBNull(40))
                        prod.FinEntentePrix = oReader.GetDateTime(40);

                    if (!oReader.IsDBNull(41))
                        prod.PrixEntente = oReader.GetDecimal(41);

                    if (!oReader.IsDBNull(42))
                        prod.CoutEntente = oReader.GetDecimal(42);

                    if (!oReader.IsDBNull(43))
                        prod.EscompteEntente = oReader.GetDecimal(43);

                    if (!oReader.IsDBNull(44))
                        prod.UrlHandle = oReader.GetString(44);

                    if (!oReader.IsDBNull(45))
                        prod.Epaisseur = oReader.GetDecimal(45);

                    if (!oReader.IsDBNull(46))
                        prod.EnMultipleDe = oReader.GetDecimal(46);

                    if (!oReader.IsDBNull(47))
                        prod.EmplacementPlancher = oReader.GetString(47);

                    if (!oReader.IsDBNull(48))
                        prod.TypeVente = oReader.GetString(48);

                    if (!oReader.IsDBNull(49))
                        prod.IdPays = oReader.GetInt32(49);

                    if (!oReader.IsDBNull(50))
                        prod.Fabricant = oReader.GetString(50);

                    if (!oReader.IsDBNull(51))
                        prod.Importateur = oReader.GetString(51);

                    if (!oReader.IsDBNull(52))
                        prod.PDSF = oReader.GetDecimal(52);

                    if (!oReader.IsDBNull(53))
                        prod.CodeHS = oReader.GetString(53);

                    if (!oReader.IsDBNull(54))
                        prod.Couvrance = oReader.GetDecimal(54);

                    if (!oReader.IsDBNull(55))
                        prod.FacteurMultipleProcede = oReader.GetDecimal(55);

                    if (!oReader.IsDBNull(56))
                        prod.Essence = oReader.GetString(56);

                    if (!oReader.IsDBNull(57))
                        prod.Grade = oReader.GetString(57);

                    if (!oReader.IsDBNull(58))
                        prod.Modele = oReader.GetString(58);

                    if (!oReader.IsDBNull(59))
                        prod.Surface = oReader.GetString(59);

                    if (!oReader.IsDBNull(60))
                        prod.Attache = oReader.GetString(60);

                    if (!oReader.IsDBNull(61))
                        prod.Etat = oReader.GetString(61);

                }
                // The reader is released before the parameters are cleared and the product, or
                // null, is returned.
                oReader.Dispose();
                commande.Parameters.Clear();
                return prod;
            }

            /// <summary>
            /// Returns the id of the product whose numero matches, or 0 when none does. If several
            /// products share that numero, the first row read wins.
            /// </summary>
            public int GetIdProduitParNumProduit(MySqlCommand commande, string numProduit)
            {
                commande.Parameters.Add("@prod", MySqlDbType.String).Value = numProduit;
                commande.CommandText = "select id from produit where numero = @prod;";
                var oReader = commande.ExecuteReader();
                // 0 is the not-found result, so callers see 0 for an unknown numero.
                int idProd = 0;
                if (oReader.Read())
                    idProd = oReader.GetInt32(0);

                oReader.Dispose();
                commande.Parameters.Clear();
                return idProd;
            }

            /// <summary>
            /// Reads the categorieproduit column of one product by its id, or returns 0 when no
            /// product has that id. The value is read with GetInt32 and no NULL check.
            /// </summary>
            public int GetIdCategorieParProduit(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select categorieproduit from produit where id = @idProd;";

                var oReader = commande.ExecuteReader();
                int idCategorie = 0;
                // Only the first row is read, and the id is the primary lookup key.
                if (oReader.Read())
                    idCategorie = oReader.GetInt32(0);

                oReader.Dispose();
                commande.Parameters.Clear();
                return idCategorie;
            }

            /// <summary>
            /// Performs the same category lookup as GetIdCategorieParProduit but keys it on numero
            /// instead of id, so it does not need a GetIdProduitParNumProduit query first. It
            /// returns 0 when no product matches, and the first row read when several share the
            /// numero.
            /// </summary>
            public int GetIdCategorieParNumeroProduit(MySqlCommand commande, string numProduit)
            {
                commande.Parameters.Add("@prod", MySqlDbType.String).Value = numProduit;
                commande.CommandText = "select categorieproduit from produit where numero = @prod;";

                var oReader = commande.ExecuteReader();
                int idCategorie = 0;
                if (oReader.Read())
                    idCategorie = oReader.GetInt32(0);

                oReader.Dispose();
                // Clearing @prod lets the same command be passed straight to the next lookup.
                commande.Parameters.Clear();
                return idCategorie;
            }

            #endregion
        }
    }
}
