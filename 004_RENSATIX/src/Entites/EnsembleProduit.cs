/*
 * Loads the component lines of one product bundle and gives each line its description, unit, cost
 * and stock prices. The text fields are taken in the current interface language.
 */
using MySqlConnector;
using RENSATIX.Ensemble_produits;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{

    public partial class GetDatabase2
    {
        public partial class EnsembleProduit
        {
            /// <summary>
            /// Returns the lines of bundle `idensemble` in `epd.ligne` order. Lines whose product
            /// has no unit or category row drop out because of the inner joins.
            /// </summary>
            public List<RENSATIX.Ensemble_produits.EnsembleProduit.Detail> GetLstDetails(MySqlCommand commande, int idensemble)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idensemble;
                // Both enum values are sent as parameters so the SQL can compare them with the
                // category columns. This decides which cost column 9 returns.
                commande.Parameters.Add("@genereStock", MySqlDbType.Int16).Value = (int)Entites.Categories.ModeReservation.genereStock;
                commande.Parameters.Add("@aucuneincidence", MySqlDbType.Int16).Value = (int)Entites.Categories.AucuneIncidenceInv.nonApplicable;

                // Column 9 is the purchase cost of the product's newest stock row when its
                // category generates stock or `aucune_incidence` differs from `nonApplicable`.
                // Otherwise it is the product's average cost. "Newest" means the highest stock
                // `id`, and the same rule picks the transport price and retail price.
                commande.CommandText = @"select epd.*,p.descriptionfr,p.descriptionan,um.codefr,um.codean,
if (c.mode_reservation = @genereStock or c.aucune_incidence != @aucuneincidence,
(SELECT s.CoutAchat FROM stock as s where s.idproduit = p.id  order by s.id desc limit 1), p.coutmoyen),
p.numero,
(SELECT s.PrixTransport FROM stock as s where s.idproduit = p.id  order by s.id desc limit 1),
(SELECT s.prixdetail FROM stock as s where s.idproduit = p.id  order by s.id desc limit 1)
from ensemble_produit_detail as epd
join produit as p on p.id = epd.idproduit
join unite_vente as um on um.id = p.unitemesureproduit
join categories as c on c.idcategories = p.categorieproduit
where idensemble = @id
order by epd.ligne";

                MySqlDataReader data = commande.ExecuteReader();

                List<RENSATIX.Ensemble_produits.EnsembleProduit.Detail> lst = new List<RENSATIX.Ensemble_produits.EnsembleProduit.Detail>();

                while (data.Read())
                {
                    // `epd.*` fills columns 0–4, which are handed to the constructor by position.
                    // The joined fields therefore start at column 5.
                    RENSATIX.Ensemble_produits.EnsembleProduit.Detail produit = new RENSATIX.Ensemble_produits.EnsembleProduit.Detail(
                        data.GetInt32(0), data.GetInt32(1), data.GetDecimal(2), data.GetDecimal(3), data.GetInt32(4));
                    if (Langue.IsAnglais())
                        produit.Description = data.GetString(6);
                    else
                        produit.Description = data.GetString(5);
                    if (Langue.IsAnglais())
                        produit.UM = data.GetString(8);
                    else
                        produit.UM = data.GetString(7);
                    // Column 9 is NULL when the product has no stock row and the subquery branch
                    // was chosen. It is then read as 0.
                    produit.Cout = data.IsDBNull(9) ? 0m : data.GetDecimal(9);
                    produit.CodeProduit = data.GetString(10);
                    // The displayed retail price starts as the `PrixDetail` value that the detail
                    // already holds after construction.
                    produit.PrixDetailAffichage = produit.PrixDetail;
                    // Columns 11 and 12 come from subqueries over stock; a product with no stock
                    // row yields NULL there, which is read as zero.
                    produit.Provision = data.IsDBNull(11) ? 0m : Convert.ToDecimal(data.GetDouble(11));
                    produit.PrixReel = data.IsDBNull(12) ? 0m : Convert.ToDecimal(data.GetDouble(12));
                    lst.Add(produit);


                }

                data.Dispose();
                commande.Parameters.Clear();

                return lst;
            }


        }
    }


}
