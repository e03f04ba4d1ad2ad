/*
 * Reads work-order, project and multi-client quote data from a MySQL database into the program's
 * domain and display objects. Each query method opens its own Connexion and binds its ids as typed
 * parameters on that connection's command. It then runs a single SELECT, maps each row by column
 * position, and closes the connection and clears the parameters before returning. The
 * InstallationDetaille methods show work-order lines from four angles: one order, one transaction,
 * one detailed installation line, and the installation lines of a transaction line that can be
 * imported. The Projet and SoumissionMultiple methods read one project, list a client's projects
 * or a project's quotes with computed amounts, and count doors and service calls. None of these
 * classes has fields, so no state carries from one call to the next and the methods can be called
 * in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static RENSATIX.Entites.CommandePoseur;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class InstallationDetaille
        {
            /// <summary>
            /// Returns the lines of one work order, with fallbacks between the detailed
            /// installation line and the transaction line. Product code and description come from
            /// the detailed line when it is linked, then from the transaction line, then ''. The
            /// unit prefers the order line's own unit, then the detailed line's, then the
            /// transaction line's. Column 10 falls back separately for cost and for quantity. A
            /// detailed line at cost 8.25 and quantity 4 gives 33.00, and with no detailed line the
            /// value is the transaction line's cost times qte_vendue.
            /// </summary>
            public List<Detail> GetLstCommandePoseurParCommande(int idCommande)
            {
                // The Connexion lives only for this using block, and its MySqlCommande is the
                // single command used by every step below.
                using (Connexion cnx = new())
                {
                    var cmd = cnx.MySqlCommande;
                    cmd.Parameters.Add("@idCommPoseur", MySqlConnector.MySqlDbType.Int32).Value = idCommande;
                    
                    // Column 11 is what other work orders (any idcommande_poseur other than this
                    // one) already charge against the same source line, as the sum of cost times
                    // quantity. It matches first on the detailed installation line; only when that
                    // sum is null (no detail link, or no other order on it) does it fall back to
                    // matching on the transaction line, then to 0. For example, two other orders
                    // at 12.50 x 4 and 3.00 x 2 give 56.00.
                    cmd.CommandText = "select dtlPose.idcommande_poseur_detail, dtlPose.idcommande_poseur, dtlPose.idlignetransaction," +
                        " dtlPose.idtransactions_installation_detaille, dtlTransac.ligne, ifnull(p.numero, ifnull(p2.numero, ''))," +
                        " ifnull(dtl.description, ifnull(dtlTransac.description, '')), dtlPose.quantite," +
                        " ifnull(um3.codefr,ifnull(um.codefr, ifnull(um2.codefr, '')))," +
                        " dtlPose.cout, cast(ifnull(dtl.cout, ifnull(dtlTransac.cout, 0)) *" +
                        " ifnull(dtl.quantite, ifnull(dtlTransac.qte_vendue, 0))" +
                        " as decimal(10, 2))," +
                        " ifnull((select sum(cast(dtlPose2.cout * dtlPose2.quantite as decimal(9, 2)))" +
                        " from commande_poseur_detail as dtlPose2 where dtlPose2.idtransactions_installation_detaille = " +
                        "dtlPose.idtransactions_installation_detaille and dtlPose2.idcommande_poseur<> dtlPose.idcommande_poseur), ifnull((select sum(cast(dtlPose2.cout * dtlPose2.quantite as decimal(9, 2)))" +
                        " from commande_poseur_detail as dtlPose2 where dtlPose2.idlignetransaction = " +
                        "dtlPose.idlignetransaction and dtlPose2.idcommande_poseur<> dtlPose.idcommande_poseur), 0))," +
                        " dtlPose.quantite_avant, dtlPose.cout_avant, dtlPose.details, '', '' from commande_poseur_detail as" +
                        " dtlPose join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtlPose.idligneTransaction" +
                        " left join transactions_installation_detaille as dtl on dtl.idtransactions_installation_detaille =" +
                        " dtlPose.idtransactions_installation_detaille" +
                        " left join produit as p on p.id = dtl.idproduit" +
                        " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                        " left join produit as p2 on p2.id = dtlTransac.idproduit left join unite_vente as um2 on um2.id = dtlTransac.idunite_mesure left join unite_vente as um3 on um3.id = dtlPose.idunite_mesure where dtlPose.idcommande_poseur = @idCommPoseur;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();

                    var lstDet = new List<Detail>();

                    while (dr.Read())
                    {
                        int? idInsDtl = null;

                        // The detailed installation link is nullable, so a null here means the
                        // order line points only at a transaction line.
                        if (!dr.IsDBNull(3))
                            idInsDtl = dr.GetInt32(3);

                        // The transaction line id goes in the third constructor position and the
                        // detailed installation id in the fifth, with the fourth left null.
                        // GetLstCommandePoseurParIdInsDetaille fills the fourth position instead
                        // and leaves the fifth null.
                        var det = new Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), null, idInsDtl)
                        {
                            Ligne = dr.GetInt32(4).ToString(),
                            Code = dr.GetString(5),
                            Installation = dr.GetString(6),
                            Quantite = dr.GetDecimal(7),
                            UM = dr.GetString(8),

                            Cout = dr.GetDecimal(9),
                            CoutTotalBV = dr.GetDecimal(10),
                            CoutTotalAutreCommande = dr.GetDecimal(11),
                        };

                        // The "before" values and the details text are nullable, and they stay at
                        // the Detail defaults when absent.
                        if (!dr.IsDBNull(12))
                            det.QuantiteAvant = dr.GetDecimal(12);

                        if (!dr.IsDBNull(13))
                            det.CoutAvant = dr.GetDecimal(13);

                        if (!dr.IsDBNull(14))
                            det.Details = dr.GetString(14);

                        // Columns 15 and 16 are empty literals in the SELECT, so Notes and Pieces
                        // are always '' in this view. Among these methods, only the summary rows
                        // of GetLstCommandePoseurParIdTransac fill them.
                        det.Notes = dr.GetString(15);
                        det.Pieces = dr.GetString(16);

                        lstDet.Add(det);
                    }

                    cmd.Connection.Close();
                    // Parameters are cleared after use, so a command taken from the same
                    // connection later does not carry "@idCommPoseur" into another query.
                    cmd.Parameters.Clear();

                    return lstDet;
                }
            }

            /// <summary>
            /// Returns every work-order line of one transaction, grouped under its transaction line
            /// for display. Summary rows carry the line's sold value in column 9 (cost times
            /// qte_vendue). In column 10 they carry what all work orders together charge to that
            /// line, with no order excluded, while quantity, unit and cost stay 0 or ''. Order rows
            /// carry their own quantity, unit, cost and order number, with both totals at 0. For
            /// example, a line at 10.00 x 5 shows 50.00, and orders of 12.50 x 2 and 5.00 x 3 show
            /// 40.00 beside it.
            /// </summary>
            public List<Detail> GetLstCommandePoseurParIdTransac(int idTransac)
            {
                using (Connexion cnx = new())
                {
                    var cmd = cnx.MySqlCommande;
                    // Summary rows are chosen through the work order's idtransaction and need an
                    // inner-joined produit row, so a transaction line without a matching product
                    // gets no summary. Order rows are chosen through the transaction line's
                    // idtransaction. Their code and description come only from the detailed
                    // installation line, so they are '' when none is linked. Their unit prefers
                    // the order line's own unit over the transaction line's.
                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;

                    // This union builds a grouped display. Rows of Type 0 give one summary per
                    // transaction line, and rows of Type 1 give each work-order line under it.
                    // Ordering by Ligne, Type, PO puts each summary row right before its order
                    // lines, which are sorted by order number.
                    cmd.CommandText = "select dtl.ligne Ligne, p.numero, ifnull(dtl.description, ''), '', ifnull(dtl.note, ''), ifnull(dtl.piece, ''), 0," +
                        " '', 0, cast(dtl.cout * dtl.qte_vendue as decimal(10, 2))," +
                        " ifnull((select sum(cast(dtlPose2.cout * dtlPose2.quantite as decimal(9, 2)))" +
                        " from commande_poseur_detail as dtlPose2 where dtlPose2.idlignetransaction = " +
                        "dtlPose.idlignetransaction), 0),'' PO, 0 Type" +
                        "" +
                        " from commande_poseur as c join commande_poseur_detail as dtlPose on dtlPose.idcommande_poseur = c.idcommande_poseur" +
                        " join transactions_detail as dtl on dtl.idtransactions_detail = dtlPose.idlignetransaction" +
                        " join produit as p on p.id = dtl.idproduit where c.idtransaction = @idTransac" +
                        " group by dtlPose.idlignetransaction" +
                        " " +
                        " union all" +
                        "" +
                        " select dtl.ligne Ligne, ifnull(p.numero, ''), ifnull(ctrl.description, ''), ifnull(dtlPose.details, '')," +
                        " '', '', dtlPose.quantite, ifnull(um2.codefr,ifnull(um.codefr, '')), dtlPose.cout, 0, 0, c.numero PO, 1 Type" +
                        " from transactions_detail as dtl" +
                        " join commande_poseur_detail as dtlPose on dtlPose.idlignetransaction = dtl.idtransactions_detail" + 
                        " left join transactions_installation_detaille as ctrl on ctrl.idtransactions_installation_detaille = dtlPose.idtransactions_installation_detaille" +
                        " left join produit as p on p.id = ctrl.idproduit" +
                        " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                        " left join unite_vente as um2 on um2.id = dtlPose.idunite_mesure" +
                        " join commande_poseur as c on c.idcommande_poseur = dtlPose.idcommande_poseur where dtl.idtransaction = @idTransac order by Ligne, Type, PO;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();

                    var lstDet = new List<Detail>();

                    while (dr.Read())
                    {
                        // Ids are zero because this view mixes summary and order rows that are not
                        // tied to one editable record.
                        var det = new Detail(0, 0, 0, null, null)
                        {
                            Ligne = dr.GetInt32(0).ToString(),
                            Code = dr.GetString(1),
                            Installation = dr.GetString(2),
                            Details = dr.GetString(3),
                            Notes = dr.GetString(4),
                            Pieces = dr.GetString(5),
                            Quantite = dr.GetDecimal(6),
                            UM = dr.GetString(7),

                            Cout = dr.GetDecimal(8),
                            CoutTotalBV = dr.GetDecimal(9),
                            CoutTotalAutreCommande = dr.GetDecimal(10),

                            NumeroCommande = dr.GetString(11),
                            TypeDeLigne = (Detail.TypeLigne)dr.GetInt16(12)
                        };

                        lstDet.Add(det);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstDet;
                }
            }

            /// <summary>
            /// Returns every work-order line charged against one detailed installation line,
            /// optionally for one supplier only. Each line comes with its order number, the
            /// supplier's display name and the amount paid so far. Ligne here is the detailed
            /// line's ordre, not a transaction line number. Column 12 sums commande_poseur_paye
            /// amounts, so payments of 100.00 and 50.00 give Paye 150.00.
            /// </summary>
            public List<Detail> GetLstCommandePoseurParIdInsDetaille(int idInsDtl, int idPoseur)
            {
                using (Connexion cnx = new())
                {
                    var cmd = cnx.MySqlCommande;
                    cmd.Parameters.Add("@idInsDtl", MySqlConnector.MySqlDbType.Int32).Value = idInsDtl;

                    // The supplier parameter is added only when a positive supplier id is given.
                    // The matching filter below is appended under the same condition, so the SQL
                    // never refers to an unbound parameter.
                    if (idPoseur > 0)
                        cmd.Parameters.Add("@idPoseur", MySqlConnector.MySqlDbType.Int32).Value = idPoseur;

                    // Column 12 is the total already paid on each order line, and it is 0 when
                    // there is no payment row.
                    cmd.CommandText = "select dtlPose.idcommande_poseur_detail, dtlPose.idcommande_poseur, dtlPose.idlignetransaction," +
                        "dtl.idtransactions_installation_detaille, dtl.ordre , ifnull(p.numero, ''), ifnull(dtl.description, '')," +
                        "dtlPose.quantite, ifnull(um2.codefr,ifnull(um.codefr, '')), dtlPose.cout, c.numero," +
                        " ifnull(f.nom_affichage, '')," +
                        "  ifnull((select sum(cpp.montant) from commande_poseur_paye as cpp where cpp.idcommande_poseur_detail = dtlPose.idcommande_poseur_detail), 0)" +
                        "" +
                        " from transactions_installation_detaille as dtl" +
                        " join commande_poseur_detail as dtlPose on dtlPose.idtransactions_installation_detaille = dtl.idtransactions_installation_detaille" +
                        " join commande_poseur as c on c.idcommande_poseur = dtlPose.idcommande_poseur ";

                    // This filter goes on the join to commande_poseur, and that join is inner, so
                    // it still drops order lines from other suppliers. A value of 0 or less
                    // returns lines from every supplier.
                    if (idPoseur > 0)
                        cmd.CommandText += "and c.idfournisseurservice = @idPoseur ";
                        
                    // The first piece and the optional filter each end with a space, which keeps
                    // this join apart from the text before it. The supplier join is inner, so an
                    // order whose supplier id has no fournisseur_s row is dropped even when no
                    // filter is applied.
                    cmd.CommandText += "join fournisseur_s as f on f.idfournisseur = c.idfournisseurservice" +
                        " left join produit as p on p.id = dtl.idproduit" +
                        " left join unite_vente as um on um.id = dtl.idunite_mesure left join unite_vente as um2 on um2.id = dtlPose.idunite_mesure where dtl.idtransactions_installation_detaille = @idInsDtl;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();

                    var lstDet = new List<Detail>();

                    while (dr.Read())
                    {
                        int? idTransDetail = null;

                        if (!dr.IsDBNull(3))
                            idTransDetail = dr.GetInt32(3);

                        var det = new Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), idTransDetail, null)
                        {
                            Ligne = dr.GetInt32(4).ToString(),
                            Code = dr.GetString(5),
                            Installation = dr.GetString(6),
                            Quantite = dr.GetDecimal(7),
                            UM = dr.GetString(8),
                            Cout = dr.GetDecimal(9),
                            NumeroCommande = dr.GetString(10),
                            FS = dr.GetString(11),
                            Paye = dr.GetDecimal(12),
                        };

                        lstDet.Add(det);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstDet;
                }
            }

            /// <summary>
            /// Lists the detailed installation lines under one transaction line as BonDeTravail
            /// rows for import. The third column is a literal 0 and the type is always 1. The
            /// product id falls back to 0, and the code and unit fall back to '' when no product or
            /// unit is linked. Column 8 sums quantities across every work order, so a line of
            /// quantity 10 with 6 already placed leaves 4.
            /// </summary>
            public List<Transaction.BonDeTravail> GetLstDetaillePourImportationParIdLigneTransac(int idLigneTransac)
            {
                using (Connexion cnx = new())
                {
                    var cmd = cnx.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;

                    // Only installation lines with no product category, or whose category has
                    // aucune_incidence = 1, are offered for import. Column 8 is the quantity
                    // already placed on work orders, so the caller can compare it with the
                    // quantity column to see what remains.
                    cmd.CommandText = "select dtl.idtransactions_detail, ins.idtransactions_installation_detaille, 0, ifnull(ins.idproduit, 0)," +
                        " ifnull(p2.numero, ''), ins.description, ins.quantite, ifnull(um.codefr, '')," +
                        " ifnull((select sum(bdt.quantite) from commande_poseur_detail as bdt" +
                        " where bdt.idtransactions_installation_detaille = ins.idtransactions_installation_detaille), 0), 1 Type," +
                        " dtl.ligne Ligne" +
                        "" +
                        " from transactions_detail as dtl" +
                        " join transactions_installation_detaille as ins" +
                        " on ins.idlignetransaction = dtl.idtransactions_detail" +
                        " left join produit as p2 on p2.id = ins.idproduit" +
                        " left join categories as c2 on c2.idcategories = p2.categorieproduit" +
                        " left join unite_vente as um on um.id = ins.idunite_mesure" +
                        " where dtl.idtransactions_detail = @idLigneTransac and (c2.idcategories is null or c2.aucune_incidence = 1) order by Ligne, Type;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();

                    var lstBons = new List<Transaction.BonDeTravail>();

                    // Each row becomes one BonDeTravail with its arguments in column order, and
                    // column 9 is cast to BonDeTravail.TypeLigne.
                    while (dr.Read())
                        lstBons.Add(new Transaction.BonDeTravail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3),
                            dr.GetString(4), dr.GetString(5), dr.GetDecimal(6), dr.GetString(7), dr.GetDecimal(8),
                            (Transaction.BonDeTravail.TypeLigne)dr.GetInt16(9)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstBons;
                }
            }
        }

        /// <summary>
        /// Reads contractor projects from projet_contracteur, along with counts taken from the
        /// transactions linked to them.
        /// </summary>
        public class Projet
        {
            public Projet()
            {
                
            }

            /// <summary>
            /// Loads one project by id. database and address are passed to Connexion, while the
            /// other methods here use its parameterless form, so this lookup can target another
            /// database. Column 5 is read as Int16 and cast to ProjetContracteur.Statut.
            /// </summary>
            public ProjetContracteur GetProjet(int idProjet, string? database = null, string? address = null)
            {
                using (Connexion cnx = new(database, address))
                {
                    var cmd = cnx.MySqlCommande;
                    cmd.Parameters.Add("@idProj", MySqlConnector.MySqlDbType.Int32).Value = idProjet;

                    // "select *" is read by position, indexes 0 to 14. So a change to the column
                    // order of projet_contracteur shifts every field. Columns 4, 6 and 14 are the
                    // only ones treated as nullable.
                    cmd.CommandText = "select * from projet_contracteur where id = @idProj;";
                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();

                    ProjetContracteur? proj = null;

                    // Only the first row is read. When nothing matches, null is returned even
                    // though the return type is not marked nullable.
                    if (dr.Read())
                    {
                        int? idDem = null;

                        if (!dr.IsDBNull(4))
                            idDem = dr.GetInt32(4);

                        DateTime? date = null;

                        if (!dr.IsDBNull(6))
                            date = dr.GetDateTime(6);

                        decimal? rabais = null;

                        if (!dr.IsDBNull(14))
                            rabais = dr.GetDecimal(14);

                        // Positions 0 to 14 map in order onto the ProjetContracteur constructor.
                        // GetProjetParNoOuNom repeats this exact mapping, so a change to one has
                        // to be made to both.
                        proj = new ProjetContracteur(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetInt32(3), idDem,
                            (ProjetContracteur.Statut)dr.GetInt16(5), date, dr.GetInt32(7), dr.GetString(8),
                            dr.GetString(9), dr.GetString(10), dr.GetInt32(11), dr.GetInt32(12), dr.GetBoolean(13), rabais);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return proj;
                }
            }

            /// <summary>
            /// Loads one project whose number or name equals the given text, which is bound as
            /// VarChar. It takes the same optional database and address as GetProjet and uses the
            /// same row mapping, and it returns null when nothing matches.
            /// </summary>
            public ProjetContracteur GetProjetParNoOuNom(string input, string? database = null, string? address = null)
            {
                using (Connexion cnx = new(database, address))
                {
                    var cmd = cnx.MySqlCommande;
                    cmd.Parameters.Add("@in", MySqlConnector.MySqlDbType.VarChar).Value = input;

                    // The input is compared to both the number and the name. When several projects
                    // match, the first row the server returns is used and the rest are ignored.
                    cmd.CommandText = "select * from projet_contracteur where num = @in or nom = @in;";
                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();

                    ProjetContracteur? proj = null;

                    if (dr.Read())
                    {
                        int? idDem = null;

                        if (!dr.IsDBNull(4))
                            idDem = dr.GetInt32(4);

                        DateTime? date = null;

                        if (!dr.IsDBNull(6))
                            date = dr.GetDateTime(6);

                        decimal? rabais = null;

                        if (!dr.IsDBNull(14))
                            rabais = dr.GetDecimal(14);

                        proj = new ProjetContracteur(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetInt32(3), idDem,
                            (ProjetContracteur.Statut)dr.GetInt16(5), date, dr.GetInt32(7), dr.GetString(8),
                            dr.GetString(9), dr.GetString(10), dr.GetInt32(11), dr.GetInt32(12), dr.GetBoolean(13), rabais);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return proj;
                }
            }

            /// <summary>
            /// Lists a client's projects, each followed by its transactions, for a grid view.
            /// Header rows fill the transaction fields with placeholders: transaction id 0, Ref 0,
            /// the date '0001-01-01', amount 0, type 0 and an empty seller. A project with no
            /// transactions still gets its header. A header needs the client's recevable row,
            /// though, and a transaction row needs both its recevable and its seller in usager,
            /// because those joins are inner.
            /// </summary>
            public List<RENSATIX.VirtualMode.VmProjet> GetLstProjetParClient(int idClient)
            {
                using (Connexion cnx = new())
                {
                    var cmd = cnx.MySqlCommande;
                    // The client name is nom alone when type_client is 1, and otherwise prenom and
                    // nom joined by a space. The tax group is the client's, or for transaction
                    // rows the transaction's, falling back to the receivable's default group.
                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;

                    // Two kinds of row come back. Type 0 is the project header, with the client
                    // name and a door count. Type 1 is each transaction linked to the project.
                    // Ordering by IdProj, Type, Ref puts each header before its transactions.
                    cmd.CommandText = "SELECT p.Id IdProj, 0, p.num, p.nom, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), 0 Ref, '0001-01-01', 0, 0, '', ifnull(c.idtaxe_groupe, rec.idgroupe_taxe_defaut), ifnull(p.nbre_porte, 0), 0 Type" +
                        " FROM projet_contracteur AS p join client_s as c on c.idclient = @idClient join recevable as rec on rec.idrecevable = c.idrecevable WHERE p.idclient = @idClient" +
                        " union all SELECT p.Id IdProj, t.idtransactions, '', '', '', t.Reference Ref, t.Date_Transaction," +
                        " ifnull((select sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) ) from transactions_detail as dtl where dtl.idtransaction = t.idtransactions), 0), t.Type_Transaction," +
                        " CONCAT(u.Prenom, ' ', u.Nom), ifnull(t.idtaxe_groupe, rec.idgroupe_taxe_defaut), ifnull(t.nbre_porte, 0), 1 Type" +
                        " FROM projet_contracteur AS p JOIN transactions AS t ON t.IdProjet_contracteur = p.Id join recevable as rec on rec.idrecevable = t.idrecevable JOIN usager AS u ON u.id = t.IdUsager_Vendeur WHERE p.idclient = @idClient order by IdProj, Type, Ref;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();

                    var lstProjetParClient = new List<RENSATIX.VirtualMode.VmProjet>();

                    // Column 11 is the project's own nbre_porte on header rows and each
                    // transaction's nbre_porte on transaction rows, both 0 when null.
                    while (dr.Read())
                        lstProjetParClient.Add(new RENSATIX.VirtualMode.VmProjet(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetString(3),
                            dr.GetString(4), dr.GetInt32(5),
                            dr.GetDateTime(6), dr.GetDecimal(7),
                            (Transaction.TypeDeTransaction)dr.GetInt16(8),
                            dr.GetString(9), dr.GetInt32(10), dr.GetInt32(11),
                            (VirtualMode.VmProjet.TypeLigne)dr.GetInt16(12)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstProjetParClient;
                }
            }

            /// <summary>
            /// Adds up the door counts of all transactions in a project, reading null as 0, so
            /// counts of 4, null and 6 give 10. The result differs from the project's own
            /// nbre_porte shown on the header rows of GetLstProjetParClient.
            /// </summary>
            public int GetNbrePorteParProjet(int idProj)
            {
                using (Connexion cnx = new())
                {
                    var cmd = cnx.MySqlCommande;
                    cmd.Parameters.Add("@idProj", MySqlConnector.MySqlDbType.Int32).Value = idProj;

                    cmd.CommandText = "select sum(ifnull(t.nbre_porte, 0)) from transactions as t where t.idprojet_contracteur = @idProj;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();

                    var nbrePorte = 0;

                    // Sum returns null when the project has no transactions, so the count stays 0.
                    if (dr.Read() && !dr.IsDBNull(0))
                        nbrePorte = dr.GetInt32(0);

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return nbrePorte;
                }
            }

            /// <summary>
            /// Counts appelservice rows whose reference equals the reference of one of the
            /// project's transactions.
            /// </summary>
            public int GetNbreASParProjet(int idProj)
            {
                using (Connexion cnx = new())
                {
                    var cmd = cnx.MySqlCommande;
                    cmd.Parameters.Add("@idProj", MySqlConnector.MySqlDbType.Int32).Value = idProj;

                    // Service calls are matched to transactions by their reference text. A
                    // reference shared by several transactions in the project counts the same call
                    // more than once.
                    cmd.CommandText = "select count(a.id) from transactions as t join appelservice as a on a.reference = t.reference where t.idprojet_contracteur = @idProj;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();

                    var nbreAS = 0;

                    // count returns one row even when nothing matches, and that row gives 0.
                    if (dr.Read() && !dr.IsDBNull(0))
                        nbreAS = dr.GetInt32(0);

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return nbreAS;
                }
            }
        }

        /// <summary>
        /// Reads quotes grouped under a multi-client project through projet_multiple_client, whose
        /// rows tie a project, a client and a transaction together.
        /// </summary>
        public class SoumissionMultiple
        {
            public SoumissionMultiple()
            {
                
            }

            /// <summary>
            /// Tells whether a client already has a quote linked to the given multi-client project.
            /// The reader is never advanced, and only HasRows is consulted.
            /// </summary>
            public bool ExistParProjetEtClient(int idProj, int idClient)
            {
                using (Connexion cnx = new())
                {
                    var cmd = cnx.MySqlCommande;
                    cmd.Parameters.Add("@idProj", MySqlConnector.MySqlDbType.Int32).Value = idProj;
                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = idClient;

                    cmd.CommandText = "select idtransaction from projet_multiple_client where idprojetmultiple = @idProj and idclient = @idClient;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();

                    // Only the presence of a row is checked, so duplicate links still give true.
                    var exist = dr.HasRows;

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return exist;
                }
            }

            /// <summary>
            /// Lists the quotes linked to one multi-client project, sorted by Ref. Each row carries
            /// the linked client's name, built as in GetLstProjetParClient, plus the amount, the
            /// seller and the tax group. Column 0 is the multi-client project id, and columns 2 and
            /// 3 are empty.
            /// </summary>
            public List<RENSATIX.VirtualMode.VmProjet> GetLstSoumissionParProjet(int idProj)
            {
                using (Connexion cnx = new())
                {
                    var cmd = cnx.MySqlCommande;
                    cmd.Parameters.Add("@idProj", MySqlConnector.MySqlDbType.Int32).Value = idProj;

                    // As in the per-client list, the amount subquery is wrapped in ifnull. A quote
                    // with no lines gives 0 there.
                    cmd.CommandText = "SELECT p.idprojetmultiple, t.idtransactions, '', '', if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), t.Reference Ref, t.Date_Transaction," +
                        " ifnull((select sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) ) from transactions_detail as dtl where dtl.idtransaction = t.idtransactions), 0), t.Type_Transaction," +
                        " CONCAT(u.Prenom, ' ', u.Nom), ifnull(t.idtaxe_groupe, rec.idgroupe_taxe_defaut)" +
                        " FROM projet_multiple_client as p JOIN transactions AS t ON t.idtransactions = p.Idtransaction" +
                        " join recevable as rec on rec.idrecevable = t.idrecevable JOIN usager AS u ON u.id = t.IdUsager_Vendeur" +
                        " join client_s as c on c.idclient = p.idclient WHERE p.idprojetmultiple = @idProj order by Ref;";

                    cmd.Connection.Open();
                    var dr = cmd.ExecuteReader();

                    var lstSoumissionParProjet = new List<RENSATIX.VirtualMode.VmProjet>();

                    // Every quote is returned as a header row with a door count of 0.
                    while (dr.Read())
                        lstSoumissionParProjet.Add(new RENSATIX.VirtualMode.VmProjet(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2),
                            dr.GetString(3), dr.GetString(4), dr.GetInt32(5), dr.GetDateTime(6), dr.GetDecimal(7),
                            (Transaction.TypeDeTransaction)dr.GetInt16(8), dr.GetString(9), dr.GetInt32(10),
                            0, VirtualMode.VmProjet.TypeLigne.entete));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstSoumissionParProjet;
                }
            }
        }

        public partial class AdresseLivraison
        {
            public AdresseLivraison()
            {
                
            }
        }
    }
}
