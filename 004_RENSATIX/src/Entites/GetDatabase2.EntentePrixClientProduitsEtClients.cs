/*
 * Loads the child rows of one price agreement, namely its products, categories and clients,
 * through a command supplied by the caller. Each method binds @idEnt and any other parameters it
 * needs, runs one query and maps columns by position. It then disposes the reader and clears the
 * parameters so the command can serve the next call. The display variants join the product,
 * category, stock, supplier, client, province and banner tables to fill grid fields, while the
 * plain variants read only the link table. Both client queries share LireClient because their
 * first six columns have the same layout.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class EntentePrixClient
        {
            // Liens produit de l'entente (entente_prix_client_produit : identente, idproduit, prix_special).
            public List<Entites.EntentePrixClient.Produit> GetLstProduitsParEntente(MySqlCommand commande, int idEntente)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = idEntente;
                commande.CommandText = "select * from entente_prix_client_produit where identente = @idEnt;";
                var lecteur = commande.ExecuteReader();
                var lstProd = new List<Entites.EntentePrixClient.Produit>();
                while (lecteur.Read())
                {
                    // The constructor takes the agreement id and the product id from the first two
                    // columns.
                    var prod = new Entites.EntentePrixClient.Produit(lecteur.GetInt32(0), lecteur.GetInt32(1));
                    // A null special price leaves PrixSpecial at its default value.
                    if (!lecteur.IsDBNull(2))
                        prod.PrixSpecial = lecteur.GetDecimal(2);
                    lstProd.Add(prod);
                }
                // The reader must be closed before the same command can run another query.
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstProd;
            }

            // Produits de l'entente avec les colonnes de la grille (numéro, descriptions, catégorie, prix, fournisseur, coût).
            public List<Entites.EntentePrixClient.Produit> GetLstProduitsParEntentePourAffichage(MySqlCommand commande, int idEntente, Parametre param)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = idEntente;
                // The SQL compares the category's reservation mode with this value only in the
                // average-cost branch below, but the parameter is bound in both cases.
                commande.Parameters.Add("@resQteDisp", MySqlDbType.Int16).Value = (int)Entites.Categories.ModeReservation.reserveQteDisponible;
                // The regular price and the supplier name come from the product's stock row with
                // the highest id. A product with no stock row gets 0 and an empty string.
                commande.CommandText = "select ent.identente, ent.idproduit, ent.prix_special, p.numero, p.descriptionfr, p.descriptionan, c.code, c.descriptionfr, c.descriptionan, " +
                    "ifnull((select stck.prixdetail from stock as stck where stck.idproduit = ent.idproduit order by stck.id desc limit 1), 0), p.prix1, p.prix2, p.prix3, " +
                    "ifnull((select f.nom from stock as stck join fournisseur_s as f on f.numero = stck.fournisseur where stck.idproduit = ent.idproduit order by stck.id desc limit 1),''), ";
                // With the average-cost setting, a category whose mode equals reserveQteDisponible
                // takes the product's coutmoyen, and any other category takes the purchase cost of
                // the latest stock row. Without that setting the latest purchase cost is always
                // used. For example, a product with no stock row in a non-reserving category ends
                // up with Cout 0.
                if (param.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
                    commande.CommandText += "ifnull(if(c.mode_reservation = @resQteDisp, p.coutmoyen, (select stck.CoutAchat from stock as stck where stck.idproduit = ent.idproduit order by stck.id desc limit 1)), 0) ";
                else
                    commande.CommandText += "ifnull((select stck.CoutAchat from stock as stck where stck.idproduit = ent.idproduit order by stck.id desc limit 1), 0) ";
                // The inner joins drop agreement products whose product or category row is
                // missing, and the results are sorted by product number.
                commande.CommandText += "from entente_prix_client_produit as ent join produit as p on p.id = ent.idproduit join categories as c on c.idcategories = p.categorieproduit where ent.identente = @idEnt order by p.numero;";
                var lecteur = commande.ExecuteReader();
                var lstProd = new List<Entites.EntentePrixClient.Produit>();
                while (lecteur.Read())
                {
                    var prod = new Entites.EntentePrixClient.Produit(lecteur.GetInt32(0), lecteur.GetInt32(1));
                    if (!lecteur.IsDBNull(2))
                        prod.PrixSpecial = lecteur.GetDecimal(2);
                    prod.Numero = lecteur.GetString(3);
                    prod.DescriptionFr = lecteur.GetString(4);
                    prod.DescriptionAn = lecteur.GetString(5);
                    prod.CodeCategorie = lecteur.GetString(6);
                    prod.CategorieFr = lecteur.GetString(7);
                    prod.CategorieAn = lecteur.GetString(8);
                    // Reading with GetValue and Convert.ToDecimal accepts whatever numeric type
                    // the expression returns.
                    prod.PrixRegulier = Convert.ToDecimal(lecteur.GetValue(9));
                    prod.Prix1 = Convert.ToDecimal(lecteur.GetValue(10));
                    prod.Prix2 = Convert.ToDecimal(lecteur.GetValue(11));
                    prod.Prix3 = Convert.ToDecimal(lecteur.GetValue(12));
                    // This is never null, because the query turns a missing supplier into an empty
                    // string.
                    prod.Fournisseur = lecteur.GetString(13);
                    prod.Cout = Convert.ToDecimal(lecteur.GetValue(14));
                    lstProd.Add(prod);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstProd;
            }

            // Catégories de l'entente pour un fabricant (chaîne vide : catégories sans fabricant).
            public List<Entites.EntentePrixClient.Categorie> GetLstCategoriesParEntente(MySqlCommand commande, int idEntente, string fabricant)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = idEntente;
                // A null fabricant is bound as an empty string, so null and "" select the same
                // rows, those stored with an empty fabricant, by exact equality.
                commande.Parameters.Add("@fabricant", DbType.String).Value = fabricant ?? string.Empty;
                commande.CommandText = "select * from entente_prix_client_categorie where identente = @idEnt and fabricant = @fabricant;";
                var lecteur = commande.ExecuteReader();
                var lstCat = new List<Entites.EntentePrixClient.Categorie>();
                while (lecteur.Read())
                {
                    // The constructor takes the first three columns: two integers, then a string.
                    var cat = new Entites.EntentePrixClient.Categorie(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetString(2));
                    if (!lecteur.IsDBNull(3))
                        cat.Escompte = lecteur.GetDecimal(3);
                    if (!lecteur.IsDBNull(4))
                        cat.Escompte2 = lecteur.GetDecimal(4);
                    if (!lecteur.IsDBNull(5))
                        cat.Escompte3 = lecteur.GetDecimal(5);
                    // The small integer is cast straight to TypeDePrix, and a value with no
                    // matching enum member still casts without error.
                    cat.TypePrix = (Entites.EntentePrixClient.TypeDePrix)lecteur.GetInt16(6);
                    lstCat.Add(cat);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstCat;
            }

            // Clients de l'entente avec leur configuration (entente_prix_client_client : identente, idclient, escompte, escompte_02, escompte_03, type_prix).
            public List<Entites.EntentePrixClient.Client> GetLstClientsParEntente(MySqlCommand commande, int idEntente)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = idEntente;
                commande.CommandText = "select * from entente_prix_client_client where identente = @idEnt;";
                var lecteur = commande.ExecuteReader();
                var lstClient = new List<Entites.EntentePrixClient.Client>();
                while (lecteur.Read())
                    lstClient.Add(LireClient(lecteur));
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstClient;
            }

            /// <summary>
            /// Returns exactly the same list as the filter query.
            /// </summary>
            public List<Entites.EntentePrixClient.Client> GetLstClientsParEntentePourAffichage(MySqlCommand commande, int idEntente)
            {
                return GetLstClientsParEntentePourFiltre(commande, idEntente);
            }

            // Clients de l'entente avec les champs de la grille et du filtre (nom, numéro, clé de tri, adresse, province, bannière).
            public List<Entites.EntentePrixClient.Client> GetLstClientsParEntentePourFiltre(MySqlCommand commande, int idEntente)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = idEntente;
                // Column 6 builds the display name. When type_client is 1 it uses only nom;
                // otherwise it joins prenom and nom with a space, with nulls becoming empty, so a
                // null prenom with nom "Roy" gives " Roy". The left joins keep clients that have
                // no province or banner, and those fields become empty strings.
                commande.CommandText = "select ent.identente, ent.idclient, ent.escompte, ent.escompte_02, ent.escompte_03, ent.type_prix, " +
                    "if(c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), c.numero, ifnull(c.cle_tri, ''), ifnull(c.adresse, ''), ifnull(c.ville, ''), ifnull(c.code_postal, ''), " +
                    "ifnull(p.nom_fr, ''), ifnull(p.nom_an, ''), ifnull(b.descriptionfr, ''), ifnull(b.descriptionan, '') " +
                    "from entente_prix_client_client as ent join client_s as c on c.idclient = ent.idclient left join province_s as p on p.idprovince = c.idprovince " +
                    "left join typeentite as b on b.id = c.idbanniere where ent.identente = @idEnt order by c.numero;";
                var lecteur = commande.ExecuteReader();
                var lstClient = new List<Entites.EntentePrixClient.Client>();
                // The language is checked once, before the loop, and decides whether the French or
                // English columns are used.
                bool anglais = RENSATIX.Langue.IsAnglais();
                while (lecteur.Read())
                {
                    var cli = LireClient(lecteur);
                    cli.NomClient = lecteur.GetString(6);
                    // numero is read through GetValue and Convert.ToString, so this works whatever
                    // type the column has.
                    cli.NumeroClient = Convert.ToString(lecteur.GetValue(7));
                    cli.CleTri = lecteur.GetString(8);
                    cli.Adresse = lecteur.GetString(9);
                    cli.Ville = lecteur.GetString(10);
                    cli.CodePostal = lecteur.GetString(11);
                    // Columns 12 and 14 hold the French names, and 13 and 15 the English ones.
                    cli.Province = anglais ? lecteur.GetString(13) : lecteur.GetString(12);
                    cli.BanniereRegion = anglais ? lecteur.GetString(15) : lecteur.GetString(14);
                    lstClient.Add(cli);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstClient;
            }

            /// <summary>
            /// Maps the six leading columns shared by both client queries: agreement id, client id,
            /// three nullable discounts, then type_prix. Any query passed here must keep them in
            /// these positions.
            /// </summary>
            private static Entites.EntentePrixClient.Client LireClient(MySqlDataReader lecteur)
            {
                var cli = new Entites.EntentePrixClient.Client(lecteur.GetInt32(0), lecteur.GetInt32(1));
                if (!lecteur.IsDBNull(2))
                    cli.Escompte = lecteur.GetDecimal(2);
                if (!lecteur.IsDBNull(3))
                    cli.Escompte02 = lecteur.GetDecimal(3);
                if (!lecteur.IsDBNull(4))
                    cli.Escompte03 = lecteur.GetDecimal(4);
                cli.TypePrix = (Entites.EntentePrixClient.TypeDePrix)lecteur.GetInt16(5);
                return cli;
            }
        }
    }
}
