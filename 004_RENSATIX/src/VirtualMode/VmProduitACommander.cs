/*
 * Pending notifications of products to order are loaded from MySQL, and each row becomes one
 * VmProduitACommander. All three loaders share one static ConnexionMySQL: each sets the command
 * text (and a parameter where needed), reads the rows, builds one object per row from the 14
 * columns by position, and then closes the connection. GetLstProduitACommander also disposes the
 * reader and clears the parameters in a finally block. The three loaders differ in the tables, the
 * notification type and the quantity formula they use.
 */
using System;
using System.Collections.Generic;
using RENSATIX.Entites;

namespace RENSATIX.VirtualMode
{
    public class VmProduitACommander
    {
        public int idNotif;
        public int idLigneTransaction;
        public int IdUniteMesure;
        public string Produit;
        public string Description;
        public string InstructionSpecial;
		public string Reference;
        public string Fournisseur;
        public string Vendeur;
        public string CommentaireGlobal;
        public string NoFournisseur;
        /// <summary>
        /// Quantity still to order, taken from column 4 of the query; how it is computed depends on
        /// which loader built the object.
        /// </summary>
        public double ACommander;
        public DateTime DateNotif;
        public DateTime DateRequise;
        /// <summary>
        /// The constructor never sets this, so it starts as false on every loaded row.
        /// </summary>
        public bool Selectionne;


        /// <summary>
        /// The parameters come in the SELECT's column order, not in field order, and every loader
        /// calls this with reader columns 0 to 13 in that same sequence.
        /// </summary>
        public VmProduitACommander(int idNotif, string produit, string descrip, string reference, double qte, string instruction, DateTime notif, DateTime dateReq, string fourn, string vendeur, int idLigneTransac, string comment, string noFourn, int idUm)
        {
            this.idNotif = idNotif;
            this.Produit = produit;
            this.Description = descrip;
			this.Reference = reference;
			this.ACommander = qte;
			this.InstructionSpecial = instruction;
            this.DateNotif = notif;
            this.DateRequise = dateReq;
            this.Fournisseur = fourn;
            this.Vendeur = vendeur;
            this.idLigneTransaction = idLigneTransac;
            this.CommentaireGlobal = comment;
            this.NoFournisseur = noFourn;
            this.IdUniteMesure = idUm;
        }

        public static List<VmProduitACommander> GetLstProduitACommander(string fourn)
		{
            // The parameter is added only when a supplier is given, under the same test as the
            // filter clause below, so the parameter and the clause that uses it always appear
            // together.
            if(!string.IsNullOrWhiteSpace(fourn)) connexion.Commande.Parameters.Add("@fourn", MySqlConnector.MySqlDbType.String).Value = fourn;

            // If the category has reserve_disponible set, the quantity is what remains (ordered
            // 10, shipped 3, to follow 2 gives 5). Otherwise, including when the left join finds
            // no category and the condition is NULL, it is the full ordered quantity. The supplier
            // name falls back to the raw supplier number.
            connexion.Commande.CommandText = "SELECT n.id, coalesce(p.numero, ''), dtl.description, n.numeroreference, if(c.reserve_disponible, dtl.qtecommande - dtl.qteexpedie - dtl.qteasuivre, dtl.qtecommande), " +
                                                            "n.commentaire, n.date, n.date_requise, coalesce(f.nom, dtl.nofournisseur), coalesce(concat(u.prenom, ' ', u.nom),'???'), dtl.idlignetransaction, n.commentaire_global, " +
                                                            "ifnull(f.numero, ''), dtl.idunitemesure FROM notification as n join detail_transaction as dtl on dtl.idlignetransaction = n.idlignetransaction ";
            // This is added to the ON clause of the detail join, so it must be appended before the
            // transaction join that follows. It restricts the inner join to the given supplier
            // number.
            if(!string.IsNullOrWhiteSpace(fourn))connexion.Commande.CommandText += "and dtl.nofournisseur = @fourn ";
            // Only notifications with traite = 0 and type = 1 are returned.
            connexion.Commande.CommandText += " join transaction as t on t.id = dtl.idtransaction left join usager as u on u.id = t.idusagervendeur left join produit as p on p.id = " +
                                                "dtl.idproduit left join categorie as c on c.id = p.categorieproduit left join fournisseur as f on f.numero = dtl.nofournisseur WHERE n.traite = 0 AND n.type = 1;";

            MySqlConnector.MySqlDataReader lire = null;
            List<VmProduitACommander> lstProd = new List<VmProduitACommander>();
            try
            {
                lire = connexion.ExecuteReader();
                while (lire.Read())
                {
                    // The reader is read by position, so the SELECT's column order has to match
                    // this argument list exactly.
                    lstProd.Add(new VmProduitACommander(lire.GetInt32(0), lire.GetString(1), lire.GetString(2), lire.GetString(3), lire.GetDouble(4), lire.GetString(5), lire.GetDateTime(6), lire.GetDateTime(7), lire.GetString(8), lire.GetString(9), lire.GetInt32(10), lire.GetString(11), lire.GetString(12), lire.GetInt32(13)));
                }
            }
            finally
            {
                // The connection is shared by the whole class and is closed once reading ends,
                // whether or not an exception occurred.
                lire?.Dispose();
                connexion.Fermer();
                connexion.ViderParametres();
            }
            return lstProd;
        }

