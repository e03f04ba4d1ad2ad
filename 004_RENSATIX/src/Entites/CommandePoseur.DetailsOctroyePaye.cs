/*
 * Reads installer-order detail rows (commande_poseur_detail) from MySQL and computes totals over
 * them: amounts granted, quantities or hours granted by order type, and amounts paid from
 * commande_poseur_paye. Every method opens its own Connexion and takes the command object it
 * exposes. It then adds named parameters, sets the SQL, opens the connection and reads the results
 * with a data reader. Finally it closes the connection and clears the parameters before returning,
 * so the command does not carry parameter names over to another query. The list readers map each
 * row into Installations or Detail objects by column ordinal, so they depend on the column order
 * of the select. The total readers return 0 when the aggregate comes back NULL, which is what SUM
 * yields when no row matches.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using static RENSATIX.Entites.CommandePoseur;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class CommandePoseur
        {
            /// <summary>
            /// Méthode permettant d'obtenir la liste des installations de l'onglet Détaillé.
            /// </summary>
            /// <returns></returns>
            public List<Installations> GetLstInstallationsParCommandePoseur(int idComm)
            {
                // Builds one Installations row per commande_poseur_detail of the given installer
                // order. Each row is joined to its transaction line and, when present, to its
                // installation detail line. An order with no detail rows gives an empty list.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    // The order id goes through a named parameter rather than being concatenated
                    // into the SQL text.
                    cmd.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idComm;
                    cmd.CommandText = "select dtl.idtransactions_detail, " +
                                        "ins_dtl.idtransactions_installation_detaille, " +
                                        "if (ins_dtl.idlignetransaction is not null, concat(dtl.ligne, '.', ins_dtl.ordre), dtl.ligne) Ligne, " +
                                        "if (ins_dtl.idlignetransaction is not null, ifnull(p2.numero, ''), p.numero) Code, " +
                                        "ifnull(ins_dtl.description, dtl.description) Description, " +
                                        "comm.quantite Quantite, " +
                                        "ifnull(um3.codefr,ifnull(um2.codefr, ifnull(um.codefr, ''))) UM, " +
                                        "comm.cout Cout, " +
                                        "ifnull(comm.details, ''), " +
                                        "ifnull(comm.idunite_mesure,ifnull(um2.id, ifnull(um.id, 0))) IdUm, " +
                                        "comm.idcommande_poseur_detail, " +
                                        "comm.bloquer " +
                                    "from commande_poseur_detail as comm " +
                                    "join transactions_detail as dtl on dtl.idtransactions_detail = comm.idlignetransaction " +
                                    "join produit as p on p.id = dtl.idproduit " +
                                    "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                    "left join transactions_installation_detaille as ins_dtl on ins_dtl.idtransactions_installation_detaille = comm.idtransactions_installation_detaille " +
                                    "left join produit as p2 on p2.id = ins_dtl.idproduit " +
                                    "left join unite_vente as um2 on um2.id = ins_dtl.idunite_mesure " +
                                    "left join unite_vente as um3 on um3.id = comm.idunite_mesure " +
                                    "where comm.idcommande_poseur = @idComm " +
                                    "order by dtl.ligne, ins_dtl.ordre;";

                    cmd.Connection.Open();
                    MySqlDataReader Dr = cmd.ExecuteReader();
                    List<Installations> LstIns = new List<Installations>();

                    // The ordinals read below follow the select list above: 0 transaction line id,
                    // 1 installation detail id, 2 Ligne, 3 Code, 4 Description, 5 Quantite, 6 UM,
                    // 7 Cout, 8 notes, 9 IdUm, 10 detail id, 11 bloquer.
                    while (Dr.Read())
                    {
                        // Column 1 is NULL for a line with no installation detail, so the id stays
                        // nullable when it reaches the constructor.
                        int? idTransIns = null;
                        if (!Dr.IsDBNull(1)) idTransIns = Dr.GetInt32(1);
                        Installations Ins = new Installations(Dr.GetInt32(0), idTransIns);
                        Ins.Ligne = Dr.GetString(2);
                        Ins.Code = Dr.GetString(3);
                        Ins.Description = Dr.GetString(4);
                        Ins.Quantite = Dr.GetDecimal(5);
                        Ins.UM = Dr.GetString(6);
                        Ins.Cout = Dr.GetDecimal(7);
                        // Column 8 is the unaliased ifnull(comm.details, ''), read by position;
                        // the ifnull turns a missing note into an empty string before GetString
                        // sees it.
                        Ins.Note = Dr.GetString(8);
                        Ins.IdUniteMesure = Dr.GetInt32(9);
                        Ins.IdCommandePoseurDetail = Dr.GetInt32(10);
                        // bloquer is read as a 16-bit integer; any non-zero value becomes true and
                        // 0 becomes false.
                        Ins.Bloquer = Convert.ToBoolean(Dr.GetInt16(11));
                        LstIns.Add(Ins);
                    }

                    // The connection is closed only after the whole result set has been copied
                    // into the list, because the reader needs it open while rows are read.
                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();
                    return LstIns;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir les informations d'une commande poseur detail en particulier
            /// </summary>
            /// <param name="idDetail">int représentant la clé primaire de la commande poseur sélectionnée</param>
            /// <returns></returns>
            public Detail GetDetail(int idDetail)
            {
                // Returns the single row whose primary key equals idDetail, or null when no row
                // has that key, since Detail is only built inside the if.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    cmd.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDetail;
                    // select * ties the ordinals below to the table's column order. Columns 0 to 2
                    // are read as non-null ints. Column 3 is the installation detail id and 4 the
                    // transaction line id, both nullable. Then come 5 quantity, 6 cost, 7 and 8
                    // the earlier quantity and cost, 9 notes, 10 bloquer, 11 unit, 12 shift and 13
                    // payer. Adding or reordering columns in commande_poseur_detail shifts every
                    // one of these reads.
                    cmd.CommandText = "select * from commande_poseur_detail where idcommande_poseur_detail = @idDtl;";
                    cmd.Connection.Open();
                    MySqlDataReader Dr = cmd.ExecuteReader();
                    Detail Detail = null;

                    if (Dr.Read())
                    {
                        // The two foreign keys may be NULL, so they are read into nullable ints
                        // and passed to the constructor as such.
                        int? IdInsDetaille = null;
                        if (!Dr.IsDBNull(3)) IdInsDetaille = Dr.GetInt32(3);
                        int? IdLigneTransac = null;
                        if (!Dr.IsDBNull(4)) IdLigneTransac = Dr.GetInt32(4);
                        Detail = new Detail(Dr.GetInt32(0), Dr.GetInt32(1), Dr.GetInt32(2), IdInsDetaille, IdLigneTransac);
                        Detail.Quantite = Dr.GetDecimal(5);
                        Detail.Cout = Dr.GetDecimal(6);
                        // Optional properties are assigned only when the column holds a value, so
                        // a NULL leaves whatever default the Detail type gives them.
                        if (!Dr.IsDBNull(7)) Detail.QuantiteAvant = Dr.GetDecimal(7);
                        if (!Dr.IsDBNull(8)) Detail.CoutAvant = Dr.GetDecimal(8);
                        if (!Dr.IsDBNull(9)) Detail.Details = Dr.GetString(9);
                        // Bloquer and Payer are read with no NULL check, so these columns are
                        // expected to hold a value on every row.
                        Detail.Bloquer = Convert.ToBoolean(Dr.GetInt16(10));
                        if (!Dr.IsDBNull(11)) Detail.IdUniteMesure = Dr.GetInt32(11);
                        if (!Dr.IsDBNull(12)) Detail.IdShift = Dr.GetInt32(12);
                        Detail.Payer = Convert.ToBoolean(Dr.GetInt16(13));
                    }

                    // Closing and clearing happen after the single Read, whether or not a row was
                    // found.
                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();
                    return Detail;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir la liste des commandes poseurs detail reliée à la commande poseur entrée en paramètre (SURF-991)
            /// </summary>
            /// <param name="idCommande">int represantant la clé primaire de la commande a rechercher</param>
            /// <returns>Liste de commande poseur detail </returns>
            public List<Detail> GetLstDetailParCommande(int idCommande)
            {
                // Lists the detail rows of one installer order, sorted like the Installations list
                // above. The inner join on transactions_detail drops detail rows whose transaction
                // line does not exist. The left join on the installation line is there only to
                // supply its ordre for the sort.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommande;
                    // select dtl.* returns only the detail table's columns, so the ordinals match
                    // the mapping in GetDetail even though other tables are joined.
                    cmd.CommandText = "select dtl.* " +
                                        "from commande_poseur_detail as dtl " +
                                        "join transactions_detail as dtlTr on dtlTr.idtransactions_detail = dtl.idlignetransaction " +
                                        "left join transactions_installation_detaille as ins_dtl on ins_dtl.idtransactions_installation_detaille = dtl.idtransactions_installation_detaille " +
                                        "where dtl.idcommande_poseur = @id " +
                                        "order by dtlTr.ligne, ins_dtl.ordre;";
                    cmd.Connection.Open();
                    MySqlDataReader Dr = cmd.ExecuteReader();
                    List<Detail> LstDetail = new List<Detail>();

                    // Same mapping as GetDetail, applied to each row and appended in the query's
                    // sort order; no rows give an empty list.
                    while (Dr.Read())
                    {
                        int? IdInsDetaille = null;
                        if (!Dr.IsDBNull(3)) IdInsDetaille = Dr.GetInt32(3);
                        int? IdLigneTransac = null;
                        if (!Dr.IsDBNull(4)) IdLigneTransac = Dr.GetInt32(4);
                        Detail Detail = new Detail(Dr.GetInt32(0), Dr.GetInt32(1), Dr.GetInt32(2), IdInsDetaille, IdLigneTransac);
                        Detail.Quantite = Dr.GetDecimal(5);
                        Detail.Cout = Dr.GetDecimal(6);
                        if (!Dr.IsDBNull(7)) Detail.QuantiteAvant = Dr.GetDecimal(7);
                        if (!Dr.IsDBNull(8)) Detail.CoutAvant = Dr.GetDecimal(8);
                        if (!Dr.IsDBNull(9)) Detail.Details = Dr.GetString(9);
                        Detail.Bloquer = Convert.ToBoolean(Dr.GetInt16(10));
                        if (!Dr.IsDBNull(11)) Detail.IdUniteMesure = Dr.GetInt32(11);
                        if (!Dr.IsDBNull(12)) Detail.IdShift = Dr.GetInt32(12);
                        Detail.Payer = Convert.ToBoolean(Dr.GetInt16(13));
                        LstDetail.Add(Detail);
                    }

                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();
                    return LstDetail;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir la liste des commandes poseurs detail reliée à l'ID d'installation entrée en paramètre
            /// </summary>
            /// <param name="idInsDetaille">int represantant la clé primaire de la vue installation reliée aux commandes poseurs detail</param>
            /// <returns>Liste de commande poseur detail</returns>
            public List<Detail> GetLstDetailParInstallationDetaille(int idInsDetaille)
            {
                // Lists every detail row tied to one installation detail line, across all
                // installer orders. There is no ORDER BY, so the row order is whatever MySQL
                // returns.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idInsDetaille;
                    // The where clause fixes column 3 to the requested id, which is why the
                    // constructor below receives idInsDetaille directly instead of reading column
                    // 3.
                    cmd.CommandText = "select * from commande_poseur_detail where idtransactions_installation_detaille = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader Dr = cmd.ExecuteReader();
                    List<Detail> LstDetail = new List<Detail>();

                    while (Dr.Read())
                    {
                        int? IdLigneTransac = null;
                        if (!Dr.IsDBNull(4)) IdLigneTransac = Dr.GetInt32(4);
                        // Apart from column 3, the mapping is the same as in GetDetail.
                        Detail Detail = new Detail(Dr.GetInt32(0), Dr.GetInt32(1), Dr.GetInt32(2), idInsDetaille, IdLigneTransac);
                        Detail.Quantite = Dr.GetDecimal(5);
                        Detail.Cout = Dr.GetDecimal(6);
                        if (!Dr.IsDBNull(7)) Detail.QuantiteAvant = Dr.GetDecimal(7);
                        if (!Dr.IsDBNull(8)) Detail.CoutAvant = Dr.GetDecimal(8);
                        if (!Dr.IsDBNull(9)) Detail.Details = Dr.GetString(9);
                        Detail.Bloquer = Convert.ToBoolean(Dr.GetInt16(10));
                        if (!Dr.IsDBNull(11)) Detail.IdUniteMesure = Dr.GetInt32(11);
                        if (!Dr.IsDBNull(12)) Detail.IdShift = Dr.GetInt32(12);
                        Detail.Payer = Convert.ToBoolean(Dr.GetInt16(13));
                        LstDetail.Add(Detail);
                    }

                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();
                    return LstDetail;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir la liste des commandes poseurs detail reliée à l'ID de la ligne de transaction
            /// </summary>
            /// <param name="idLigneTransac">int represantant la clé primaire de la ligne de detail reliée aux commandes poseurs detail</param>
            /// <returns>Liste de commande poseur detail</returns>
            public List<Detail> GetLstDetailParIdLigneTransaction(int idLigneTransac)
            {
                // Lists every detail row tied to one transaction line, whether or not it also
                // points to an installation line; the rows are unsorted.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.CommandText = "select * from commande_poseur_detail where idlignetransaction = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader Dr = cmd.ExecuteReader();
                    List<Detail> LstDetail = new List<Detail>();

                    while (Dr.Read())
                    {
                        int? IdInsDetaille = null;
                        if (!Dr.IsDBNull(3)) IdInsDetaille = Dr.GetInt32(3);
                        int? IdLigneTransac = null;
                        if (!Dr.IsDBNull(4)) IdLigneTransac = Dr.GetInt32(4);
                        // Column 4 is the filtered key and cannot be NULL here, yet it is still
                        // read through the nullable path shared with the other mappers.
                        Detail Detail = new Detail(Dr.GetInt32(0), Dr.GetInt32(1), Dr.GetInt32(2), IdInsDetaille, IdLigneTransac);
                        Detail.Quantite = Dr.GetDecimal(5);
                        Detail.Cout = Dr.GetDecimal(6);
                        if (!Dr.IsDBNull(7)) Detail.QuantiteAvant = Dr.GetDecimal(7);
                        if (!Dr.IsDBNull(8)) Detail.CoutAvant = Dr.GetDecimal(8);
                        if (!Dr.IsDBNull(9)) Detail.Details = Dr.GetString(9);
                        Detail.Bloquer = Convert.ToBoolean(Dr.GetInt16(10));
                        if (!Dr.IsDBNull(11)) Detail.IdUniteMesure = Dr.GetInt32(11);
                        if (!Dr.IsDBNull(12)) Detail.IdShift = Dr.GetInt32(12);
                        Detail.Payer = Convert.ToBoolean(Dr.GetInt16(13));
                        LstDetail.Add(Detail);
                    }

                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();
                    return LstDetail;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir le total d'argent octroyé reliée à l'ID d'installation entrée en paramètre
            /// </summary>
            /// <param name="idInsDetaille">int represantant la clé primaire de la vue installation détaillé où l'on doit cumuler le total octroyé</param>
            /// <returns></returns>
            public decimal GetOctroyeParInstallationDetaille(int idInsDetaille)
            {
                // Gives the amount granted on one installation detail line, summed over every
                // detail row of every installer order, whatever its type.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idInsDetaille;
                    // The rounding applies to the total, not to each row: 3 × 0.335 = 1.005 and 1
                    // × 0.335 = 0.335 sum to 1.340, returned as 1.34.
                    cmd.CommandText = "select round(sum(quantite * cout), 2) from commande_poseur_detail where idtransactions_installation_detaille = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader Dr = cmd.ExecuteReader();
                    decimal Total = 0;

                    // SUM over no rows yields NULL, so an installation line without detail rows
                    // leaves Total at 0.
                    if (Dr.Read() && !Dr.IsDBNull(0)) Total = Dr.GetDecimal(0);

                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();
                    return Total;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir le total des quantités de matériel octroyé (type = 0) pour une installation détaillé (disposition installation)
            /// </summary>
            /// <param name="idInsDetaille">int represantant la clé primaire de la vue installation détaillé où l'on doit cumuler le total octroyé</param>
            /// <returns></returns>
            public decimal GetQteOctroyeParInstallationDetaille(int idInsDetaille)
            {
                // Totals quantities only from orders whose type_commande is 0; the hours method
                // below runs the same query with type 1.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idInsDetaille;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;
                    // The type filter sits in the inner join's ON clause, where it excludes rows
                    // exactly as a WHERE condition would. The quantities are summed without
                    // rounding. For example, detail rows of 2 and 3 on a type-0 order and of 5 on
                    // a type-1 order give 5 here and 5 in the hours method.
                    cmd.CommandText = "select sum(dtl.quantite) from commande_poseur_detail as dtl join commande_poseur as c on c.idcommande_poseur = dtl.idcommande_poseur and c.type_commande = @type where dtl.idtransactions_installation_detaille = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader Dr = cmd.ExecuteReader();
                    decimal Total = 0;

                    if (Dr.Read() && !Dr.IsDBNull(0)) Total = Dr.GetDecimal(0);

                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();
                    return Total;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir le total d'heures octroyé (type = 1) pour une installation détaillé (disposition installation)
            /// </summary>
            /// <param name="idInsDetaille">int represantant la clé primaire de la vue installation détaillé où l'on doit cumuler le total octroyé</param>
            /// <returns></returns>
            public decimal GetHeureOctroyeParInstallationDetaille(int idInsDetaille)
            {
                // Same query as the quantity total but with type_commande 1; the value summed is
                // still the quantite column.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idInsDetaille;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 1;
                    cmd.CommandText = "select sum(dtl.quantite) from commande_poseur_detail as dtl join commande_poseur as c on c.idcommande_poseur = dtl.idcommande_poseur and c.type_commande = @type where dtl.idtransactions_installation_detaille = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader Dr = cmd.ExecuteReader();
                    decimal Total = 0;

                    if (Dr.Read() && !Dr.IsDBNull(0)) Total = Dr.GetDecimal(0);

                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();
                    return Total;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir le total d'argent octroyé reliée au detail dont l'ID est entrée en paramètre (ligne par ligne octroyé) - SURF-1014
            /// </summary>
            /// <param name="idLigneTransac">int represantant la clé primaire de la ligne de transaction où l'on doit cumuler le total octroyé</param>
            /// <returns></returns>
            public decimal GetOctroyeParTransactionDetail(int idLigneTransac, int idDetailEnCours)
            {
                // Gives the amount already granted on a transaction line by every detail row other
                // than idDetailEnCours, so the row being edited is not counted in the total. For
                // example, take rows 10 (2 × 15.00) and 11 (1 × 4.50) on the line: with
                // idDetailEnCours 11 the result is 30.00, and with an id matching no row it is
                // 34.50.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.Parameters.Add("@idDetailEnCours", MySqlDbType.Int32).Value = idDetailEnCours;
                    cmd.CommandText = "select round(sum(quantite * cout), 2) from commande_poseur_detail where idlignetransaction = @id and idcommande_poseur_detail <> @idDetailEnCours;";
                    cmd.Connection.Open();
                    MySqlDataReader Dr = cmd.ExecuteReader();
                    decimal Total = 0;

                    // No other detail row on the line makes SUM return NULL, which leaves Total at
                    // 0.
                    if (Dr.Read() && !Dr.IsDBNull(0)) Total = Dr.GetDecimal(0);

                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();
                    return Total;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir le total des quantités de matériel octroyé (type = 0) pour une ligne de transaction (ligne par ligne)
            /// </summary>
            /// <param name="idLigneTransac">int represantant la clé primaire de la ligne de transaction où l'on doit cumuler le total octroyé</param>
            /// <returns></returns>
            public decimal GetQteOctroyeParTransactionDetail(int idLigneTransac)
            {
                // Quantity total restricted to type 0 orders, keyed by transaction line instead of
                // installation line; it has no row to exclude, unlike the money total above.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;
                    cmd.CommandText = "select sum(dtl.quantite) from commande_poseur_detail as dtl join commande_poseur as c on c.idcommande_poseur = dtl.idcommande_poseur and c.type_commande = @type where dtl.idlignetransaction = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader Dr = cmd.ExecuteReader();
                    decimal Total = 0;

                    if (Dr.Read() && !Dr.IsDBNull(0)) Total = Dr.GetDecimal(0);

                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();
                    return Total;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir le total d'heures octroyé (type = 1) pour une ligne de transaction
            /// </summary>
            /// <param name="idLigneTransac">int represantant la clé primaire de la ligne de transaction où l'on doit cumuler le total octroyé</param>
            /// <returns></returns>
            public decimal GetHeureOctroyeParTransactionDetail(int idLigneTransac)
            {
                // Hours total restricted to type 1 orders for a transaction line; it sums quantite
                // the same way the quantity methods do.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 1;
                    cmd.CommandText = "select sum(dtl.quantite) from commande_poseur_detail as dtl join commande_poseur as c on c.idcommande_poseur = dtl.idcommande_poseur and c.type_commande = @type where dtl.idlignetransaction = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader Dr = cmd.ExecuteReader();
                    decimal Total = 0;

                    if (Dr.Read() && !Dr.IsDBNull(0)) Total = Dr.GetDecimal(0);

                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();
                    return Total;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir le total payé pour une commande poseur detail niveau perte matériaux
            /// </summary>
            /// <param name="idInsDetaille">ID de l'installation détaillé liée à la commande poseur</param>
            /// <param name="idLigneTransac">ID de la ligne de transaction liée à la commande poseur</param>
            /// <returns>Argent déja payé</returns>
            public decimal GetPayeParDetail(int? idInsDetaille, int idLigneTransac)
            {
                // Sums payments from commande_poseur_paye for the detail rows of an installation
                // line when one is given, otherwise for those of the transaction line. Only one
                // query runs per call.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    decimal TotalPaye = 0;

                    // A null or non-positive idInsDetaille (0, for example) selects the
                    // transaction line branch; a positive one ignores idLigneTransac entirely.
                    if (idInsDetaille.HasValue && idInsDetaille.Value > 0)
                    {
                        cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idInsDetaille.Value;
                        // Payments link to detail rows by idcommande_poseur_detail, so a detail
                        // row with several payments adds each of them, and one with none adds
                        // nothing.
                        cmd.CommandText = "select sum(p.montant) from commande_poseur_detail as dtl join commande_poseur_paye as p on p.idcommande_poseur_detail = dtl.idcommande_poseur_detail where dtl.idtransactions_installation_detaille = @id;";
                        cmd.Connection.Open();
                        MySqlDataReader Dr = cmd.ExecuteReader();

                        // Total stays 0 when no payment exists, because SUM then yields NULL.
                        if (Dr.Read() && !Dr.IsDBNull(0)) TotalPaye = Dr.GetDecimal(0);

                        Cnx.MySqlCommande.Connection.Close();
                        Cnx.MySqlCommande.Parameters.Clear();
                    }
                    else
                    {
                        // Same payment sum, filtered on the transaction line; it covers detail
                        // rows with or without an installation line.
                        cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransac;
                        cmd.CommandText = "select sum(p.montant) from commande_poseur_detail as dtl join commande_poseur_paye as p on p.idcommande_poseur_detail = dtl.idcommande_poseur_detail where dtl.idlignetransaction = @id;";
                        cmd.Connection.Open();
                        MySqlDataReader Dr = cmd.ExecuteReader();

                        if (Dr.Read() && !Dr.IsDBNull(0)) TotalPaye = Dr.GetDecimal(0);

                        Cnx.MySqlCommande.Connection.Close();
                        Cnx.MySqlCommande.Parameters.Clear();
                    }

                    return TotalPaye;
                }
            }

            /// <summary>
            /// Méthode permettant de retourner le total payé par un fournisseur particulier pour une transaction donné
            /// </summary>
            /// <param name="idTransac">int representant la clé primaire de la transaction a examiner</param>
            /// <param name="idFournisseur">int representant la clé primaire du fournisseur a examiner</param>
            /// <returns>Total payé par le fournisseur (0 si aucun paiements ou details)</returns>
            public decimal GetPayeParFournisseur(int idTransac, int idFournisseur)
            {
                // Adds up the payments across every installer order of the transaction whose
                // idfournisseurservice is the given supplier.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    decimal TotalPaye = 0;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                    // The join chain runs from order to detail to payment, so orders without
                    // details and details without payments contribute nothing. For example, two
                    // orders of the same supplier with payments of 100.00 and 40.00 give 140.00.
                    cmd.CommandText = "select sum(p.montant) " +
                                        "from commande_poseur as comm " +
                                        "join commande_poseur_detail as dtl on dtl.idcommande_poseur = comm.idcommande_poseur " +
                                        "join commande_poseur_paye as p on p.idcommande_poseur_detail = dtl.idcommande_poseur_detail " +
                                        "where comm.idtransaction = @idTransac and comm.idfournisseurservice = @idFourn;";
                    cmd.Connection.Open();

                    MySqlDataReader Dr = cmd.ExecuteReader();

                    if (Dr.Read() && !Dr.IsDBNull(0)) TotalPaye = Dr.GetDecimal(0);
                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();
                    return TotalPaye;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir le total payé pour une commande poseur detail
            /// </summary>
            /// <param name="idCommandePoseurDetail">ID de la commande poseur detail</param>
            /// <returns>Argent déja payé</returns>
            public decimal GetPayeParCommandePoseurDetail(int idCommandePoseurDetail)
            {
                // Gives the payments recorded for a single detail row; the join to
                // commande_poseur_detail only adds the existence of that row as a condition.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    decimal TotalPaye = 0;

                        cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommandePoseurDetail;
                        cmd.CommandText = "select sum(p.montant) from commande_poseur_detail as dtl join commande_poseur_paye as p on p.idcommande_poseur_detail = dtl.idcommande_poseur_detail where dtl.idcommande_poseur_detail = @id;";
                        cmd.Connection.Open();
                        MySqlDataReader Dr = cmd.ExecuteReader();

                        // A detail row with no payment, or an id matching no row, returns 0.
                        if (Dr.Read() && !Dr.IsDBNull(0)) TotalPaye = Dr.GetDecimal(0);

                        Cnx.MySqlCommande.Connection.Close();
                        Cnx.MySqlCommande.Parameters.Clear();
                    
                    return TotalPaye;
                }
            }

            /// <summary>
            /// Méthode permettant d'obtenir le total payé pour une commande de poseur
            /// </summary>
            /// <param name="idCommandePoseur">ID de commande de poseur</param>
            /// <returns>Argent déja payé</returns>
            public decimal GetPayeParCommandePoseur(int idCommandePoseur)
            {
                // Gives the payments over all detail rows of one installer order, whatever the
                // transaction line or installation line of each row.
                using (Connexion Cnx = new Connexion(true))
                {
                    MySqlCommand cmd = Cnx.MySqlCommande;
                    decimal TotalPaye = 0;

                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommandePoseur;
                    // The filter is on the order's key, so payments of every detail row in that
                    // order are summed; an order with no detail rows or no payments returns 0.
                    cmd.CommandText = "select sum(p.montant) " +
                                "from commande_poseur as comm " +
                                "join commande_poseur_detail as dtl on dtl.idcommande_poseur = comm.idcommande_poseur " +
                                "join commande_poseur_paye as p on p.idcommande_poseur_detail = dtl.idcommande_poseur_detail " +
                                "where comm.idcommande_poseur = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader Dr = cmd.ExecuteReader();

                    if (Dr.Read() && !Dr.IsDBNull(0)) TotalPaye = Dr.GetDecimal(0);

                    Cnx.MySqlCommande.Connection.Close();
                    Cnx.MySqlCommande.Parameters.Clear();

                    return TotalPaye;
                }
            }
        }
    }
}
