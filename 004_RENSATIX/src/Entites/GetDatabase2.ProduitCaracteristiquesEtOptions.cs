/*
 * Reads product data from MySQL through a MySqlCommand supplied by the caller, and also deletes
 * one combination feature. Each method follows the same cycle: add its named parameters, set
 * CommandText, execute, map result columns by position into arrays, ints or entity objects,
 * dispose the reader, and clear the parameter collection. That cleanup lets one command object,
 * and its connection, pass from call to call, since a connection cannot start another command
 * while a reader is open. Several queries use select *, so the column positions read here follow
 * each table's column order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {

        public partial class Produit
        {

            /// <summary>
            /// Gets the product's two descriptions as an array: slot 0 comes from descriptionfr and
            /// slot 1 from descriptionan.
            /// </summary>
            public string[] GetDescProduitParId(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select descriptionfr, descriptionan from produit where id = @id;";
                MySqlDataReader reader = commande.ExecuteReader();
                // Both slots default to empty strings, so an unknown id returns two empty
                // descriptions rather than null, and callers cannot tell a missing product from
                // one with blank text.
                string[] listValeurs = { string.Empty, string.Empty };
                // Only the first row is read, so any extra matches would be ignored.
                if (reader.Read())
                {
                    listValeurs[0] = reader.GetString(0);
                    listValeurs[1] = reader.GetString(1);
                }
                // The reader is disposed before the parameters are cleared, which frees the
                // connection for the next command run on it.
                reader.Dispose();
                commande.Parameters.Clear();
                return listValeurs;
            }

            /// <summary>
            /// Maps a stock lot id to its product id, and returns -1 when no stock row has that id.
            /// </summary>
            public int GetIdProduitParIdStock(MySqlCommand commande, int idStock)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idStock;
                commande.CommandText = "select idproduit from stock where id = @id;";
                // ExecuteScalar gives null when the query returns no row, which is the case tested
                // below; otherwise the first column of the first row is converted to int.
                object idProduit = commande.ExecuteScalar();
                if(idProduit == null)
                {
                    // Parameters are cleared on both return paths, so the shared command is left
                    // empty either way.
                    commande.Parameters.Clear();
                    return -1;
                }
                commande.Parameters.Clear();
                return Convert.ToInt32(idProduit);
            }

            /// <summary>
            /// Returns [cost value, retail value] for one product's stock held in locations of
            /// branch idSucc. For each lot and location row, the quantity is multiplied by a unit
            /// cost: the lot's coutachat when the category's mode_reservation is 0, otherwise the
            /// product's coutmoyen. Retail is the quantity times the lot's prixdetail. Both sums
            /// are cast to decimal(9,2). Example: quantity 3, coutachat 10, prixtransport 2,
            /// prixdetail 15, mode 0 gives cost 30 and retail 45, or cost 36 with inclureProvision.
            /// </summary>
            public Decimal[] GetValeurEnInventaireParSucc(MySqlCommand commande, int idProduit, int idSucc, bool inclureProvision)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;

                // inclureProvision adds the lot's prixtransport to the unit cost in either mode,
                // and the retail sum is the same in both texts. The branch filter sits in the join
                // on localisation, so rows from other branches drop out before summing.
                if (!inclureProvision)
                    commande.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0, stck.coutachat, p.coutmoyen)))) as decimal(9,2)), cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) from stock as stck join produit as p on p.id = @idProd join categories as c on c.idcategories = p.categorieproduit join localisationstock as ls on ls.idstock = stck.id join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where stck.idproduit = @idProd;";
                else
                    commande.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0, stck.coutachat + stck.prixtransport, p.coutmoyen + stck.prixtransport)))) as decimal(9,2)), cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) from stock as stck join produit as p on p.id = @idProd join categories as c on c.idcategories = p.categorieproduit join localisationstock as ls on ls.idstock = stck.id join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where stck.idproduit = @idProd;";

                MySqlDataReader reader = commande.ExecuteReader();
                // Both slots start at 0, and that is what is returned when no rows match: SUM over
                // no rows gives NULL, and the IsDBNull checks leave the zero in place.
                Decimal[] donnees = new decimal[2];
                
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        donnees[0] = reader.GetDecimal(0);
                    if (!reader.IsDBNull(1))
                        donnees[1] = reader.GetDecimal(1);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return donnees;
            }

            /// <summary>
            /// Does the same computation as GetValeurEnInventaireParSucc but without the
            /// localisation join, so quantities in every location of every branch are summed.
            /// Returns [cost value, retail value], each 0 when nothing matches.
            /// </summary>
            public Decimal[] GetValeurEnInventaire(MySqlCommand commande, int idProduit, bool inclureProvision)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;

                // Only the unit cost differs between the two texts: with inclureProvision,
                // prixtransport is added to coutachat or to coutmoyen, depending on the category's
                // mode_reservation.
                if (!inclureProvision)
                    commande.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0, stck.coutachat, p.coutmoyen)))) as decimal(9,2)), cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) from stock as stck join produit as p on p.id = @idProd join categories as c on c.idcategories = p.categorieproduit join localisationstock as ls on ls.idstock = stck.id where stck.idproduit = @idProd;";
                else
                    commande.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0, stck.coutachat + stck.prixtransport, p.coutmoyen + stck.prixtransport)))) as decimal(9,2)), cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) from stock as stck join produit as p on p.id = @idProd join categories as c on c.idcategories = p.categorieproduit join localisationstock as ls on ls.idstock = stck.id where stck.idproduit = @idProd;";

                MySqlDataReader reader = commande.ExecuteReader();
                Decimal[] donnees = new decimal[2];

                // The aggregate query yields at most one row, and a NULL column keeps its zero.
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        donnees[0] = reader.GetDecimal(0);
                    if (!reader.IsDBNull(1))
                        donnees[1] = reader.GetDecimal(1);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return donnees;
            }

            /// <summary>
            /// Computes the display order for a new image of this product: the highest ordre among
            /// image rows whose identite is the product id and whose entite is 0, plus one.
            /// Example: existing orders 1, 2 and 5 give 6, and no image gives 1. Gaps in the
            /// sequence are not reused.
            /// </summary>
            public int GetOrdreProchainImage(MySqlCommand commande, int idProduit)
            {
                // These parameters use System.Data.DbType rather than MySqlDbType, and the entite
                // filter is fixed at 0 in this query.
                commande.Parameters.Add("@idProd", System.Data.DbType.Int32).Value = idProduit;
                commande.Parameters.Add("@ent", System.Data.DbType.Int16).Value = 0;
                commande.CommandText = "select ordre from image where identite = @idProd and entite = @ent order by ordre desc limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();
                // ordre starts at 0, so the increment below yields 1 when no row is found.
                int ordre = 0;
                if (reader.Read())
                    ordre = reader.GetInt16(0);
                reader.Dispose();
                commande.Parameters.Clear();
                ordre++;
                return ordre;
            }

            /// <summary>
            /// Loads the product's succursale_produit rows and returns an empty list when there are
            /// none.
            /// </summary>
            public List<SuccursaleProduit> GetLstMinParProduit(MySqlCommand commande, int idProd)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                commande.CommandText = "select * from succursale_produit where idproduit = @idProd;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<SuccursaleProduit> lstVals = new List<SuccursaleProduit>();
                while (reader.Read())
                {
                    // Columns 0 and 1 feed the constructor, and columns 2 and 3 are read as double
                    // into Minimum and Maximum.
                    SuccursaleProduit succProd = new SuccursaleProduit(reader.GetInt32(0), reader.GetInt32(1));
                    succProd.Minimum = reader.GetDouble(2);
                    succProd.Maximum = reader.GetDouble(3);
                    lstVals.Add(succProd);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstVals;
            }

            /// <summary>
            /// Returns null when the product has no produit_en_ligne row; otherwise it builds one
            /// object from the first row.
            /// </summary>
            public Entites.Produit.EnLigne GetParametreEnLigne(MySqlCommand commande, int idProd)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                commande.CommandText = "select * from produit_en_ligne where idproduit = @idProd;";
                MySqlDataReader reader = commande.ExecuteReader();
                Entites.Produit.EnLigne produitEnLigne = null;

                if (reader.Read())
                {
                    // Columns 0 and 1 are required by the constructor. Columns 2 through 23 are
                    // each optional and are copied only when not NULL, so a NULL leaves the
                    // property at whatever value the constructor set.
                    produitEnLigne = new Entites.Produit.EnLigne(reader.GetInt32(0), reader.GetInt32(1));
                    if (!reader.IsDBNull(2))
                        produitEnLigne.DetailFr = reader.GetString(2);
                    if (!reader.IsDBNull(3))
                        produitEnLigne.DetailAn = reader.GetString(3);
                    if (!reader.IsDBNull(4))
                        produitEnLigne.SEOTitreFrancais = reader.GetString(4);
                    if (!reader.IsDBNull(5))
                        produitEnLigne.SEOTitreAnglais = reader.GetString(5);
                    if (!reader.IsDBNull(6))
                        produitEnLigne.SEODescriptionFrancais = reader.GetString(6);
                    if (!reader.IsDBNull(7))
                        produitEnLigne.SEODescriptionAnglais = reader.GetString(7);
                    if (!reader.IsDBNull(8))
                        produitEnLigne.IdSousCategorie = reader.GetInt32(8);
                    if (!reader.IsDBNull(9))
                        produitEnLigne.DetailFrPlainText = reader.GetString(9);
                    if (!reader.IsDBNull(10))
                        produitEnLigne.DetailAnPlainText = reader.GetString(10);
                    if (!reader.IsDBNull(11))
                        produitEnLigne.TemplateShopify = reader.GetString(11);
                    if (!reader.IsDBNull(12))
                        produitEnLigne.TypeProduitFr = reader.GetString(12);
                    if (!reader.IsDBNull(13))
                        produitEnLigne.TypeProduitAn = reader.GetString(13);
                    if (!reader.IsDBNull(14))
                        produitEnLigne.Bullet1Fr = reader.GetString(14);
                    if (!reader.IsDBNull(15))
                        produitEnLigne.Bullet1An = reader.GetString(15);
                    if (!reader.IsDBNull(16))
                        produitEnLigne.Bullet2Fr = reader.GetString(16);
                    if (!reader.IsDBNull(17))
                        produitEnLigne.Bullet2An = reader.GetString(17);
                    if (!reader.IsDBNull(18))
                        produitEnLigne.Bullet3Fr = reader.GetString(18);
                    if (!reader.IsDBNull(19))
                        produitEnLigne.Bullet3An = reader.GetString(19);
                    if (!reader.IsDBNull(20))
                        produitEnLigne.Bullet4Fr = reader.GetString(20);
                    if (!reader.IsDBNull(21))
                        produitEnLigne.Bullet4An = reader.GetString(21);
                    if (!reader.IsDBNull(22))
                        produitEnLigne.Bullet5Fr = reader.GetString(22);
                    if (!reader.IsDBNull(23))
                        produitEnLigne.Bullet5An = reader.GetString(23);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return produitEnLigne;
            }

            /// <summary>
            /// Lists the product's features straight from produit_caracteristique, in the order the
            /// server returns them since the query has no ORDER BY. An empty list means the product
            /// has no features.
            /// </summary>
            public List<Entites.Produit.Caracteristique> GetCaracteristiquesParProduit(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select cp.* from produit_caracteristique as cp where cp.idproduit = @idProd;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Produit.Caracteristique> caracteristiques = new List<Entites.Produit.Caracteristique>();
                while (reader.Read())
                {
                    // Columns 0 and 1 feed the constructor, columns 2 and 3 are the French and
                    // English names, and column 4 is the order as a 16-bit value.
                    Entites.Produit.Caracteristique carac = new Entites.Produit.Caracteristique(reader.GetInt32(0), reader.GetInt32(1));
                    carac.NomFr = reader.GetString(2);
                    carac.NomAn = reader.GetString(3);
                    carac.Ordre = reader.GetInt16(4);
                    caracteristiques.Add(carac);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return caracteristiques;
            }

            /// <summary>
            /// Lists the features attached to a combination of three sub-options. A row matches
            /// only when all three ids equal the combination's, each in the same slot.
            /// </summary>
            public List<Entites.Produit.Option.Combinaison.Caracteristique> GetCaracteristiquesParCombinaison(MySqlCommand commande, Entites.Produit.Option.Combinaison combinaison)
            {
                commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = combinaison.IdSousOption01;
                commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = combinaison.IdSousOption02;
                commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = combinaison.IdSousOption03;
                commande.CommandText = "select * from produit_sous_option_combinaison_caracteristique where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Produit.Option.Combinaison.Caracteristique> caracteristiques = new List<Entites.Produit.Option.Combinaison.Caracteristique>();
                while (reader.Read())
                {
                    // The first four columns go to the constructor, so the names start at column 4
                    // and the order is at column 6, two positions later than for product features.
                    Entites.Produit.Option.Combinaison.Caracteristique carac = new Entites.Produit.Option.Combinaison.Caracteristique(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                    carac.NomFr = reader.GetString(4);
                    carac.NomAn = reader.GetString(5);
                    carac.Ordre = reader.GetInt16(6);
                    caracteristiques.Add(carac);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return caracteristiques;
            }

            /// <summary>
            /// Works like GetCaracteristiquesParProduit, but sorts by ordre and joins
            /// parametre_en_ligne_caracteristique_filtre on the feature id. Because the join is
            /// inner, a feature with no matching filter row is left out, and a feature that matches
            /// several filter rows appears once per match.
            /// </summary>
            public List<Entites.Produit.Caracteristique> GetCaracteristiquesParProduitPourAffichage(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select cp.*, p.nom_fr, p.nom_an from produit_caracteristique as cp join parametre_en_ligne_caracteristique_filtre as p on p.idcaracteristique_filtre = cp.idcaracteristique where cp.idproduit = @idProd order by cp.ordre;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Produit.Caracteristique> caracteristiques = new List<Entites.Produit.Caracteristique>();
                while (reader.Read())
                {
                    Entites.Produit.Caracteristique carac = new Entites.Produit.Caracteristique(reader.GetInt32(0), reader.GetInt32(1));
                    carac.NomFr = reader.GetString(2);
                    carac.NomAn = reader.GetString(3);
                    carac.Ordre = reader.GetInt16(4);
                    // Columns 5 and 6 are the filter's nom_fr and nom_an. They come right after
                    // cp.*, so they stay at these positions only while produit_caracteristique
                    // keeps its five columns.
                    carac.CaracteristiqueFrToString = reader.GetString(5);
                    carac.CaracteristiqueAnToString = reader.GetString(6);
                    caracteristiques.Add(carac);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return caracteristiques;
            }

            /// <summary>
            /// Gives the next order number for a new product feature: the highest existing ordre
            /// plus one, or 1 when the product has no features. Example: orders 1 and 4 give 5.
            /// </summary>
            public int GetProchainOrdreCaracteristique(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select ordre from produit_caracteristique where idproduit = @idProd order by ordre desc limit 1;";
                MySqlDataReader reader = commande.ExecuteReader();
                int ordre = 0;
                if (reader.Read())
                    ordre = reader.GetInt16(0);
                reader.Dispose();
                commande.Parameters.Clear();
                ordre++;
                return ordre;
            }

            /// <summary>
            /// Applies the same highest-plus-one rule as GetProchainOrdreCaracteristique, limited
            /// to rows that match all three sub-option ids of the combination.
            /// </summary>
            public int GetProchainOrdreCaracteristiquePourCombinaison(MySqlCommand commande, Entites.Produit.Option.Combinaison combinaison)
            {
                commande.Parameters.Add("@idOpt01", MySqlDbType.Int32).Value = combinaison.IdSousOption01;
                commande.Parameters.Add("@idOpt02", MySqlDbType.Int32).Value = combinaison.IdSousOption02;
                commande.Parameters.Add("@idOpt03", MySqlDbType.Int32).Value = combinaison.IdSousOption03;
                commande.CommandText = "select ordre from produit_sous_option_combinaison_caracteristique where idsous_option_01 = @idOpt01 and idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 order by ordre desc limit 1;";
                
                MySqlDataReader reader = commande.ExecuteReader();
                
                int ordre = 0;
                if (reader.Read())
                    ordre = reader.GetInt16(0);
                
                reader.Dispose();
                commande.Parameters.Clear();
                ordre++;
                return ordre;
            }

            /// <summary>
            /// Removes one feature from a combination, and all four ids must match. When nothing
            /// matches, the delete affects zero rows and the method still returns normally, since
            /// the row count from ExecuteNonQuery is not checked.
            /// </summary>
            public void SupprimerCaracteristiqueCombinaison(MySqlCommand commande, Entites.Produit.Option.Combinaison combinaison, int idCaracteristique)
            {
                commande.Parameters.Add("@idOpt1", MySqlDbType.Int32).Value = combinaison.IdSousOption01;
                commande.Parameters.Add("@idOpt2", MySqlDbType.Int32).Value = combinaison.IdSousOption02;
                commande.Parameters.Add("@idOpt3", MySqlDbType.Int32).Value = combinaison.IdSousOption03;
                commande.Parameters.Add("@idCarac", MySqlDbType.Int32).Value = idCaracteristique;
                commande.CommandText = "delete from produit_sous_option_combinaison_caracteristique where idsous_option_01 = @idOpt1 and idsous_option_02 = @idOpt2 and idsous_option_03 = @idOpt3 and idcaracteristique = @idCarac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            } 


            /// <summary>
            /// Lists the products suggested for a master product, with each suggested product's
            /// numero as Code, its descriptions, and its category's descriptions. The inner joins
            /// drop any suggestion whose product or category row is missing.
            /// </summary>
            public List<Entites.Produit.Suggere> GetLstProduitSuggere(MySqlCommand commande, int idProd)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                commande.CommandText = "select sug.idproduit_maitre, sug.idproduit_suggere, p.numero, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan from produit_suggere as sug join produit as p on p.id = sug.idproduit_suggere join categories as c on c.idcategories = p.categorieproduit where sug.idproduit_maitre = @idProd;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Produit.Suggere> lstSuggeres = new List<Entites.Produit.Suggere>();
                while (reader.Read())
                {
                    // Columns 0 and 1 are the master and suggested ids. The two description pairs
                    // are told apart only by position: the product's first, then the category's.
                    Entites.Produit.Suggere sugg = new Entites.Produit.Suggere(reader.GetInt32(0), reader.GetInt32(1));
                    sugg.Code = reader.GetString(2);
                    sugg.DescriptionFr = reader.GetString(3);
                    sugg.DescriptionAn = reader.GetString(4);
                    sugg.CategorieFr = reader.GetString(5);
                    sugg.CategorieAn = reader.GetString(6);
                    lstSuggeres.Add(sugg);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstSuggeres;
            }

            /// <summary>
            /// Loads every row of produit_option with no filter, across all products. No parameters
            /// are added, but Parameters.Clear still runs, which also removes any parameters a
            /// caller left on the command.
            /// </summary>
            public List<Entites.Produit.Option> GetLstOptions(MySqlCommand commande)
            {
                commande.CommandText = "select * from produit_option;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Produit.Option> lstOption = new List<Entites.Produit.Option>();
                while (reader.Read())
                {
                    // Columns 0 and 1 feed the constructor, followed by Ordre as a 16-bit value
                    // and then the French and English names.
                    Entites.Produit.Option opt = new Entites.Produit.Option(reader.GetInt32(0), reader.GetInt32(1));
                    opt.Ordre = reader.GetInt16(2);
                    opt.NomFr = reader.GetString(3);
                    opt.NomAn = reader.GetString(4);
                    lstOption.Add(opt);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstOption;
            }

            /// <summary>
            /// Uses the same column mapping as GetLstOptions, limited to the given product.
            /// </summary>
            public List<Entites.Produit.Option> GetOptionsParProduit(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select * from produit_option where idproduit = @idProduit;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Produit.Option> lstOption = new List<Entites.Produit.Option>();
                while (reader.Read())
                {
                    Entites.Produit.Option opt = new Entites.Produit.Option(reader.GetInt32(0), reader.GetInt32(1));
                    opt.Ordre = reader.GetInt16(2);
                    opt.NomFr = reader.GetString(3);
                    opt.NomAn = reader.GetString(4);
                    lstOption.Add(opt);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstOption;
            }

            /// <summary>
            /// Lists the sub-options of one option, mapped the same way as options: two constructor
            /// ids, then the order and the two names.
            /// </summary>
            public List<Entites.Produit.Option.SousOption> GetSousOptionsParOption(MySqlCommand commande, int idOption)
            {
                commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = idOption;
                commande.CommandText = "select * from produit_sous_option where idoption = @idOpt;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Produit.Option.SousOption> lstSousOpt = new List<Entites.Produit.Option.SousOption>();
                while (reader.Read())
                {
                    Entites.Produit.Option.SousOption ssOpt = new Entites.Produit.Option.SousOption(reader.GetInt32(0), reader.GetInt32(1));
                    ssOpt.Ordre = reader.GetInt16(2);
                    ssOpt.NomFr = reader.GetString(3);
                    ssOpt.NomAn = reader.GetString(4);
                    lstSousOpt.Add(ssOpt);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstSousOpt;
            }

            /// <summary>
            /// Lists the sub-option combinations of a master product. Columns 4 and 7 to 10 are
            /// optional, while columns 5 (cost), 6 (price), 11 and 13 are read without a NULL
            /// check. Column 12 is not read.
            /// </summary>
            public List<Entites.Produit.Option.Combinaison> GetCombinaisonsParProduit(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select * from produit_sous_option_combinaison where idproduit_maitre = @idProd;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Entites.Produit.Option.Combinaison> lstCombi = new List<Entites.Produit.Option.Combinaison>();
                while (reader.Read())
                {
                    // The first four columns feed the constructor.
                    Entites.Produit.Option.Combinaison comb = new Entites.Produit.Option.Combinaison(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                    if (!reader.IsDBNull(4))
                        comb.IdProduit = reader.GetInt32(4);
                    comb.Cout = reader.GetDecimal(5);
                    comb.Prix = reader.GetDecimal(6);
                    if (!reader.IsDBNull(7))
                        comb.PrixComparer = reader.GetDecimal(7);
                    if (!reader.IsDBNull(8))
                        comb.Poid = reader.GetDecimal(8);
                    if (!reader.IsDBNull(9))
                        comb.UniteMesurePoid = (Entites.Produit.MesurePoid)reader.GetInt16(9);
                    if (!reader.IsDBNull(10))
                        comb.ShopifyVariant = reader.GetInt64(10);
                    // Flags stored as small integers become booleans through Convert.ToBoolean,
                    // where 0 is false and any other value is true.
                    comb.Desactiver = Convert.ToBoolean(reader.GetInt16(11));
                    comb.RetarderSynchro = Convert.ToBoolean(reader.GetInt16(13));
                    lstCombi.Add(comb);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstCombi;
            }
        }
    }
}
