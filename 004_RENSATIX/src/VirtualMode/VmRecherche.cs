/*
 * Loads product search rows from MySQL into VmRecherche objects, one per product row the query
 * returns. The four active-product methods share one column layout, narrowed by branch (@succ), by
 * shelf name (@loc) or by both. Their stock subqueries become on-hand, reserved, on-order and
 * available quantities. The inactive method reads a shorter layout with no stock or promotion
 * columns. Every method uses the same static ConnexionMySQL: it sets the command text and any
 * parameters, reads all rows, then closes the reader and the connection in a finally block before
 * returning the list.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;
using System.Linq;
using System.Text;
using RENSATIX;

namespace RENSATIX.VirtualMode
{
    /// <summary>
    /// Fields are public. The constructor fills most of them; EnMain, Reserve, EnCommande,
    /// Disponible and EnLigne are set by the loading methods after construction and otherwise keep
    /// 0 or false.
    /// </summary>
    public class VmRecherche
    {
        //Attribut
        public int IdProduit;
        public string Code;
        public string DescriptionFr;
        public string DescriptionAn;
        public string DescriptionCategorieFr;
        public string DescriptionCategorieAn;
        public string UM;
        public string Style;
        public string Couleur;
        public string Cup;
        public string MarquePriveFr;
        public string MarquePriveAn;
        public double EnMain;
        public double Reserve;
        public double EnCommande;
        /// <summary>
        /// Computed as EnMain + EnCommande - Reserve, so 10 on hand, 5 on order and 3 reserved give
        /// 12; it goes negative when Reserve exceeds the other two.
        /// </summary>
        public double Disponible;
        public double Longueur;
        public double Largeur;
        public bool Actif;
        public bool EnLigne;
        /// <summary>
        /// Filled from column au_promotion, while DebutPromo comes from du_promotion; inactive rows
        /// get DateTime.MinValue in both.
        /// </summary>
        public System.DateTime FinPromo;
        public System.DateTime DebutPromo;

        //CTOR
        public VmRecherche(int idProd, string code, string descripFr, string descripAn, string descripCatFr, string descripCatAn, string um, string style, string couleur, float longueur, float largeur, bool actif, string cup, string marqueFr, string marqueAn,System.DateTime dateFinPromo, System.DateTime dateDebutPromo)
        {
            this.IdProduit = idProd;
            this.Code = code;
            this.DescriptionFr = descripFr;
            this.DescriptionAn = descripAn;
            this.DescriptionCategorieFr = descripCatFr;
            this.DescriptionCategorieAn = descripCatAn;
            this.UM = um;
            this.Style = style;
            this.Couleur = couleur;
            // longueur and largeur arrive as float and are widened into the double fields.
            this.Longueur = longueur;
            this.Largeur = largeur;
            this.Actif = actif;
            this.Cup = cup;
            this.MarquePriveFr = marqueFr;
            this.MarquePriveAn = marqueAn;
            this.FinPromo = dateFinPromo;
            this.DebutPromo = dateDebutPromo;
        }

        /// <summary>
        /// Shared by every method here: each call overwrites CommandText on the same command, adds
        /// its parameters to the same collection and closes the connection in its finally block.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        //Méthodes
        public static List<VmRecherche> GetLstRechercheActif()
        {
            // Columns read below: 0–8 identity, descriptions, unit code, style and colour; 9 stock
            // summed over all locations; 10 sum of transactions_priorite quantities; 11 ordered
            // minus received on purchase lines without final reception, skipping est_backorder 3;
            // 12–13 dimensions; 14–16 CUP and private brand names; 17 is 1 when the category's
            // aucune_incidence equals 3; 18 en_ligne summed over the product's stock, or 0 when
            // none; 19–20 au_promotion and du_promotion. Only actif = 1 products with a matching
            // category and unit row are returned.
            connexion.Commande.CommandText = "select p.id, p.numero, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, um.codefr, p.style, p.couleur, (select sum(ls.quantite) from stock as stck join localisationstock as ls on ls.idstock = stck.id where stck.idproduit = p.id), (select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idproduit = p.id), (select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idproduit = p.id and receptionfinale = 0 and dtl.est_backorder <> 3), p.longueur, p.largeur, P.CUP, P.MARQUEPRIVEEFR, P.MARQUEPRIVEEAN, if (c.aucune_incidence = 3, 1, 0), ifnull((select sum(stck.en_ligne) from stock as stck where stck.idproduit = p.id), 0),p.au_promotion,p.du_promotion from produit as p join categories as c on c.idcategories = p.categorieproduit join unite_vente as um on um.id = p.unitemesureproduit where p.actif = 1;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<VmRecherche> items = new List<VmRecherche>();
            try
            {
            while (reader.Read())
            {
                // Dimensions come from columns 12 and 13, and Actif is passed as true because the
                // query returns only actif = 1; dates 19 and 20 map to FinPromo and then
                // DebutPromo.
                VmRecherche item = new VmRecherche(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetFloat(12), reader.GetFloat(13), true, reader.GetString(14), reader.GetString(15), reader.GetString(16), reader.GetDateTime(19), reader.GetDateTime(20));
                // When column 17 is 1, the block below is skipped, so on hand, reserved, on order
                // and available all stay 0 for that product.
                bool estAndesite = System.Convert.ToBoolean(reader.GetInt16(17));
                if (!estAndesite)
                {
                    // Each SUM is NULL when the product has no matching rows; the IsDBNull checks
                    // leave the field at 0 instead of reading a null.
                    if (!reader.IsDBNull(9)) item.EnMain = reader.GetDouble(9);
                    if (!reader.IsDBNull(10)) item.Reserve = reader.GetDouble(10);
                    if (!reader.IsDBNull(11)) item.EnCommande = reader.GetDouble(11);
                    // Done after all three reads, so a missing sum counts as 0: a null on-hand
                    // value, 4 on order and 1 reserved give 3.
                    item.Disponible = (item.EnMain + item.EnCommande) - item.Reserve;
                }
                // Any nonzero en_ligne sum gives true; the ifnull in the query makes a product
                // with no stock rows come out as false.
                item.EnLigne = Convert.ToBoolean(reader.GetInt16(18));
                items.Add(item);
            }
            }
            finally
            {
                // Runs even when a read or conversion throws, so the reader and the shared
                // connection are closed before the exception leaves the method.
                reader.Close();
                connexion.Fermer();
            }
            return items;
        }

        /// <summary>
        /// Same columns and loop as GetLstRechercheActif, with three differences: stock is summed
        /// only over locations of branch idSucc, reserved quantities only where
        /// transactions_priorite.idsuccursale matches, and on-order quantities only for that
        /// branch's purchase lines. Column 18 still counts stock in every branch.
        /// </summary>
        public static List<VmRecherche> GetLstRechercheActifParSucc(int idSucc)
        {
            connexion.Commande.Parameters.Add("@succ", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
            connexion.Commande.CommandText =
                "select p.id, p.numero, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, um.codefr, p.style, p.couleur, (select sum(ls.quantite) from stock as stck join localisationstock as ls on ls.idstock = stck.id join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where stck.idproduit = p.id), (select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idproduit = p.id), (select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idproduit = p.id and receptionfinale = 0 and dtl.idsuccursale = @succ and dtl.est_backorder <> 3), p.longueur, p.largeur, P.CUP, P.MARQUEPRIVEEFR, P.MARQUEPRIVEEAN, if (c.aucune_incidence = 3, 1, 0), ifnull((select sum(stck.en_ligne) from stock as stck where stck.idproduit = p.id), 0),p.au_promotion,p.du_promotion from produit as p join categories as c on c.idcategories = p.categorieproduit join unite_vente as um on um.id = p.unitemesureproduit where p.actif = 1;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<VmRecherche> items = new List<VmRecherche>();
            try
            {
            while (reader.Read())
            {
                VmRecherche item = new VmRecherche(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetFloat(12), reader.GetFloat(13), true, reader.GetString(14), reader.GetString(15), reader.GetString(16), reader.GetDateTime(19), reader.GetDateTime(20));
                bool estAndesite = System.Convert.ToBoolean(reader.GetInt16(17));
                if (!estAndesite)
                {
                    if (!reader.IsDBNull(9)) item.EnMain = reader.GetDouble(9);
                    if (!reader.IsDBNull(10)) item.Reserve = reader.GetDouble(10);
                    if (!reader.IsDBNull(11)) item.EnCommande = reader.GetDouble(11);
                    item.Disponible = (item.EnMain + item.EnCommande) - item.Reserve;
                }
                item.EnLigne = Convert.ToBoolean(reader.GetInt16(18));
                items.Add(item);
            }
            }
            finally
            {
                reader.Close();
                connexion.Fermer();
            }
            return items;
        }

        /// <summary>
        /// Reads products with actif = 0 using a shorter layout: dimensions at 9–10, CUP and brands
        /// at 11–13, and no stock, flag or promotion columns.
        /// </summary>
        public static List<VmRecherche> GetLstRechercheInactif()
        {
            connexion.Commande.CommandText = "select p.id, p.numero, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, um.codefr, p.style, p.couleur, p.longueur, p.largeur, P.CUP, P.MARQUEPRIVEEFR, P.MARQUEPRIVEEAN from produit as p join categories as c on c.idcategories = p.categorieproduit join unite_vente as um on um.id = p.unitemesureproduit where p.actif = 0;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<VmRecherche> items = new List<VmRecherche>();
            try
            {
            while (reader.Read())
            {
                // Actif is passed as false and both promotion dates as DateTime.MinValue; the
                // quantity fields and EnLigne keep their defaults of 0 and false.
                items.Add(new VmRecherche(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetFloat(9), reader.GetFloat(10), false, reader.GetString(11), reader.GetString(12), reader.GetString(13), DateTime.MinValue, DateTime.MinValue));
            }
            }
            finally
            {
                reader.Close();
                connexion.Fermer();
            }
            return items;
        }

        public static List<VmRecherche> GetLstRechercheActifParLoc(string loc)
        {
            connexion.Commande.Parameters.Add("@loc", MySqlConnector.MySqlDbType.String).Value = loc;
            connexion.Commande.CommandText = "select p.id, p.numero, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, um.codefr, p.style, p.couleur, (select sum(ls.quantite) from stock as stck join localisationstock as ls on ls.idstock = stck.id where stck.idproduit = p.id), (select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail where dtl.idproduit = p.id), (select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idproduit = p.id and receptionfinale = 0), p.longueur, p.largeur, P.CUP, P.MARQUEPRIVEEFR, P.MARQUEPRIVEEAN, if (c.aucune_incidence = 3, 1, 0), ifnull((select sum(stck.en_ligne) from stock as stck where stck.idproduit = p.id), 0),p.au_promotion,p.du_promotion from produit as p join categories as c on c.idcategories = p.categorieproduit join unite_vente as um on um.id = p.unitemesureproduit where p.actif = 1 and (select sum(ls.quantite) from stock as stck join localisationstock as ls on ls.idstock = stck.id join localisation as l on l.id = ls.idlocalisation and l.nometagere = @loc where stck.idproduit = p.id) <> 0;"; 
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<VmRecherche> items = new List<VmRecherche>();
            try
            {
            while (reader.Read())
            {
                VmRecherche item = new VmRecherche(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetFloat(12), reader.GetFloat(13), true, reader.GetString(14), reader.GetString(15), reader.GetString(16), reader.GetDateTime(19), reader.GetDateTime(20));
                bool estAndesite = System.Convert.ToBoolean(reader.GetInt16(17));
                if (!estAndesite)
                {
                    if (!reader.IsDBNull(9)) item.EnMain = reader.GetDouble(9);
                    if (!reader.IsDBNull(10)) item.Reserve = reader.GetDouble(10);
                    if (!reader.IsDBNull(11)) item.EnCommande = reader.GetDouble(11);
                    item.Disponible = (item.EnMain + item.EnCommande) - item.Reserve;
                }
                item.EnLigne = Convert.ToBoolean(reader.GetInt16(18));
                items.Add(item);
            }
            }
            finally
            {
                reader.Close();
                connexion.Fermer();
            }
            return items;
        }

        /// <summary>
        /// Combines both narrowings: columns 9–11 are limited to branch idSucc, and a product is
        /// kept only when its stock on shelf loc within that branch sums to a nonzero value. Column
        /// 11 has no est_backorder condition, and column 18 counts every branch.
        /// </summary>
        public static List<VmRecherche> GetLstRechercheActifParSuccParLoc(int idSucc, string loc)
        {
            connexion.Commande.Parameters.Add("@succ", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
            connexion.Commande.Parameters.Add("@loc", MySqlConnector.MySqlDbType.String).Value = loc;
            connexion.Commande.CommandText = "select p.id, p.numero, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, um.codefr, p.style, p.couleur, (select sum(ls.quantite) from stock as stck join localisationstock as ls on ls.idstock = stck.id join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where stck.idproduit = p.id), (select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idproduit = p.id), (select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.idproduit = p.id and receptionfinale = 0 and dtl.idsuccursale = @succ), p.longueur, p.largeur, P.CUP, P.MARQUEPRIVEEFR, P.MARQUEPRIVEEAN, if (c.aucune_incidence = 3, 1, 0), ifnull((select sum(stck.en_ligne) from stock as stck where stck.idproduit = p.id), 0),p.au_promotion,p.du_promotion from produit as p join categories as c on c.idcategories = p.categorieproduit join unite_vente as um on um.id = p.unitemesureproduit where p.actif = 1 and (select sum(ls.quantite) from stock as stck join localisationstock as ls on ls.idstock = stck.id join localisation as l on l.id = ls.idlocalisation and l.nometagere = @loc and l.idsuccursale = @succ where stck.idproduit = p.id) <> 0;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<VmRecherche> items = new List<VmRecherche>();
            try
            {
            while (reader.Read())
            {
                VmRecherche item = new VmRecherche(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8), reader.GetFloat(12), reader.GetFloat(13), true, reader.GetString(14), reader.GetString(15), reader.GetString(16), reader.GetDateTime(19), reader.GetDateTime(20));
                bool estAndesite = System.Convert.ToBoolean(reader.GetInt16(17));
                if (!estAndesite)
                {
                    if (!reader.IsDBNull(9)) item.EnMain = reader.GetDouble(9);
                    if (!reader.IsDBNull(10)) item.Reserve = reader.GetDouble(10);
                    if (!reader.IsDBNull(11)) item.EnCommande = reader.GetDouble(11);
                    item.Disponible = (item.EnMain + item.EnCommande) - item.Reserve;
                }
                item.EnLigne = Convert.ToBoolean(reader.GetInt16(18));
                items.Add(item);
            }
            }
            finally
            {
                reader.Close();
                connexion.Fermer();
            }
            return items;
        }
    }
}
