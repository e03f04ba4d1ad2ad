/*
 * Loads sales detail lines from MySQL for the mobile sales dashboard and turns each row into a
 * Vente. The window runs from January 1 five years back up to today. A single UNION ALL query
 * reads regular invoices (type other than 2) straight from transactions_detail, and type-2
 * invoices through detail_forfaitaire. Both branches keep only invoices whose inscription_client
 * row has inscrit_au_gl = 1. Rows are read by column position, so both select lists must keep the
 * same order as the reader calls below.
 */
using MySqlConnector;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using Facture = RENSATIX.Entites.Transaction.Facture;

namespace RENSATIX.CRM.Dashboard
{
    public partial class Dashboard_Ventes2 : DevExpress.DashboardCommon.Dashboard
    {
        /// <summary>
        /// database and address go to Connexion, and isAnglais is used only when each row is
        /// finished, in SetCategorieEtTypeVenteMobile.
        /// </summary>
        public static List<Vente> GetLstVentesMobile(bool isAnglais, string database = null, string address = null)
        {
            DateTime du, au;
            DateTime d = DateTime.Now;
            // Only the year of this shifted date is kept, so today in 2024 gives du = 2019-01-01,
            // which is a little over five years.
            d = d.AddYears(-5);
            du = new DateTime(d.Year, 1, 1);
            au = DateTime.Now;
            using (Connexion conn = new Connexion(database, address))
            {
                MySqlCommand cmd = conn.MySqlCommande;
                // Both parameters are typed Date and compared against date(f.date), so the time of
                // day is dropped and every invoice dated today is included.
                cmd.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                cmd.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;

                // In the first branch column 14 is the literal 0, and the discount comes from the
                // detail line. In the forfait branch the discount is 0, and column 5 is a ratio:
                // qte × vendant_facture divided by the line's net amount qte × (prix − prix ×
                // escompte). For example, qte 2, prix 50, escompte 0.1 gives a net of 90, and
                // vendant_facture 45 gives 2 × 45 / 90 = 1. Column 14 is built the same way from
                // coutant_facture over qte × (cout + provision_transport). A zero divisor gives
                // NULL in MySQL, which ifnull turns into 0.
                cmd.CommandText = @"select ifnull(dtl.idproduit, 0), ifnull(p.CategorieProduit, 0), f.date, ifnull(dtl.prix, 0), " +
                    "ifnull(dtl.escompte, 0), ifnull(dtl.qte_vendue, 0), ifnull(c.descriptionfr, 'N/A'), ifnull(c.descriptionan, 'N/A'), " +
                    "if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) ), ifnull(p.descriptionfr, 'N/A'), ifnull(dtl.cout, 0), " +
                    "ifnull(dtl.provision_transport, 0), ifnull(ty.descriptionfr, 'N/A'), ifnull(ty.descriptionan, 'N/A'), 0, f.type, " +
                    "concat(u.prenom, ' ', u.nom), s.nom, ifnull(pro.nom, 'N/A'), ifnull(fourn.nom, 'N/A'),ifnull(p.collection, 'N/A'),ifnull(p.style,'N/A'),ifnull(p.longueur,0),ifnull(p.largeur,0),ifnull(p.epaisseur,0) " +
                    "from transactions_facture as f " +
                    "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
                    "join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and(dtl.cout is not null or dtl.prix is not null) " +
                    "join transactions as t on t.idtransactions = f.idtransaction " +
                    "join usager as u on u.id = t.idusager_vendeur " +
                    "join succursale as s on s.numero = t.idsuccursale " +
                    "left join projet_contracteur as pro on pro.id = t.idprojet_contracteur " +
                    "left join typeentite as ty on ty.id = t.idtype_vente " +
                    "left join produit as p on p.id = dtl.idproduit " +
                    "left join categories as c on c.idcategories = p.categorieproduit " +
                    "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur " +
                    "join client_s as cli on cli.idclient = ins.idclient " +
                    "left join stock as stck on stck.id = dtl.idstock " +
                    "where f.type <> 2 and date(f.date) between @du and @au " +

                    "union all " +

                    "select ifnull(dtl.idproduit, 0), ifnull(p.CategorieProduit, 0), f.date, ifnull(dtl.prix, 0), 0, " +
                    "ifnull((dtl.qte_vendue * dtlF.vendant_facture) / (cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0), " +
                    "ifnull(c.descriptionfr, 'N/A'), ifnull(c.descriptionan, 'N/A'), " +
                    "if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')) ), " +
                    "ifnull(p.descriptionfr, 'N/A'), ifnull(dtl.cout, 0), ifnull(dtl.provision_transport, 0), " +
                    "ifnull(ty.descriptionfr, 'N/A'), ifnull(ty.descriptionan, 'N/A'), " +
                    "ifnull((ifnull(dtl.qte_vendue, 0) * dtlF.coutant_facture) / cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)), 0), " +
                    "f.type, concat(u.prenom, ' ', u.nom), s.nom, ifnull(pro.nom, 'N/A'), ifnull(fourn.nom, 'N/A'),ifnull(p.collection, 'N/A'),ifnull(p.style,'N/A'),ifnull(p.longueur,0),ifnull(p.largeur,0),ifnull(p.epaisseur,0) " +
                    "from transactions_facture as f " +
                    "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
                    "join detail_forfaitaire as dtlF on dtlF.facture = f.numero " +
                    "join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and(dtl.cout is not null or dtl.prix is not null) " +
                    "join transactions as t on t.idtransactions = f.idtransaction " +
                    "join usager as u on u.id = t.idusager_vendeur " +
                    "join succursale as s on s.numero = t.idsuccursale " +
                    "left join projet_contracteur as pro on pro.id = t.idprojet_contracteur " +
                    "left join typeentite as ty on ty.id = t.idtype_vente " +
                    "left join produit as p on p.id = dtl.idproduit " +
                    "left join categories as c on c.idcategories = p.categorieproduit " +
                    "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur " +
                    "join client_s as cli on cli.idclient = ins.idclient " +
                    "left join stock as stck on stck.id = dtl.idstock " +
                    "where f.type = 2 and date(f.date) between @du and @au;";

                // The connection is opened on the same command object that cmd refers to, after
                // its parameters and text are set.
                conn.MySqlCommande.Connection.Open();
                MySqlDataReader reader = cmd.ExecuteReader();
                List<Vente> lstVentes = new List<Vente>();
                while (reader.Read())
                {
                    Vente vente = new Vente();
                    // Most columns are wrapped in ifnull in the SQL, so these typed getters read 0
                    // or 'N/A' instead of DBNull for missing products, categories, suppliers or
                    // projects.
                    vente.IdProduit = reader.GetInt32(0);
                    vente.IdCategorie = reader.GetInt32(1);
                    vente.Date = reader.GetDateTime(2);
                    vente.PrixUnitaire = reader.GetDecimal(3);
                    vente.Escompte = reader.GetDecimal(4);
                    vente.Quantite = reader.GetDecimal(5);
                    vente.SetDescriptionFr(reader.GetString(6));
                    vente.SetDescriptionAn(reader.GetString(7));
                    vente.Client = reader.GetString(8);
                    vente.Produit = reader.GetString(9);
                    vente.SetCout(reader.GetDecimal(10));
                    vente.SetProvisionTransport(reader.GetDecimal(11));
                    vente.SetTypeVenteFr(reader.GetString(12));
                    vente.SetTypeVenteAn(reader.GetString(13));
                    // This stays 0 for regular invoices and holds the forfait cost ratio for
                    // type-2 invoices.
                    vente.SetQuantiteCoutForfaitaire(reader.GetDecimal(14));
                    // f.type is read as a 16-bit integer and cast to the enum; the value 2 is the
                    // one the query's second branch selects.
                    vente.TypeFacture = (Facture.TypeDeFacture)reader.GetInt16(15);
                    vente.Vendeur = reader.GetString(16);
                    vente.Succursale = reader.GetString(17);
                    vente.Projet = reader.GetString(18);
                    vente.Fournisseur = reader.GetString(19);
                    vente.Collection = reader.GetString(20);
                    vente.Style = reader.GetString(21);
                    vente.Longueur = reader.GetDecimal(22);
                    vente.Largeur = reader.GetDecimal(23);
                    vente.Epaisseur = reader.GetDecimal(24);
                    // ifnull in the SQL only replaces NULL, so empty or blank collection and style
                    // values are set to "N/A" here to match.
                    if (string.IsNullOrWhiteSpace(vente.Collection)) vente.Collection = "N/A";
                    if (string.IsNullOrWhiteSpace(vente.Style)) vente.Style = "N/A";
                    // Called last, after every field of the row has been assigned.
                    vente.SetCategorieEtTypeVenteMobile(isAnglais);
                    lstVentes.Add(vente);
                }
                conn.MySqlCommande.Connection.Close();
                // Clearing @du and @au lets the shared command object be given new parameters
                // later without a duplicate-name clash.
                cmd.Parameters.Clear();
                return lstVentes;
            }
        }

        /// <summary>
        /// Releases the designer components container only on an explicit dispose (disposing true),
        /// then always lets the base dashboard release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
