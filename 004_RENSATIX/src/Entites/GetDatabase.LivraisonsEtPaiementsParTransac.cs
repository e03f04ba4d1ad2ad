/*
 * Reads delivery, shipping, return, service-call and payment data for one transaction, transaction
 * line or invoice from MySQL, and turns the rows into view models, booleans or a total. Every
 * method follows the same sequence: it creates a Connexion inside a using block, binds its
 * parameters, sets the SQL text, opens the connection, reads with a MySqlDataReader, then closes
 * the connection and clears the parameters before returning. The methods share no fields, and each
 * builds and disposes its own Connexion, so they can be called in any order. IsEntirelyShipped
 * chooses its query from the active branch held by Singleton, while IsEntirelyShippedMobile takes
 * that same choice as an argument and targets the given database and address.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using WELMEVEX;
using MySqlConnector;
using System.Windows.Forms;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Une les fonctions get ensemble
    /// Utilisation :
    /// Toute les fonctions GET des modèle
    /// doivent passer par ici
    /// </summary>
    public partial class GetDatabase
    {
        public partial class Facturation
        {
            /// <summary>
            /// Retourne la liste des livraisons préparées pour facturation pour la ligne de transaction
            /// </summary>
            /// <param name="idLigneTransac"></param>
            /// <returns></returns>
            public List<VMLivraison> GetLstLivraisonPourInfoDtlTransac(int idLigneTransac)
            {
                // Each call gets its own Connexion, and the using block disposes it even if the
                // query or the row mapping throws.
                using (Connexion cnSql = new Connexion(true))
                {
                    // The line id is bound as a parameter, so it never becomes part of the SQL
                    // text.
                    cnSql.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                    // Rows are grouped by delivery and by the branch of the stock location, so one
                    // delivery split across two branches yields two rows, and sum(ll.qte_livree)
                    // totals only that branch's part. Each correlated subquery on livraison_traite
                    // matches on lt.idsuccursale = loc.idsuccursale. When the stock location or
                    // its localisation is missing, loc.idsuccursale is NULL, so no
                    // livraison_traite row matches, and ifnull turns the result into 0, '' or
                    // '0001-01-01'. Missing dates therefore reach C# as DateTime 0001-01-01, never
                    // as DBNull.
                    cnSql.MySqlCommande.CommandText = "select l.numero, l.date, ifnull(occ.date, " + @"'0001-01-01'" + "), ifnull(fs.nom_affichage, " + @"''" + "), sum(ll.qte_livree), ifnull((select sum(lt.qte_reelle_prepare) from livraison_traite as lt where lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale), 0), ifnull((select group_concat(distinct(loc2.nometagere) separator ', ') from livraison_traite as lp join localisation as loc2 on loc2.id = lp.idlocalisation where lp.idlivraison = ll.idlivraison and lp.idlignetransaction = ll.iddetail_transac and lp.idsuccursale = loc.idsuccursale), ''), ifnull((select sum(lt.qte_reelle_livre) from livraison_traite as lt where lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale), 0), ty.descriptionfr, ty.descriptionan, l.type, ifnull(um.codefr,''), s.nom, ifnull((select lt.date_expedie from livraison_traite as lt where lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale limit 1), "+"'0001-01-01'"+"), ifnull((select sum(lt.qte_reelle_complete) from livraison_traite as lt where lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale), 0), ifnull((select sum(lt.qte_retourne) from livraison_traite as lt where lt.idlivraison = l.idlivraisons and lt.idlignetransaction = ll.iddetail_transac and lt.idsuccursale = loc.idsuccursale), 0), (SELECT succ.nom FROM livraison_traite AS lt JOIN localisation AS loct ON loct.id = lt.idlocalisation JOIN succursale AS succ on succ.numero = loct.idsuccursale WHERE lt.idlivraison = l.idlivraisons AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale limit 1), p.categorieproduit from livraisons_localisation as ll join livraisons as l on l.idlivraisons = ll.idlivraison left join localisationstock as ls on ls.id = ll.idlocalisation_stock left join localisation as loc on loc.id = ls.idlocalisation left join fournisseur_s as fs on fs.idfournisseur = l.idfourn_service join typeentite as ty on ty.id = l.statut left join installationoccurence as occ on occ.id = l.idoccurence_livraison join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac left join unite_vente as um on um.id = dtl.idunite_mesure left join succursale as s on s.numero = loc.idsuccursale left join produit as p on p.id = dtl.idproduit where ll.iddetail_transac = @idLigneTransac group by ll.idlivraison, loc.idsuccursale order by l.numero;";
                    cnSql.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cnSql.MySqlCommande.ExecuteReader();
                    List<VMLivraison> lstRetour = new List<VMLivraison>();
                    while (reader.Read())
                    {
                        // The constructor reads ordinal 13 (date_expedie) after skipping ordinal
                        // 12. It passes null for that slot because s.nom comes from a left join
                        // and may be DBNull, which would make GetString throw. Ordinal 10 (l.type)
                        // is read as Int16 and cast to Livraisons.TypeLivraison, so the column's
                        // stored values must fit that enum.
                        VMLivraison vmLiv = new VMLivraison(reader.GetString(0), reader.GetDateTime(1),
                            reader.GetDateTime(2), reader.GetString(3), reader.GetDecimal(4), reader.GetDecimal(5),
                            reader.GetString(6), reader.GetDecimal(7), reader.GetString(8), reader.GetString(9),
                            (Livraisons.TypeLivraison)reader.GetInt16(10), reader.GetString(11), (string)null,
                            reader.GetDateTime(13), reader.GetDecimal(14), reader.GetDecimal(15));

                        // Ordinal 12 is s.nom from the left join on succursale. It is NULL
                        // whenever the stock location has no branch, so it is assigned only when
                        // present.
                        if (!reader.IsDBNull(12))
                            vmLiv.Succursale = reader.GetString(12);
                        // Ordinal 16 comes from a subquery without ifnull. It is NULL when no
                        // livraison_traite row matches this delivery, line and branch.
                        if (!reader.IsDBNull(16))
                            vmLiv.SuccursalePreparation = reader.GetString(16);
                        // Ordinal 17 is p.categorieproduit from a left join on produit. It can be
                        // NULL if the product row is missing, so IdCategorie is then left unset.
                        if (!reader.IsDBNull(17))
                            vmLiv.IdCategorie = reader.GetInt32(17);

                        lstRetour.Add(vmLiv);
                    }
                    // Closing the connection and clearing the parameters leave the command empty
                    // for any later use of the same Connexion object before it is disposed.
                    cnSql.MySqlCommande.Connection.Close();
                    cnSql.MySqlCommande.Parameters.Clear();
                    return lstRetour;
                }
            }

            /// <summary>
            /// Retourne la liste des pièces jointes liés à la livraison
            /// </summary>
            /// <param name="idLiv"></param>
            /// <returns></returns>
            public List<Livraisons.PieceJointe> GetLstLivraisonPieceJointe(int idLiv, string database = null, string address = null)
            {
                // Null database and address are the defaults, so desktop callers can omit them,
                // and mobile callers pass the current target.
                using (Connexion cnSql = new Connexion(database, address, true))
                {
                    cnSql.MySqlCommande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;

                    // select * is read by position. The mapping below therefore depends on the
                    // first two columns of livraisons_piece_jointe being integers in the order the
                    // PieceJointe constructor expects.
                    cnSql.MySqlCommande.CommandText = "select * from livraisons_piece_jointe where idlivraison = @idLiv;";
                    cnSql.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cnSql.MySqlCommande.ExecuteReader();
                    List<Livraisons.PieceJointe> lstRetour = new List<Livraisons.PieceJointe>();
                    // Each attachment row becomes one PieceJointe. A delivery with no attachments
                    // returns an empty list, not null.
                    while (reader.Read())
                        lstRetour.Add(new Livraisons.PieceJointe(reader.GetInt32(0), reader.GetInt32(1)));
                    cnSql.MySqlCommande.Connection.Close();
                    cnSql.MySqlCommande.Parameters.Clear();
                    return lstRetour;
                }
            }

            /// <summary>
            /// Retourne si la transaction a été complètement expédiée
            /// </summary>
            /// <param name="idTransac">Id de la transaction</param>
            /// <returns></returns>
            public bool IsEntirelyShipped(int idTransac)
            {
                // Unlike IsEntirelyShippedMobile, this version always targets the Connexion's
                // default database and reads the branch flag from the Singleton.
                using (Connexion cnSql = new Connexion(true))
                {
                    cnSql.MySqlCommande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // Both queries return four counts in one row: lines sold, lines fully shipped,
                    // deliveries not in status numero 5, and deliveries in status numero 4 or 9.
                    // The status ids are looked up in typeentite with type 7. Line counts keep
                    // only products whose category has mode_reservation other than 3 or
                    // aucune_incidence = 5. When the active branch does not set
                    // NePasAfficherInstallationTableauDeBord, the delivery counts cover every
                    // delivery of the transaction. Otherwise they count distinct deliveries that
                    // contain at least one line passing that same category filter.
                    if (!Singleton.GetInstance.SuccursaleActive.NePasAfficherInstallationTableauDeBord)
                        cnSql.MySqlCommande.CommandText =
                            "select (select count(*) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac), (select count(*) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac and dtl.qte_expedie >= dtl.qte_vendue), (select count(*) from livraisons as l where l.idtransaction = @idTransac and l.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5)), (select count(*) from livraisons as l where l.idtransaction = @idTransac and (l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 4) or l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9)));";
                    else
                        cnSql.MySqlCommande.CommandText =
                            "select (select count(*) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac), (select count(*) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac and dtl.qte_expedie >= dtl.qte_vendue), (select count(distinct(l.idlivraisons)) from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where l.idtransaction = @idTransac and l.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5)), (select count(distinct(l.idlivraisons)) from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where l.idtransaction = @idTransac and (l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 4) or l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9)));";
                    cnSql.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cnSql.MySqlCommande.ExecuteReader();
                    bool isExp = false;
                    // An aggregate-only SELECT yields exactly one row, so Read succeeds even for
                    // an unknown transaction. In that case every count is 0, and the method
                    // returns true.
                    if (reader.Read())
                    {
                        // In the line counts, a line whose qte_expedie or qte_vendue is NULL fails
                        // qte_expedie >= qte_vendue. Such a line adds to the first count but not
                        // to the second.
                        int nbLignePhysiqueVendu = reader.GetInt32(0);
                        int nbLigneExpedie = reader.GetInt32(1);
                        int nbLivNonAnnule = reader.GetInt32(2);
                        int nbLivLivree = reader.GetInt32(3);
                        // Both pairs must match. For example, 3 lines sold and 3 shipped, with 2
                        // deliveries counted and 2 in status 4 or 9, gives true. If one of those
                        // deliveries is in another status, the last pair becomes 2 vs 1, and the
                        // result is false.
                        if (nbLigneExpedie == nbLignePhysiqueVendu && nbLivLivree == nbLivNonAnnule)
                            isExp = true;
                    }
                    cnSql.MySqlCommande.Connection.Close();
                    cnSql.MySqlCommande.Parameters.Clear();
                    return isExp;
                }
            }

            /// <summary>
            /// Retourne si la transaction a été complètement expédiée
            /// </summary>
            /// <param name="idTransac">Id de la transaction</param>
            /// <param name="nepasAfficherInstallationTableauDeBord"> si la succursale ne veut pas afficher l'installation </param>
            /// <param name="database">database est optionnel si utilisé dans mobile et que le cnstring change tt le long</param>
            /// <param name="address">Address est optionnel si utilisé dans mobile et que le cnstring change tt le long</param>
            /// <returns></returns>
            public bool IsEntirelyShippedMobile(int idTransac, bool nepasAfficherInstallationTableauDeBord, string database, string address)
            {
                // The database and address given here are passed straight to Connexion, so every
                // query in this method runs against that target.
                using (Connexion cnSql = new Connexion(database, address, true))
                {
                    cnSql.MySqlCommande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // The SQL is the same as in IsEntirelyShipped. Only the source of the flag
                    // differs: here the caller passes it, instead of it being read from the active
                    // branch.
                    if (!nepasAfficherInstallationTableauDeBord)
                        cnSql.MySqlCommande.CommandText =
                            "select (select count(*) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac), (select count(*) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac and dtl.qte_expedie >= dtl.qte_vendue), (select count(*) from livraisons as l where l.idtransaction = @idTransac and l.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5)), (select count(*) from livraisons as l where l.idtransaction = @idTransac and (l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 4) or l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9)));";
                    else
                        cnSql.MySqlCommande.CommandText =
                            "select (select count(*) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac), (select count(*) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac and dtl.qte_expedie >= dtl.qte_vendue), (select count(distinct(l.idlivraisons)) from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where l.idtransaction = @idTransac and l.statut <> (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 5)), (select count(distinct(l.idlivraisons)) from livraisons as l join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where l.idtransaction = @idTransac and (l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 4) or l.statut = (select ty.id from typeentite as ty where ty.type = 7 and ty.numero = 9)));";
                    cnSql.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cnSql.MySqlCommande.ExecuteReader();
                    bool isExp = false;
                    if (reader.Read())
                    {
                        int nbLignePhysiqueVendu = reader.GetInt32(0);
                        int nbLigneExpedie = reader.GetInt32(1);
                        int nbLivNonAnnule = reader.GetInt32(2);
                        int nbLivLivree = reader.GetInt32(3);
                        // The result follows the same rule as the desktop version: fully shipped
                        // lines must equal counted lines, and deliveries in status 4 or 9 must
                        // equal deliveries not in status 5. With no qualifying lines and no
                        // deliveries, 0 == 0 on both sides, so the result is true.
                        if (nbLigneExpedie == nbLignePhysiqueVendu && nbLivLivree == nbLivNonAnnule)
                            isExp = true;
                    }
                    cnSql.MySqlCommande.Connection.Close();
                    cnSql.MySqlCommande.Parameters.Clear();
                    return isExp;
                }
            }

            /// <summary>
            /// Retourne si la transaction a été complètement livrée
            /// </summary>
            /// <param name="idTransac">Id de la transaction</param>
            /// <param name="database">database est optionnel si utilisé dans mobile et que le cnstring change tt le long</param>
            /// <param name="address">Address est optionnel si utilisé dans mobile et que le cnstring change tt le long</param>
            /// <returns></returns>
            public bool IsEntirelyDelivered(int idTransac, string database = null, string address = null)
            {
                // Database and address are optional here, so the same method serves desktop
                // callers (defaults) and mobile callers (explicit target).
                using (Connexion cnSql = new Connexion(database, address, true))
                {
                    cnSql.MySqlCommande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // The query looks for at most one qualifying line with qte_vendue > 0 whose
                    // qte_expedie is NULL or lower than qte_vendue. Lines with a NULL or zero
                    // qte_vendue are never examined. Unlike IsEntirelyShipped, deliveries and
                    // their statuses play no part here.
                    cnSql.MySqlCommande.CommandText =
                        "select dtl.idtransactions_detail from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = @idTransac and dtl.qte_vendue is not null and dtl.qte_vendue > 0 and (dtl.qte_expedie is null or (dtl.qte_expedie is not null and dtl.qte_vendue is not null and dtl.qte_expedie < dtl.qte_vendue)) limit 1;";
                    cnSql.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cnSql.MySqlCommande.ExecuteReader();
                    // Only row existence is checked, and no column is read. For example, a line
                    // sold 5 with 3 shipped returns a row, so the result is false. A transaction
                    // with no qualifying lines returns no row, so the result is true.
                    bool isLiv = !reader.HasRows;
                    cnSql.MySqlCommande.Connection.Close();
                    cnSql.MySqlCommande.Parameters.Clear();
                    return isLiv;
                }
            }

            /// <summary>
            /// Retourne le montant total de frais d'expédition de tous les livraisonsEasyPost payés et qui ne soit pas en attente de remboursement
            /// </summary>
            /// <param name="idtransaction">Id de la transaction</param>
            /// <returns></returns>
            public decimal GetTotalCoutLivraisonEasyPost(int idtransaction, string database = null, string address = null)
            {
                // The parameter is named @id here, not @idTransac, and the SQL below must use the
                // same name.
                using (Connexion cnSql = new Connexion(database, address, true))
                {
                    cnSql.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idtransaction;
                    // Only EasyPost rows with est_paye = 1 and remboursement_demande = 0 are
                    // summed. Joining through livraisons ties each cost to a delivery of the
                    // transaction, and the transactions join requires that transaction row to
                    // exist.
                    cnSql.MySqlCommande.CommandText = "SELECT sum(le.cout) FROM livraisons_easypost as le join livraisons as l on l.idlivraisons = le.idlivraisons join transactions as t on t.idtransactions = l.idtransaction where le.est_paye = 1 and le.remboursement_demande = 0 and t.idtransactions = @id;";
                    cnSql.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cnSql.MySqlCommande.ExecuteReader();
                    decimal montant = 0;
                    if (reader.Read())
                    {
                        // SUM over zero matching rows returns NULL, not 0, so the DBNull check
                        // keeps montant at 0 in that case.
                        if (!reader.IsDBNull(0))
                            montant = reader.GetDecimal(0);
                    }
                    cnSql.MySqlCommande.Connection.Close();
                    cnSql.MySqlCommande.Parameters.Clear();
                    return montant;
                }
            }

            /// <summary>
            /// Retourne la liste des retours liés à la ligne de transaction
            /// </summary>
            /// <param name="idLigneTransac"></param>
            /// <returns></returns>
            public List<Entites.Transaction.Retour> GetLstRetourPourInfoDtlTransac(int idLigneTransac)
            {
                // This method has no database or address parameters, so it always queries the
                // default target of Connexion.
                using (Connexion cnSql = new Connexion(true))
                {
                    cnSql.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                    // A return is listed if the line is either its delivered line or its returned
                    // line, so one line can show returns in both roles. The unit code comes from
                    // the delivered line's detail. The joins on unite_vente, usager and succursale
                    // are inner joins, so a return missing any of those rows is left out of the
                    // list.
                    cnSql.MySqlCommande.CommandText =
                        "select r.idtransactions_retour, r.date, r.quantite, um.codefr, r.prix, concat(u.prenom, ' ', u.nom), s.nom, ifnull(r.commentaire, ''), r.idsuccursale, r.idlignetransaction_livre, r.idlignetransaction_retourne from transactions_retour as r join transactions_detail as dtl on dtl.idtransactions_detail = r.idlignetransaction_livre join unite_vente as um on um.id = dtl.idunite_mesure join usager as u on u.id = r.idusager join succursale as s on s.numero = r.idsuccursale where r.idlignetransaction_livre = @idLigneTransac or r.idlignetransaction_retourne = @idLigneTransac;";
                    cnSql.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cnSql.MySqlCommande.ExecuteReader();
                    List<Entites.Transaction.Retour> lstRetour = new List<Entites.Transaction.Retour>();
                    // Only ordinal 7 (commentaire) is wrapped in ifnull. The other string and id
                    // columns are read without DBNull checks, so they must be non-NULL in the
                    // data. The ninth constructor argument is always null here.
                    while (reader.Read())
                        lstRetour.Add(new Entites.Transaction.Retour(reader.GetInt32(0), reader.GetDateTime(1), reader.GetDecimal(2),
                            reader.GetString(3),
                            reader.GetDecimal(4), reader.GetString(5), reader.GetString(6), reader.GetString(7),
                            null, reader.GetInt32(8), reader.GetInt32(9), reader.GetInt32(10)));
                    cnSql.MySqlCommande.Connection.Close();
                    cnSql.MySqlCommande.Parameters.Clear();
                    return lstRetour;
                }
            }

            /// <summary>
            /// Retourne la liste des appels de services
            /// </summary>
            /// <param name="reference">Si filtre activé, on filtre par référence</param>
            /// <param name="idTransac">Si filtre pas activé, on filtre par idTransaction</param>
            /// <param name="database">database est optionnel si utilisé dans mobile et que le cnstring change tt le long</param>
            /// <param name="address">Address est optionnel si utilisé dans mobile et que le cnstring change tt le long</param>
            /// <returns></returns>
            public List<VmAppelService> GetLstAppelServiceParTransac(string reference, int idTransac, string database = null, string address = null)
            {
                // Both filters are bound on every call. The WHERE clause ORs them, so a service
                // call is returned if it matches the reference or is linked to the transaction id.
                using (Connexion cnSql = new Connexion(database, address, true))
                {
                    cnSql.MySqlCommande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    cnSql.MySqlCommande.Parameters.Add("@reference", MySqlDbType.String).Value = reference;

                    // The left join on appelservice_transaction keeps calls with no transaction
                    // link, which can still match by reference. group by appel.id collapses the
                    // duplicates produced when a call is linked several times. Results are sorted
                    // newest number first.
                    cnSql.MySqlCommande.CommandText =
                        "SELECT appel.numero, appel.dateouverture, appel.statut, ty.descriptionfr, ty.descriptionan, appel.description FROM appelservice as appel left join appelservice_transaction as lien on lien.idappelservice = appel.id join typeentite as ty on ty.id = appel.typeappel WHERE reference = @reference or lien.idtransaction = @idtransac group by appel.id order by appel.numero desc;";
                    cnSql.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cnSql.MySqlCommande.ExecuteReader();
                    List<VmAppelService> lstRetour = new List<VmAppelService>();
                    // The service-call number is read as Int32 and converted to a string before it
                    // is passed to VmAppelService.
                    while (reader.Read())
                        lstRetour.Add(new VmAppelService(Convert.ToString(reader.GetInt32(0)),
                            reader.GetDateTime(1), reader.GetInt32(2), reader.GetString(3),
                            reader.GetString(4), reader.GetString(5)));
                    cnSql.MySqlCommande.Connection.Close();
                    cnSql.MySqlCommande.Parameters.Clear();
                    return lstRetour;
                }
            }

            /// <summary>
            /// Retourne la liste des paiements liés à la transaction
            /// </summary>
            /// <returns></returns>
            public List<Entites.Transaction.Paiement> GetLstPaiementsPourAffichageParTransac(int idTransac)
            {
                // The result combines real payments with cash-discrepancy entries for the same
                // transaction.
                using (Connexion cnSql = new Connexion(true))
                {
                    cnSql.MySqlCommande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                    // The first branch takes payment details of the transaction whose parent
                    // payment has annule NULL. Its left join on transactions_facture turns a
                    // detail with no invoice into an empty invoice number. The second branch
                    // appends ecart_caisse_detail rows reached through the transaction's invoices,
                    // with fixed texts for both name columns and inscrit_au_gl forced to 1. union
                    // all keeps duplicates. Both branches must keep the same 15 columns in the
                    // same order and types, because the reader below uses positions.
                    cnSql.MySqlCommande.CommandText =
                        "select p.idpaiement, ifnull(f.numero, ''), p.date, dtl.montant, ifnull(dtl.escompte, 0), mp.nom, mp.nom, ifnull(concat(u.prenom, ' ', u.nom), ''), ifnull(dtl.numero_acomba, ''), p.inscrit_au_gl, dtl.idtransactions_paiement_detail, dtl.idfacture, p.id_terminal_paiement, p.trn_id_globalpayment,p.nom_carte_terminal from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture join mode_paiement_s as mp on mp.idmode_paiement = p.idmode_paiement left join usager as u on u.id = p.idusager where dtl.idtransaction = @idTransac union all select dtl.idecart_caisse, f.numero, ec.date, dtl.montant, 0, 'Écart de caisse', 'Balance discrepancy', '', '', 1, dtl.idecart_caisse_detail, dtl.idfacture, null,null,null from transactions_facture as f join ecart_caisse_detail as dtl on dtl.idfacture = f.idtransactions_facture join ecart_caisse as ec on ec.idecart_caisse = dtl.idecart_caisse where f.idtransaction = @idTransac;";
                    cnSql.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cnSql.MySqlCommande.ExecuteReader();
                    List<Entites.Transaction.Paiement> lstRetour = new List<Entites.Transaction.Paiement>();
                    while (reader.Read())
                    {
                        // Ordinal 11 is dtl.idfacture, and it is NULL for a payment detail not
                        // tied to an invoice. It is read into a nullable int and passed as the
                        // constructor's last argument.
                        int? pixoId = null;
                        if (!reader.IsDBNull(11))
                            pixoId = reader.GetInt32(11);

                        // Ordinal 9 (inscrit_au_gl) is read as Int16 and turned into a bool, where
                        // any non-zero value means true. Ordinals 5 and 6 are the same
                        // mode_paiement name for real payments, and two different fixed texts for
                        // discrepancy rows.
                        Entites.Transaction.Paiement paiement = new Entites.Transaction.Paiement(reader.GetInt32(0), reader.GetString(1), reader.GetDateTime(2),
                            reader.GetDecimal(3), reader.GetDecimal(4), reader.GetString(5), reader.GetString(6),
                            reader.GetString(7), reader.GetString(8), Convert.ToBoolean(reader.GetInt16(9)),
                            reader.GetInt32(10),
                            pixoId);

                        // Ordinals 12 to 14 are NULL on every discrepancy row and may be NULL on
                        // payments, so each optional property is set only when a value is present.
                        if (!reader.IsDBNull(12))
                            paiement.IdTerminalPaiement = reader.GetInt32(12);

                        if (!reader.IsDBNull(13))
                            paiement.TRN_ID_GlobalPayment = reader.GetString(13);

                        if (!reader.IsDBNull(14))
                            paiement.NomCarteTerminal = reader.GetString(14);

                        lstRetour.Add(paiement);
                    }

                    cnSql.MySqlCommande.Connection.Close();
                    cnSql.MySqlCommande.Parameters.Clear();
                    return lstRetour;
                }
            }

            /// <summary>
            /// Retourne la liste des paiements liés à la facture
            /// </summary>
            /// <returns></returns>
            public List<Entites.Transaction.Paiement> GetLstPaiementsPourAffichageParFacture(int idFacture)
            {
                // This method works like GetLstPaiementsPourAffichageParTransac, but filters on an
                // invoice id.
                using (Connexion cnSql = new Connexion(true))
                {
                    cnSql.MySqlCommande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;

                    // Unlike the per-transaction query, transactions_facture is inner-joined in
                    // both branches, so f.numero is always present for the given invoice. Each
                    // branch adds a constant at position 12, which moves the terminal,
                    // GlobalPayment and card-name columns to ordinals 13 to 15, and the reader
                    // below uses those ordinals.
                    cnSql.MySqlCommande.CommandText =
                        "select p.idpaiement, f.numero, p.date, dtl.montant, ifnull(dtl.escompte, 0), mp.nom, mp.nom, ifnull(concat(u.prenom, ' ', u.nom), ''), ifnull(dtl.numero_acomba, ''), p.inscrit_au_gl, dtl.idtransactions_paiement_detail, dtl.idfacture, 0, p.id_terminal_paiement,p.trn_id_globalpayment,p.nom_carte_terminal from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null join transactions_facture as f on f.idtransactions_facture = dtl.idfacture join mode_paiement_s as mp on mp.idmode_paiement = p.idmode_paiement left join usager as u on u.id = p.idusager where dtl.idfacture = @idFact union all select dtl.idecart_caisse, f.numero, ec.date, dtl.montant, 0, 'Écart de caisse', 'Balance discrepancy', '', '', 1, dtl.idecart_caisse_detail, dtl.idfacture, 1, null, null, null from ecart_caisse_detail as dtl join ecart_caisse as ec on ec.idecart_caisse = dtl.idecart_caisse join transactions_facture as f on f.idtransactions_facture = dtl.idfacture where dtl.idfacture = @idFact;";
                    cnSql.MySqlCommande.Connection.Open();
                    MySqlDataReader reader = cnSql.MySqlCommande.ExecuteReader();
                    List<Entites.Transaction.Paiement> lstRetour = new List<Entites.Transaction.Paiement>();
                    while (reader.Read())
                    {
                        int? pixoId = null;
                        // Ordinal 11 is dtl.idfacture. Both branches filter on it equal to
                        // @idFact, so it is normally non-NULL here. The DBNull guard keeps the
                        // same mapping as the per-transaction method.
                        if (!reader.IsDBNull(11))
                            pixoId = reader.GetInt32(11);

                        Entites.Transaction.Paiement paiement = new Entites.Transaction.Paiement(reader.GetInt32(0), reader.GetString(1), reader.GetDateTime(2),
                            reader.GetDecimal(3), reader.GetDecimal(4), reader.GetString(5), reader.GetString(6),
                            reader.GetString(7), reader.GetString(8), Convert.ToBoolean(reader.GetInt16(9)),
                            reader.GetInt32(10),
                            pixoId);

                        // These ordinals are shifted one higher than in the per-transaction method
                        // because of the extra constant column. They are NULL on discrepancy rows
                        // and are assigned only when a value is present.
                        if (!reader.IsDBNull(13))
                            paiement.IdTerminalPaiement = reader.GetInt32(13);

                        if (!reader.IsDBNull(14))
                            paiement.TRN_ID_GlobalPayment = reader.GetString(14);

                        if (!reader.IsDBNull(15))
                            paiement.NomCarteTerminal = reader.GetString(15);

                        lstRetour.Add(paiement);
                    }

                    cnSql.MySqlCommande.Connection.Close();
                    cnSql.MySqlCommande.Parameters.Clear();
                    return lstRetour;
                }
            }
        }
    }
}
