/*
 * Lookup and maintenance queries for SolvaRia data. They read the single parameter row, find
 * products that have more than one stock record, repoint references from one stock id to another,
 * and count approved-product combinations. Every method builds its own Connexion from the optional
 * database and address and runs one command. The duplicate-stock query yields product ids where
 * several stock rows exist. The update method takes two stock ids and moves all listed references
 * from the first to the second.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using System;
using System.Collections.Generic;
using System.Text;
using RENSATIX.Solvaria_Regroupement;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region SolvaRia
        public partial class SolvaRia
        {
            /// <summary>
            /// Always reads the row with id 1 and returns null if it does not exist. The pooling
            /// argument is passed to Connexion along with the database and address.
            /// </summary>
            public ParametreSolvaria GetParametre(string database = null, string address = null, bool pooling = true)
            {
                using Connexion maConnection = new Connexion(database, address, pooling);
                MySqlCommand uneCommande = maConnection.MySqlCommande;
                uneCommande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                uneCommande.CommandText = "select * from parametre_solvaria where idparametre_solvaria= @idParam";
                uneCommande.Connection.Open();
                MySqlDataReader dr = uneCommande.ExecuteReader();
                ParametreSolvaria unesolvaria = null;
                if (dr.Read())
                {
                    unesolvaria = new ParametreSolvaria(dr.GetInt32(0), dr.GetString(1),
                        dr.GetString(2), dr.GetString(3));
                    // Columns 4 to 7 may be NULL, and a NULL leaves the property at the value
                    // ParametreSolvaria starts with.
                    if (!dr.IsDBNull(4)) unesolvaria.IdCompteAPayer = dr.GetInt32(4);
                    if (!dr.IsDBNull(5)) unesolvaria.IdCompteBancaire = dr.GetInt32(5);
                    if (!dr.IsDBNull(6)) unesolvaria.IdCompteCommission = dr.GetInt32(6);
                    if (!dr.IsDBNull(7)) unesolvaria.PourcentageCommission = dr.GetDecimal(7);
                }
                uneCommande.Connection.Close();
                uneCommande.Parameters.Clear();
                return unesolvaria;
            }
            /// <summary>
            /// Lists ids of products with more than one stock row, limited to categories whose
            /// mode_reservation is not 0. For example, a product with three stock rows gets
            /// NbrStocks 3 and is returned, while a product with a single row is not.
            /// </summary>
            public List<int> GetLstProduitAvecStockEnDoublePourReserveEninventaire(string database = null, string address = null)
            {
                using Connexion dataBase = new Connexion(database, address);
                MySqlCommand uneCommande = dataBase.MySqlCommande;
                // Products in categories whose mode_reservation equals this 0 are excluded by the
                // != test.
                uneCommande.Parameters.Add("@genereStock", MySqlDbType.Int16).Value = 0;

                uneCommande.CommandText = "select count(s.id) NbrStocks,p.Id IdProd from produit as p join stock as s on s.idproduit = p.id join categories as c on c.idcategories = p.categorieproduit where c.mode_reservation != @genereStock " +
                    " group by p.id having NbrStocks > 1";
                uneCommande.Connection.Open();
                MySqlDataReader dr = uneCommande.ExecuteReader();
                List<int> lst = new List<int>();
                while (dr.Read())
                {
                    // Read by the IdProd alias rather than by position, since the count column
                    // comes first.
                    lst.Add(dr.GetInt32("IdProd"));
                }
                uneCommande.Connection.Close();
                return lst;


            }
            /// <summary>
            /// Repoints every reference to idstockerreur in eight tables to idstockbon, in one
            /// multi-statement command run by a single ExecuteNonQuery. The idstockerreur stock row
            /// itself is left in place, and no count of updated rows is returned.
            /// </summary>
            public void UpdateStockErroneAuBonStock(int idstockerreur, int idstockbon, string database = null, string address = null)
            {
                using Connexion dataBase = new Connexion(database, address);
                MySqlCommand uneCommande = dataBase.MySqlCommande;
                uneCommande.Parameters.Add("@idstockerreur", MySqlDbType.Int32).Value = idstockerreur;
                uneCommande.Parameters.Add("@idstockbon", MySqlDbType.Int32).Value = idstockbon;
                uneCommande.CommandText = "update detail_commande set idstock = @idstockbon where idstock = @idstockerreur;" +
                    "update localisationstock set idstock = @idstockbon where idstock = @idstockerreur;" +
                    "update mouvementinv set idstock = @idstockbon where idstock = @idstockerreur;" +
                    "update reception set idstock = @idstockbon where idstock = @idstockerreur;" +
                    "update requisitions_detail set idstock = @idstockbon where idstock = @idstockerreur;" +
                    "update transactions_detail set idstock = @idstockbon where idstock = @idstockerreur;" +
                    "update stock_note set idstock = @idstockbon where idstock = @idstockerreur;" +
                    "update stock_pj set idstock = @idstockbon where idstock = @idstockerreur;";
                uneCommande.Connection.Open();
                uneCommande.ExecuteNonQuery();
                uneCommande.Connection.Close();
                uneCommande.Parameters.Clear();
            }
       
            /// <summary>
            /// Counts combination rows whose idproduit_maitre is the given product. COUNT always
            /// yields one row, so the result is 0 when none exist.
            /// </summary>
            public int GetNbreCombinaisonsParProduitApprouve(int idproduitmarchand, string database = null, string address = null)
            {
                using Connexion maConnection = new Connexion(database, address);
                MySqlCommand uneCommande = maConnection.MySqlCommande;
                uneCommande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduitmarchand;
                uneCommande.CommandText = "select count(idproduit_maitre) from produit_approuve_sous_option_combinaison where idproduit_maitre = @idProd;";
                uneCommande.Connection.Open();
                MySqlDataReader dr = uneCommande.ExecuteReader();
                int NbrCombinaisonsParProduitApprouver = 0;
                if (dr.Read())
                    NbrCombinaisonsParProduitApprouver = dr.GetInt32(0);
                uneCommande.Connection.Close();
                uneCommande.Parameters.Clear();
                return NbrCombinaisonsParProduitApprouver;
            }

        }
        #endregion
    }
}
