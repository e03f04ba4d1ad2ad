/*
 * Loads sales units and products from the MySQL database by running one parameterized SELECT per
 * call and copying the first returned row into an entity object. Every method follows the same
 * sequence: build a Connexion, take its MySqlCommand, add one parameter and set the SQL text, open
 * the connection, execute a reader, map the row by column ordinal, then close the connection and
 * clear the parameters before returning. The three product lookups differ in their WHERE clause
 * (product id, stock id through a join, or product numero) and in which connection arguments they
 * forward. Their row-to-Produit mapping is identical and depends on the physical column order of
 * the produit table. When no row matches, each method returns null.
 */
using MySqlConnector;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using static RENSATIX.Entites.Produit;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region NOUVELLE INTEGRATION DEC_2021

        public partial class UniteVente
        {
            /// <summary>
            /// Permet d'obtenir obtenir une mesure de vente a partir de sa descriptuion
            /// </summary>
            /// <param name="description">Description de l'unite de mesure</param>
            /// <returns>Retourne une unite de mesure</returns>
            public Mesure GetMesureParDesc(string description)
            {
                // Connexion is built here with a single boolean argument, unlike the product
                // lookups, which forward database, address, pooling, port and credentials. The
                // using block disposes it when the method leaves, including when a database call
                // throws.
                using (Connexion conn = new Connexion(true))
                {
                    //préparation de la commande
                    MySqlCommand cmd = conn.MySqlCommande;

                    // The description is sent as a parameter rather than concatenated into the SQL
                    // text, so quotes or other special characters in it are passed as data.
                    cmd.Parameters.Add("@description", MySqlDbType.String).Value = description;
                    // The same value is compared against both description columns, so a match in
                    // either one is enough. There is no ORDER BY, so if several units share the
                    // description, which row the server returns first is not fixed.
                    cmd.CommandText = "select * from unite_vente where descriptionfr = @description or descriptionan = @description;";

                    //Connexion à la bd
                    cmd.Connection.Open();

                    //Execution de la requete
                    MySqlDataReader reader = cmd.ExecuteReader();

                    // Stays null when the reader yields no row, and the caller receives that null.
                    Mesure unite = null;

                    //Parcour du résultat
                    if (reader.Read())
                    {
                        // Only the first row is read. Ordinals 0 to 7 follow the column order of
                        // unite_vente as returned by select *, so reordering or inserting columns
                        // in that table shifts every value. Ordinal 5 is read as a double and
                        // ordinal 6 as a boolean. Ordinal 7 is a 16-bit integer cast straight to
                        // the enum with no check that it is defined. None of these columns is
                        // checked for NULL, so the row must hold values in all eight.
                        unite = new Mesure(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetDouble(5), reader.GetBoolean(6), (Entites.Mesure.TypeUniteMesure)reader.GetInt16(7));
                    }

                    // This explicit close runs only when nothing above threw; on an exception,
                    // only the using block's disposal of Connexion runs.
                    cmd.Connection.Close();
                    // Leaves the command with no parameters once the lookup is done.
                    cmd.Parameters.Clear();

                    // Either the mapped Mesure or null when no unit matched the description.
                    return unite;
                }
            }
        }

        public partial class Produit
        {
            /// <summary>
            /// Parameterless constructor with an empty body; the lookup methods below are instance
            /// methods, so callers need an instance of this nested class to use them.
            /// </summary>
            public Produit() { }

            /// <summary>
            /// Permet d'obtenir un produit en fct de son identifiant
            /// </summary>
            /// <param name="id">Identifiant du produit</param>
            /// <param name="database">Base de donnée(optionnel, local par défaut)</param>
            /// <param name="address">Adresse du serveur(optionnel, local par défaut)</param>
            /// <param name="port">Port de connexion à la bd(optionnel, 3306 par défaut)</param>
            /// <param name="user">Utilisateur(optionnel)</param>
            /// <param name="pwd">Mot de passe(optionnel)</param>
            /// <returns>Retourne un produit de rensatix</returns>
            public Entites.Produit GetProduitParId(int id, string database = null, string address = null, bool pooling = true, int port = 0, string user = null, string pwd = null)
            {
                // All six optional arguments are forwarded to Connexion. How null strings and a
                // port of 0 become actual connection settings is decided inside Connexion, not
                // here.
                using (Connexion conn = new Connexion(database, address, pooling, port, user, pwd))
                {
                    //préparation de la commande
                    MySqlCommand cmd = conn.MySqlCommande;

                    // The id is bound as a 32-bit integer parameter.
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    // select * returns every produit column in table order, which is what the
                    // ordinal-based mapping below relies on. Only the first returned row is used.
                    cmd.CommandText = "select * from produit where id = @id;";

                    //Connexion à la bd
                    cmd.Connection.Open();

                    //Execution de la requete
                    MySqlDataReader reader = cmd.ExecuteReader();

                    // Null is returned when no product has this id.
                    Entites.Produit produit = null;

                    //Parcour du résultat
                    if (reader.Read())
                    {
                        //Informations générales
                        produit = new Entites.Produit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                                                      reader.GetString(3), reader.GetString(4), reader.GetString(5),
                                                      reader.GetInt32(6), reader.GetInt32(7),
                                                      reader.GetDouble(8), reader.GetDouble(9),
                                                      reader.GetString(10));
                        // The constructor above receives ordinals 0 to 10 in order. Ordinal 11 is
                        // read as a 16-bit integer and turned into a bool where any non-zero value
                        // is true: a stored 0 gives false, while 1 or 2 both give true.
                        produit.actif = Convert.ToBoolean(reader.GetInt16(11));

                        //Prix
                        produit.Prix1 = reader.GetFloat(12);
                        // The three price columns, ordinals 12 to 14, are read with GetFloat, so
                        // they arrive as single-precision values, whereas the later optional
                        // amounts such as SurchargeAchat use GetDecimal.
                        produit.Prix2 = reader.GetFloat(13);
                        produit.Prix3 = reader.GetFloat(14);
                        // CUP and the other fields up to ordinal 29 are read without an IsDBNull
                        // check, so those columns must hold values for the typed getters to
                        // succeed.
                        produit.CUP = reader.GetString(15);


                        // Ordinal 16 is not read: the mapping jumps from 15 to 17. The 16-bit
                        // value at 17 is cast directly to ControleDeLaQuantite with no range
                        // check.
                        produit.ControleQuantite = (Entites.Produit.ControleDeLaQuantite)reader.GetInt16(17);
                        produit.Style = reader.GetString(18);
                        produit.Couleur = reader.GetString(19);

                        //Definition de l'objet uniteAchat
                        produit.IdUniteAchat = reader.GetInt32(20);

                        //Dimension
                        produit.Longueur = reader.GetFloat(21);
                        // Longueur and Largeur, ordinals 21 and 22, are single-precision floats
                        // like the prices.
                        produit.Largeur = reader.GetFloat(22);


                        //Champ son utilisés pour les promotions
                        produit.CoutPromotion = reader.GetFloat(23);
                        // The promotion fields at ordinals 23 to 26 are assigned for every matched
                        // row, so the row must carry a non-null cost, price and both dates.
                        produit.PrixPromotion = reader.GetFloat(24);
                        produit.DuPromotion = reader.GetDateTime(25);
                        produit.AuPromotion = reader.GetDateTime(26);
                        // Uses the same non-zero-is-true conversion as actif.
                        produit.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
                        // The stored 16-bit value is cast to FacturationForfaitaire without
                        // checking that it names a defined member.
                        produit.ENFacturationForfaitaire = (Entites.Produit.FacturationForfaitaire)reader.GetInt16(28);
                        produit.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));
                        if (!reader.IsDBNull(30))
                        {
                            // From ordinal 30 on, most columns are optional: each is guarded by
                            // IsDBNull and, when NULL, the property keeps whatever value the
                            // Produit constructor or its initializer gave it.
                            produit.SurchargeAchat = reader.GetDecimal(30);
                        }
                        if (!reader.IsDBNull(31))
                        {
                            produit.FinPromoCoutant = reader.GetDateTime(31);
                        }

                        if (!reader.IsDBNull(32))
                        {
                            produit.CodeSolvaria = reader.GetString(32);
                        }

                        if (!reader.IsDBNull(33))
                        {
                            produit.Collection = reader.GetString(33);
                        }

                        if (!reader.IsDBNull(34))
                        {
                            produit.Poid = reader.GetDecimal(34);
                        }

                        if (!reader.IsDBNull(35))
                        {
                            // Cast to the nullable MesurePoid; when the column is NULL the
                            // assignment is skipped rather than setting null explicitly.
                            produit.UniteMesurePoid = (Entites.Produit.MesurePoid?)reader.GetInt16(35);
                        }

                        // Unlike its neighbours, ordinal 36 has no null guard, so the column must
                        // be non-null.
                        produit.ConversionMetreCarre = (Entites.Produit.TypeConversion)reader.GetInt16(36);

                        if (!reader.IsDBNull(37))
                        {
                            produit.EscomptePromotion = reader.GetDecimal(37);
                        }

                        // Read with GetBoolean directly, unlike actif and IgnorerReserve, which go
                        // through GetInt16 and Convert.ToBoolean.
                        produit.EstNonTaxable = reader.GetBoolean(38);

                        //Prix pour ententes fournisseurs
                        if (!reader.IsDBNull(39))
                        {
                            // The supplier agreement fields, ordinals 39 to 43, are each optional
                            // and set independently, so a product can end up with a start date but
                            // no end date or price when only some of those columns are filled.
                            produit.DebutEntentePrix = reader.GetDateTime(39);
                        }

                        if (!reader.IsDBNull(40))
                        {
                            produit.FinEntentePrix = reader.GetDateTime(40);
                        }

                        if (!reader.IsDBNull(41))
                        {
                            produit.PrixEntente = reader.GetDecimal(41);
                        }

                        if (!reader.IsDBNull(42))
                        {
                            produit.CoutEntente = reader.GetDecimal(42);
                        }

                        if (!reader.IsDBNull(43))
                        {
                            produit.EscompteEntente = reader.GetDecimal(43);
                        }


                        if (!reader.IsDBNull(44))
                        {
                            produit.UrlHandle = reader.GetString(44);
                        }
                        if (!reader.IsDBNull(45))
                        {
                            produit.Epaisseur = reader.GetDecimal(45);
                        }

                        if (!reader.IsDBNull(46))
                        {
                            produit.EnMultipleDe = reader.GetDecimal(46);
                        }

                        if (!reader.IsDBNull(47))
                        {
                            produit.EmplacementPlancher = reader.GetString(47);
                        }

                        if (!reader.IsDBNull(48))
                        {
                            produit.TypeVente = reader.GetString(48);
                        }

                        if (!reader.IsDBNull(49))
                        {
                            // IdPays is read as a 32-bit integer when the column is present.
                            produit.IdPays = reader.GetInt32(49);
                        }

                        if (!reader.IsDBNull(50))
                        {
                            produit.Fabricant = reader.GetString(50);
                        }

                        if (!reader.IsDBNull(51))
                        {
                            produit.Importateur = reader.GetString(51);
                        }

                        if (!reader.IsDBNull(52))
                        {
                            // PDSF, like the other optional amounts, is read as decimal.
                            produit.PDSF = reader.GetDecimal(52);
                        }

                        if (!reader.IsDBNull(53))
                        {
                            produit.CodeHS = reader.GetString(53);
                        }

                        if (!reader.IsDBNull(54))
                        {
                            produit.Couvrance = reader.GetDecimal(54);
                        }

                        if (!reader.IsDBNull(55))
                        {
                            produit.FacteurMultipleProcede = reader.GetDecimal(55);
                        }

                        if (!reader.IsDBNull(56))
                        {
                            produit.Essence = reader.GetString(56);
                        }

                        if (!reader.IsDBNull(57))
                        {
                            produit.Grade = reader.GetString(57);
                        }

                        if (!reader.IsDBNull(58))
                        {
                            produit.Modele = reader.GetString(58);
                        }

                        if (!reader.IsDBNull(59))
                        {
                            produit.Surface = reader.GetString(59);
                        }

                        if (!reader.IsDBNull(60))
                        {
                            produit.Attache = reader.GetString(60);
                        }

                        if (!reader.IsDBNull(61))
                        {
                            // Ordinal 61 is the last column mapped; any column added after it in
                            // produit is not read by this mapping.
                            produit.Etat = reader.GetString(61);
                        }
                    }

                    // Closing and clearing happen only after the whole row has been mapped; an
                    // exception from any getter skips them and leaves cleanup to the using block.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Either the populated product or null when no row matched.
                    return produit;
                }
            }

            /// <summary>
            /// Permet d'obtenir un produit a partir de l'identifiant de son stock
            /// </summary>
            /// <param name="idStck">Identifiant du stock</param>
            /// <returns>Retourne un produit de rensatix</returns>
            public Entites.Produit GetProduitParIdStck(int idStck, string database = null, string address = null, int port = 0, string user = null, string pwd = null)
            {
                // Pooling is fixed to true here; the caller can choose database, address, port and
                // credentials but not pooling.
                using (Connexion conn = new Connexion(database, address, true, port, user, pwd))
                {
                    //préparation de la commande
                    MySqlCommand cmd = conn.MySqlCommande;

                    // The parameter is the id of a stock row, not of a product.
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    // The join follows stck.idproduit from one stock row to its product. Selecting
                    // p.* restricts the result to produit columns so the ordinals line up with
                    // GetProduitParId; a plain * would put the stock columns first and shift every
                    // ordinal.
                    cmd.CommandText = "select p.* from stock as stck join produit as p on p.id = stck.idproduit where stck.id = @idStck;";

                    //Connexion à la bd
                    cmd.Connection.Open();

                    //Execution de la requete
                    MySqlDataReader reader = cmd.ExecuteReader();

                    // Null is returned when the stock id does not exist or its idproduit has no
                    // matching produit row, since the inner join then yields nothing.
                    Entites.Produit produit = null;

                    //Parcour du résultat
                    if (reader.Read())
                    {
                        //Informations générales
                        produit = new Entites.Produit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                                                      reader.GetString(3), reader.GetString(4), reader.GetString(5),
                                                      reader.GetInt32(6), reader.GetInt32(7),
                                                      reader.GetDouble(8), reader.GetDouble(9),
                                                      reader.GetString(10));
                        // The mapping from here on repeats GetProduitParId column for column; a
                        // change to the produit table layout has to be applied to all three
                        // copies.
                        produit.actif = Convert.ToBoolean(reader.GetInt16(11));

                        //Prix
                        produit.Prix1 = reader.GetFloat(12);
                        produit.Prix2 = reader.GetFloat(13);
                        produit.Prix3 = reader.GetFloat(14);
                        produit.CUP = reader.GetString(15);


                        // Ordinal 16 is skipped here as well.
                        produit.ControleQuantite = (Entites.Produit.ControleDeLaQuantite)reader.GetInt16(17);
                        produit.Style = reader.GetString(18);
                        produit.Couleur = reader.GetString(19);

                        //Definition de l'objet uniteAchat
                        produit.IdUniteAchat = reader.GetInt32(20);

                        //Dimension
                        produit.Longueur = reader.GetFloat(21);
                        produit.Largeur = reader.GetFloat(22);


                        //Champ son utilisés pour les promotions
                        produit.CoutPromotion = reader.GetFloat(23);
                        produit.PrixPromotion = reader.GetFloat(24);
                        // Both promotion dates are read with GetDateTime without a null guard.
                        produit.DuPromotion = reader.GetDateTime(25);
                        produit.AuPromotion = reader.GetDateTime(26);
                        produit.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
                        produit.ENFacturationForfaitaire = (Entites.Produit.FacturationForfaitaire)reader.GetInt16(28);
                        produit.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));
                        if (!reader.IsDBNull(30))
                        {
                            produit.SurchargeAchat = reader.GetDecimal(30);
                        }
                        if (!reader.IsDBNull(31))
                        {
                            produit.FinPromoCoutant = reader.GetDateTime(31);
                        }

                        if (!reader.IsDBNull(32))
                        {
                            produit.CodeSolvaria = reader.GetString(32);
                        }

                        if (!reader.IsDBNull(33))
                        {
                            produit.Collection = reader.GetString(33);
                        }

                        if (!reader.IsDBNull(34))
                        {
                            produit.Poid = reader.GetDecimal(34);
                        }

                        if (!reader.IsDBNull(35))
                        {
                            // Nullable enum cast, applied only when the column holds a value.
                            produit.UniteMesurePoid = (Entites.Produit.MesurePoid?)reader.GetInt16(35);
                        }

                        produit.ConversionMetreCarre = (Entites.Produit.TypeConversion)reader.GetInt16(36);

                        if (!reader.IsDBNull(37))
                        {
                            produit.EscomptePromotion = reader.GetDecimal(37);
                        }

                        // Read directly as a boolean, not through the 16-bit conversion used for
                        // actif.
                        produit.EstNonTaxable = reader.GetBoolean(38);

                        //Prix pour ententes fournisseurs
                        if (!reader.IsDBNull(39))
                        {
                            // Each agreement field is optional and assigned only when its column
                            // is non-null.
                            produit.DebutEntentePrix = reader.GetDateTime(39);
                        }

                        if (!reader.IsDBNull(40))
                        {
                            produit.FinEntentePrix = reader.GetDateTime(40);
                        }

                        if (!reader.IsDBNull(41))
                        {
                            produit.PrixEntente = reader.GetDecimal(41);
                        }

                        if (!reader.IsDBNull(42))
                        {
                            produit.CoutEntente = reader.GetDecimal(42);
                        }

                        if (!reader.IsDBNull(43))
                        {
                            produit.EscompteEntente = reader.GetDecimal(43);
                        }


                        if (!reader.IsDBNull(44))
                        {
                            produit.UrlHandle = reader.GetString(44);
                        }
                        if (!reader.IsDBNull(45))
                        {
                            produit.Epaisseur = reader.GetDecimal(45);
                        }

                        if (!reader.IsDBNull(46))
                        {
                            produit.EnMultipleDe = reader.GetDecimal(46);
                        }

                        if (!reader.IsDBNull(47))
                        {
                            produit.EmplacementPlancher = reader.GetString(47);
                        }

                        if (!reader.IsDBNull(48))
                        {
                            produit.TypeVente = reader.GetString(48);
                        }

                        if (!reader.IsDBNull(49))
                        {
                            // Optional country id, read as a 32-bit integer.
                            produit.IdPays = reader.GetInt32(49);
                        }

                        if (!reader.IsDBNull(50))
                        {
                            produit.Fabricant = reader.GetString(50);
                        }

                        if (!reader.IsDBNull(51))
                        {
                            produit.Importateur = reader.GetString(51);
                        }

                        if (!reader.IsDBNull(52))
                        {
                            produit.PDSF = reader.GetDecimal(52);
                        }

                        if (!reader.IsDBNull(53))
                        {
                            produit.CodeHS = reader.GetString(53);
                        }

                        if (!reader.IsDBNull(54))
                        {
                            produit.Couvrance = reader.GetDecimal(54);
                        }

                        if (!reader.IsDBNull(55))
                        {
                            produit.FacteurMultipleProcede = reader.GetDecimal(55);
                        }

                        if (!reader.IsDBNull(56))
                        {
                            produit.Essence = reader.GetString(56);
                        }

                        if (!reader.IsDBNull(57))
                        {
                            produit.Grade = reader.GetString(57);
                        }

                        if (!reader.IsDBNull(58))
                        {
                            produit.Modele = reader.GetString(58);
                        }

                        if (!reader.IsDBNull(59))
                        {
                            produit.Surface = reader.GetString(59);
                        }

                        if (!reader.IsDBNull(60))
                        {
                            produit.Attache = reader.GetString(60);
                        }

                        if (!reader.IsDBNull(61))
                        {
                            // Last mapped column, as in the other two lookups.
                            produit.Etat = reader.GetString(61);
                        }
                    }

                    // Skipped when a getter threw; the using block then handles disposal.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Either the product of the stock row or null.
                    return produit;
                }
            }

            /// <summary>
            /// Permet d'obtenir un produit en fonction du numero de screen principale(au champ numero dans la table "produit")
            /// </summary>
            /// <param name="num">Numéro de screen</param>
            /// <param name="database">Base de donné(Optionelle : locale par defaut)</param>
            /// <param name="address">Adresse du serveur(Optionelle : locale par defaut)</param>
            /// <param name="pooling">Parametre pour la gestion de connexion(optionel)</param>
            /// <returns>Retourne un produit de rensatix</returns>
            public Entites.Produit GetProduitParNumero(string num, string database = null, string address = null, bool pooling = true)
            {
                // Only database, address and pooling come from the caller; the port is passed as 0
                // and no user or password is given.
                using (Connexion conn = new Connexion(database, address, pooling, 0))
                {
                    //préparation de la commande
                    MySqlCommand cmd = conn.MySqlCommande;

                    // The number is bound as a string parameter.
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = num;
                    // Nothing in this query makes numero unique; there is no ORDER BY, so if
                    // several products share one, the row the server sends first is returned.
                    cmd.CommandText = "select * from produit where numero = @num;";

                    //Connexion à la bd
                    cmd.Connection.Open();

                    //Execution de la requete
                    MySqlDataReader reader = cmd.ExecuteReader();

                    // Null is returned when no product has this numero.
                    Entites.Produit produit = null;

                    //Parcour du résultat
                    if (reader.Read())
                    {
                        //Informations générales
                        produit = new Entites.Produit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                                                      reader.GetString(3), reader.GetString(4), reader.GetString(5),
                                                      reader.GetInt32(6), reader.GetInt32(7),
                                                      reader.GetDouble(8), reader.GetDouble(9),
                                                      reader.GetString(10));
                        // Same ordinal mapping as the two other product lookups: ordinals 0 to 10
                        // go to the constructor and ordinal 11 is converted with non-zero meaning
                        // true.
                        produit.actif = Convert.ToBoolean(reader.GetInt16(11));

                        //Prix
                        produit.Prix1 = reader.GetFloat(12);
                        produit.Prix2 = reader.GetFloat(13);
                        produit.Prix3 = reader.GetFloat(14);
                        produit.CUP = reader.GetString(15);


                        // Ordinal 16 is skipped again; the value at 17 is cast to
                        // ControleDeLaQuantite unchecked.
                        produit.ControleQuantite = (Entites.Produit.ControleDeLaQuantite)reader.GetInt16(17);
                        produit.Style = reader.GetString(18);
                        produit.Couleur = reader.GetString(19);

                        //Definition de l'objet uniteAchat
                        produit.IdUniteAchat = reader.GetInt32(20);

                        //Dimension
                        produit.Longueur = reader.GetFloat(21);
                        produit.Largeur = reader.GetFloat(22);


                        //Champ son utilisés pour les promotions
                        produit.CoutPromotion = reader.GetFloat(23);
                        produit.PrixPromotion = reader.GetFloat(24);
                        // Promotion start and end dates must be non-null here as well.
                        produit.DuPromotion = reader.GetDateTime(25);
                        produit.AuPromotion = reader.GetDateTime(26);
                        produit.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
                        produit.ENFacturationForfaitaire = (Entites.Produit.FacturationForfaitaire)reader.GetInt16(28);
                        produit.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));
                        if (!reader.IsDBNull(30))
                        {
                            produit.SurchargeAchat = reader.GetDecimal(30);
                        }
                        if (!reader.IsDBNull(31))
                        {
                            produit.FinPromoCoutant = reader.GetDateTime(31);
                        }

                        if (!reader.IsDBNull(32))
                        {
                            produit.CodeSolvaria = reader.GetString(32);
                        }

                        if (!reader.IsDBNull(33))
                        {
                            produit.Collection = reader.GetString(33);
                        }

                        if (!reader.IsDBNull(34))
                        {
                            produit.Poid = reader.GetDecimal(34);
                        }

                        if (!reader.IsDBNull(35))
                        {
                            // Nullable enum cast, skipped when the column is NULL.
                            produit.UniteMesurePoid = (Entites.Produit.MesurePoid?)reader.GetInt16(35);
                        }

                        produit.ConversionMetreCarre = (Entites.Produit.TypeConversion)reader.GetInt16(36);

                        if (!reader.IsDBNull(37))
                        {
                            produit.EscomptePromotion = reader.GetDecimal(37);
                        }

                        // Read directly as a boolean.
                        produit.EstNonTaxable = reader.GetBoolean(38);

                        //Prix pour ententes fournisseurs
                        if (!reader.IsDBNull(39))
                        {
                            // Agreement fields are optional and set independently.
                            produit.DebutEntentePrix = reader.GetDateTime(39);
                        }

                        if (!reader.IsDBNull(40))
                        {
                            produit.FinEntentePrix = reader.GetDateTime(40);
                        }

                        if (!reader.IsDBNull(41))
                        {
                            produit.PrixEntente = reader.GetDecimal(41);
                        }

                        if (!reader.IsDBNull(42))
                        {
                            produit.CoutEntente = reader.GetDecimal(42);
                        }

                        if (!reader.IsDBNull(43))
                        {
                            produit.EscompteEntente = reader.GetDecimal(43);
                        }


                        if (!reader.IsDBNull(44))
                        {
                            produit.UrlHandle = reader.GetString(44);
                        }
                        if (!reader.IsDBNull(45))
                        {
                            produit.Epaisseur = reader.GetDecimal(45);
                        }

                        if (!reader.IsDBNull(46))
                        {
                            produit.EnMultipleDe = reader.GetDecimal(46);
                        }

                        if (!reader.IsDBNull(47))
                        {
                            produit.EmplacementPlancher = reader.GetString(47);
                        }

                        if (!reader.IsDBNull(48))
                        {
                            produit.TypeVente = reader.GetString(48);
                        }

                        if (!reader.IsDBNull(49))
                        {
                            produit.IdPays = reader.GetInt32(49);
                        }

                        if (!reader.IsDBNull(50))
                        {
                            produit.Fabricant = reader.GetString(50);
                        }

                        if (!reader.IsDBNull(51))
                        {
                            produit.Importateur = reader.GetString(51);
                        }

                        if (!reader.IsDBNull(52))
                        {
                            produit.PDSF = reader.GetDecimal(52);
                        }

                        if (!reader.IsDBNull(53))
                        {
                            produit.CodeHS = reader.GetString(53);
                        }

                        if (!reader.IsDBNull(54))
                        {
                            produit.Couvrance = reader.GetDecimal(54);
                        }

                        if (!reader.IsDBNull(55))
                        {
                            produit.FacteurMultipleProcede = reader.GetDecimal(55);
                        }

                        if (!reader.IsDBNull(56))
                        {
                            produit.Essence = reader.GetString(56);
                        }

                        if (!reader.IsDBNull(57))
                        {
                            produit.Grade = reader.GetString(57);
                        }

                        if (!reader.IsDBNull(58))
                        {
                            produit.Modele = reader.GetString(58);
                        }

                        if (!reader.IsDBNull(59))
                        {
                            produit.Surface = reader.GetString(59);
                        }

                        if (!reader.IsDBNull(60))
                        {
                            produit.Attache = reader.GetString(60);
                        }

                        if (!reader.IsDBNull(61))
                        {
                            // Last mapped column.
                            produit.Etat = reader.GetString(61);
                        }
                    }

                    // Runs only on the normal path, after the full row is mapped.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Either the matching product or null.
                    return produit;
                }
            }
        }

        #endregion
    }
}
