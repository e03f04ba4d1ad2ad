/*
 * Reads customer price agreements and unsent EDI invoices from MySQL through a caller-supplied
 * MySqlCommand, mapping each result row to an entity object by column position. Each method sets
 * its own parameters and CommandText on the shared command, reads one reader to the end, then
 * disposes it. Every agreement method also clears the parameters afterwards, so the next call
 * starts with an empty parameter list. An agreement counts as active when
 * prend_fin_apres_valide_jusquau is 0, or when it is 1 and valide_jusquau is today or later; the
 * client and print queries apply this test with @curDate set to today. The two print methods split
 * category lines by type_prix: non-zero lines are expanded into their products, and zero lines are
 * listed as category discounts.
 */
using WELMEVEX;
using Dapper;
using DevExpress.XtraPrinting;
using MySqlConnector;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class EntentePrixClient
        {
            /// <summary>
            /// Builds the product list of one agreement. Each product carries its latest stock
            /// retail price, its latest supplier name and a cost whose source depends on
            /// param.GestionCout. In every stock subquery, "latest" means the stock row with the
            /// highest stock.id for that product, chosen by order by id desc limit 1.
            /// </summary>
            public List<Entites.EntentePrixClient.Produit> GetLstProduitsParEntentePourFiltre(MySqlCommand commande, int idEntente, Parametre param)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = idEntente;
                // Column positions matter here. ent.* is read as columns 0 to 2 (two ids and the
                // special price), so p.numero is column 3, the category descriptions are 6 and 7,
                // the retail price is 8 and the supplier name is 12. Adding a column to
                // entente_prix_client_produit shifts every later index. ifnull gives an empty
                // supplier name when no stock row or supplier matches.
                commande.CommandText = "select ent.*, p.numero, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, (select stck.prixdetail from stock as stck where stck.idproduit = ent.idproduit order by stck.id desc limit 1), p.prix1, p.prix2, p.prix3, ifnull((select f.nom from stock as stck join fournisseur_s as f on f.numero = stck.fournisseur where stck.idproduit = ent.idproduit order by stck.id desc limit 1),'') ";

                // With prendreLeCoutMoyen, a category whose mode_reservation equals @resQteDisp
                // uses produit.coutmoyen. Other categories use the purchase cost of the latest
                // stock row, and every other setting always uses that cost. Each branch appends
                // exactly one column, which is read as column 13.
                if (param.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
                    commande.CommandText += " ,if(c.mode_reservation = @resQteDisp,p.coutmoyen,(select stck.CoutAchat from stock as stck where stck.idproduit = ent.idproduit order by stck.id desc limit 1)) ";
                else
                    commande.CommandText += " ,(select stck.CoutAchat from stock as stck where stck.idproduit = ent.idproduit order by stck.id desc limit 1) ";

                // Only lines of the agreement in @idEnt are kept, sorted by product number, so the
                // returned list follows p.numero order.
                commande.CommandText += " from entente_prix_client_produit as ent join produit as p on p.id = ent.idproduit join categories as c on c.idcategories = p.categorieproduit where ent.identente = @idEnt order by p.numero;";
                
                var lecteur = commande.ExecuteReader();

                var lstProd = new List<Entites.EntentePrixClient.Produit>();
                while (lecteur.Read())
                {
                    var prod = new Entites.EntentePrixClient.Produit(lecteur.GetInt32(0), lecteur.GetInt32(1));
                    // The special price is the only column checked for null here. The other
                    // columns are read directly, so a null in any of them makes the reader throw.
                    if (!lecteur.IsDBNull(2))
                        prod.PrixSpecial = lecteur.GetDecimal(2);   
                    prod.Numero = lecteur.GetString(3);
                    prod.DescriptionFr = lecteur.GetString(4);
                    prod.DescriptionAn = lecteur.GetString(5);
                    prod.CategorieFr = lecteur.GetString(6);
                    prod.CategorieAn = lecteur.GetString(7);
                    // The retail price is read as a double and the three list prices as floats
                    // before conversion. Convert.ToDecimal on a float keeps about seven
                    // significant digits, so a stored 12.345678 comes back as 12.34568.
                    prod.PrixRegulier = Convert.ToDecimal(lecteur.GetDouble(8));
                    prod.Prix1 = Convert.ToDecimal(lecteur.GetFloat(9));
                    prod.Prix2 = Convert.ToDecimal(lecteur.GetFloat(10));
                    prod.Prix3 = Convert.ToDecimal(lecteur.GetFloat(11));
                    prod.Fournisseur = lecteur.GetString(12);
                    prod.Cout = lecteur.GetDecimal(13);
                    lstProd.Add(prod);
                }
                // The reader is disposed before the next query because a MySQL connection allows
                // only one open reader at a time. Clearing the parameters keeps stale names such
                // as @idEnt off the shared command for the next query.
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstProd;
            }

            /// <summary>
            /// Lists the category lines of one agreement for one manufacturer, sorted by category
            /// code. ent.* supplies columns 0 to 6: two ids, a string passed to the constructor,
            /// three nullable discounts and the price type. As a result, c.code is read as column
            /// 7.
            /// </summary>
            public List<Entites.EntentePrixClient.Categorie> GetLstCategoriesPourAffichage(MySqlCommand commande, int idEntente, string fabricant)
            {
                commande.Parameters.Add("@idEnt", MySqlDbType.Int32).Value = idEntente;
                commande.Parameters.Add("@fabricant", DbType.String).Value = fabricant;
                commande.CommandText = "select ent.*, c.code, c.descriptionfr, c.descriptionan from entente_prix_client_categorie as ent join categories as c on c.idcategories = ent.idcategorie where ent.identente = "+
                                       "@idEnt and fabricant = @fabricant order by c.code;";
                var lecteur = commande.ExecuteReader();

                var lstCat = new List<Entites.EntentePrixClient.Categorie>();
                while (lecteur.Read())
                {
                    var cat = new Entites.EntentePrixClient.Categorie(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetString(2));
                    if (!lecteur.IsDBNull(3))
                        cat.Escompte = lecteur.GetDecimal(3);
                    if (!lecteur.IsDBNull(4))
                        cat.Escompte2 = lecteur.GetDecimal(4);
                    if (!lecteur.IsDBNull(5))
                        cat.Escompte3 = lecteur.GetDecimal(5);
                    // type_prix is stored as a small integer and cast straight to TypeDePrix. The
                    // print queries treat 0 as a discount-only category and any other value as a
                    // category expanded into products.
                    cat.TypePrix = (Entites.EntentePrixClient.TypeDePrix)lecteur.GetInt16(6);
                    cat.Numero = lecteur.GetString(7);
                    cat.DescriptionFr = lecteur.GetString(8);
                    cat.DescriptionAn = lecteur.GetString(9);
                    lstCat.Add(cat);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstCat;

            }

            /// <summary>
            /// Returns one client for each client_s row linked to at least one active agreement.
            /// The names of that client's agreements are joined with ', ' into Ententes. c.* is
            /// read as columns 0 to 36, so the correlated subquery is column 37, and any column
            /// added to client_s moves it.
            /// </summary>
            public List<RENSATIX.Comptabilite.Client> GetLstClientAvecEntente(MySqlCommand commande, bool derniereEntente)
            {
                commande.Parameters.Add("@curDate", MySqlDbType.Date).Value = DateTime.Now.Date;
                commande.CommandText = "select c.*, (select group_concat(ent2.nom separator ', ') from entente_prix_client as ent2 join entente_prix_client_client as ent_client2 on ent_client2.identente = ent2.identente_prix_client and ent_client2.idclient = ent_client.idclient where ";

                // With derniereEntente, the subquery keeps only the active agreements whose date
                // equals the latest date among that client's active agreements; two active
                // agreements sharing that date are both named. Otherwise every active agreement is
                // named. Example: for active agreements A (older) and B (newer), true gives "B"
                // and false gives both names, in no guaranteed order.
                if (derniereEntente)
                {
                    commande.CommandText += "date(ent2.date) = (select max(ent3.date) from entente_prix_client as ent3 join entente_prix_client_client as ent_client3 on ent_client3.identente = ent3.identente_prix_client and ent_client3.idclient = ent_client.idclient where ent3.prend_fin_apres_valide_jusquau = 0 or (ent3.prend_fin_apres_valide_jusquau = 1 and ent3.valide_jusquau >= @curDate)) and (ent2.prend_fin_apres_valide_jusquau = 0 or (ent2.prend_fin_apres_valide_jusquau = 1 and ent2.valide_jusquau >= @curDate))) ";
                }
                else
                {
                    commande.CommandText += "ent2.prend_fin_apres_valide_jusquau = 0 or (ent2.prend_fin_apres_valide_jusquau = 1 and ent2.valide_jusquau >= @curDate)) ";
                }


                // The outer where repeats the active test, so clients whose agreements have all
                // ended do not appear. group by ent_client.idclient folds a client linked to
                // several active agreements into a single row.
                commande.CommandText += "from entente_prix_client as ent join entente_prix_client_client as ent_client on ent_client.identente = ent.identente_prix_client join client_s as c on c.idclient = ent_client.idclient where ent.prend_fin_apres_valide_jusquau = 0 or(ent.prend_fin_apres_valide_jusquau = 1 and ent.valide_jusquau >= @curDate) group by ent_client.idclient;";



                var lecteur = commande.ExecuteReader();

                var lstClient = new List<RENSATIX.Comptabilite.Client>();
                while (lecteur.Read())
                {
                    // Columns are read by position in client_s order. Null checks guard only the
                    // nullable columns, and the others must hold a value.
                    var cli = new RENSATIX.Comptabilite.Client(lecteur.GetInt32(0), lecteur.GetString(1));
                    if (!lecteur.IsDBNull(2))
                        cli.CleTri = lecteur.GetString(2);
                    if (!lecteur.IsDBNull(3))
                        cli.Nom = lecteur.GetString(3);
                    if (!lecteur.IsDBNull(4))
                        cli.Prenom = lecteur.GetString(4);
                    cli.Adresse = lecteur.GetString(5);
                    cli.Ville = lecteur.GetString(6);
                    cli.CodePostal = lecteur.GetString(7);
                    cli.IdPays = lecteur.GetInt32(8);
                    cli.IdProvince = lecteur.GetInt32(9);
                    if (!lecteur.IsDBNull(10))
                        cli.IdTaxeGroupe = lecteur.GetInt32(10);
                    if (!lecteur.IsDBNull(11))
                        cli.IdTermePaiement = lecteur.GetInt32(11);
                    cli.IdRecevable = lecteur.GetInt32(12);
                    if (!lecteur.IsDBNull(13))
                        cli.IdTypeVente = lecteur.GetInt32(13);
                    cli.TypeDeClient = (Comptabilite.Client.TypeClient)lecteur.GetInt16(14);
                    cli.IdCredit = lecteur.GetInt32(15);
                    if (!lecteur.IsDBNull(16))
                        cli.LimiteCredit = lecteur.GetDecimal(16);
                    if (!lecteur.IsDBNull(17))
                        cli.Courriel = lecteur.GetString(17);
                    if (!lecteur.IsDBNull(18))
                        cli.SiteWeb = lecteur.GetString(18);
                    if (!lecteur.IsDBNull(19))
                        cli.IdVendeur = lecteur.GetInt32(19);
                    if (!lecteur.IsDBNull(20))
                        cli.IdFacturerA = lecteur.GetInt32(20);
                    // These smallint flags become bool through Convert.ToBoolean, so any non-zero
                    // value reads as true.
                    cli.CompteCharge = Convert.ToBoolean(lecteur.GetInt16(21));
                    cli.AppliquerRabaisFacturation = Convert.ToBoolean(lecteur.GetInt16(22));
                    cli.LangueDuClient = (Parametre.Langue)lecteur.GetInt16(23);
                    cli.Actif = Convert.ToBoolean(lecteur.GetInt16(24));
                    cli.DesactiverCourriel = Convert.ToBoolean(lecteur.GetInt16(25));
                    if (!lecteur.IsDBNull(26))
                        cli.RetenueContractuelle = lecteur.GetDecimal(26);
                    if (!lecteur.IsDBNull(27))
                        cli.NumeroNEQ = lecteur.GetString(27);
                    cli.ImprimerCodeProduit = Convert.ToBoolean(lecteur.GetInt16(28));
                    if (!lecteur.IsDBNull(29))
                        cli.DateCreation = lecteur.GetDateTime(29);
                    cli.DesactiverSuivis = Convert.ToBoolean(lecteur.GetInt16(30));
                    cli.NumeroDOS = lecteur.GetString(31);
                    if (!lecteur.IsDBNull(32))
                        cli.IdBanniere = lecteur.GetInt32(32);
                    cli.EnvoieEtatCompte = (Comptabilite.Client.EnvoieEtatDeCompte)lecteur.GetInt16(33);
                    if (!lecteur.IsDBNull(34))
                        cli.NumeroMarchand = lecteur.GetString(34);
                    if (!lecteur.IsDBNull(35))
                        cli.NumeroCompteChezTransporteur = lecteur.GetString(35);
                    cli.TypeFacturation = (Comptabilite.Client.TypeDeFacturation)lecteur.GetInt16(36);
                    // group_concat returns null when the subquery matches no agreement, and
                    // Ententes then keeps its default value.
                    if (!lecteur.IsDBNull(37))
                        cli.Ententes = lecteur.GetString(37);
                    lstClient.Add(cli);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lstClient;
            }

            /// <summary>
            /// Returns each manufacturer used in the agreement's category lines once. There is no
            /// order by, so the order is whatever MySQL returns.
            /// </summary>
            public List<string> GetFabricantsParEntente(MySqlCommand commande, int idEntente)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = idEntente;
                commande.CommandText = "select distinct(fabricant) from entente_prix_client_categorie where identente = @id;";
                var lecteur = commande.ExecuteReader();
                var lst = new List<string>();
                while (lecteur.Read())
                    lst.Add(lecteur.GetString(0));
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Builds the rows used to print a client's active agreements. The three discounts come
            /// from the client's link row ent_client in the product branch and are 0 in the
            /// category branch. The price type comes from ent_client in the first branch and from
            /// the category line in the second.
            /// </summary>
            public List<Entites.EntentePrixClient.ImpProduit> GetLstProduitsPourImpression(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient; 
                commande.Parameters.Add("@curDate", MySqlDbType.Date).Value = DateTime.Now.Date;
                // Two row sources are joined by union all. The first gives the products listed on
                // each active agreement of the client, with the special price and the client
                // discounts. The second expands every category of each active agreement with
                // type_prix <> 0 into all its products, with special price and discounts set to 0.
                // A product present in both forms is returned twice.
                commande.CommandText = "select ent.identente_prix_client ID, ent.nom, ent.date, ent.valide_jusquau, c.langue, p.numero Numero, p.descriptionfr, p.descriptionan, (select stck.prixdetail from stock as stck where stck.idproduit = ent_prod.idproduit order by stck.id desc limit 1), ifnull(ent_prod.prix_special, 0), p.prix1, p.prix2, p.prix3,  ifnull(ent_client.escompte, 0), ifnull(ent_client.escompte_02, 0), ifnull(ent_client.escompte_03, 0), ent_client.type_prix, p.longueur, p.largeur, um.codefr from entente_prix_client as ent join entente_prix_client_client as ent_client on ent_client.identente = ent.identente_prix_client and ent_client.idclient = @idClient join client_s as c on c.idclient = ent_client.idclient join entente_prix_client_produit as ent_prod on ent_prod.identente = ent.identente_prix_client join produit as p on p.id = ent_prod.idproduit join unite_vente as um on um.id = p.unitemesureproduit where ent.prend_fin_apres_valide_jusquau = 0 or(ent.prend_fin_apres_valide_jusquau = 1 and ent.valide_jusquau >= @curDate) union all select ent.identente_prix_client ID, ent.nom, ent.date, ent.valide_jusquau, c.langue, p.numero Numero, p.descriptionfr, p.descriptionan, (select stck.prixdetail from stock as stck where stck.idproduit = p.id order by stck.id desc limit 1), 0, p.prix1, p.prix2, p.prix3, 0, 0, 0, ent_cat.type_prix, p.longueur, p.largeur, um.codefr from entente_prix_client as ent join entente_prix_client_client as ent_client on ent_client.identente = ent.identente_prix_client and ent_client.idclient = @idClient join client_s as c on c.idclient = ent_client.idclient join entente_prix_client_categorie as ent_cat on ent_cat.identente = ent.identente_prix_client and ent_cat.type_prix <> 0 join produit as p on p.categorieproduit = ent_cat.idcategorie join unite_vente as um on um.id = p.unitemesureproduit where ent.prend_fin_apres_valide_jusquau = 0 or (ent.prend_fin_apres_valide_jusquau = 1 and ent.valide_jusquau >= @curDate);";
                // Both union branches must keep the same twenty columns in the same order, because
                // the reads below go by position.
                var lecteur = commande.ExecuteReader();
                var lst = new List<Entites.EntentePrixClient.ImpProduit>();
                while (lecteur.Read())
                {
                    var imp = new Entites.EntentePrixClient.ImpProduit();
                    imp.IdEntente = lecteur.GetInt32(0);
                    imp.Entente = lecteur.GetString(1);
                    imp.DateEntente = lecteur.GetDateTime(2);
                    if (!lecteur.IsDBNull(3))
                        imp.ValideJusquau = lecteur.GetDateTime(3);
                    imp.LangueClient = (Parametre.Langue)lecteur.GetInt16(4);
                    imp.NumeroProduit = lecteur.GetString(5);
                    imp.DescriptionProduitFr = lecteur.GetString(6);
                    imp.DescriptionProduitAn = lecteur.GetString(7);
                    // Unlike the filter method, every price here is read with GetDecimal. ifnull
                    // and the 0 literals of the category branch keep columns 9 and 13 to 15
                    // non-null, which is why they are read without a check.
                    imp.PrixRegulier = lecteur.GetDecimal(8);
                    imp.PrixSpecial = lecteur.GetDecimal(9);
                    imp.Prix1 = lecteur.GetDecimal(10);
                    imp.Prix2 = lecteur.GetDecimal(11);
                    imp.Prix3 = lecteur.GetDecimal(12);
                    imp.Esc1 = lecteur.GetDecimal(13);
                    imp.Esc2 = lecteur.GetDecimal(14);
                    imp.Esc3 = lecteur.GetDecimal(15);
                    // This single column mixes two sources: the client link's type_prix for listed
                    // products and the category line's type_prix for expanded products.
                    imp.TypePrix = (Entites.EntentePrixClient.TypeDePrix)lecteur.GetInt16(16);
                    // Length and width are read as floats and are mapped alongside the sales-unit
                    // code in column 19 for the printed product line.
                    imp.Longueur = lecteur.GetFloat(17);
                    imp.Largeur = lecteur.GetFloat(18);
                    imp.UM = lecteur.GetString(19);
                    lst.Add(imp);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lst;
            }

            /// <summary>
            /// Complements GetLstProduitsPourImpression by listing only the category lines with
            /// type_prix = 0, which that method leaves out. Together the two methods cover every
            /// category line of the client's active agreements. A null discount prints as 0, and a
            /// category present on two active agreements appears twice.
            /// </summary>
            public List<Entites.EntentePrixClient.ImpCategorie> GetLstCategoriesPourImpression(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.Parameters.Add("@curDate", MySqlDbType.Date).Value = DateTime.Now.Date;
                commande.CommandText = "select ent.identente_prix_client, ent.nom, ent.date, ent.valide_jusquau, c.langue, cat.descriptionfr, cat.descriptionan, ifnull(ent_cat.escompte, 0), ifnull(ent_cat.escompte_02, 0), ifnull(ent_cat.escompte_03, 0) from entente_prix_client as ent join entente_prix_client_client as ent_client on ent_client.identente = ent.identente_prix_client and ent_client.idclient = @idClient join client_s as c on c.idclient = ent_client.idclient join entente_prix_client_categorie as ent_cat on ent_cat.identente = ent.identente_prix_client and ent_cat.type_prix = 0 join categories as cat on cat.idcategories = ent_cat.idcategorie where ent.prend_fin_apres_valide_jusquau = 0 or (ent.prend_fin_apres_valide_jusquau = 1 and ent.valide_jusquau >= @curDate);";
                var lecteur = commande.ExecuteReader();
                var lst = new List<Entites.EntentePrixClient.ImpCategorie>();
                while (lecteur.Read())
                {
                    var imp = new Entites.EntentePrixClient.ImpCategorie();
                    imp.IdEntente = lecteur.GetInt32(0);
                    imp.Entente = lecteur.GetString(1);
                    imp.DateEntente = lecteur.GetDateTime(2);
                    if (!lecteur.IsDBNull(3))
                        imp.ValideJusquau = lecteur.GetDateTime(3);
                    imp.LangueClient = (Parametre.Langue)lecteur.GetInt16(4);
                    imp.DescriptionCategorieFr = lecteur.GetString(5);
                    imp.DescriptionCategorieAn = lecteur.GetString(6);
                    imp.Escompte01 = lecteur.GetDecimal(7);
                    imp.Escompte02 = lecteur.GetDecimal(8);
                    imp.Escompte03 = lecteur.GetDecimal(9);
                    lst.Add(imp);
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return lst;
            }
        }

        public partial class FacturationEDI
        {
            public FacturationEDI()
            {
            }

            /// <summary>
            /// Loads invoices not yet sent by EDI (envoyer_edi = 0), oldest first, for clients
            /// whose banner has an enabled parametre_banniere row. An idBanniere of 0 or less adds
            /// no banner filter, so invoices from every enabled banner are returned.
            /// </summary>
            public List<Entites.FacturationEDI> GetLstFacturesAEnvoyer(MySqlCommand commande, int idBanniere)
            {
                if (idBanniere > 0)
                    commande.Parameters.Add("@idBan", MySqlDbType.Int32).Value = idBanniere;
                // The display name is nom alone when type_client is 1. For other types it is
                // prenom, a space, then nom, with a null prenom treated as empty, so a null prenom
                // and nom ABC give " ABC". A missing purchase order or ship-to line becomes a
                // single space, while the merchant number and authorisation become empty strings.
                commande.CommandText = "select f.idtransactions_facture, f.idtransaction, c.idbanniere, f.numero, f.date, c.numero, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), b.descriptionfr, ifnull(c.numero_marchand, ''), c.type_facturation, f.taxe1, f.taxe2, tx.idprovince, ifnull(t.commande_client,' '), c.adresse, c.ville, c.code_postal, ifnull(t.expedie_a1, ' '), ifnull(t.expedie_a2, ' '), ifnull(t.numero_autorisation_telnotor, '') from transactions_facture as f join transactions as t on t.idtransactions = f.idtransaction join client_s as c on c.idclient = t.idclient ";
                // The banner filter is appended to the ON clause of the client join, which filters
                // the same way as a where clause on an inner join. It sits under the same
                // idBanniere > 0 test as the parameter, so the SQL never refers to @idBan unless
                // the parameter was added.
                if (idBanniere > 0)
                    commande.CommandText += "and c.idbanniere = @idBan ";
                commande.CommandText += "join parametre_banniere as param on param.idbanniere = c.idbanniere and param.activer = 1 join typeentite as b on b.id = c.idbanniere join taxe_s_groupe as tx on tx.idtaxe_groupe = t.idtaxe_groupe where f.envoyer_edi = 0 order by f.date;";
                
                // Columns 0 to 19 are mapped in select order. Every nullable text column is
                // wrapped in ifnull, so the string reads below do not meet nulls from those
                // columns.
                var lecteur = commande.ExecuteReader();

                var lstFacture = new List<Entites.FacturationEDI>();
                while (lecteur.Read())
                {
                    var fac = new Entites.FacturationEDI();
                    fac.IdFacture = lecteur.GetInt32(0);
                    fac.IdTransaction = lecteur.GetInt32(1);
                    fac.IdBanniere = lecteur.GetInt32(2);
                    fac.Facture = lecteur.GetString(3);
                    fac.Date = lecteur.GetDateTime(4);
                    fac.NumeroClient = lecteur.GetString(5);
                    fac.Client = lecteur.GetString(6);
                    fac.Banniere = lecteur.GetString(7);
                    fac.NumeroMarchandEDI = lecteur.GetString(8);
                    fac.TypeFacturation = (Comptabilite.Client.TypeDeFacturation)lecteur.GetInt16(9);
                    fac.Taxe1 = lecteur.GetDecimal(10);
                    fac.Taxe2 = lecteur.GetDecimal(11);
                    fac.IdProvince = lecteur.GetInt32(12);
                    fac.CommandeClient = lecteur.GetString(13);
                    fac.AdresseClient = lecteur.GetString(14);
                    fac.VilleClient = lecteur.GetString(15);
                    fac.CodePostalClient = lecteur.GetString(16);
                    fac.ExpedieA1 = lecteur.GetString(17);
                    fac.ExpedieA2 = lecteur.GetString(18);
                    fac.Autorisation = lecteur.GetString(19);
                    lstFacture.Add(fac);
                }
                lecteur.Dispose();
                return lstFacture;
            }

        }
    }
}