        public static List<VmProduitACommander> GetLstCommandeUrgente()
        {
            // This query reads the transactions_detail tables and type 20 notifications. The
            // quantity is sold minus shipped minus the summed priority quantities, with each NULL
            // counted as 0 (8 sold, 2 shipped, 1 prioritized gives 5). The supplier is joined by
            // id and is blank if none is found.
            connexion.Commande.CommandText = "SELECT n.id, ifnull(p.numero, ''), dtl.description, n.numeroreference, ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0) - ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0), " +
                                            "n.commentaire, n.date, n.date_requise, ifnull(f.nom, ''), ifnull(concat(u.prenom, ' ', u.nom),'???'), dtl.idtransactions_detail, n.commentaire_global, ifnull(f.numero, ''), dtl.idunite_mesure " +
                                            "FROM notification as n join transactions_detail as dtl on dtl.idtransactions_detail = n.idlignetransaction join transactions as t on t.idtransactions = dtl.idtransaction left join usager as u on u.id = t.idusagervendeur left join produit as p on p.id = " +
                                            "dtl.idproduit left join fournisseur as f on f.idfournisseur = dtl.idfournisseur WHERE n.traite = 0 AND n.type = 20;";


            // No parameter is added here; the query is fixed.
            MySqlConnector.MySqlDataReader lire = connexion.ExecuteReader();
            List<VmProduitACommander> lstProd = new List<VmProduitACommander>();
            while (lire.Read())
            {
                lstProd.Add(new VmProduitACommander(lire.GetInt32(0), lire.GetString(1), lire.GetString(2), lire.GetString(3), lire.GetDouble(4), lire.GetString(5), lire.GetDateTime(6), lire.GetDateTime(7), lire.GetString(8), lire.GetString(9), lire.GetInt32(10), lire.GetString(11), lire.GetString(12), lire.GetInt32(13)));
            }
            connexion.Fermer();
            return lstProd;
        }

        public static List<VmProduitACommander> GetLstProduitACommanderParRef(string reference)
        {
            // The reference parameter is always added, and n.numeroreference must equal it
            // exactly.
            connexion.Commande.Parameters.Add("@ref", MySqlConnector.MySqlDbType.String).Value = reference;

            connexion.Commande.CommandText = "SELECT n.id, coalesce(p.numero, ''), dtl.description, n.numeroreference, if(c.reserve_disponible, dtl.qtecommande - dtl.qteexpedie - dtl.qteasuivre, dtl.qtecommande), " +
                                            "n.commentaire, n.date, n.date_requise, coalesce(f.nom, dtl.nofournisseur), coalesce(concat(u.prenom, ' ', u.nom),'???'), dtl.idlignetransaction, n.commentaire_global, " +
                                            "ifnull(f.numero, ''), dtl.idunitemesure FROM notification as n join detail_transaction as dtl on dtl.idlignetransaction = n.idlignetransaction join transaction as t on t.id = dtl.idtransaction left join usager as u on u.id = t.idusagervendeur left join produit as p on p.id = " +
                                            "dtl.idproduit left join categorie as c on c.id = p.categorieproduit left join fournisseur as f on f.numero like dtl.nofournisseur WHERE n.traite = 0 AND n.type = 1 and n.numeroreference = @ref;";


            MySqlConnector.MySqlDataReader lire = connexion.ExecuteReader();
            List<VmProduitACommander> lstProd = new List<VmProduitACommander>();
            while (lire.Read())
            {
                lstProd.Add(new VmProduitACommander(lire.GetInt32(0), lire.GetString(1), lire.GetString(2), lire.GetString(3), lire.GetDouble(4), lire.GetString(5), lire.GetDateTime(6), lire.GetDateTime(7), lire.GetString(8), lire.GetString(9), lire.GetInt32(10), lire.GetString(11), lire.GetString(12), lire.GetInt32(13)));
            }
            connexion.Fermer();
            return lstProd;
        }

        /// <summary>
        /// This single connection and its command are shared by every static loader, so parameters
        /// and command text set by one call stay on the command until they are replaced or cleared.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
    }
}
