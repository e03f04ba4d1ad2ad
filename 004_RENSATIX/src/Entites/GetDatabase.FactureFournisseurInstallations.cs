/*
 * Reads supplier-invoice data from MySQL and turns each result row into the accounting objects
 * used for invoices: lines billed on an invoice, payment history per line, a report of paid
 * installation lines, the GL entries, the stored detail rows, invoices not yet transferred, and
 * the linked transaction or reception. Every method follows the same path: it creates a Connexion
 * in a using block, binds @ parameters on that connexion's command, builds the SQL text, opens the
 * connection, reads each row by column position into new objects, then closes. Nothing is shared
 * between calls except the database. Because every read is by position, the order of the selected
 * columns and the reader calls must change together.
 */
using static RENSATIX.Comptabilite.Fournisseur;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class FactureFournisseur
        {
            /// <summary>
            /// Returns one Detail per fournisseur_s_facture_detail row of the invoice. The inner
            /// joins to transactions_detail, transactions, produit and categories drop detail rows
            /// that have no transaction line, such as rows tied only to a reception. Column 6
            /// totals payments from every invoice, this one included, on the same installation or
            /// line. For example, if invoice A paid 100 and invoice B paid 50 on installation 7,
            /// every row pointing at 7 gets 150. Column 8 is this row's own amount.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur.Detail> GetLstInstallationsPourFacture(int idFact)
            {
                // The using block disposes the Connexion even when a read throws partway through
                // the loop.
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlConnector.MySqlDbType.Int32).Value = idFact;
                    // When a detail row points to an installation line, the installation's
                    // product, description, quantity, cost and price take precedence over the
                    // transaction line's; otherwise the transaction line's values are used, with
                    // quantity and price falling back to 0.
                    cmd.CommandText = "select " +
                                        "ifnull(p2.numero, p.numero), " + //0
                                        "ifnull(ins.description, p.descriptionfr), " + //1
                                        "ifnull(ins.description, p.descriptionan), " + //2
                                        "ifnull(ins.quantite, ifnull(dtlTransac.qte_vendue, 0)), " + //3
                                        "ifnull(ins.cout, ifnull(dtlTransac.cout, dtl.cout)), " + //4
                                        "ifnull(ins.prix, ifnull(dtlTransac.prix, 0)), " + //5
                                        "if (ins.idtransactions_installation_detaille is not null, ifnull((select sum(montant_paye) from fournisseur_s_facture_detail where idinstallation_detaille = ins.idtransactions_installation_detaille), 0), ifnull((select sum(montant_paye) from fournisseur_s_facture_detail where idtransaction_detail = dtl.idtransaction_detail), 0)), " + //6
                                        "ifnull(um2.codefr, ifnull(um.codefr, '')), " + //7
                                        "dtl.montant_paye, " + //8
                                        "dtl.idtransaction_detail, " + //9
                                        "dtl.idinstallation_detaille, " + //10
                                        "ifnull(paye.idcommande_poseur_detail, 0), " + //11
                                        "if (dtl.idinstallation_detaille > 0, 0, ifnull((select count(idtransactions_installation_detaille) from transactions_installation_detaille where idlignetransaction = dtl.idtransaction_detail), 0)), " + //12
                                        "dtl.commentaire, " + //13
                                        "t.reference, " + //14
                                        "comm.idcommande_poseur_detail, " + //15
                                        "0, " + //16
                                        "if (ins.idtransactions_installation_detaille is not null, concat(dtlTransac.ligne, '.', ins.ordre), dtlTransac.ligne) Ligne, " + //17
                                        "dtlTransac.cout_geler, " + // 18
                                        "c.idcategories, " + //19
                                        "ifnull(c.idcompte_gl_achat, 0) " + //20
                                        "from fournisseur_s_facture_detail as dtl " +
                                        "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail " +
                                        "join transactions as t on t.idtransactions = dtlTransac.idtransaction " +
                                        "left join transactions_installation_detaille as ins on ins.idtransactions_installation_detaille = dtl.idinstallation_detaille " +
                                        "left join produit as p2 on p2.id = ins.idproduit " +
                                        "left join unite_vente as um2 on um2.id = p2.unitemesureproduit " +
                                        "join produit as p on p.id = dtlTransac.idproduit " +
                                        "join categories as c on c.idcategories = p.categorieproduit " +
                                        "left join unite_vente as um on um.id = p.unitemesureproduit " +
                                        "left join commande_poseur_paye as paye on paye.idpaiement_poseur = dtl.idfacture_detail " +
                                        "left join commande_poseur_detail comm on comm.idcommande_poseur_detail = paye.idcommande_poseur_detail " +
                                        "where dtl.idfacture = @idFact;";

                    // The connection is opened explicitly, after the command text and parameters
                    // are set and before ExecuteReader.
                    connexion.MySqlConnection.Open();
                    var lecteur = cmd.ExecuteReader();

                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail> lst = new List<Comptabilite.Fournisseur.FactureFournisseur.Detail>();
                    while (lecteur.Read())
                    {
                        // The (0, 0) ids mean these objects are built for display and are not tied
                        // to a stored detail row.
                        Comptabilite.Fournisseur.FactureFournisseur.Detail detail = new Comptabilite.Fournisseur.FactureFournisseur.Detail(0, 0);
                        // Columns 0 to 2 are read without a null check, so a product with no
                        // number, or a null description with no installation description, would
                        // throw here.
                        detail.Produit = lecteur.GetString(0);
                        detail.DescriptionFr = lecteur.GetString(1);
                        detail.DescriptionAn = lecteur.GetString(2);
                        detail.Quantite = lecteur.GetDecimal(3);
                        // The cost can still be null when the installation, the transaction line
                        // and the detail row all lack one; Cout then keeps the value Detail starts
                        // with.
                        if (!lecteur.IsDBNull(4))
                            detail.Cout = lecteur.GetDecimal(4);
                        detail.Prix = lecteur.GetDecimal(5);
                        detail.MontantPaye = lecteur.GetDecimal(6);
                        detail.UM = lecteur.GetString(7);
                        // Column 8 is the amount stored on this detail row, as opposed to the
                        // total across invoices that column 6 holds.
                        if (!lecteur.IsDBNull(8))
                            detail.PaiementEnCours = lecteur.GetDecimal(8);
                        detail.IdLigneTransaction = lecteur.GetInt32(9);
                        if (!lecteur.IsDBNull(10))
                            detail.IdInstallationDetaille = lecteur.GetInt32(10);
                        // Column 11 is wrapped in ifnull, so it is 0 when no installer payment
                        // link exists and can be read without a null check.
                        detail.idCommandePoseurDetail = lecteur.GetInt32(11);
                        // Column 12 counts the installation rows under the transaction line, and
                        // is forced to 0 when this detail row already points at an installation.
                        // For example, a line split into 3 installation rows, billed as the whole
                        // line, gives 3.
                        detail.InstallationDetaille = lecteur.GetInt32(12);
                        if (!lecteur.IsDBNull(13))
                            detail.Commentaire = lecteur.GetString(13);
                        // t.reference is read as an integer and stored as text so it shares the
                        // Reference field that GetLstHistoriqueFacture fills with an order or
                        // transaction number.
                        detail.Reference = lecteur.GetInt32(14).ToString();

                        // Column 15 overrides the value from column 11 only when the joined order
                        // detail exists; column 11 keeps the paid link's id, or 0 when there is
                        // none.
                        if (!lecteur.IsDBNull(15))
                            detail.idCommandePoseurDetail = lecteur.GetInt32(15);

                        // Column 16 is a literal 0 in the query, so every row gets the enum value
                        // whose underlying number is 0.
                        detail.TypeDeLigne = (Comptabilite.Fournisseur.FactureFournisseur.Detail.TypeLigne)lecteur.GetInt16(16);
                        detail.StrLigne = lecteur.GetString(17);
                        // Every row loaded here starts selected and is marked as a service order,
                        // whatever type is stored on the detail row.
                        detail.Selectionner = true;
                        detail.TypeDeCommande = Comptabilite.Fournisseur.FactureFournisseur.Detail.TypeCommande.service;
                        // cout_geler is read as a small integer with no null check; any nonzero
                        // value becomes true.
                        detail.CoutGeler = Convert.ToBoolean(lecteur.GetInt16(18));
                        detail.IdCategorie = lecteur.GetInt32(19);
                        // Column 20 is 0 when the category has no purchase GL account.
                        detail.IdCompteGLAchat = lecteur.GetInt32(20);


                        lst.Add(detail);
                    }
                    // The connection is closed before the list is returned, and the parameter is
                    // then removed from the connexion's command.
                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Lists earlier invoices that paid toward a line, with one row per invoice and the
            /// newest first. A non-null installation id takes priority over the transaction line
            /// id.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur.Detail> GetLstHistoriqueFacture(int? idInstallationDetaille, int idLigneTransac)
            {
                // Returns an empty list when no invoice has paid toward the given installation or
                // line.
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    // Both branches bind the same @id name; the WHERE clause added below decides
                    // which column it is compared to, so the two checks must stay in step.
                    if (idInstallationDetaille != null)
                        cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idInstallationDetaille.Value;
                    else
                        cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                    // Column 3 takes the installer order number first, then the reference of the
                    // transaction reached through the detail's own line (t), then the one reached
                    // through the installation's parent line (t2), then an empty string. The
                    // second path lets rows linked only to an installation still show a reference.
                    // Column 4 sums per invoice, so two rows of 30 and 20 on one invoice give a
                    // single row of 50.
                    cmd.CommandText = "select " +
                                        "fourn.nom, " +//0
                                        "f.numero, " + //1
                                        "f.date, " + //2
                                        "ifnull(comm.numero, ifnull(t.reference, ifnull(t2.reference, ''))), " + //3
                                        "sum(dtl.montant_paye), " + //4
                                        "f.commentaire " + //5
                                        "from fournisseur_s_facture_detail as dtl " +
                                        "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture " +
                                        "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur " +
                                        "left join commande_poseur_paye as paye on paye.idpaiement_poseur = dtl.idfacture_detail " +
                                        "left join commande_poseur_detail as dtlComm on dtlComm.idcommande_poseur_detail = paye.idcommande_poseur_detail " +
                                        "left join commande_poseur as comm on comm.idcommande_poseur = dtlComm.idcommande_poseur " +
                                        "left join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail " +
                                        "left join transactions as t on t.idtransactions = dtlTransac.idtransaction " +
                                        "left join transactions_installation_detaille as ins on ins.idtransactions_installation_detaille = dtl.idinstallation_detaille " +
                                        "left join transactions_detail as dtlTransac2 on dtlTransac2.idtransactions_detail = ins.idlignetransaction " +
                                        "left join transactions as t2 on t2.idtransactions = dtlTransac2.idtransaction ";
                    if (idInstallationDetaille != null)
                        cmd.CommandText += "where dtl.idinstallation_detaille = @id group by dtl.idfacture order by f.date desc;";
                    else
                        cmd.CommandText += "where dtl.idtransaction_detail = @id group by dtl.idfacture order by f.date desc;";

                    connexion.MySqlConnection.Open();
                    var lecteur = cmd.ExecuteReader();

                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail> lst = new List<Comptabilite.Fournisseur.FactureFournisseur.Detail>();
                    while (lecteur.Read())
                    {
                        Comptabilite.Fournisseur.FactureFournisseur.Detail det = new Comptabilite.Fournisseur.FactureFournisseur.Detail(0,0);
                        det.Fournisseur = lecteur.GetString(0);
                        det.Facture = lecteur.GetString(1);
                        // f.date is read without a null check, so every invoice in the result must
                        // have a date.
                        det.Date = lecteur.GetDateTime(2);
                        // The ifnull chain ends in an empty string, so column 3 is never null and
                        // needs no check.
                        det.Reference = lecteur.GetString(3);
                        if (!lecteur.IsDBNull(4))
                            det.MontantPaye = lecteur.GetDecimal(4);
                        if (!lecteur.IsDBNull(5))
                            det.Commentaire = lecteur.GetString(5);
                        lst.Add(det);
                    }
                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Each filter is optional: 0 or a blank value disables it. Rows are limited to product
            /// categories whose aucune_incidence is 1 or 3.
            /// </summary>
            public List<ImpInstallationPayer> GetLstInstallationPaye(int idFact, string commandePoseur, int reference)
            {
                // Returns one ImpInstallationPayer per transaction line and invoice pair that
                // matches the filters.
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    // Each parameter is added only under the same condition that appends the SQL
                    // using it, so the query never refers to an unbound name.
                    if (idFact > 0)
                        cmd.Parameters.Add("@idFact", MySqlConnector.MySqlDbType.Int32).Value = idFact;
                    if (!string.IsNullOrWhiteSpace(commandePoseur))
                        cmd.Parameters.Add("@comm", MySqlConnector.MySqlDbType.String).Value = commandePoseur;
                    if (reference > 0)
                        cmd.Parameters.Add("@ref", MySqlConnector.MySqlDbType.Int32).Value = reference;
                    // Column 12 is the line's expected cost, quantity times unit cost with nulls
                    // as 0, cast to two decimals. For example, 3 × 12.345 = 37.035 gives 37.04.
                    // Column 14 is the invoice's supplier id and is null when no invoice is
                    // joined.
                    cmd.CommandText = "select " +
                                     "t.idtransactions, " + //0
                                     "dtlTransac.idtransactions_detail, " + //1 
                                     "ifnull(dtl.idfacture, 0), " + //2 
                                     "t.reference, " + //3
                                     "dtlTransac.ligne, " + //4
                                     "ifnull(dtlTransac.description, ''), " + //5
                                     "fourn.numero, " + //6
                                     "fourn.nom, " +//7
                                     "fourn.numero_rbq, " + //8
                                     "f.numero, " + //9
                                     "f.date, " + //10
                                     "sum(dtl.montant_paye), " + //11
                                     "cast(ifnull(dtlTransac.qte_vendue, 0) * ifnull(dtlTransac.cout, 0) as decimal(10, 2)), " + //12
                                     "trim(concat_ws(' ', f.commentaire, dtl.commentaire)), f.idfournisseur " + //13
                                     "from transactions as t " +
                                     "join transactions_detail as dtlTransac on dtlTransac.idtransaction = t.idtransactions " +
                                     "join produit as p on p.id = dtlTransac.idproduit " +
                                     "join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 3) ";//1 TPS et TVQ (incidence sur PP), 3 TPS seulement (incidence sur PP et PF, TVQ n'est pas taxable)
                    // With an invoice id the joins are inner, so only lines billed on that invoice
                    // are kept. Without one they are left joins, so lines never invoiced are still
                    // listed, with null supplier and invoice fields.
                    if (idFact > 0)
                    {
                        cmd.CommandText += "join fournisseur_s_facture_detail as dtl on dtl.idtransaction_detail = dtlTransac.idtransactions_detail and dtl.idfacture = @idFact " +
                                                    "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture " +
                                                    "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";
                    }
                    else
                    {
                        cmd.CommandText += "left join fournisseur_s_facture_detail as dtl on dtl.idtransaction_detail = dtlTransac.idtransactions_detail " +
                                                    "left join fournisseur_s_facture as f on f.idfacture = dtl.idfacture " +
                                                    "left join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";
                    }
                    // This filter uses inner joins on dtl.idfacture_detail, so even in the
                    // left-join case it drops lines with no invoice detail or no installer payment
                    // link.
                    if (!string.IsNullOrWhiteSpace(commandePoseur))
                        cmd.CommandText += "join commande_poseur_paye as paye on paye.idpaiement_poseur = dtl.idfacture_detail " +
                                                    "join commande_poseur_detail as dtlComm on dtlComm.idcommande_poseur_detail = paye.idcommande_poseur_detail " +
                                                    "join commande_poseur as comm on comm.idcommande_poseur = dtlComm.idcommande_poseur and comm.numero = @comm ";
                    // The reference is the only condition in WHERE; the invoice and order filters
                    // sit in join conditions, so no AND chaining is needed.
                    if (reference > 0)
                        cmd.CommandText += "where t.reference = @ref ";
                    // Grouping by line and invoice gives one row per invoice that paid a line;
                    // column 11 is that invoice's total payment on the line.
                    cmd.CommandText += "group by dtlTransac.idtransactions_detail, dtl.idfacture order by t.reference, dtlTransac.ligne, f.date desc;";

                    connexion.MySqlConnection.Open();
                    var lecteur = cmd.ExecuteReader();

                    List<ImpInstallationPayer> lst = new List<ImpInstallationPayer>();
                    while (lecteur.Read())
                    {
                        ImpInstallationPayer imp = new ImpInstallationPayer();
                        imp.IdTransaction = lecteur.GetInt32(0);
                        imp.IdTransactionDetail = lecteur.GetInt32(1);
                        // With no invoice joined, the id is 0 rather than null, so 0 means the
                        // line was not invoiced.
                        imp.IdFacture = lecteur.GetInt32(2);
                        // t.reference and dtlTransac.ligne are read without null checks, so every
                        // matched transaction and line must have them.
                        imp.Reference = lecteur.GetInt32(3);
                        imp.Ligne = lecteur.GetInt32(4);
                        // Column 5 is wrapped in ifnull, so a line with no description gives an
                        // empty string.
                        imp.Installation = lecteur.GetString(5);
                        if (!lecteur.IsDBNull(6))
                            imp.NumeroFournisseur = lecteur.GetString(6);
                        if (!lecteur.IsDBNull(7))
                            imp.NomFournisseur = lecteur.GetString(7);
                        if (!lecteur.IsDBNull(8))
                            imp.NumeroRBQ = lecteur.GetString(8);
                        if (!lecteur.IsDBNull(9))
                            imp.NumeroFacture = lecteur.GetString(9);
                        if (!lecteur.IsDBNull(10))
                            imp.DateFacture = lecteur.GetDateTime(10);
                        if (!lecteur.IsDBNull(11))
                            imp.MontantPayer = lecteur.GetDecimal(11);
                        // The cast expression treats null quantity or cost as 0, so column 12 is
                        // never null.
                        imp.CoutTotal = lecteur.GetDecimal(12);
                        if (!lecteur.IsDBNull(13))
                            imp.Commentaire = lecteur.GetString(13);
                        // Column 14 is null for lines with no invoice, which leaves IdFournisseur
                        // at its initial value.
                        if (!lecteur.IsDBNull(14))
                            imp.IdFournisseur = lecteur.GetInt32(14);
                        lst.Add(imp);
                    }
                    // The parameters are not cleared here, unlike the other methods.
                    connexion.MySqlConnection.Close();
                    return lst;
                }
            }

            /// <summary>
            /// Returns the transaction of the first detail row with a transaction line, or 0 when
            /// the invoice has none.
            /// </summary>
            public int GetIdTransactionParIdFacture(int idFact)
            {
                // The inner join skips detail rows that have no transaction line, so an invoice
                // made only of reception rows returns 0.
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlConnector.MySqlDbType.Int32).Value = idFact;
                    cmd.CommandText = "select dtlTransac.idtransaction from fournisseur_s_facture_detail as dtl " +
                                      "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail " +
                                      "where dtl.idfacture = @idFact limit 1;";

                    connexion.MySqlConnection.Open();
                    var lecteur = cmd.ExecuteReader();

                    int idTrans = 0;

                    // When no row is read, idTrans stays 0.
                    if (lecteur.Read())
                        idTrans = lecteur.GetInt32(0);
                     
                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return idTrans;
                }
            }

            /// <summary>
            /// Returns the GL lines stored for the invoice, in the order the database returns them.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur.GL> GetLstFactureGL(int idFact)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlConnector.MySqlDbType.Int32).Value = idFact;
                    // The fields are read by ordinal from select *, so the order of the table's
                    // columns must match the GL constructor arguments: 0–3 are ids, 4 is the
                    // amount, 5 is debit/credit, and 6 is the optional foreign-currency amount.
                    cmd.CommandText = "select * from fournisseur_s_facture_gl where idfacture = @idFact;";

                    connexion.MySqlConnection.Open();
                    var lecteur = cmd.ExecuteReader();

                    List<Comptabilite.Fournisseur.FactureFournisseur.GL> lst = new List<Comptabilite.Fournisseur.FactureFournisseur.GL>();
                    while(lecteur.Read())
                    {
                        // The foreign-currency amount is read before the object is built and
                        // assigned after, because the constructor takes no such argument. It stays
                        // null when the column is null.
                        decimal? montantDevise = null;
                        if (!lecteur.IsDBNull(6))
                            montantDevise = lecteur.GetDecimal(6);
                        // Columns 0 to 5 are read without null checks. The small integer in column
                        // 5 is cast straight to the debit/credit enum, so its stored values must
                        // match the enum's numbers.
                        Comptabilite.Fournisseur.FactureFournisseur.GL gl = new Comptabilite.Fournisseur.FactureFournisseur.GL(lecteur.GetInt32(0),lecteur.GetInt32(1),lecteur.GetInt32(2),lecteur.GetInt32(3),lecteur.GetDecimal(4),(Comptabilite.EcritureComptable.Detail.DebitCredit)lecteur.GetInt16(5));
                        gl.MontantDeviseEtrangere = montantDevise;
                        lst.Add(gl);
                    }
                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Unlike GetLstInstallationsPourFacture, this builds each Detail from its stored ids,
            /// so the objects stay tied to their database rows.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur.Detail> GetLstFactureDetail(int idFact)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlConnector.MySqlDbType.Int32).Value = idFact;
                    // The fields are read by position from select *. Column 8 is the order type
                    // and must not be null, because it is read without a null check.
                    cmd.CommandText = "select * from fournisseur_s_facture_detail where idfacture = @idFact;";

                    connexion.MySqlConnection.Open();
                    var lecteur = cmd.ExecuteReader();

                    List<Comptabilite.Fournisseur.FactureFournisseur.Detail> lst = new List<Comptabilite.Fournisseur.FactureFournisseur.Detail>();
                    while (lecteur.Read())
                    {
                        // Columns 0 and 1 go to the constructor and must not be null. Columns 2 to
                        // 4 are the optional reception location, transaction line and installation
                        // links.
                        Comptabilite.Fournisseur.FactureFournisseur.Detail det = new Comptabilite.Fournisseur.FactureFournisseur.Detail(lecteur.GetInt32(0), lecteur.GetInt32(1));
                        if (!lecteur.IsDBNull(2))
                            det.IdReceptionLoc = lecteur.GetInt32(2);
                        if (!lecteur.IsDBNull(3))
                            det.IdLigneTransaction = lecteur.GetInt32(3);
                        if (!lecteur.IsDBNull(4))
                            det.IdInstallationDetaille = lecteur.GetInt32(4);
                        if (!lecteur.IsDBNull(5))
                            det.Cout = lecteur.GetDecimal(5);
                        if (!lecteur.IsDBNull(6))
                            det.TotalModifie = lecteur.GetDecimal(6);
                        if (!lecteur.IsDBNull(7))
                            det.PaiementEnCours = lecteur.GetDecimal(7);
                        det.TypeDeCommande = (Comptabilite.Fournisseur.FactureFournisseur.Detail.TypeCommande)lecteur.GetInt16(8);
                        if (!lecteur.IsDBNull(9))
                            det.Commentaire = lecteur.GetString(9);
                        lst.Add(det);
                    }
                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Lists invoices with no numero_acomba, meaning they have not been transferred, and
            /// that have at least one detail row of the given type. Grouping by invoice gives one
            /// row per invoice.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur> GetLstFacturesAchatNonTransfere(Comptabilite.Fournisseur.FactureFournisseur.Detail.TypeCommande type)
            {
                // Returns one FactureFournisseur per matching invoice; an invoice with several
                // detail rows of the type still appears once.
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    // The enum is converted to its number and bound as a small integer, and the
                    // type_commande column is compared against it.
                    cmd.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;
                    // The detail column is appended after f.*, so its position depends on how many
                    // columns fournisseur_s_facture has. The reads below assume it is position 28,
                    // with position 25 skipped.
                    cmd.CommandText = "select f.*, dtl.idtransaction_detail from fournisseur_s_facture as f join fournisseur_s_facture_detail as dtl on dtl.idfacture = f.idfacture and type_commande = @type where f.numero_acomba is null group by f.idfacture;";

                    connexion.MySqlConnection.Open();
                    var lecteur = cmd.ExecuteReader();

                    List<Comptabilite.Fournisseur.FactureFournisseur> lst = new List<Comptabilite.Fournisseur.FactureFournisseur>();
                    while (lecteur.Read())
                    {
                        // Columns 0 and 1 are the invoice id and number, passed to the constructor
                        // without null checks.
                        Comptabilite.Fournisseur.FactureFournisseur facture = new Comptabilite.Fournisseur.FactureFournisseur(lecteur.GetInt32(0),lecteur.GetString(1));
                        facture.IdFournisseur = lecteur.GetInt32(2);
                        facture.IdPayeA = lecteur.GetInt32(3);
                        facture.IdPayable = lecteur.GetInt32(4);
                        facture.IdPeriode = lecteur.GetInt32(5);
                        if (!lecteur.IsDBNull(6))
                            facture.IdTermePaiement = lecteur.GetInt32(6);
                        if (!lecteur.IsDBNull(7))
                            facture.IdTaxeGroupe = lecteur.GetInt32(7);
                        facture.IdCompteAchat = lecteur.GetInt32(8);
                        facture.Date = lecteur.GetDateTime(9);
                        facture.SousTotal = lecteur.GetDecimal(10);
                        if (!lecteur.IsDBNull(11))
                            facture.Transport = lecteur.GetDecimal(11);
                        if (!lecteur.IsDBNull(12))
                            facture.FraisRetour = lecteur.GetDecimal(12);
                        if (!lecteur.IsDBNull(13))
                            facture.Escompte = lecteur.GetDecimal(13);
                        if (!lecteur.IsDBNull(14))
                            facture.Taxe1 = lecteur.GetDecimal(14);
                        if (!lecteur.IsDBNull(15))
                            facture.Taxe2 = lecteur.GetDecimal(15);
                        if (!lecteur.IsDBNull(16))
                            facture.LibelleTaxe1 = lecteur.GetString(16);
                        if (!lecteur.IsDBNull(17))
                            facture.LibelleTaxe2 = lecteur.GetString(17);
                        if (!lecteur.IsDBNull(18))
                            facture.Commentaire = lecteur.GetString(18);
                        // The flag columns are read as small integers, and any value other than 0
                        // becomes true.
                        facture.ImpactGL = Convert.ToBoolean(lecteur.GetInt16(19));
                        facture.InscritGL = Convert.ToBoolean(lecteur.GetInt16(20));
                        if (!lecteur.IsDBNull(21))
                            facture.ExchangeRate = lecteur.GetDecimal(21);
                        // The invoice type is cast from its stored small integer, so the stored
                        // values must match the enum's numbers.
                        facture.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)lecteur.GetInt16(22);
                        if (!lecteur.IsDBNull(23))
                            facture.IdRequisition = lecteur.GetInt32(23);
                        if (!lecteur.IsDBNull(24))
                            facture.IdAppelService = lecteur.GetInt32(24);
                        facture.Renverser = Convert.ToBoolean(lecteur.GetInt16(26));
                        facture.ModeInscription = Convert.ToBoolean(lecteur.GetInt16(27));
                        // Column 28 is null when the grouped detail row has no transaction line,
                        // and IdLigneTransaction is then left unset.
                        if (!lecteur.IsDBNull(28))
                            facture.IdLigneTransaction = lecteur.GetInt32(28);
                        lst.Add(facture);
                    }
                    // The reader loop ends when rows run out, and the connection is closed before
                    // the list is returned.
                    connexion.MySqlConnection.Close();
                    return lst;
                }
            }

            /// <summary>
            /// Returns the reception number of the first detail row linked to a reception location,
            /// or an empty string when none exists.
            /// </summary>
            public string GetNumeroCommandeParIdFacture(int idFact)
            {
                // The inner joins to reception_loc and reception skip detail rows with no
                // reception location, so only rows from a reception can supply the number.
                using (Connexion connexion = new Connexion(true))
                {
                    var cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idFact", MySqlConnector.MySqlDbType.Int32).Value = idFact;
                    // The limit 1 has no order by, so if the detail rows come from several
                    // receptions, the one returned is not fixed.
                    cmd.CommandText = "select numero from fournisseur_s_facture_detail as dtl join reception_loc as loc on loc.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = loc.idreception where dtl.idfacture = @idFact limit 1";

                    connexion.MySqlConnection.Open();
                    var lecteur = cmd.ExecuteReader();

                    string numero = string.Empty;

                    // When no row is read, the method returns string.Empty.
                    if (lecteur.Read())
                        numero = lecteur.GetString(0);

                    connexion.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return numero;
                }
            }
        }
    }
}
