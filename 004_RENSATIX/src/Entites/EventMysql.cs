/*
 * Reads and installs MySQL scheduled events for the current database. getLstEvents lists the
 * events already defined in the schema named by Util.DatabaseLoggedOn. Each Enregistrer method
 * sends one CREATE EVENT IF NOT EXISTS statement that makes the server insert a daily inventory
 * snapshot into its own eval_ table. Every method opens its own Connexion, runs a single command,
 * closes the connection and clears the parameters, so the methods share no state and can be called
 * in any order. The snapshot figures are computed by the server each time an event fires, not when
 * these methods run.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public class EventMysql
        {
            public EventMysql()
            {
            }

            /// <summary>
            /// Récupère la liste des évènements mysql
            /// </summary>
            public List<VmEvent> getLstEvents()
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    // @db limits information_schema.events to the schema the user is logged on to,
                    // so events of other databases on the same server are not listed.
                    cmd.Parameters.Add("@db", MySqlDbType.String).Value = Util.DatabaseLoggedOn;
                    cmd.CommandText
                        = "select EVENT_NAME,STATUS from information_schema.events where EVENT_SCHEMA = @db";
                    con.MySqlCommande.Connection.Open();
                    var lecteur = cmd.ExecuteReader();
                    var lst = new List<VmEvent>();
                    while (lecteur.Read())
                    {
                        // Column 0 is EVENT_NAME and column 1 is STATUS, following the order of
                        // the select list.
                        var item = new VmEvent(lecteur.GetString(0), lecteur.GetString(1));
                        lst.Add(item);
                    }

                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    // An empty list is returned when the schema has no events.
                    return lst;
                }
            }


            #region Ajoute stocks

            /// <summary>
            /// Ajoute les stocks de chaque succursale dans une table sommaire.
            /// </summary>
            public void EnregistrerStockSommaire()
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    // For every localisationstock row with quantite above 0, the unit cost is
                    // p.coutmoyen when the category's mode_reservation is 2 and coutmoyen is not
                    // 0, and stck.coutachat otherwise. Cout sums quantite times that cost, and
                    // CoutPlusProvision first adds stck.prixtransport to the unit cost. Example:
                    // quantite 4, mode 2, coutmoyen 0, coutachat 2.50 and prixtransport 0.25 give
                    // Cout 10.00 and CoutPlusProvision 11.00. Categories with mode_reservation 3
                    // are left out, and totals are grouped per branch by matching l.idsuccursale
                    // to s.numero.
                    cmd.CommandText
                    = @"CREATE EVENT IF NOT EXISTS `eval_stock_sommaire` ON SCHEDULE EVERY 1 DAY STARTS '2022-07-11 23:00:00' COMMENT 'Enregistre l''inventaire' DO insert into eval_stock_sommaire select curdate(), s.numero, sum(cast(ifnull(cast(ls.quantite as decimal(10, 2)) * if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10, 2)), cast(p.coutmoyen as decimal(10, 2))), cast(stck.CoutAchat as decimal(10, 2))), 0) as decimal(10, 2))) Cout, sum(cast(ifnull(cast(ls.quantite as decimal(10, 2)) * if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10, 2)) + cast(stck.prixtransport as decimal(10, 2)), cast(p.coutmoyen as decimal(10, 2)) + cast(stck.prixtransport as decimal(10, 2))), cast(stck.CoutAchat as decimal(10, 2)) + cast(stck.prixtransport as decimal(10, 2))), 0) as decimal(10, 2))) CoutPlusProvision from succursale as s, stock as stck join localisationstock as ls on ls.idstock = stck.id and ls.quantite > 0 join localisation as l on l.id = ls.idlocalisation join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 where l.idsuccursale = s.numero group by s.numero;";
                    con.MySqlCommande.Connection.Open();
                    // The statement only defines the event. IF NOT EXISTS makes any later call a
                    // no-op, so changing the SQL text here does not alter an event already on the
                    // server until that event is dropped.
                    cmd.ExecuteReader();
                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            public void EnregistrerCatSommaire()
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    // Uses the same cost rule as the branch summary, but groups by branch and
                    // category and stores the category code and both descriptions beside the
                    // totals. This event starts two minutes after the branch summary event.
                    cmd.CommandText
                        = "CREATE EVENT IF NOT EXISTS `eval_cat_sommaire` ON SCHEDULE EVERY 1 DAY STARTS '2022-07-11 23:02:00' COMMENT 'Enregistre l''inventaire' DO insert into eval_cat_sommaire select curdate(), c.idcategories, s.numero, c.code, sum(cast(ifnull(cast(ls.quantite as decimal(10,2)) * if(c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)), cast(p.coutmoyen as decimal(10, 2))), cast(stck.CoutAchat as decimal(10, 2))), 0) as decimal(10, 2))) Cout, sum(cast(ifnull(cast(ls.quantite as decimal(10, 2)) * if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10, 2)) + cast(stck.prixtransport as decimal(10, 2)), cast(p.coutmoyen as decimal(10, 2)) + cast(stck.prixtransport as decimal(10, 2))), cast(stck.CoutAchat as decimal(10, 2)) + cast(stck.prixtransport as decimal(10, 2))), 0) as decimal(10, 2))) CoutPlusProvision, c.descriptionfr, c.descriptionan from succursale as s, categories as c, stock as stck join localisationstock as ls on ls.idstock = stck.id and ls.quantite > 0 join localisation as l on l.id = ls.idlocalisation join produit as p on p.id = stck.idproduit where c.mode_reservation <> 3 and l.idsuccursale = s.numero and p.categorieproduit = c.idcategories group by s.numero, c.idcategories;";
                    con.MySqlCommande.Connection.Open();
                    cmd.ExecuteReader();
                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            public void EnregistrerDetaille()
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    // Writes one row per branch and stock record. The row holds the chosen unit
                    // cost (coutmoyen only for mode_reservation 2 with a non-zero coutmoyen), the
                    // transport and retail prices and the summed positive quantity. It also holds
                    // category data and the supplier id, which is 0 when no fournisseur_s row
                    // matches through the left join.
                    cmd.CommandText
                        = "CREATE EVENT IF NOT EXISTS `eval_detaille` ON SCHEDULE EVERY 1 DAY STARTS '2022-07-11 23:06:00' COMMENT 'Enregistre l''inventaire' DO insert into eval_detaille select null, curdate(), p.numero, stck.numero, p.descriptionfr, p.descriptionan, if (c.mode_reservation = 2, if (p.coutmoyen = 0, stck.coutachat, p.coutmoyen), stck.coutachat), stck.prixtransport, stck.PrixDetail, ifnull(sum(cast(ls.quantite as decimal(10, 2))), 0), c.descriptionfr, c.descriptionan, c.idcategories, s.numero, ifnull(f.idfournisseur, 0) from succursale as s, stock as stck join localisationstock as ls on ls.idstock = stck.id and ls.quantite > 0 join localisation as l on l.id = ls.idlocalisation join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 left join fournisseur_s as f on f.numero = stck.fournisseur where l.idsuccursale = s.numero group by s.numero, stck.id;";
                    con.MySqlCommande.Connection.Open();
                    cmd.ExecuteReader();
                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            public void EnregistrerFournisseurSommaire()
            {
                using (var con = new Connexion())
                {
                    var cmd = con.MySqlCommande;
                    // Groups by branch and supplier. Because of the left join, stock with no
                    // matching fournisseur_s row is totalled under a null supplier and written
                    // with supplier id 0.
                    cmd.CommandText
                        = "CREATE EVENT IF NOT EXISTS `eval_fournisseur_sommaire` ON SCHEDULE EVERY 1 DAY STARTS '2022-07-11 23:04:00' COMMENT 'Enregistre l''inventaire' DO insert into eval_fournisseur_sommaire select curdate(), ifnull(f.idfournisseur,0), s.numero, f.numero, f.nom, sum(cast(ifnull(cast(ls.quantite as decimal(10,2)) * if(c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10,2)), cast(p.coutmoyen as decimal(10, 2))), cast(stck.CoutAchat as decimal(10, 2))), 0) as decimal(10, 2))) Cout, sum(cast(ifnull(cast(ls.quantite as decimal(10, 2)) * if (c.mode_reservation = 2, if (p.coutmoyen = 0, cast(stck.coutachat as decimal(10, 2)) + cast(stck.prixtransport as decimal(10, 2)), cast(p.coutmoyen as decimal(10, 2)) + cast(stck.prixtransport as decimal(10, 2))), cast(stck.CoutAchat as decimal(10, 2)) + cast(stck.prixtransport as decimal(10, 2))), 0) as decimal(10, 2))) CoutPlusProvision from succursale as s, stock as stck left join fournisseur_s as f on f.numero = stck.fournisseur join localisationstock as ls on ls.idstock = stck.id and ls.quantite > 0 join localisation as l on l.id = ls.idlocalisation join produit as p on p.id = stck.idproduit join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 where l.idsuccursale = s.numero group by s.numero, f.idfournisseur;";
                    con.MySqlCommande.Connection.Open();
                    cmd.ExecuteReader();
                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            #endregion
        }
    }
}
