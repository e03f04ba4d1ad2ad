/*
 * Loads one product row from the produit table into a RENSATIX.Entites.Produit, looked up by
 * numero, by numero among active rows only, or by cup. Each lookup takes a MySqlCommand from the
 * caller and binds one parameter. It then replaces CommandText, runs a reader and maps columns by
 * their position in the select * result. Finally it disposes the reader and clears the parameters,
 * so the same command can be used for the next call. The mapping assumes the table's column order:
 * positions 0 to 61 are read, except 16, which none of the three methods reads.
 */
using MySqlConnector;
using System;
using System.Linq;
using System.Text;
using Dapper;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Produit
        {
            /// <summary>
            /// Returns the product whose numero equals num, or null when no row matches. The caller
            /// supplies the command and must have set its connection, which must be open for
            /// ExecuteReader to succeed.
            /// </summary>
            public RENSATIX.Entites.Produit GetProduitParNumero(MySqlCommand commande, string num)
            {
                // Add, not a value update, so the command must not already hold a parameter named
                // @num. The Clear at the end removes it again when the method returns normally.
                commande.Parameters.Add("@num", MySqlDbType.String).Value = num;
                commande.CommandText = "select * from produit where numero = @num ";
                // The reader holds the connection until it is disposed, and MySqlConnector allows
                // only one open reader per connection. That is why it is disposed below, before
                // the method returns.
                MySqlDataReader lecteur = commande.ExecuteReader();
                RENSATIX.Entites.Produit thisObject = null;
                // Only the first row is read. If several rows share this numero, the others are
                // ignored, and which one comes first is not fixed because the query has no ORDER
                // BY.
                if (lecteur.Read())
                {


                    // The constructor takes columns 0 to 10 by position. GetString, GetInt32 and
                    // GetDouble throw on a NULL value, so these columns must hold a value in every
                    // row this query can return.
                    thisObject = new RENSATIX.Entites.Produit(lecteur.GetInt32(0), lecteur.GetString(1), lecteur.GetString(2), lecteur.GetString(3), lecteur.GetString(4), lecteur.GetString(5), lecteur.GetInt32(6), lecteur.GetInt32(7), lecteur.GetDouble(8), lecteur.GetDouble(9), lecteur.GetString(10));
                    // The flag is stored as a small integer. Convert.ToBoolean turns 0 into false
                    // and any other value, for example 1 or 2, into true.
                    thisObject.actif = Convert.ToBoolean(lecteur.GetInt16(11));
                    // Prices are read as float, even though later amounts such as SurchargeAchat
                    // are read as decimal.
                    thisObject.Prix1 = lecteur.GetFloat(12);
                    thisObject.Prix2 = lecteur.GetFloat(13);
                    thisObject.Prix3 = lecteur.GetFloat(14);
                    thisObject.CUP = lecteur.GetString(15);
                    // Column 16 is not read. The int16 is cast to the enum without a range check,
                    // so a stored value with no named member, such as 9, is kept as that number.
                    thisObject.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)lecteur.GetInt16(17);

                    thisObject.Style = lecteur.GetString(18);
                    thisObject.Couleur = lecteur.GetString(19);
                    thisObject.IdUniteAchat = lecteur.GetInt32(20);
                    thisObject.Longueur = lecteur.GetFloat(21);
                    thisObject.Largeur = lecteur.GetFloat(22);
                    thisObject.CoutPromotion = lecteur.GetFloat(23);
                    thisObject.PrixPromotion = lecteur.GetFloat(24);
                    // Both promotion dates are read without a NULL check, so a row with either
                    // date NULL makes GetDateTime throw and the lookup fails.
                    thisObject.DuPromotion = lecteur.GetDateTime(25);
                    thisObject.AuPromotion = lecteur.GetDateTime(26);
                    // Same rule as actif: 0 gives false and any other value gives true.
                    thisObject.IgnorerReserve = Convert.ToBoolean(lecteur.GetInt16(27));
                    thisObject.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)lecteur.GetInt16(28);
                    thisObject.InstallationDetaille = Convert.ToBoolean(lecteur.GetInt16(29));
                    // From column 30 on, most columns may be NULL. A NULL leaves the property at
                    // whatever value the Produit constructor gave it instead of throwing.
                    if(!lecteur.IsDBNull(30))
                        thisObject.SurchargeAchat = lecteur.GetDecimal(30);
                    if (!lecteur.IsDBNull(31))
                        thisObject.FinPromoCoutant = lecteur.GetDateTime(31);
                    if (!lecteur.IsDBNull(32))
                        thisObject.CodeSolvaria = lecteur.GetString(32);
                    if (!lecteur.IsDBNull(33))
                        thisObject.Collection = lecteur.GetString(33);
                    if (!lecteur.IsDBNull(34))
                        thisObject.Poid = lecteur.GetDecimal(34);
                    if (!lecteur.IsDBNull(35))
                        thisObject.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)lecteur.GetInt16(35);
                    // Unlike column 35 just above, column 36 is read without an IsDBNull guard, so
                    // it must never be NULL.
                    thisObject.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)lecteur.GetInt16(36);
                    if (!lecteur.IsDBNull(37))
                        thisObject.EscomptePromotion = lecteur.GetDecimal(37);
                    // Read with GetBoolean directly, not through GetInt16 and Convert like the
                    // other flags, and without a NULL guard.
                    thisObject.EstNonTaxable = lecteur.GetBoolean(38);                    
                    if (!lecteur.IsDBNull(39))
                        thisObject.DebutEntentePrix = lecteur.GetDateTime(39);
                    if (!lecteur.IsDBNull(40))
                        thisObject.FinEntentePrix = lecteur.GetDateTime(40);
                    if (!lecteur.IsDBNull(41))
                        thisObject.PrixEntente = lecteur.GetDecimal(41);
                    if (!lecteur.IsDBNull(42))
                        thisObject.CoutEntente = lecteur.GetDecimal(42);
                    if (!lecteur.IsDBNull(43))
                        thisObject.EscompteEntente = lecteur.GetDecimal(43);
                    if (!lecteur.IsDBNull(44))
                        thisObject.UrlHandle = lecteur.GetString(44);
                    if (!lecteur.IsDBNull(45))
                        thisObject.Epaisseur = lecteur.GetDecimal(45);
                    if (!lecteur.IsDBNull(46))
                        thisObject.EnMultipleDe = lecteur.GetDecimal(46);
                    if (!lecteur.IsDBNull(47))
                        thisObject.EmplacementPlancher = lecteur.GetString(47);
                    if (!lecteur.IsDBNull(48))
                        thisObject.TypeVente = lecteur.GetString(48);


                    // Columns 49 to 61 follow the same guarded pattern. Adding a column to produit
                    // between existing ones would shift every later position and break this
                    // mapping.
                    if (!lecteur.IsDBNull(49))
                        thisObject.IdPays = lecteur.GetInt32(49);
                    if (!lecteur.IsDBNull(50))
                        thisObject.Fabricant = lecteur.GetString(50);
                    if (!lecteur.IsDBNull(51))
                        thisObject.Importateur = lecteur.GetString(51);
                    if (!lecteur.IsDBNull(52))
                        thisObject.PDSF = lecteur.GetDecimal(52);
                    if (!lecteur.IsDBNull(53))
                        thisObject.CodeHS = lecteur.GetString(53);
                    if (!lecteur.IsDBNull(54))
                        thisObject.Couvrance = lecteur.GetDecimal(54);
                    if (!lecteur.IsDBNull(55))
                        thisObject.FacteurMultipleProcede = lecteur.GetDecimal(55);
                    if (!lecteur.IsDBNull(56))
                        thisObject.Essence = lecteur.GetString(56);
                    if (!lecteur.IsDBNull(57))
                        thisObject.Grade = lecteur.GetString(57);
                    if (!lecteur.IsDBNull(58))
                        thisObject.Modele = lecteur.GetString(58);
                    if (!lecteur.IsDBNull(59))
                        thisObject.Surface = lecteur.GetString(59);
                    if (!lecteur.IsDBNull(60))
                        thisObject.Attache = lecteur.GetString(60);
                    if (!lecteur.IsDBNull(61))
                        thisObject.Etat = lecteur.GetString(61);
                }

                // Disposing the reader releases the connection, so the caller can run the next
                // command on it.
                lecteur.Dispose();
                // Clearing the parameters lets the next call on the same command Add @num or @cup
                // again without a duplicate-name error.
                commande.Parameters.Clear();

                // Null here means no row matched. Callers must check for it before using the
                // result.
                return thisObject;
            }

            /// <summary>
            /// Same mapping as GetProduitParNumero, but an inactive product with this numero gives
            /// null. Because of the filter, actif is always true on a returned object.
            /// </summary>
            public RENSATIX.Entites.Produit GetProduitActifParNumero(MySqlCommand commande, string num)
            {
                // Same precondition as the other lookups: the command must not already hold @num.
                commande.Parameters.Add("@num", MySqlDbType.String).Value = num;
                // The actif = 1 condition filters on the server. A row with actif = 2 would count
                // as true in the mapping below, yet this query does not return it.
                commande.CommandText = "select * from produit where numero = @num and actif = 1;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                RENSATIX.Entites.Produit thisObject = null;
                if (lecteur.Read())
                {


                    // This block repeats the mapping in the other two methods column for column. A
                    // change to the produit columns must be made in all three places, or one
                    // lookup will read shifted or wrong types.
                    thisObject = new RENSATIX.Entites.Produit(lecteur.GetInt32(0), lecteur.GetString(1), lecteur.GetString(2), lecteur.GetString(3), lecteur.GetString(4), lecteur.GetString(5), lecteur.GetInt32(6), lecteur.GetInt32(7), lecteur.GetDouble(8), lecteur.GetDouble(9), lecteur.GetString(10));
                    thisObject.actif = Convert.ToBoolean(lecteur.GetInt16(11));
                    thisObject.Prix1 = lecteur.GetFloat(12);
                    thisObject.Prix2 = lecteur.GetFloat(13);
                    thisObject.Prix3 = lecteur.GetFloat(14);
                    thisObject.CUP = lecteur.GetString(15);
                    // Column 16 is skipped here too. The enum cast is not range-checked.
                    thisObject.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)lecteur.GetInt16(17);

                    thisObject.Style = lecteur.GetString(18);
                    thisObject.Couleur = lecteur.GetString(19);
                    thisObject.IdUniteAchat = lecteur.GetInt32(20);
                    thisObject.Longueur = lecteur.GetFloat(21);
                    thisObject.Largeur = lecteur.GetFloat(22);
                    thisObject.CoutPromotion = lecteur.GetFloat(23);
                    thisObject.PrixPromotion = lecteur.GetFloat(24);
                    // Both promotion dates must be non-NULL, or the lookup throws.
                    thisObject.DuPromotion = lecteur.GetDateTime(25);
                    thisObject.AuPromotion = lecteur.GetDateTime(26);
                    thisObject.IgnorerReserve = Convert.ToBoolean(lecteur.GetInt16(27));
                    thisObject.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)lecteur.GetInt16(28);
                    thisObject.InstallationDetaille = Convert.ToBoolean(lecteur.GetInt16(29));
                    // NULL columns keep the constructor's default value, which is the same guarded
                    // pattern as in GetProduitParNumero.
                    if (!lecteur.IsDBNull(30))
                        thisObject.SurchargeAchat = lecteur.GetDecimal(30);
                    if (!lecteur.IsDBNull(31))
                        thisObject.FinPromoCoutant = lecteur.GetDateTime(31);
                    if (!lecteur.IsDBNull(32))
                        thisObject.CodeSolvaria = lecteur.GetString(32);
                    if (!lecteur.IsDBNull(33))
                        thisObject.Collection = lecteur.GetString(33);
                    if (!lecteur.IsDBNull(34))
                        thisObject.Poid = lecteur.GetDecimal(34);
                    if (!lecteur.IsDBNull(35))
                        thisObject.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)lecteur.GetInt16(35);
                    // Column 36 is unguarded here as well and must not be NULL.
                    thisObject.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)lecteur.GetInt16(36);
                    if (!lecteur.IsDBNull(37))
                        thisObject.EscomptePromotion = lecteur.GetDecimal(37);
                    // Read with GetBoolean and no NULL guard, so column 38 must always hold a
                    // value.
                    thisObject.EstNonTaxable = lecteur.GetBoolean(38);

                    if (!lecteur.IsDBNull(39))
                        thisObject.DebutEntentePrix = lecteur.GetDateTime(39);
                    if (!lecteur.IsDBNull(40))
                        thisObject.FinEntentePrix = lecteur.GetDateTime(40);
                    if (!lecteur.IsDBNull(41))
                        thisObject.PrixEntente = lecteur.GetDecimal(41);
                    if (!lecteur.IsDBNull(42))
                        thisObject.CoutEntente = lecteur.GetDecimal(42);
                    if (!lecteur.IsDBNull(43))
                        thisObject.EscompteEntente = lecteur.GetDecimal(43);
                    if (!lecteur.IsDBNull(44))
                        thisObject.UrlHandle = lecteur.GetString(44);
                    if (!lecteur.IsDBNull(45))
                        thisObject.Epaisseur = lecteur.GetDecimal(45);
                    if (!lecteur.IsDBNull(46))
                        thisObject.EnMultipleDe = lecteur.GetDecimal(46);
                    if (!lecteur.IsDBNull(47))
                        thisObject.EmplacementPlancher = lecteur.GetString(47);
                    if (!lecteur.IsDBNull(48))
                        thisObject.TypeVente = lecteur.GetString(48);


                    if (!lecteur.IsDBNull(49))
                        thisObject.IdPays = lecteur.GetInt32(49);
                    if (!lecteur.IsDBNull(50))
                        thisObject.Fabricant = lecteur.GetString(50);
                    if (!lecteur.IsDBNull(51))
                        thisObject.Importateur = lecteur.GetString(51);
                    if (!lecteur.IsDBNull(52))
                        thisObject.PDSF = lecteur.GetDecimal(52);
                    if (!lecteur.IsDBNull(53))
                        thisObject.CodeHS = lecteur.GetString(53);
                    if (!lecteur.IsDBNull(54))
                        thisObject.Couvrance = lecteur.GetDecimal(54);
                    if (!lecteur.IsDBNull(55))
                        thisObject.FacteurMultipleProcede = lecteur.GetDecimal(55);
                    if (!lecteur.IsDBNull(56))
                        thisObject.Essence = lecteur.GetString(56);
                    if (!lecteur.IsDBNull(57))
                        thisObject.Grade = lecteur.GetString(57);
                    if (!lecteur.IsDBNull(58))
                        thisObject.Modele = lecteur.GetString(58);
                    if (!lecteur.IsDBNull(59))
                        thisObject.Surface = lecteur.GetString(59);
                    if (!lecteur.IsDBNull(60))
                        thisObject.Attache = lecteur.GetString(60);
                    if (!lecteur.IsDBNull(61))
                        thisObject.Etat = lecteur.GetString(61);


                }

                // The reader is disposed before the parameters are cleared, which frees the
                // connection for the caller's next command.
                lecteur.Dispose();
                commande.Parameters.Clear();

                // Null when no active product has this numero, including when the product exists
                // but is inactive.
                return thisObject;
            }

            /// <summary>
            /// Looks the product up by its cup column instead of numero, with the same column
            /// mapping and cleanup. The result is null when nothing matches.
            /// </summary>
            public RENSATIX.Entites.Produit GetProduitParCup(MySqlCommand commande, string cup)
            {
                // Uses its own parameter name, @cup. The command must not already hold a parameter
                // with that name when the call starts.
                commande.Parameters.Add("@cup", MySqlDbType.String).Value = cup;
                // No actif filter, so inactive products are returned too. If several rows share a
                // cup value, only the first row the server sends is mapped.
                commande.CommandText = "select * from produit where cup = @cup;";
                MySqlDataReader lecteur = commande.ExecuteReader();
                RENSATIX.Entites.Produit thisObject = null;
                // With no ORDER BY, which of several matching rows comes first is not fixed.
                if (lecteur.Read())
                {
                   
                    // Columns 0 to 10 go to the constructor and must be non-NULL, exactly as in
                    // the other two lookups.
                    thisObject = new RENSATIX.Entites.Produit(lecteur.GetInt32(0), lecteur.GetString(1), lecteur.GetString(2), lecteur.GetString(3), lecteur.GetString(4), lecteur.GetString(5), lecteur.GetInt32(6), lecteur.GetInt32(7), lecteur.GetDouble(8), lecteur.GetDouble(9), lecteur.GetString(10));
                    thisObject.actif = Convert.ToBoolean(lecteur.GetInt16(11));
                    thisObject.Prix1 = lecteur.GetFloat(12);
                    thisObject.Prix2 = lecteur.GetFloat(13);
                    thisObject.Prix3 = lecteur.GetFloat(14);
                    // Column 15 is the cup column searched above, so CUP equals the cup argument
                    // as MySQL compared it under the column's collation.
                    thisObject.CUP = lecteur.GetString(15);
                    // Column 16 is skipped. Column 17 is cast to the enum without a range check.
                    thisObject.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)lecteur.GetInt16(17);

                    thisObject.Style = lecteur.GetString(18);
                    thisObject.Couleur = lecteur.GetString(19);
                    thisObject.IdUniteAchat = lecteur.GetInt32(20);
                    thisObject.Longueur = lecteur.GetFloat(21);
                    thisObject.Largeur = lecteur.GetFloat(22);
                    thisObject.CoutPromotion = lecteur.GetFloat(23);
                    thisObject.PrixPromotion = lecteur.GetFloat(24);
                    // The promotion dates are required, and a NULL in either throws.
                    thisObject.DuPromotion = lecteur.GetDateTime(25);
                    thisObject.AuPromotion = lecteur.GetDateTime(26);
                    thisObject.IgnorerReserve = Convert.ToBoolean(lecteur.GetInt16(27));
                    thisObject.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)lecteur.GetInt16(28);
                    thisObject.InstallationDetaille = Convert.ToBoolean(lecteur.GetInt16(29));
                    // From here, NULL columns leave the property at the constructor's value.
                    if (!lecteur.IsDBNull(30))
                        thisObject.SurchargeAchat = lecteur.GetDecimal(30);
                    if (!lecteur.IsDBNull(31))
                        thisObject.FinPromoCoutant = lecteur.GetDateTime(31);
                    if (!lecteur.IsDBNull(32))
                        thisObject.CodeSolvaria = lecteur.GetString(32);
                    if (!lecteur.IsDBNull(33))
                        thisObject.Collection = lecteur.GetString(33);
                    if (!lecteur.IsDBNull(34))
                        thisObject.Poid = lecteur.GetDecimal(34);
                    if (!lecteur.IsDBNull(35))
                        thisObject.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)lecteur.GetInt16(35);
                    // Column 36 is read unguarded.
                    thisObject.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)lecteur.GetInt16(36);
                    if (!lecteur.IsDBNull(37))
                        thisObject.EscomptePromotion = lecteur.GetDecimal(37);
                    // Column 38 is read as a boolean with no NULL check.
                    thisObject.EstNonTaxable = lecteur.GetBoolean(38);

                    if (!lecteur.IsDBNull(39))
                        thisObject.DebutEntentePrix = lecteur.GetDateTime(39);
                    if (!lecteur.IsDBNull(40))
                        thisObject.FinEntentePrix = lecteur.GetDateTime(40);
                    if (!lecteur.IsDBNull(41))
                        thisObject.PrixEntente = lecteur.GetDecimal(41);
                    if (!lecteur.IsDBNull(42))
                        thisObject.CoutEntente = lecteur.GetDecimal(42);
                    if (!lecteur.IsDBNull(43))
                        thisObject.EscompteEntente = lecteur.GetDecimal(43);
                    if (!lecteur.IsDBNull(44))
                        thisObject.UrlHandle = lecteur.GetString(44);
                    if (!lecteur.IsDBNull(45))
                        thisObject.Epaisseur = lecteur.GetDecimal(45);
                    if (!lecteur.IsDBNull(46))
                        thisObject.EnMultipleDe = lecteur.GetDecimal(46);
                    if (!lecteur.IsDBNull(47))
                        thisObject.EmplacementPlancher = lecteur.GetString(47);
                    if (!lecteur.IsDBNull(48))
                        thisObject.TypeVente = lecteur.GetString(48);

                    // Columns 49 to 61 are optional and guarded, in the same order as in the other
                    // lookups.
                    if (!lecteur.IsDBNull(49))
                        thisObject.IdPays = lecteur.GetInt32(49);
                    if (!lecteur.IsDBNull(50))
                        thisObject.Fabricant = lecteur.GetString(50);
                    if (!lecteur.IsDBNull(51))
                        thisObject.Importateur = lecteur.GetString(51);
                    if (!lecteur.IsDBNull(52))
                        thisObject.PDSF = lecteur.GetDecimal(52);
                    if (!lecteur.IsDBNull(53))
                        thisObject.CodeHS = lecteur.GetString(53);
                    if (!lecteur.IsDBNull(54))
                        thisObject.Couvrance = lecteur.GetDecimal(54);
                    if (!lecteur.IsDBNull(55))
                        thisObject.FacteurMultipleProcede = lecteur.GetDecimal(55);
                    if (!lecteur.IsDBNull(56))
                        thisObject.Essence = lecteur.GetString(56);
                    if (!lecteur.IsDBNull(57))
                        thisObject.Grade = lecteur.GetString(57);
                    if (!lecteur.IsDBNull(58))
                        thisObject.Modele = lecteur.GetString(58);
                    if (!lecteur.IsDBNull(59))
                        thisObject.Surface = lecteur.GetString(59);
                    if (!lecteur.IsDBNull(60))
                        thisObject.Attache = lecteur.GetString(60);
                    if (!lecteur.IsDBNull(61))
                        thisObject.Etat = lecteur.GetString(61);


                }

                // The reader is disposed first so the connection is free again.
                lecteur.Dispose();
                // The cleared parameters let the same command be passed to any of the three
                // lookups next.
                commande.Parameters.Clear();

                // Null when no row has this cup value.
                return thisObject;
            }

           
        }
        
    }
}
