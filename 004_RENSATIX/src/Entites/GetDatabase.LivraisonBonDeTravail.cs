/*
 * Reads and changes delivery data in MySQL: supplier delivery modes, links between deliveries and
 * scheduled installation occurrences, delivered-quantity totals, delivery statuses and dates,
 * signatures, and work-order lines tied to the installation and control details of transaction
 * lines. Every method opens its own Connexion in a using block and takes the MySqlCommand it
 * exposes. It binds named parameters, runs one command text (sometimes several statements in one
 * batch), and maps the reader into a scalar, a list or an object. It then closes the connection
 * and clears the parameters. The detach methods and the occurrence check all read the waiting,
 * cancelled and postponed status ids from the shared Singleton status list, and the detach methods
 * clear a delivery's link columns before they recount the links.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static RENSATIX.Entites.Livraisons;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Livraison
        {
            /// <summary>
            /// Returns 0 when the supplier row is missing or its delivery mode is NULL, so callers
            /// cannot tell "no mode" from an id of 0.
            /// </summary>
            public int GetIdModeLivParFS(int idFournService)
            {
                // The connection object lives only for this call, and the using block disposes it
                // when the method returns.
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idFs", MySqlDbType.Int32).Value = idFournService;

                    cmd.CommandText = "select idmode_livraison from fournisseur_s where idfournisseur = @idFs;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    int id = 0;
                    // Read is called once, so if several fournisseur_s rows shared this
                    // idfournisseur, only the first one returned would be used.
                    if (reader.Read())
                        if (!reader.IsDBNull(0))
                            id = reader.GetInt32(0);
                    cmd.Connection.Close();
                    // The parameters added above are removed before returning, so the command no
                    // longer carries this call's bindings.
                    cmd.Parameters.Clear();
                    return id;
                }
            }
            /// <summary>
            /// Detaches one delivery from its occurrences, then resets statuses across the whole
            /// reference. The reset is not limited to the occurrences this delivery was linked to,
            /// because any occurrence of the reference with no linked delivery qualifies. Example:
            /// reference 500 has occurrence A linked only to this delivery, occurrence B with no
            /// deliveries, and cancelled occurrence C. After the call, A and B and their
            /// horaire_detail rows carry the waiting id, and C is unchanged.
            /// </summary>
            public void DetacherLivraisonDeHoraire(int idLivraison, int reference)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    // @ref is matched against installationassignation.noreference in both update
                    // statements, which limits the status resets to assignments of this reference
                    // whose type is not 2.
                    cmd.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                    // The status ids are looked up by their Numero in the in-memory status list.
                    // If a status is missing, Find returns null and reading .Id throws before any
                    // SQL runs.
                    cmd.Parameters.Add("@att", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.enatt).Id;
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.annule).Id;
                    // Occurrences whose status equals @ann or @post are skipped by both updates,
                    // so a cancelled or postponed occurrence keeps its status even when no
                    // delivery remains on it.
                    cmd.Parameters.Add("@post", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.reporte).Id;

                    // The three statements run in this order on purpose. The delivery's links are
                    // cleared first, so the count subqueries that follow no longer see it; an
                    // occurrence with no remaining linked delivery then returns to the Attente
                    // status, while Annulee and Post occurrences keep theirs.
                    cmd.CommandText = "update livraisons set idoccurence = 0, idoccurence_livraison = 0 where idlivraisons = @idLiv;" +
                                    "update installationoccurence as occ " +
                                    "join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type <> 2 " +
                                    "join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id " +
                                    "join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail " +
                                    "set hd.idstatut = @att where occ.statut<> @ann and occ.statut<> @post and (select count(l.idlivraisons) from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) = 0; " +
                                    "update installationoccurence as occ " +
                                    "join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type <> 2 " +
                                    "set occ.statut = @att where occ.statut<> @ann and occ.statut<> @post and (select count(l.idlivraisons) from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) = 0;";

                    cmd.Connection.Open();
                    // All three statements travel in one command text and are run by a single
                    // ExecuteNonQuery call, in the order written.
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns true as soon as the result has at least one row, and the selected columns
            /// are never read. Example: reference 500 with occurrence A holding one delivery and
            /// occurrence B holding none gives true because of B. If B were cancelled or postponed,
            /// the same data would give false.
            /// </summary>
            public bool LivraisonExisteSurOccurence(int idLivraison, int reference)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                    // @att is bound here like in the detach methods, but the select only filters
                    // on @ann and @post.
                    cmd.Parameters.Add("@att", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.enatt).Id;
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.annule).Id;
                    cmd.Parameters.Add("@post", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.reporte).Id;

                    // The query ignores @idLiv and @att. It answers whether any live occurrence of
                    // the reference has no delivery attached at all, not whether this particular
                    // delivery is on an occurrence.
                    cmd.CommandText = "select occ.* " +
                                    "from installationoccurence as occ " +
                                    "join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type <> 2 " +
                                    " where occ.statut<> @ann and occ.statut<> @post and (select count(l.idlivraisons) from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) = 0;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // HasRows is read before the connection is closed, because the reader cannot
                    // be used once the connection is gone.
                    bool hasRows = reader.HasRows;
                    cmd.Connection.Close();
                    // The result was already copied into hasRows, so clearing the parameters does
                    // not affect what is returned.
                    cmd.Parameters.Clear();
                    return hasRows;
                }
            }
            public void DetacherLivraisonDeHorairePourLivraisonAvantOccurence(int idLivraison, int reference, int idoccurenceIns)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                    // If @occIns does not belong to an assignment of @ref with type other than 2,
                    // the joins drop it and no status changes, but the delivery's idoccurence is
                    // still set to 0 by the first statement.
                    cmd.Parameters.Add("@occIns", MySqlDbType.Int32).Value = idoccurenceIns;
                    cmd.Parameters.Add("@att", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.enatt).Id;
                    cmd.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.annule).Id;
                    cmd.Parameters.Add("@post", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Entites.TypeEntite.Numerotation.reporte).Id;

                    // Only idoccurence is reset here; idoccurence_livraison stays set, so the
                    // occurrence it points to still counts this delivery and is left untouched by
                    // the status updates that follow.
                    cmd.CommandText = "update livraisons set idoccurence = 0 where idlivraisons = @idLiv; " +
                                    "update installationoccurence as occ " +
                                    "join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type <> 2 " +
                                    "join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id " +
                                    "join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail " +
                                    "set hd.idstatut = @att " +
                                    "where occ.id = @occIns and occ.statut<> @ann and occ.statut<> @post and (select count(l.idlivraisons) from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) = 0; " +
                                    "update installationoccurence as occ " +
                                    "join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type <> 2 " +
                                    "set occ.statut = @att where occ.id = @occIns and occ.statut<> @ann and occ.statut<> @post and (select count(l.idlivraisons) from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) = 0;";

                    cmd.Connection.Open();
                    // Here the statements are run through ExecuteReader rather than
                    // ExecuteNonQuery. The updates still run, since they are all update
                    // statements, and the reader is never read.
                    MySqlDataReader reader = cmd.ExecuteReader();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// The database and address can be overridden, so this total can be read from another
            /// database. sum() returns NULL when there are no rows, and that NULL comes back as 0.
            /// </summary>
            public Decimal GetTotalExpedieParIdLigneTransac(int idLigneTransac, string database = null, string address = null)
            {
                // The database and address arguments are passed straight to Connexion together
                // with the fixed remaining arguments, and this is a different constructor overload
                // from the one the other methods use.
                using (Connexion maConnexion = new Connexion(database, address, true, 0, null, null))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                    // The sum covers every livraison_traite row of the transaction line, whatever
                    // delivery it came from. Example: rows with qte_reelle_livre 3.5 and 2 give
                    // 5.5, and no rows give a NULL sum that the code below turns into 0.
                    cmd.CommandText = "select sum(qte_reelle_livre) from livraison_traite where idlignetransaction = @idLigneTransac;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    Decimal qte = 0;
                    if (reader.Read())
                        if (!reader.IsDBNull(0))
                            qte = reader.GetDecimal(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return qte;
                }
            }
            /// <summary>
            /// Any row with this number makes the result true, including duplicates. A null num
            /// matches nothing, because "= NULL" is never true in SQL.
            /// </summary>
            public bool ExistParNumero(string num)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    // The number is bound as a string parameter, so the comparison with numero is
                    // done by MySQL on the value as given, with no trimming or case change in this
                    // code.
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = num;

                    cmd.CommandText = "select idlivraisons from livraisons where numero = @num;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    bool hasRows = reader.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return hasRows;
                }
            }
            /// <summary>
            /// Builds one (status id, date) pair per delivery of the transaction. Statuses repeat
            /// freely, because the result is a list of pairs and not a dictionary. Example:
            /// deliveries 12 and 15 with the same status give two entries, with delivery 15 first.
            /// </summary>
            public List<KeyValuePair<int, DateTime>> GetLstIdStatutParTransaction(int idTransac)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // @livAvantInst is bound but the query does not use it. The query compares
                    // type against the literal 2 instead.
                    cmd.Parameters.Add("@livAvantInst", MySqlDbType.Int16).Value = (int)Livraisons.TypeLivraison.livraisonAvantInstallation;

                    // For deliveries of type 2, the date is taken from the linked occurrence
                    // rather than from the delivery itself. Rows are newest first, by id.
                    cmd.CommandText = "select l.statut, if (l.type = 2, (select occ.date from installationoccurence as occ where occ.id = l.idoccurence_livraison), l.date) from livraisons as l where l.idtransaction = @idTransac order by l.idlivraisons desc;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // The list is empty when the transaction has no deliveries, and it is never
                    // null.
                    List<KeyValuePair<int, DateTime>> lstStatutDateLiv = new List<KeyValuePair<int, DateTime>>();
                    while (reader.Read()) lstStatutDateLiv.Add(new KeyValuePair<int, DateTime>(reader.GetInt32(0), !reader.IsDBNull(1) ? reader.GetDateTime(1) : new DateTime(1, 1, 1)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lstStatutDateLiv;
                }
            }

            /// <summary>
            /// Returns an empty string when there is no signature. A NULL base30 column would throw
            /// in GetString.
            /// </summary>
            public string GetSignaturePourLiv(int idLiv, string database = null, string address = null)
            {
                // Like the quantity total, this read can target another database and address
                // through the optional arguments.
                using (Connexion maConnexion = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;

                    cmd.CommandText = "select base30 from signature_livraison where idlivraison = @idLiv;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    string base30 = string.Empty;
                    // Only the first signature row is read, so if a delivery had several
                    // signature_livraison rows, the one MySQL returns first wins. Example: rows
                    // with base30 values X then Y give X.
                    if (reader.Read())
                        base30 = reader.GetString(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return base30;
                }
            }
            public bool ComporteInstallationDetaille(int idLiv)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;

                    // A work-order line counts as "detailed" only when it has a positive
                    // installation-detail id. limit 1 is enough, because only existence matters.
                    cmd.CommandText = "select * from livraisons_bon_de_travail where idlivraison = @idLiv and idtransactions_installation_detaille > 0 limit 1;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // Only idtransactions_installation_detaille is tested, so a delivery whose
                    // work-order lines all point at control details gives false.
                    bool hasRows = reader.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return hasRows;
                }
            }
            /// <summary>
            /// Returns null when the id is not found. The column positions depend on the table
            /// layout of livraisons_bon_de_travail, because the query uses select *.
            /// </summary>
            public Transaction.BonDeTravail GetBonDeTravail(int idBonTravail)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idBonTravail;

                    cmd.CommandText = "select * from livraisons_bon_de_travail where idlivraisons_bon_de_travail = @id;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    Transaction.BonDeTravail bdt = null;
                    // At most one row is read. When the id is absent, Read returns false and bdt
                    // stays null.
                    if (reader.Read())
                    {
                        // Columns 0 to 3 must be non-null integers and column 4 a non-null
                        // decimal. Columns 5 to 7 are optional and keep the object's defaults when
                        // they are NULL.
                        bdt = new Transaction.BonDeTravail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                        bdt.Quantite = reader.GetDecimal(4);
                        if (!reader.IsDBNull(5))
                            bdt.QuantitePrecedente = reader.GetDecimal(5);
                        if (!reader.IsDBNull(6))
                            bdt.DetailCoupe = reader.GetString(6);
                        if (!reader.IsDBNull(7))
                            bdt.Pieces = reader.GetString(7);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return bdt;
                }
            }
            /// <summary>
            /// Returns the tree of detail lines a transaction offers for import into a work order.
            /// Parent transaction lines must have a product whose category has aucune_incidence 1
            /// or 3, because the inner joins on produit and categories drop any other line. A child
            /// detail must either have no category or a category with aucune_incidence 1 or 3.
            /// </summary>
            public List<Transaction.BonDeTravail> GetLstDetaillePourImportationParIdTransac(int idTransac)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                    // This query has four branches joined by union all. Each detail source,
                    // installation and control, gives one header row (Type 0, grouped so there is
                    // one per transaction line) followed by its child rows (Type 1). Sorting by
                    // Ligne, then Type, puts each header directly before its children.
                    cmd.CommandText = "select dtl.idtransactions_detail, 0, 0, ifnull(dtl.idproduit, 0), " +
                                    "ifnull(p.numero, ''), dtl.description, 0, '', 0, 0 Type, dtl.ligne Ligne from transactions_detail as dtl join produit as p " +
                                    "on p.id = dtl.idproduit " +
                                    "join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 3) " +
                                    "join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail "+
                                    "left join produit as p2 on p2.id = ins.idproduit "+
                                    "left join categories as c2 on c2.idcategories = p2.categorieproduit " +
                                    "where dtl.idtransaction = @idTransac and (c2.idcategories is null or c2.aucune_incidence = 1 or c2.aucune_incidence = 3) group by dtl.idtransactions_detail " +
                                    "union all " +
                                    "select dtl.idtransactions_detail, ins.idtransactions_installation_detaille, 0, ifnull(ins.idproduit, 0), " +
                                    "ifnull(p2.numero, ''), ins.description, ins.quantite, ifnull(um.codefr, ''), ifnull((select sum(bdt.quantite) from livraisons_bon_de_travail as bdt where bdt.idtransactions_installation_detaille = ins.idtransactions_installation_detaille), 0), 1 Type, dtl.ligne Ligne from transactions_detail as dtl join produit as p " +
                                    "on p.id = dtl.idproduit "+
                                    "join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 3) " +
                                    "join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail " +
                                    "left join produit as p2 on p2.id = ins.idproduit " +
                                    "left join categories as c2 on c2.idcategories = p2.categorieproduit " +
                                    "left join unite_vente as um on um.id = ins.idunite_mesure " +
                                    "where dtl.idtransaction = @idTransac and (c2.idcategories is null or c2.aucune_incidence = 1 or c2.aucune_incidence = 3) " +
                                    "union all select dtl.idtransactions_detail, 0, 0, ifnull(dtl.idproduit, 0), " +
                                    "ifnull(p.numero, ''), dtl.description, 0, '', 0, 0 Type, dtl.ligne Ligne from transactions_detail as dtl join produit as p " +
                                    "on p.id = dtl.idproduit "+
                                    "join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 3) " +
                                    "join transactions_controle_detail as ins on ins.idlignetransaction = dtl.idtransactions_detail " +
                                    "left join produit as p2 on p2.id = ins.idproduit " +
                                    "left join categories as c2 on c2.idcategories = p2.categorieproduit " +
                                    "where dtl.idtransaction = @idTransac and(c2.idcategories is null or c2.aucune_incidence = 1 or c2.aucune_incidence = 3) group by dtl.idtransactions_detail " +
                                    "union all " +
                                    "select dtl.idtransactions_detail, 0, ins.idtransactions_controle_detail, ifnull(ins.idproduit, 0), " +
                                    "ifnull(p2.numero, ''), ins.description, ins.quantite, ifnull(um.codefr, ''), ifnull((select sum(bdt.quantite) from livraisons_bon_de_travail as bdt where bdt.idtransactions_controle_detail = ins.idtransactions_controle_detail), 0), 1 Type, dtl.ligne Ligne from transactions_detail as dtl join produit as p " +
                                    "on p.id = dtl.idproduit " +
                                    "join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 3) " +
                                    "join transactions_controle_detail as ins on ins.idlignetransaction = dtl.idtransactions_detail " +
                                    "left join produit as p2 on p2.id = ins.idproduit " +
                                    "left join categories as c2 on c2.idcategories = p2.categorieproduit " +
                                    "left join unite_vente as um on um.id = ins.idunite_mesure " +
                                    "where dtl.idtransaction = @idTransac and (c2.idcategories is null or c2.aucune_incidence = 1 or c2.aucune_incidence = 3) order by Ligne, Type;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.BonDeTravail> lst = new List<Transaction.BonDeTravail>();
                    while (reader.Read()) lst.Add(new Transaction.BonDeTravail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetString(4), reader.GetString(5), reader.GetDecimal(6), reader.GetString(7), reader.GetDecimal(8), (Transaction.BonDeTravail.TypeLigne)reader.GetInt16(9)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Unlike the per-transaction query, this one returns child rows only (Type 1). It does
            /// not join on the parent product or category, so the line is not filtered by its own
            /// category.
            /// </summary>
            public List<Transaction.BonDeTravail> GetLstDetaillePourImportationParIdLigneTransac(int idLigneTransac)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                    cmd.CommandText = "select dtl.idtransactions_detail, ins.idtransactions_installation_detaille, 0, ifnull(ins.idproduit, 0), " +
                                    "ifnull(p2.numero, ''), ins.description, ins.quantite, ifnull(um.codefr, ''), ifnull((select sum(bdt.quantite) from livraisons_bon_de_travail as bdt where bdt.idtransactions_installation_detaille = ins.idtransactions_installation_detaille), 0), 1 Type, dtl.ligne Ligne from transactions_detail as dtl " +
                                    "join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail " +
                                    "left join produit as p2 on p2.id = ins.idproduit " +
                                    "left join categories as c2 on c2.idcategories = p2.categorieproduit " +
                                    "left join unite_vente as um on um.id = ins.idunite_mesure " +
                                    "where dtl.idtransactions_detail = @idLigneTransac and (c2.idcategories is null or c2.aucune_incidence = 1 or c2.aucune_incidence = 3) " +
                                    "union all " +
                                    "select dtl.idtransactions_detail, 0, ins.idtransactions_controle_detail, ifnull(ins.idproduit, 0), " +
                                    "ifnull(p2.numero, ''), ins.description, ins.quantite, ifnull(um.codefr, ''), ifnull((select sum(bdt.quantite) from livraisons_bon_de_travail as bdt where bdt.idtransactions_controle_detail = ins.idtransactions_controle_detail), 0), 1 Type, dtl.ligne Ligne from transactions_detail as dtl " +
                                    "join transactions_controle_detail as ins on ins.idlignetransaction = dtl.idtransactions_detail " +
                                    "left join produit as p2 on p2.id = ins.idproduit " +
                                    "left join categories as c2 on c2.idcategories = p2.categorieproduit " +
                                    "left join unite_vente as um on um.id = ins.idunite_mesure " +
                                    "where dtl.idtransactions_detail = @idLigneTransac and(c2.idcategories is null or c2.aucune_incidence = 1 or c2.aucune_incidence = 3) order by Ligne, Type;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Transaction.BonDeTravail> lst = new List<Transaction.BonDeTravail>();
                    while (reader.Read()) lst.Add(new Transaction.BonDeTravail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetString(4), reader.GetString(5), reader.GetDecimal(6), reader.GetString(7), reader.GetDecimal(8), (Transaction.BonDeTravail.TypeLigne)reader.GetInt16(9)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Returns the work-order rows that one delivery holds for one transaction line. Rows
            /// from installation details come first in the union and control-detail rows after
            /// them, but no order by is applied, so the order within each branch is whatever MySQL
            /// returns. The list is empty when the delivery has nothing on that line.
            /// </summary>
            public List<Transaction.BonDeTravail> GetLstDetailParIdLigneTransacEtIdLivraison(int idLigneTransac, int idLiv)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;

                    // This union covers the work-order rows of one delivery that hang off either
                    // installation details or control details of the line. Both branches select
                    // bdt.*, so the column order is the same in each.
                    cmd.CommandText = "select bdt.* from transactions_installation_detaille insDtl "+
                                    "join livraisons_bon_de_travail as bdt on bdt.idtransactions_installation_detaille = insDtl.idtransactions_installation_detaille and bdt.idlivraison = @idLiv "+
                                    "where insDtl.idlignetransaction = @idLigneTransac "+
                                    "union all select bdt.* from transactions_controle_detail as insCtrl " +
                                    "join livraisons_bon_de_travail as bdt on bdt.idtransactions_controle_detail = insCtrl.idtransactions_controle_detail and bdt.idlivraison = @idLiv " +
                                    "where insCtrl.idlignetransaction = @idLigneTransac;";

                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    // An empty list, never null, is returned when neither branch matches.
                    List<Transaction.BonDeTravail> lst = new List<Transaction.BonDeTravail>();
                    while (reader.Read())
                    {
                        // The mapping here is the same as in GetBonDeTravail, and it relies on the
                        // same column positions.
                        Transaction.BonDeTravail bdt = new Transaction.BonDeTravail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                        bdt.Quantite = reader.GetDecimal(4);
                        if (!reader.IsDBNull(5))
                            bdt.QuantitePrecedente = reader.GetDecimal(5);
                        if (!reader.IsDBNull(6))
                            bdt.DetailCoupe = reader.GetString(6);
                        if (!reader.IsDBNull(7))
                            bdt.Pieces = reader.GetString(7);
                        lst.Add(bdt);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Gives the total delivered across all work orders for one installation detail. It
            /// returns 0 when there are none, because sum() yields NULL in that case.
            /// </summary>
            public Decimal GetQteLivreParInsDetaille(int idInsDtl)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idInsDtl", MySqlDbType.Int32).Value = idInsDtl;

                    // Example: two work orders from different deliveries, with quantites 2 and 3.5
                    // on installation detail 14, give 5.5. This is the same total the import
                    // queries show in column 8 for that detail.
                    cmd.CommandText = "select sum(quantite) from livraisons_bon_de_travail where idtransactions_installation_detaille = @idInsDtl;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    Decimal qte = 0;
                    if (reader.Read())
                        if (!reader.IsDBNull(0))
                            qte = reader.GetDecimal(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return qte;
                }
            }
            /// <summary>
            /// This is the counterpart for control details, keyed on
            /// idtransactions_controle_detail. It also returns 0 when no work orders exist.
            /// </summary>
            public Decimal GetQteLivreParControleIns(int idInsCtrl)
            {
                using (Connexion maConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = maConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idInsCtrl", MySqlDbType.Int32).Value = idInsCtrl;

                    // Only rows keyed on this control detail are summed. Rows for installation
                    // details are not included even when they sit on the same transaction line.
                    cmd.CommandText = "select sum(quantite) from livraisons_bon_de_travail where idtransactions_controle_detail = @idInsCtrl;";

                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    Decimal qte = 0;
                    if (reader.Read())
                        if (!reader.IsDBNull(0))
                            qte = reader.GetDecimal(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return qte;
                }
            }
        }
    }
}
