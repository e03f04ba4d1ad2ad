/*
 * Reads and updates product bundles (ensemble_produit) and their lines (ensemble_produit_detail)
 * in MySQL. Every method builds its own Connexion from the optional database and address and uses
 * the command it exposes. It opens the connection, runs one statement, closes the connection and
 * clears the parameters, so no state is kept between calls. Header rows come from the search
 * method and their lines from the detailed search, and both use the same price rule; the total,
 * cost, navigation and existence queries return single values. Every cost column picks the newest
 * stock row's CoutAchat or the product's coutmoyen by the same category test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class EnsembleProduit
        {
            /// <summary>
            /// Returns every bundle row, unfiltered and in whatever order the server gives, since
            /// the query has no ORDER BY. Columns are read by position, so the table's first eight
            /// columns must keep the order the constructor reads: an int, three strings, two
            /// smallint flags, a string and a third flag.
            /// </summary>
            public List<Ensemble_produits.EnsembleProduit> GetLstEnsembleProduit( string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    List<Ensemble_produits.EnsembleProduit> lstEnsemble = new List<Ensemble_produits.EnsembleProduit>();

                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.CommandText = "select * from ensemble_produit";
                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();

                    while (reader.Read())
                    {
                        // Convert.ToBoolean on a short gives true for any nonzero value, so a flag
                        // stored as 2 reads as true, like 1. A NULL in any of these columns makes
                        // its Get call throw.
                        Ensemble_produits.EnsembleProduit prod = new Ensemble_produits.EnsembleProduit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)),reader.GetString(6), Convert.ToBoolean(reader.GetInt16(7)));
                        lstEnsemble.Add(prod);
                    }
                    req.Connection.Close();
                    // Parameters.Clear runs after every query in this class, so the Connexion's
                    // command holds no parameters once the call ends.
                    req.Parameters.Clear();

                    return lstEnsemble;
                }
            }

            /// <summary>
            /// Searches bundle headers. Blank or whitespace-only filters are ignored. Each
            /// non-blank filter adds both a parameter and a matching clause under the same test, so
            /// every placeholder in the SQL gets a value. Rows come back in idensemble order,
            /// marked as closed header rows that carry a formatted total.
            /// </summary>
            public List<Ensemble_produits.EnsembleProduit> GetLstEnsembleProduitPourRecherche(string code, string description, string comment, bool actifseulement, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    List<Ensemble_produits.EnsembleProduit> lstEnsemble = new List<Ensemble_produits.EnsembleProduit>();
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    // The code filter is a prefix match: "AB" becomes "AB%", which matches "ABC"
                    // but not "XAB". Description and comment are substring matches, "%x%". A % or
                    // _ typed in the input is kept and acts as a LIKE wildcard.
                    if (!string.IsNullOrWhiteSpace(code))
                        req.Parameters.Add("@code", MySqlDbType.String).Value = string.Format("{0}%", code);
                    if (!string.IsNullOrWhiteSpace(description))
                        req.Parameters.Add("@description", MySqlDbType.String).Value = string.Format("%{0}%", description);
                    if (!string.IsNullOrWhiteSpace(comment))
                        req.Parameters.Add("@comment", MySqlDbType.String).Value = string.Format("%{0}%", comment);


                    // Header total: a frozen-price bundle (geler_prix) sums the stored prix_detail
                    // x quantite. Otherwise it uses prixdetail from the newest stock row per
                    // product (highest s.id), the same row the detail lines use. A
                    // bundle with no detail lines gives NULL, and Prix is then left unset.
                    req.CommandText = "select e.*,(select " +
                                        "if(e.geler_prix,sum(cast(epd.prix_detail * epd.quantite as decimal(10,2))),sum(cast((select prixdetail from stock as s where s.idproduit = epd.idproduit order by s.id desc limit 1) * epd.quantite as decimal(10,2)))) " +
                                        "from ensemble_produit_detail as epd " +
                                        " where epd.idensemble = e.idensemble) from ensemble_produit as e where 1 = 1 ";
                    // The base query ends in "where 1 = 1" so each optional filter can start with
                    // "and" whatever came before. The description filter matches if either
                    // description_fr or description_an contains the text.
                    if (!string.IsNullOrWhiteSpace(code))
                        req.CommandText += " and e.code_ensemble like @code ";
                    if (!string.IsNullOrWhiteSpace(description))
                        req.CommandText += " and (e.description_fr like @description or e.description_an like @description) ";
                    if (!string.IsNullOrWhiteSpace(comment))
                        req.CommandText += " and e.commentaire like @comment ";
                    // With actifseulement false no clause is added, so bundles come back whether
                    // actif is set or not.
                    if (actifseulement)
                        req.CommandText += " and e.actif = 1 ";
                    req.CommandText += " order by e.idensemble";
                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();

                    while (reader.Read())
                    {
                        // e.* fills indexes 0 to 7, which puts the computed total at index 8. This
                        // holds only while ensemble_produit has exactly eight columns, the same
                        // layout GetLstEnsembleProduit reads.
                        Ensemble_produits.EnsembleProduit prod = new Ensemble_produits.EnsembleProduit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), reader.GetString(6), Convert.ToBoolean(reader.GetInt16(7)));
                        prod.Typeligne = Ensemble_produits.EnsembleProduit.TypeLine.entete;
                        prod.Ouvert = false;
                        // "C2" is the current culture's currency format with two decimals, so a
                        // total of 12.5 becomes 12.50 with that culture's currency symbol and
                        // separators.
                        if (!reader.IsDBNull(8))
                            prod.Prix = reader.GetDecimal(8).ToString("C2");
                        lstEnsemble.Add(prod);
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();

                    return lstEnsemble;
                }
            }
            /// <summary>
            /// Sums the stored prix_detail times quantite over the bundle's lines whether or not
            /// the bundle has frozen prices. The header total in the search differs: it uses stock
            /// prices for bundles that are not frozen.
            /// </summary>
            public decimal GetPrixTotalParEnsemble(int idensemble, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.Parameters.Add("@id", MySqlDbType.Int32).Value = idensemble;
                    // Each line is cast to decimal(10,2) before the sum, so rounding happens per
                    // line: two lines of 3.333 x 3 give 10.00 each, 20.00 in all. A bundle with no
                    // lines gives NULL, which is returned as 0.
                    req.CommandText = "select sum(cast(epd.prix_detail * epd.quantite as decimal(10,2))) from ensemble_produit_detail as epd where epd.idensemble = @id;";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();
                    decimal prixtotal = 0;
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            prixtotal = reader.GetDecimal(0);
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();
                    return prixtotal;
                }
            }

            /// <summary>
            /// Sums each line's unit cost times its quantity. The inner joins drop lines whose
            /// product or category row is missing, so those lines add nothing.
            /// </summary>
            public decimal GetCoutTotalParEnsemble(int idensemble, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.Parameters.Add("@id", MySqlDbType.Int32).Value = idensemble;
                    // The fixed values 0 and 4 and the test that uses them are repeated in every
                    // cost query here, so a change to one must be made in all of them.
                    req.Parameters.Add("@genereStock", MySqlDbType.Int16).Value = 0;
                    req.Parameters.Add("@aucuneincidence", MySqlDbType.Int16).Value = 4;
                    // Per line: if the category's mode_reservation equals 0 or its
                    // aucune_incidence is not 4, the unit cost is CoutAchat from the product's
                    // stock row with the highest id; otherwise it is the product's coutmoyen. A
                    // chosen cost that is NULL, such as a product with no stock row on the first
                    // branch, makes the line NULL, and SUM skips it. Example: cost 2.50 with
                    // quantite 4 gives 10.00.
                    req.CommandText = "select sum(cast((if (c.mode_reservation = @genereStock or c.aucune_incidence != @aucuneincidence, (SELECT s.CoutAchat FROM stock as s where s.idproduit = p.id  order by s.id desc limit 1), p.coutmoyen)) * epd.quantite as decimal(10,2))) CoutTotal from ensemble_produit_detail as epd join produit as p on p.id = epd.idproduit join categories as c on c.idcategories = p.categorieproduit where epd.idensemble = @id;";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();
                    decimal prixtotal = 0;
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            prixtotal = reader.GetDecimal(0);
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();
                    return prixtotal;
                }
            }

            /// <summary>
            /// Uses the same cost as GetCoutTotalParEnsemble, plus PrixTransport from the newest
            /// stock row, added to the unit cost before multiplying by quantite. Example: cost 10
            /// and transport 2 with quantite 3 give 36.00.
            /// </summary>
            public decimal GetCoutTotalParEnsembleAvecProvision(int idensemble, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.Parameters.Add("@id", MySqlDbType.Int32).Value = idensemble;
                    req.Parameters.Add("@genereStock", MySqlDbType.Int16).Value = 0;
                    req.Parameters.Add("@aucuneincidence", MySqlDbType.Int16).Value = 4;
                    // If the product has no stock row, PrixTransport is NULL, the addition is NULL
                    // and SUM leaves out the whole line, cost included; it does not count as zero
                    // transport. The result is 0 when every line is left out or there are no
                    // lines.
                    req.CommandText = "select sum(cast((if (c.mode_reservation = @genereStock or c.aucune_incidence != @aucuneincidence, (SELECT s.CoutAchat FROM stock as s where s.idproduit = p.id  order by s.id desc limit 1), p.coutmoyen)+ (SELECT s.PrixTransport FROM stock as s where s.idproduit = p.id  order by s.id desc limit 1)) * epd.quantite as decimal(10,2))) CoutTotal from ensemble_produit_detail as epd join produit as p on p.id = epd.idproduit join categories as c on c.idcategories = p.categorieproduit where epd.idensemble = @id;";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();
                    decimal prixtotal = 0;
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            prixtotal = reader.GetDecimal(0);
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();
                    return prixtotal;
                }
            }

            /// <summary>
            /// Builds the detail rows that pair with the header rows from
            /// GetLstEnsembleProduitPourRecherche. There is one row per bundle line, in epd.ligne
            /// order, each tagged as a detail row and carrying codeensemble in CodeReelEnsemble.
            /// prixGeler picks the price column the same way the header total does, so the lines
            /// add up to the header's sum.
            /// </summary>
            public List<Ensemble_produits.EnsembleProduit> GetLstEnsembleProduitDetaillePourRecherche(int idensemble,string codeensemble,bool prixGeler, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.Parameters.Add("@id", MySqlDbType.Int32).Value = idensemble;
                    req.Parameters.Add("@genereStock", MySqlDbType.Int16).Value = 0;
                    req.Parameters.Add("@aucuneincidence", MySqlDbType.Int16).Value = 4;
                    // The constants '' and 1 fill the slots the header constructor reads at
                    // indexes 0 and 4 to 7, so the same constructor can be reused. Index 0 is
                    // never read; idensemble is passed in instead. These constants make all three
                    // flags true and the string empty.
                    req.CommandText = "select '',p.numero,p.descriptionfr,p.descriptionan,1,1,'', 1,um.codefr,um.codean,if (c.mode_reservation = @genereStock or c.aucune_incidence != @aucuneincidence, (SELECT s.CoutAchat FROM stock as s where s.idproduit = p.id  order by s.id desc limit 1), p.coutmoyen),epd.quantite ";
                    // When prices are frozen, the price is the stored epd.prix_detail. Otherwise
                    // it is prixdetail from the product's newest stock row.
                    if (prixGeler)
                        req.CommandText += ",epd.prix_detail ";
                    else
                        req.CommandText += ",(SELECT s.prixdetail FROM stock as s where s.idproduit = p.id  order by s.id desc limit 1)";
                    req.CommandText += " from ensemble_produit_detail as epd join produit as p on p.id = epd.idproduit join unite_vente as um on um.id = p.unitemesureproduit join categories as c on c.idcategories = p.categorieproduit where idensemble = @id order by epd.ligne";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();
                    List<Ensemble_produits.EnsembleProduit> lstEnsemble = new List<Ensemble_produits.EnsembleProduit>();
                    while (reader.Read())
                    {
                        Ensemble_produits.EnsembleProduit ensemble = new Ensemble_produits.EnsembleProduit(idensemble, reader.GetString(1), reader.GetString(2), reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), reader.GetString(6), Convert.ToBoolean(reader.GetInt16(7)));
                        // The unit is um.codean at index 9 when Langue.IsAnglais() is true, and
                        // um.codefr at index 8 otherwise.
                        if (Langue.IsAnglais())
                            ensemble.UM = reader.GetString(9);
                        else
                            ensemble.UM = reader.GetString(8);
                        // Cost, quantity and price are read with GetDecimal and no DBNull check,
                        // so these three columns must not be NULL for any line.
                        ensemble.Cout = reader.GetDecimal(10).ToString("C2");
                        ensemble.Quantite = Methodes.DecimalToString(reader.GetDecimal(11));
                        ensemble.Prix = reader.GetDecimal(12).ToString("C2");
                        ensemble.Typeligne = Ensemble_produits.EnsembleProduit.TypeLine.detail;
                        ensemble.CodeReelEnsemble = codeensemble;
                        lstEnsemble.Add(ensemble);
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();

                    return lstEnsemble;
                }
            }

            /// <summary>
            /// Returns the first bundle by code_ensemble ascending, or null when the table is
            /// empty. The order follows the column's collation, not idensemble.
            /// </summary>
            public Ensemble_produits.EnsembleProduit GetPremierEnsembleProduit(string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    Ensemble_produits.EnsembleProduit Ensemble_produit = null;
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.CommandText = "select * from ensemble_produit order by code_ensemble asc limit 1;";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();

                    if (reader.Read())
                    {
                        Ensemble_produit = new Ensemble_produits.EnsembleProduit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), reader.GetString(6), Convert.ToBoolean(reader.GetInt16(7)));
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();

                    return Ensemble_produit;
                }
            }

            /// <summary>
            /// Returns the last bundle by code_ensemble, or null when the table is empty.
            /// </summary>
            public Ensemble_produits.EnsembleProduit GetDernierEnsembleProduit(string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    Ensemble_produits.EnsembleProduit Ensemble_produit = null;
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.CommandText = "select * from ensemble_produit order by code_ensemble desc limit 1;";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();

                    if (reader.Read())
                    {
                        Ensemble_produit = new Ensemble_produits.EnsembleProduit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), reader.GetString(6), Convert.ToBoolean(reader.GetInt16(7)));
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();

                    return Ensemble_produit;
                }
            }

            /// <summary>
            /// Returns the next bundle after code in code_ensemble order. The comparison is strict:
            /// with codes A, B and C, code B gives C and code C gives null. The code need not
            /// exist, so B2 also gives C.
            /// </summary>
            public Ensemble_produits.EnsembleProduit GetProchainEnsembleProduit(string code, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    Ensemble_produits.EnsembleProduit Ensemble_produit = null;
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.Parameters.Add("@code", MySqlDbType.String).Value = code;
                    req.CommandText = "select * from ensemble_produit where code_ensemble > @code order by code_ensemble asc limit 1;";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();

                    if (reader.Read())
                    {
                        Ensemble_produit = new Ensemble_produits.EnsembleProduit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), reader.GetString(6), Convert.ToBoolean(reader.GetInt16(7)));
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();

                    return Ensemble_produit;
                }
            }

            /// <summary>
            /// Mirror of GetProchainEnsembleProduit: the greatest code strictly below code. With
            /// codes A, B and C, code B gives A and code A gives null.
            /// </summary>
            public Ensemble_produits.EnsembleProduit GetPrecedentEnsembleProduit(string code, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    Ensemble_produits.EnsembleProduit Ensemble_produit = null;
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.Parameters.Add("@code", MySqlDbType.String).Value = code;
                    req.CommandText = "select * from ensemble_produit where code_ensemble < @code order by code_ensemble desc limit 1;";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();

                    if (reader.Read())
                    {
                        Ensemble_produit = new Ensemble_produits.EnsembleProduit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), Convert.ToBoolean(reader.GetInt16(4)), Convert.ToBoolean(reader.GetInt16(5)), reader.GetString(6), Convert.ToBoolean(reader.GetInt16(7)));
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();

                    return Ensemble_produit;
                }
            }

            /// <summary>
            /// True when at least one transactions_ensemble_produit row refers to the bundle. LIMIT
            /// 1 stops at the first match, and HasRows answers without reading the row.
            /// </summary>
            public bool EnsembleUtilise(int idensemble, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.Parameters.Add("@id", MySqlDbType.Int32).Value = idensemble;
                    req.CommandText = "select idensemble from transactions_ensemble_produit where idensemble = @id limit 1";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();
                    bool aUnRow = false;
                    if (reader.HasRows)
                    {
                        aUnRow = true;
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();

                    return aUnRow;
                }
            }

            /// <summary>
            /// True when any bundle has geler_prix = 1; only the first match is fetched.
            /// </summary>
            public bool EnsembleGelePrixExiste(string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.CommandText = "select idensemble from ensemble_produit where geler_prix = 1 limit 1";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();
                    bool aUnRow = false;
                    if (reader.HasRows)
                    {
                        aUnRow = true;
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();

                    return aUnRow;
                }
            }

            /// <summary>
            /// Loads the bundle's lines in epd.ligne order, joined to product, unit and category.
            /// The inner joins leave out any line whose product, unit or category row is missing.
            /// GetLstDetailPourImport reads the same lines without joins.
            /// </summary>
            public List<Ensemble_produits.EnsembleProduit.Detail> GetLstDetails(int idensemble, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.Parameters.Add("@id", MySqlDbType.Int32).Value = idensemble;
                    req.Parameters.Add("@genereStock", MySqlDbType.Int16).Value = 0;
                    req.Parameters.Add("@aucuneincidence", MySqlDbType.Int16).Value = 4;
                    // epd.* takes indexes 0 to 4, so the added columns start at 5: descriptions at
                    // 5 and 6, unit codes at 7 and 8, cost at 9, product number at 10 and
                    // PrixTransport at 11. A new column in ensemble_produit_detail would shift
                    // every one of them.
                    req.CommandText = "select epd.*,p.descriptionfr,p.descriptionan, um.codefr,um.codean,if (c.mode_reservation = @genereStock or c.aucune_incidence != @aucuneincidence, (SELECT s.CoutAchat FROM stock as s where s.idproduit = p.id  order by s.id desc limit 1), p.coutmoyen),p.numero,(SELECT s.PrixTransport FROM stock as s where s.idproduit = p.id  order by s.id desc limit 1) from ensemble_produit_detail as epd join produit as p on p.id = epd.idproduit join unite_vente as um on um.id = p.unitemesureproduit join categories as c on c.idcategories = p.categorieproduit where idensemble = @id order by epd.ligne";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();
                    List<Ensemble_produits.EnsembleProduit.Detail> lstDetail = new List<Ensemble_produits.EnsembleProduit.Detail>();
                    while (reader.Read())
                    {
                        // The first five columns go to the constructor in table order as int, int,
                        // decimal, decimal and int; a NULL in any of them throws.
                        Ensemble_produits.EnsembleProduit.Detail detail = new Ensemble_produits.EnsembleProduit.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetDecimal(2), reader.GetDecimal(3),reader.GetInt32(4));
                        // descriptionan and codean are read when Langue.IsAnglais() is true, and
                        // descriptionfr and codefr otherwise.
                        if (Langue.IsAnglais())
                            detail.Description = reader.GetString(6);
                        else
                            detail.Description = reader.GetString(5);
                        if (Langue.IsAnglais())
                            detail.UM = reader.GetString(8);
                        else
                            detail.UM = reader.GetString(7);
                        // A NULL cost becomes 0 here, as when the chosen branch finds no stock
                        // row. The cost totals instead leave such a line out of the sum.
                        detail.Cout = reader.IsDBNull(9) ? 0m : reader.GetDecimal(9);
                        detail.CodeProduit = reader.GetString(10);
                        // PrixDetailAffichage starts with whatever value PrixDetail holds after
                        // construction.
                        detail.PrixDetailAffichage = detail.PrixDetail;
                        // PrixTransport is read as a double and converted. A product with no stock
                        // row gives NULL here, which is read as zero.
                        detail.Provision = reader.IsDBNull(11) ? 0m : Convert.ToDecimal(reader.GetDouble(11));
                        lstDetail.Add(detail);
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();

                    return lstDetail;
                }
            }
            /// <summary>
            /// Reads only the raw line columns, in epd.ligne order and with no joins. Every line of
            /// the bundle comes back even if its product, unit or category row is missing.
            /// Description, unit, cost and provision keep whatever the constructor leaves.
            /// </summary>
            public List<Ensemble_produits.EnsembleProduit.Detail> GetLstDetailPourImport(int idensemble, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.Parameters.Add("@id", MySqlDbType.Int32).Value = idensemble;

                    req.CommandText = "select epd.* from ensemble_produit_detail as epd  where idensemble = @id order by epd.ligne";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();
                    List<Ensemble_produits.EnsembleProduit.Detail> lstDetail = new List<Ensemble_produits.EnsembleProduit.Detail>();
                    while (reader.Read())
                    {
                        Ensemble_produits.EnsembleProduit.Detail detail = new Ensemble_produits.EnsembleProduit.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetDecimal(2), reader.GetDecimal(3), reader.GetInt32(4));
                        lstDetail.Add(detail);
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();

                    return lstDetail;
                }
            }
            public int GetProchaineLigneEnsemble(int idensemble, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.Parameters.Add("@id", MySqlDbType.Int32).Value = idensemble;
                    req.CommandText = "select ligne from ensemble_produit_detail where idensemble = @id order by ligne desc limit 1;";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();
                    int Ligne = 0;
                    if (reader.Read())
                        Ligne = reader.GetInt16(0);
                    req.Connection.Close();
                    req.Parameters.Clear();
                    Ligne++;
                    return Ligne;
                }
            }

            /// <summary>
            /// True when any bundle line, in any bundle, uses the product; only the first match is
            /// fetched.
            /// </summary>
            public bool EnsembleProduitDetailExisteParIdProduit(int idproduit, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.Parameters.Add("@idprod", MySqlDbType.Int32).Value = idproduit;
                    req.CommandText = "select idensemble from ensemble_produit_detail where idproduit = @idprod limit 1";

                    req.Connection.Open();
                    MySqlDataReader reader = req.ExecuteReader();
                    bool aUnRow = false;
                    if (reader.HasRows)
                    {
                        aUnRow = true;
                    }
                    req.Connection.Close();
                    req.Parameters.Clear();

                    return aUnRow;
                }
            }

            /// <summary>
            /// Rescales this product's quantity by nouveauqte / vieuxqte on every bundle line that
            /// uses it, across all bundles in one statement.
            /// </summary>
            public void UpdateQteEnsembleProduitDetailParIdProduit(int idproduit,decimal nouveauqte, decimal vieuxqte, string database = null, string address = null)
            {
                using (Connexion mySqlConnexion = new Connexion(database, address))
                {
                    MySqlCommand req = mySqlConnexion.MySqlCommande;
                    req.Parameters.Add("@idprod", MySqlDbType.Int32).Value = idproduit;
                    req.Parameters.Add("@nouveau", MySqlDbType.Decimal).Value = nouveauqte;
                    req.Parameters.Add("@vieux", MySqlDbType.Decimal).Value = vieuxqte;
                    // Multiplying before dividing keeps more precision than applying the ratio
                    // first. Example: quantite 3 with vieux 3 and nouveau 1 gives 3 x 1 = 3.0000,
                    // then 3 / 3 = 1.0000, where 1 / 3 = 0.3333 times 3 would give 0.9999. Each
                    // step is cast to decimal(12,4), so results keep four decimals. The ratio
                    // needs a nonzero vieuxqte.
                    req.CommandText = "update ensemble_produit_detail set quantite = cast(cast(quantite * @nouveau as decimal(12,4))  / @vieux as decimal(12,4)) where idproduit = @idprod ";

                    req.Connection.Open();
                    req.ExecuteNonQuery();
                    req.Connection.Close();
                    req.Parameters.Clear();
                }
            }

        }
    }
}
