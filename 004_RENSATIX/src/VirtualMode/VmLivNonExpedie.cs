/*
 * Represents the delivered quantity of one transaction line within a delivery and loads these from
 * MySQL through one connection object shared by the class. GetLstLivraisons adds its parameter and
 * query text to the shared command, reads every row into a new item, then closes the connection
 * and clears the parameters. Delete builds and runs a delete on the same shared command, keyed on
 * a delivery id and the item's own line id.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.VirtualMode
{
    public class VmLivNonExpedie
    {
        public int IdLigneTransaction;
        public int Ligne;
        public string Produit;
        public string DescriptionFr;
        public string DescriptionAn;
        public float QteLivre;
        /// <summary>
        /// Set to the same value as QteLivre at construction, so it keeps the loaded quantity even
        /// if the public QteLivre field is later changed.
        /// </summary>
        public float QteLivreFixe;
        public bool Selectionner;

        public VmLivNonExpedie(int idLigneTransac, int ligne, string prod, string descripFr, string descripAn, float qteLiv)
        {
            IdLigneTransaction = idLigneTransac;
            Ligne = ligne;
            Produit = prod;
            DescriptionFr = descripFr;
            DescriptionAn = descripAn;
            QteLivre = qteLiv;
            QteLivreFixe = qteLiv;
        }

        /// <summary>
        /// Returns one item per transaction line with deliveries under idLiv, with quantities
        /// summed across that line's rows. The category join drops lines whose category has
        /// pasdincidence other than 0. An empty list is returned when nothing matches.
        /// </summary>
        public static List<VmLivNonExpedie> GetLstLivraisons(int idLiv)
        {
            connexion.Commande.Parameters.Add("@idLiv", MySqlConnector.MySqlDbType.Int32).Value = idLiv;

            // The third column takes the stock number when it is greater than 1 and the product
            // number otherwise. For example, a stock numero of 5 gives 5, while 1 or 0 gives the
            // product's numero.
            connexion.Commande.CommandText = @"select ll.iddetail_transac, dtl.sequence, if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.descriptionan, sum(ll.qte_livree) " +
                                             "from livraisons_localisation as ll " +
                                             "join detail_transaction as dtl on dtl.idlignetransaction = ll.iddetail_transac " +
                                             "join stock as stck on stck.id = dtl.idstock " +
                                             "join produit as p on p.id = stck.idproduit " +
                                             "join categorie as c on c.id = p.categorieproduit and c.pasdincidence = 0 " +
                                             "where ll.idlivraison = @idLiv " +
                                             "group by ll.iddetail_transac;";

            MySqlConnector.MySqlDataReader Reader = connexion.ExecuteReader();
            List<VmLivNonExpedie> lstLiv = new List<VmLivNonExpedie>();


            while (Reader.Read())
            {
                // Columns are read by position, so the select list order must match the
                // constructor's parameter order.
                lstLiv.Add(new VmLivNonExpedie(
                Reader.GetInt32(0),
                Reader.GetInt32(1),
                Reader.GetString(2),
                Reader.GetString(3),
                Reader.GetString(4),
                Reader.GetFloat(5)));
            }

            connexion.Fermer();
            // Clearing the parameters leaves the shared command empty for the next caller, which
            // adds its own named parameters.
            connexion.ViderParametres();

            return lstLiv;
        }

        public void Delete(int idLivraison)
        {
            // Both ids are needed, so only rows for this line within the given delivery are
            // removed.
            connexion.Commande.Parameters.Add("@idLiv", MySqlConnector.MySqlDbType.Int32).Value = idLivraison;
            connexion.Commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = IdLigneTransaction;

            connexion.Commande.CommandText = $"delete from livraison_nonexpedie where idlivraison = @idLiv and idlignetransaction = @idLigneTransac;";

            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// A single static connection used by both methods, so each call writes its parameters and
        /// text onto the same command object.
        /// </summary>
        static ConnexionMySQL connexion = new ConnexionMySQL();
    }   
}
