/*
 * Reads product–supplier links, supplier agreements, sorted lists of distinct product attribute
 * values and stock rows from a MySQL database, and sets the online flag of a product's stock rows.
 * Every method works on a MySqlCommand that the caller supplies, with the connection already open.
 * Each method overwrites CommandText, runs the query and disposes the reader before returning, so
 * the same command can be used again right away. Methods that add parameters clear the whole
 * collection at the end, except GetFabricantDistinct, which removes only its own. Single-row
 * lookups map columns by position from select *, and return null when no row matches.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {

        public partial class Produit
        {
            /// <summary>
            /// Finds the link row between one product and one supplier in produit_fournisseur.
            /// Because the query uses select pf.*, the entity is built by position: integers from
            /// columns 0 and 1, and a string from column 2. Reordering the table's columns breaks
            /// this mapping. Returns null when no row matches. If several rows match, only the
            /// first one read is used.
            /// </summary>
            public RENSATIX.Entites.Produit.ProduitFournisseur GetProduitFournisseur(MySqlCommand commande, int idproduit, int idfournisseur)
            {
                // These parameters go onto the caller's command, and the same names are reused by
                // other methods. That is why the collection is cleared before returning; otherwise
                // the next Add of @idProd or @idFourn would collide.
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduit;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idfournisseur;

                commande.CommandText = "select pf.* from produit_fournisseur as pf where pf.idproduit = @idProd and pf.idfournisseur = @idFourn;";
                MySqlDataReader dataReader = commande.ExecuteReader();

                Entites.Produit.ProduitFournisseur assignee = null;

                if (dataReader.Read())
                {
                    assignee = new Entites.Produit.ProduitFournisseur(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetString(2));
                }
                // The reader is disposed before the parameters are cleared and the method returns.
                // The connection allows only one open reader at a time, so the next query on this
                // command would fail if this reader stayed open.
                dataReader.Dispose();
                commande.Parameters.Clear();

                return assignee;
            }

            /// <summary>
            /// Same lookup as GetProduitFournisseur, but the product is found by its numero through
            /// a join with produit rather than by id. Only pf columns are selected, so the same
            /// positional mapping applies. Returns null when either the product code or the link
            /// does not exist.
            /// </summary>
            public RENSATIX.Entites.Produit.ProduitFournisseur GetProduitFournisseurParCodeProduit(MySqlCommand commande, string codeproduit, int idfournisseur)
            {
                commande.Parameters.Add("@codeproduit", MySqlDbType.String).Value = codeproduit;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idfournisseur;

                // The join matches numero exactly. If the code matched several products, several
                // rows would come back and only the first would be read.
                commande.CommandText = "select pf.* from produit_fournisseur as pf join produit as p on p.id = pf.idproduit where p.numero = @codeproduit and pf.idfournisseur = @idFourn;";
                MySqlDataReader dataReader = commande.ExecuteReader();

                Entites.Produit.ProduitFournisseur assignee = null;

                if (dataReader.Read())
                {
                    assignee = new Entites.Produit.ProduitFournisseur(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetString(2));
                }
                dataReader.Dispose();
                commande.Parameters.Clear();

                return assignee;
            }

            /// <summary>
            /// Returns the distinct non-null emplacement_plancher values, sorted by the server. The
            /// method adds no parameters, so it leaves the command's parameter collection as it
            /// was. An empty table gives an empty array, never null.
            /// </summary>
            public string[] GetEmplacementPlancherDistinct(MySqlCommand commande)
            {
                commande.CommandText = "select distinct(emplacement_plancher) from produit where emplacement_plancher is not null order by emplacement_plancher;";

                MySqlDataReader dataReader = commande.ExecuteReader();

                List<string> emplacement_plancher = new List<string>();

                while (dataReader.Read()) emplacement_plancher.Add(dataReader.GetString(0));

                dataReader.Dispose();
                return emplacement_plancher.ToArray();
            }

            /// <summary>
            /// Distinct non-null type_vente values in sorted order, built the same way as the
            /// emplacement list.
            /// </summary>
            public string[] GetTypeVenteDistinct(MySqlCommand commande)
            {
                commande.CommandText = "select distinct(type_vente) from produit where type_vente is not null order by type_vente;";

                MySqlDataReader dataReader = commande.ExecuteReader();

                List<string> type_vente = new List<string>();

                while (dataReader.Read()) type_vente.Add(dataReader.GetString(0));

                dataReader.Dispose();
                return type_vente.ToArray();
            }

            public string[] GetFabricantDistinct(MySqlCommand commande, string filtre = "")
            {
                // The trailing space matters: each appended clause starts with "and" directly
                // after it, and the final "order by" is appended the same way.
                commande.CommandText = "select distinct(fabricant) from produit where fabricant is not null ";

                List<MySqlParameter> parametresFiltre = new List<MySqlParameter>();

                if (!string.IsNullOrWhiteSpace(filtre))
                {
                    var test = filtre.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var item in test)
                    {
                        // Each name takes the current count as its suffix, so successive words get
                        // @fabricantFiltre0, @fabricantFiltre1 and so on. The words are passed as
                        // parameter values, not written into the SQL text. A % or _ typed inside a
                        // word still acts as a LIKE wildcard.
                        string nomParametre = "@fabricantFiltre" + parametresFiltre.Count;
                        commande.CommandText += "and fabricant like " + nomParametre + " ";
                        parametresFiltre.Add(commande.Parameters.AddWithValue(nomParametre, "%" + item + "%"));
                    }
                }

                commande.CommandText += "order by fabricant;";

                MySqlDataReader dataReader = commande.ExecuteReader();

                List<string> fabricant = new List<string>();

                while (dataReader.Read()) fabricant.Add(dataReader.GetString(0));

                dataReader.Dispose();
                // Only the parameters this method added are removed. Any parameters the caller had
                // already placed on the command remain after the call.
                foreach (var parametre in parametresFiltre) commande.Parameters.Remove(parametre);
                return fabricant.ToArray();
            }

            /// <summary>
            /// Distinct non-null importateur values in sorted order, same pattern as the other
            /// lookup lists.
            /// </summary>
            public string[] GetImportateurDistinct(MySqlCommand commande)
            {
                commande.CommandText = "select distinct(importateur) from produit where importateur is not null order by importateur;";

                MySqlDataReader dataReader = commande.ExecuteReader();

                List<string> importateur = new List<string>();

                while (dataReader.Read()) importateur.Add(dataReader.GetString(0));

                dataReader.Dispose();
                return importateur.ToArray();
            }

            /// <summary>
            /// Builds width-by-length format labels from products whose largeur and longueur are
            /// both nonzero. For example, largeur 4 and longueur 8 produce "4 X 8". Distinct
            /// applies to the label together with both numbers. Sorting on the numeric columns puts
            /// "4 X 8" before "10 X 2", which a text sort would reverse. Only the label column is
            /// returned, as a List rather than an array.
            /// </summary>
            public List<string> GetFormats(MySqlCommand commande)
            {
                commande.CommandText = "select distinct(Format), Largeur, Longueur from (select concat(p.largeur, ' X ', p.longueur) Format, p.largeur Largeur, p.longueur Longueur from produit as p where p.largeur <> 0 and p.longueur <> 0) x order by Largeur, Longueur;";

                MySqlDataReader dataReader = commande.ExecuteReader();

                List<string> list = new List<string>();

                while (dataReader.Read()) list.Add(dataReader.GetString(0));

                dataReader.Dispose();
                return list;
            }

            /// <summary>
            /// Distinct non-null essence values in sorted order; an empty array when none exist.
            /// </summary>
            public string[] GetEssenceDistinct(MySqlCommand commande)
            {
                commande.CommandText = "select distinct(essence) from produit where essence is not null order by essence;";

                MySqlDataReader dataReader = commande.ExecuteReader();

                List<string> essence = new List<string>();

                while (dataReader.Read()) essence.Add(dataReader.GetString(0));

                dataReader.Dispose();
                return essence.ToArray();
            }

            /// <summary>
            /// Distinct non-null grade values, sorted by the server.
            /// </summary>
            public string[] GetGradeDistinct(MySqlCommand commande)
            {
                commande.CommandText = "select distinct(grade) from produit where grade is not null order by grade;";

                MySqlDataReader dataReader = commande.ExecuteReader();

                List<string> grade = new List<string>();

                while (dataReader.Read()) grade.Add(dataReader.GetString(0));

                dataReader.Dispose();
                return grade.ToArray();
            }

            /// <summary>
            /// Distinct non-null modele values, sorted by the server.
            /// </summary>
            public string[] GetModeleDistinct(MySqlCommand commande)
            {
                commande.CommandText = "select distinct(modele) from produit where modele is not null order by modele;";

                MySqlDataReader dataReader = commande.ExecuteReader();

                List<string> modele = new List<string>();

                while (dataReader.Read()) modele.Add(dataReader.GetString(0));

                dataReader.Dispose();
                return modele.ToArray();
            }

            /// <summary>
            /// Distinct non-null surface values, sorted by the server.
            /// </summary>
            public string[] GetSurfaceDistinct(MySqlCommand commande)
            {
                commande.CommandText = "select distinct(surface) from produit where surface is not null order by surface;";

                MySqlDataReader dataReader = commande.ExecuteReader();

                List<string> surface = new List<string>();

                while (dataReader.Read()) surface.Add(dataReader.GetString(0));

                dataReader.Dispose();
                return surface.ToArray();
            }

            /// <summary>
            /// Distinct non-null attache values, sorted by the server.
            /// </summary>
            public string[] GetAttacheDistinct(MySqlCommand commande)
            {
                commande.CommandText = "select distinct(attache) from produit where attache is not null order by attache;";

                MySqlDataReader dataReader = commande.ExecuteReader();

                List<string> attache = new List<string>();

                while (dataReader.Read()) attache.Add(dataReader.GetString(0));

                dataReader.Dispose();
                return attache.ToArray();
            }

            /// <summary>
            /// Distinct non-null etat values, sorted by the server.
            /// </summary>
            public string[] GetEtatDistinct(MySqlCommand commande)
            {
                commande.CommandText = "select distinct(etat) from produit where etat is not null order by etat;";

                MySqlDataReader dataReader = commande.ExecuteReader();

                List<string> etat = new List<string>();

                while (dataReader.Read()) etat.Add(dataReader.GetString(0));

                dataReader.Dispose();
                return etat.ToArray();
            }

            /// <summary>
            /// Lists the suppliers found on orders that contain the product. The query goes from
            /// detail_commande to commande, then matches commande.fournisseur against
            /// fournisseur_s.numero, so it joins on the supplier number, not its id. DISTINCT
            /// applies to the whole selected row, not only to f.nom: a supplier on many orders
            /// appears once, and two suppliers sharing a name but differing in number both appear.
            /// Returns an empty list if the product is on no order.
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur> GetDistinctFournisseursAPartirDesCommandes(MySqlCommand commande, int idProduit)
            {
                // Ajouter paramètre
                commande.Parameters.Add("@id", DbType.Int32).Value = idProduit;

                // Ajouter commande SQL
                commande.CommandText = "select distinct(f.nom), f.idfournisseur, f.numero, f.nom from detail_commande as dtl " +
                                       "join commande as c on c.id = dtl.idcommande join fournisseur_s as f on f.numero = c.fournisseur where dtl.idproduit = @id;";

                //  Exécute la commande SQL
                MySqlDataReader dataReader = commande.ExecuteReader();

                // Crée une liste générique pour contenir la liste de fournisseurs
                List<RENSATIX.Comptabilite.Fournisseur> fournisseurs = new List<RENSATIX.Comptabilite.Fournisseur>();

                //  Boucle tant qu'il y a une ligne dans le résultat
                while (dataReader.Read())
                {
                    //    Crée un fournisseur et l'ajoute à la liste de fournisseurs
                    var f = new RENSATIX.Comptabilite.Fournisseur(dataReader.GetInt32(1), dataReader.GetString(2));
                    // Column 3 is f.nom again; column 0 holds the same value and is never read.
                    // The constructor takes only the id and number, so the name is set afterwards.
                    f.Nom = dataReader.GetString(3);

                    fournisseurs.Add(f);
                    //  Fin du Tant que
                }
                dataReader.Dispose();
                commande.Parameters.Clear();

                // Retourne la liste de fournisseurs
                return fournisseurs;
            }

            /// <summary>
            /// Reads the agreement between one product and one supplier. Columns 0 and 1 are
            /// required integers passed to the constructor. Columns 2 to 7 are each checked for
            /// NULL; when a column is NULL, its property keeps whatever value the entity starts
            /// with. Returns null when no agreement row exists.
            /// </summary>
            public RENSATIX.Entites.Produit.EntenteFournisseur GetEntenteFournisseur(MySqlCommand commande, int idProduit, int idFourn)
            {
                // Ajouter paramètre
                commande.Parameters.Add("@idProduit", DbType.Int32).Value = idProduit;
                commande.Parameters.Add("@idFourn", DbType.Int32).Value = idFourn;

                // Ajouter commande SQL
                commande.CommandText = "select * from produit_entente_fournisseur where idproduit = @idProduit and idfournisseur = @idFourn;";

                //  Exécute la commande SQL
                MySqlDataReader dataReader = commande.ExecuteReader();

                // Crée un résultat pour contenir l'entente
                RENSATIX.Entites.Produit.EntenteFournisseur entente = null;

                //  Si il y a une ligne dans le résultat
                if (dataReader.Read())
                {
                    entente = new Entites.Produit.EntenteFournisseur(dataReader.GetInt32(0), dataReader.GetInt32(1));

                    if (!dataReader.IsDBNull(2)) entente.DateEffective = dataReader.GetDateTime(2);
                    if (!dataReader.IsDBNull(3)) entente.DateFin = dataReader.GetDateTime(3);
                    if (!dataReader.IsDBNull(4)) entente.EscompteSurPDSF = dataReader.GetDecimal(4);
                    if (!dataReader.IsDBNull(5)) entente.EscompteAdditionnel = dataReader.GetDecimal(5);
                    if (!dataReader.IsDBNull(6)) entente.PrixFournisseurNet = dataReader.GetDecimal(6);
                    if (!dataReader.IsDBNull(7)) entente.DerniereModification = dataReader.GetDateTime(7);
                }

                dataReader.Dispose();
                commande.Parameters.Clear();

                return entente;
            }
        }

        public partial class Stock
        {
            public Stock()
            {
            }

            /// <summary>
            /// Sets en_ligne on every stock row of the product, not on just one. The bool is sent
            /// as 0 or 1 in a small integer. A product with no stock rows updates zero rows and
            /// raises no error.
            /// </summary>
            public void UpdateEnLigneParIdProduit(MySqlCommand commande, int idProduit, bool enLigne)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = Convert.ToInt16(enLigne);

                commande.CommandText = "update stock as stck set stck.en_ligne = @enLigne where stck.idproduit = @idProd;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Finds a stock row by numero and maps its 25 columns by table position. Columns 17 to
            /// 19 are small integers converted with Convert.ToBoolean, so any nonzero value becomes
            /// true. Column 23 is read directly as a boolean. Columns 20 to 22 become null, and
            /// column 24 becomes an empty string, when NULL. The other columns are read without a
            /// NULL check, so this mapping expects them to be filled. Returns null when no row
            /// matches.
            /// </summary>
            public Entites.Stock GetStockParNumero(MySqlCommand commande, int numero)
            {
                commande.Parameters.Add("@num", MySqlDbType.Int32).Value = numero;

                commande.CommandText = "select * from stock where numero = @num;";

                //  Exécute la commande SQL
                MySqlDataReader dataReader = commande.ExecuteReader();

                // Crée un résultat pour contenir le stock
                Entites.Stock stck = null;

                //  Si il y a une ligne dans le résultat
                if (dataReader.Read())
                {
                    decimal? coutMoyenPndr = null;
                    if (!dataReader.IsDBNull(20)) coutMoyenPndr = dataReader.GetDecimal(20);

                    decimal? coutReference = null;
                    if (!dataReader.IsDBNull(21)) coutReference = dataReader.GetDecimal(21);

                    DateTime? prochaineDateDisponibilite = null;
                    if (!dataReader.IsDBNull(22)) prochaineDateDisponibilite = dataReader.GetDateTime(22);

                    string uniteFormatCalcul = string.Empty;
                    if (!dataReader.IsDBNull(24)) uniteFormatCalcul = dataReader.GetString(24);

                    stck = new Entites.Stock(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(2),
                        dataReader.GetDateTime(3), dataReader.GetDateTime(4), dataReader.GetString(5), dataReader.GetString(6),
                        dataReader.GetDouble(7), dataReader.GetDecimal(8), dataReader.GetString(9), dataReader.GetString(10),
                        dataReader.GetDouble(11), dataReader.GetDouble(12), dataReader.GetInt32(13), dataReader.GetDouble(14),
                        dataReader.GetDecimal(15), dataReader.GetDecimal(16), Convert.ToBoolean(dataReader.GetInt16(17)),
                        Convert.ToBoolean(dataReader.GetInt16(18)), Convert.ToBoolean(dataReader.GetInt16(19)), coutMoyenPndr, coutReference,
                        prochaineDateDisponibilite, dataReader.GetBoolean(23), uniteFormatCalcul);
                }

                dataReader.Dispose();
                commande.Parameters.Clear();

                return stck;
            }

            /// <summary>
            /// Same mapping as GetStockParNumero, but the inner join keeps only stocks whose
            /// product has actif = 1. An inactive or missing product therefore gives null. With
            /// select * over the join, stock's columns come first, so indexes 0 to 24 still refer
            /// to stock and the produit columns after them are ignored.
            /// </summary>
            public Entites.Stock GetStockActifParNumero(MySqlCommand commande, int numero)
            {
                commande.Parameters.Add("@num", MySqlDbType.Int32).Value = numero;

                commande.CommandText = "select * from stock as stck join produit as p on p.id = stck.idproduit and p.actif = 1 where stck.numero = @num;";

                //  Exécute la commande SQL
                MySqlDataReader dataReader = commande.ExecuteReader();

                // Crée un résultat pour contenir le stock
                Entites.Stock stck = null;

                //  Si il y a une ligne dans le résultat
                if (dataReader.Read())
                {
                    decimal? coutMoyenPndr = null;
                    if (!dataReader.IsDBNull(20)) coutMoyenPndr = dataReader.GetDecimal(20);

                    decimal? coutReference = null;
                    if (!dataReader.IsDBNull(21)) coutReference = dataReader.GetDecimal(21);

                    DateTime? prochaineDateDisponibilite = null;
                    if (!dataReader.IsDBNull(22)) prochaineDateDisponibilite = dataReader.GetDateTime(22);

                    string uniteFormatCalcul = string.Empty;
                    if (!dataReader.IsDBNull(24)) uniteFormatCalcul = dataReader.GetString(24);

                    stck = new Entites.Stock(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(2),
                        dataReader.GetDateTime(3), dataReader.GetDateTime(4), dataReader.GetString(5), dataReader.GetString(6),
                        dataReader.GetDouble(7), dataReader.GetDecimal(8), dataReader.GetString(9), dataReader.GetString(10),
                        dataReader.GetDouble(11), dataReader.GetDouble(12), dataReader.GetInt32(13), dataReader.GetDouble(14),
                        dataReader.GetDecimal(15), dataReader.GetDecimal(16), Convert.ToBoolean(dataReader.GetInt16(17)),
                        Convert.ToBoolean(dataReader.GetInt16(18)), Convert.ToBoolean(dataReader.GetInt16(19)), coutMoyenPndr, coutReference,
                        prochaineDateDisponibilite, dataReader.GetBoolean(23), uniteFormatCalcul);
                }

                dataReader.Dispose();
                commande.Parameters.Clear();

                return stck;
            }

            /// <summary>
            /// Looks the stock up by its id, using the same positional mapping and NULL handling as
            /// GetStockParNumero.
            /// </summary>
            public Entites.Stock GetStockParId(MySqlCommand commande, int idStck)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

                commande.CommandText = "select * from stock where id = @idStck;";

                //  Exécute la commande SQL
                MySqlDataReader dataReader = commande.ExecuteReader();

                // Crée un résultat pour contenir le stock
                Entites.Stock stck = null;

                //  Si il y a une ligne dans le résultat
                if (dataReader.Read())
                {
                    decimal? coutMoyenPndr = null;
                    if (!dataReader.IsDBNull(20)) coutMoyenPndr = dataReader.GetDecimal(20);

                    decimal? coutReference = null;
                    if (!dataReader.IsDBNull(21)) coutReference = dataReader.GetDecimal(21);

                    DateTime? prochaineDateDisponibilite = null;
                    if (!dataReader.IsDBNull(22)) prochaineDateDisponibilite = dataReader.GetDateTime(22);

                    string uniteFormatCalcul = string.Empty;
                    if (!dataReader.IsDBNull(24)) uniteFormatCalcul = dataReader.GetString(24);

                    stck = new Entites.Stock(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(2),
                        dataReader.GetDateTime(3), dataReader.GetDateTime(4), dataReader.GetString(5), dataReader.GetString(6),
                        dataReader.GetDouble(7), dataReader.GetDecimal(8), dataReader.GetString(9), dataReader.GetString(10),
                        dataReader.GetDouble(11), dataReader.GetDouble(12), dataReader.GetInt32(13), dataReader.GetDouble(14),
                        dataReader.GetDecimal(15), dataReader.GetDecimal(16), Convert.ToBoolean(dataReader.GetInt16(17)),
                        Convert.ToBoolean(dataReader.GetInt16(18)), Convert.ToBoolean(dataReader.GetInt16(19)), coutMoyenPndr, coutReference,
                        prochaineDateDisponibilite, dataReader.GetBoolean(23), uniteFormatCalcul);
                }

                dataReader.Dispose();
                commande.Parameters.Clear();

                return stck;
            }

            /// <summary>
            /// Returns the product's newest stock row, where newest means the highest id. If that
            /// row is a promotion, its purchase cost is replaced by the cost of the newest
            /// non-promotion row. For example, rows id 10 (est_promotion 0, coutachat 5.00) and id
            /// 12 (est_promotion 1, coutachat 3.50) return row 12 with coutAchat 5.00. If no
            /// non-promotion row exists, the promotion's own cost is kept.
            /// </summary>
            public Entites.Stock GetDernierStockPourUnProduit(MySqlCommand commande, int ceProduit)
            {
                commande.Parameters.Add("@ceProduit", MySqlDbType.Int32).Value = ceProduit;

                commande.CommandText = "SELECT * FROM stock where idproduit = @ceProduit order by id desc limit 1";

                //  Exécute la commande SQL
                MySqlDataReader dataReader = commande.ExecuteReader();

                // Crée un résultat pour contenir le stock
                Entites.Stock stck = null;

                //  Si il y a une ligne dans le résultat
                if (dataReader.Read())
                {
                    decimal? coutMoyenPndr = null;
                    if (!dataReader.IsDBNull(20)) coutMoyenPndr = dataReader.GetDecimal(20);

                    decimal? coutReference = null;
                    if (!dataReader.IsDBNull(21)) coutReference = dataReader.GetDecimal(21);

                    DateTime? prochaineDateDisponibilite = null;
                    if (!dataReader.IsDBNull(22)) prochaineDateDisponibilite = dataReader.GetDateTime(22);

                    string uniteFormatCalcul = string.Empty;
                    if (!dataReader.IsDBNull(24)) uniteFormatCalcul = dataReader.GetString(24);

                    stck = new Entites.Stock(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(2),
                        dataReader.GetDateTime(3), dataReader.GetDateTime(4), dataReader.GetString(5), dataReader.GetString(6),
                        dataReader.GetDouble(7), dataReader.GetDecimal(8), dataReader.GetString(9), dataReader.GetString(10),
                        dataReader.GetDouble(11), dataReader.GetDouble(12), dataReader.GetInt32(13), dataReader.GetDouble(14),
                        dataReader.GetDecimal(15), dataReader.GetDecimal(16), Convert.ToBoolean(dataReader.GetInt16(17)),
                        Convert.ToBoolean(dataReader.GetInt16(18)), Convert.ToBoolean(dataReader.GetInt16(19)), coutMoyenPndr, coutReference,
                        prochaineDateDisponibilite, dataReader.GetBoolean(23), uniteFormatCalcul);
                }

                // The second query runs only when a row was found and that row is flagged as a
                // promotion. Otherwise the first reader stays the current one and is disposed
                // below.
                if (stck != null && stck.EstPromotion)
                {
                    // The first reader must be closed before the command runs another query,
                    // because the connection allows only one open reader at a time.
                    dataReader.Close();

                    // @ceProduit is still on the command because parameters are cleared only at
                    // the end, so this second query reuses it without adding it again.
                    commande.CommandText = "SELECT coutachat FROM stock where idproduit = @ceProduit and est_promotion = 0 order by id desc limit 1";

                    //  Exécute la commande SQL
                    dataReader = commande.ExecuteReader();

                    //  Si il y a une ligne dans le résultat
                    if (dataReader.Read())
                    {
                        stck.coutAchat = dataReader.GetDouble(0);
                    }
                }

                // Disposes whichever reader is current: the first one, or the second one when the
                // promotion branch ran.
                dataReader.Dispose();
                commande.Parameters.Clear();

                return stck;
            }

            /// <summary>
            /// Returns one stock row for the product, with the same mapping as GetStockParNumero.
            /// The query has no ORDER BY, so when a product has several stock rows, which one comes
            /// back is left to the server. GetDernierStockPourUnProduit picks the highest id
            /// instead.
            /// </summary>
            public Entites.Stock GetStockParIdProduit(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;

                commande.CommandText = "select * from stock where idproduit = @idProd limit 1;";

                //  Exécute la commande SQL
                MySqlDataReader dataReader = commande.ExecuteReader();

                // Crée un résultat pour contenir le stock
                Entites.Stock stck = null;

                //  Si il y a une ligne dans le résultat
                if (dataReader.Read())
                {
                    decimal? coutMoyenPndr = null;
                    if (!dataReader.IsDBNull(20)) coutMoyenPndr = dataReader.GetDecimal(20);

                    decimal? coutReference = null;
                    if (!dataReader.IsDBNull(21)) coutReference = dataReader.GetDecimal(21);

                    DateTime? prochaineDateDisponibilite = null;
                    if (!dataReader.IsDBNull(22)) prochaineDateDisponibilite = dataReader.GetDateTime(22);

                    string uniteFormatCalcul = string.Empty;
                    if (!dataReader.IsDBNull(24)) uniteFormatCalcul = dataReader.GetString(24);

                    stck = new Entites.Stock(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(2),
                        dataReader.GetDateTime(3), dataReader.GetDateTime(4), dataReader.GetString(5), dataReader.GetString(6),
                        dataReader.GetDouble(7), dataReader.GetDecimal(8), dataReader.GetString(9), dataReader.GetString(10),
                        dataReader.GetDouble(11), dataReader.GetDouble(12), dataReader.GetInt32(13), dataReader.GetDouble(14),
                        dataReader.GetDecimal(15), dataReader.GetDecimal(16), Convert.ToBoolean(dataReader.GetInt16(17)),
                        Convert.ToBoolean(dataReader.GetInt16(18)), Convert.ToBoolean(dataReader.GetInt16(19)), coutMoyenPndr, coutReference,
                        prochaineDateDisponibilite, dataReader.GetBoolean(23), uniteFormatCalcul);
                }

                dataReader.Dispose();
                commande.Parameters.Clear();

                return stck;
            }
        }

    }
}
