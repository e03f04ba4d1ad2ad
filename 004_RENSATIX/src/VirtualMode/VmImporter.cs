/*
 * Builds lists of one transaction's lines so they can be brought into another document, each with
 * its quantities, unit, cost and a status text. Each static GetLst method binds the transaction id
 * in a SQL query with its own filter. The filters cover lines not shipped nor measured, lines with
 * quantity left, reserved or deliverable lines, partly shipped lines, and lines with an amount
 * left for installer orders. Each method then appends exclusions for lines the caller already
 * holds and builds one VmImporter per row read. Every constructor looks the line up again and
 * rebuilds its status text from the line's computed statuses. GetLstPourLivraisonMobile uses the
 * caller's command plus a second connection for those lookups.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using RENSATIX.Entites;

namespace RENSATIX.VirtualMode
{
    public class VmImporter
    {
        /// <summary>
        /// Id of the transaction line. For control and installation rows from
        /// GetLstPourCommandePoseur, it is the parent line's id.
        /// </summary>
        public int IdLigneTransaction;
        public int Ligne;
        /// <summary>
        /// Set only by GetLstPourCommandePoseur for control detail rows. The other list methods
        /// pass 0, which is stored as 0, not null.
        /// </summary>
        public int? IdControleDetail;
        /// <summary>
        /// Set only by GetLstPourCommandePoseur for installation detail rows. The other list
        /// methods pass 0, not null.
        /// </summary>
        public int? IdInsDetaille;
        public string Produit;
        public string Description;
        /// <summary>
        /// The constructors overwrite these texts whenever the line has at least one status; the
        /// first constructor rewrites only the one for the current language.
        /// </summary>
        public string StatutFr;
        public string StatutAn;
        public string UM;
        public decimal QteComm;
        public decimal QteExp;
        public decimal QteRes;
        /// <summary>
        /// No constructor sets this, so it starts false.
        /// </summary>
        public bool Selectionner;
        public decimal Cout;

        /// <summary>
        /// Stores the values, then reloads the line by IdLigneTransaction through the shared
        /// Singleton database to rebuild the status text. This makes one extra lookup per row
        /// built.
        /// </summary>
        public VmImporter(int idLigneTransac, int ligne, string prod, string descrip, decimal qteComm, decimal qteExp, decimal qteRes, string um,
                          string statutFr, string statutAn, decimal cout, int? idControleDtl, int? idInsDtl)
        {
            IdLigneTransaction = idLigneTransac;
            Ligne = ligne;
            Produit = prod;
            Description = descrip;
            QteComm = qteComm;
            QteExp = qteExp;
            QteRes = qteRes;
            UM = um;
            StatutFr = statutFr;
            StatutAn = statutAn;
            Cout = cout;
            IdControleDetail = idControleDtl;
            IdInsDetaille = idInsDtl;

            RENSATIX.Entites.Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(IdLigneTransaction);

            // The first status replaces the text passed in, and each later one is appended after a
            // line break, so statuses A and B give two lines, A then B.
            var first = true;

            foreach (Transaction.Detail.Statut stat in dtlTransac.DeterminerStatut())
            {
                // Only the text for the current language is rebuilt, and the other keeps the value
                // passed in. If DeterminerStatut yields nothing, both stay unchanged.
                if (Langue.IsAnglais())
                {
                    if (first)
                    {
                        StatutAn = RENSATIX.Entites.Transaction.Detail.StatutToString(stat);
                        first = false;
                    }
                    else
                        StatutAn += "\n" + RENSATIX.Entites.Transaction.Detail.StatutToString(stat);
                }
                else
                {
                    if (first)
                    {
                        StatutFr = RENSATIX.Entites.Transaction.Detail.StatutToString(stat);
                        first = false;
                    }
                    else
                        StatutFr += $"{'\n'}{RENSATIX.Entites.Transaction.Detail.StatutToString(stat)}";
                }
            }
        }

        /// <summary>
        /// Variant used by GetLstPourLivraisonMobile. The lookup runs on the given command, whose
        /// connection must already be open. The language, status types, parameters and categories
        /// come from the caller rather than from Langue or the Singleton.
        /// </summary>
        public VmImporter(MySqlCommand commande, int idLigneTransac, int ligne, string prod, string descrip, decimal qteComm, decimal qteExp, decimal qteRes, string um,
                          string statutFr, string statutAn, decimal cout, int? idControleDtl, int? idInsDtl, bool isAnglais, List<TypeEntite> lstStatuts, Parametre param, List<Categories> lstCats)
        {
            IdLigneTransaction = idLigneTransac;
            Ligne = ligne;
            Produit = prod;
            Description = descrip;
            QteComm = qteComm;
            QteExp = qteExp;
            QteRes = qteRes;
            UM = um;
            StatutFr = statutFr;
            StatutAn = statutAn;
            Cout = cout;
            IdControleDetail = idControleDtl;
            IdInsDetaille = idInsDtl;

            // A new GetDatabase2 is created for each row, and its facturation lookup is handed
            // commande.
            GetDatabase2 BD = new GetDatabase2();

            Transaction.Detail dtlTransac = BD.GetFacturation.GetDetailParId(commande, IdLigneTransaction);

            var first = true;

            // param.LocRetourBloque, the categories and the status types all feed the status
            // computation.
            foreach (Transaction.Detail.Statut stat in dtlTransac.DeterminerStatutMobile(commande, param.LocRetourBloque, lstCats, lstStatuts, param))
            {
                if (first)
                {
                    // The language comes from isAnglais, so StatutFr may hold English text.
                    StatutFr = RENSATIX.Entites.Transaction.Detail.StatutToStringMobile(stat, lstStatuts, isAnglais);
                    first = false;
                }
                else
                    StatutFr += $"{'\n'}{RENSATIX.Entites.Transaction.Detail.StatutToStringMobile(stat, lstStatuts, isAnglais)}";

                // StatutAn is copied after each status, so both fields end identical whenever at
                // least one status exists.
                StatutAn = StatutFr;
            }
        }

        /// <summary>
        /// Leaves every field at its default, with no database lookup.
        /// </summary>
        public VmImporter()
        {
        }

        /// <summary>
        /// Convertir la quantite des commandes decimal en string ex : en dossier de 3pc
        /// </summary>
        public string QteCommString { get { return Methodes.DecimalToString(QteComm); } }
        /// <summary>
        /// Convertir la quantite des expedie decimal en string ex : en dossier de 3pc
        /// </summary>
        public string QteExpString { get { return Methodes.DecimalToString(QteExp); } }
        /// <summary>
        /// Convertir la quantite des reserves decimal en string ex : en dossier de 3pc
        /// </summary>
        public string QteResString { get { return Methodes.DecimalToString(QteRes); } }

        /// <summary>
        /// Lists lines of the transaction that are not yet shipped (shipped is null or 0) and have
        /// no mesure_detail row, subject to the category condition. A line whose product has no
        /// category passes through c.idcategories is null.
        /// </summary>
        public static List<VmImporter> GetLstPourMesure(int idTransac)
        {
            // using disposes the Connexion; the connection is also closed explicitly after
            // reading.
            using(Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;

                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                // The column order must match the reader indexes below: 0 line id, 1 line number,
                // 2 product number, 3 description, 4 sold, 5 shipped. Then 6 is the sum of
                // transactions_priorite quantities, 7 the French unit code, 8 and 9 empty status
                // texts, and 10 the cost. dtl.description <> '' also drops null descriptions,
                // since a comparison with null is never true.
                commande.CommandText = "select dtl.idtransactions_detail, dtl.ligne , ifnull(p.numero, ''), ifnull(dtl.description, ''), ifnull(dtl.qte_vendue, 0), ifnull(dtl.qte_expedie, 0)," +
                                     " ifnull((select sum(pri.quantite) from transactions_priorite as pri where pri.idtransactions_detail = dtl.idtransactions_detail), 0), ifnull(um.codefr, '')," +
                                     " '', '', ifnull(dtl.cout, 0)" +
                                     " from transactions_detail as dtl" +
                                     " left join produit as p on p.id = dtl.idproduit" +
                                     " left join categories as c on c.idcategories = p.categorieproduit " +
                                     " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                                     " where dtl.idtransaction = @idTransac and dtl.description <> ''" +
                                     " and (dtl.qte_expedie is null or dtl.qte_expedie = 0) and ifnull((select count(dtlMes.idmesure) from mesure_detail as dtlMes where dtlMes.idlignetransaction = dtl.idtransactions_detail), 0) = 0" +
                                     " and (c.mode_reservation <> 3 or c.aucune_incidence = 5 or c.idcategories is null);";

                commande.Connection.Open();

                MySqlDataReader reader = commande.ExecuteReader();

                var lstDetail = new List<VmImporter>();

                while (reader.Read())
                {
                    // The two trailing zeros become control and installation ids of 0, not null.
                    lstDetail.Add(new VmImporter(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDecimal(4), reader.GetDecimal(5),
                                                 reader.GetDecimal(6), reader.GetString(7), reader.GetString(8), reader.GetString(9), reader.GetDecimal(10), 0, 0));
                }

                commande.Connection.Close();
                commande.Parameters.Clear();

                return lstDetail;
            }
        }
        /// <summary>
        /// Lists lines still left to order, sorted by line number, through the first constructor.
        /// </summary>
        public static List<VmImporter> GetLstPourCommande(int idTransac)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;

                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                // Keeps lines where sold is above 0, the category matches, and no detail_commande
                // row points to them through sequence_bv. Sold minus shipped minus the reserved
                // sum must also stay above 0. For example, sold 10, shipped 3 and reserved 4
                // leaves 3, so the line is listed; with 7 reserved it leaves 0 and is dropped. The
                // query has no empty status columns, so the cost is column 8. qte_vendue is read
                // without ifnull because the where clause already rules out null.
                commande.CommandText = "select dtl.idtransactions_detail, dtl.ligne , coalesce(p.numero, ''), ifnull(dtl.description,''), dtl.qte_vendue, ifnull(dtl.qte_expedie, 0)," +
                                     " ifnull((select sum(pri.quantite) from transactions_priorite as pri where pri.idtransactions_detail = dtl.idtransactions_detail), 0), ifnull(um.codefr, '')," +
                                     " ifnull(dtl.cout, 0)" +
                                     " from transactions_detail as dtl" +
                                     " left join produit as p on p.id = dtl.idproduit" +
                                     " left join categories as c on c.idcategories = p.categorieproduit" +
                                     " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                                     " where dtl.idtransaction = @idTransac and dtl.qte_vendue > 0" +
                                     " and (c.mode_reservation = 0 or c.mode_reservation = 2 or c.aucune_incidence = 3 or c.aucune_incidence = 5 or c.idcategories is null)" +
                                     " and coalesce((select count(dtlComm.idlignecommande) from detail_commande as dtlComm" +
                                                   " where dtlComm.sequence_bv = dtl.idtransactions_detail), 0) = 0" +
                                     " and dtl.qte_vendue - ifnull(dtl.qte_expedie, 0) - ifnull((select sum(pri.quantite) from transactions_priorite as pri where pri.idtransactions_detail = dtl.idtransactions_detail), 0) > 0" +
                                     " order by dtl.ligne;";

                commande.Connection.Open();

                MySqlDataReader reader = commande.ExecuteReader();

                var lstDetail = new List<VmImporter>();

                while (reader.Read())
                {
                    lstDetail.Add(new VmImporter(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDecimal(4),
                                                 reader.GetDecimal(5), reader.GetDecimal(6), reader.GetString(7), string.Empty,
                                                 string.Empty, reader.GetDecimal(8), 0, 0));
                }

                commande.Connection.Close();
                commande.Parameters.Clear();

                return lstDetail;
            }
        }

        /// <summary>
        /// Lists lines with something to deliver, leaving out lines the caller already has that are
        /// not of type detail.
        /// </summary>
        public static List<VmImporter> GetLstPourLivraison(int idTransac, List<VmLivraison> lstVmLiv)
        {
            using(Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;

                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // The enum members are turned into integers through Convert.ToInt16 so the query
                // can compare them with the category columns.
                commande.Parameters.Add("@modeResNA", MySqlDbType.Int32).Value = Convert.ToInt16(Categories.ModeReservation.nonApplicable);
                commande.Parameters.Add("@nonGestionInv", MySqlDbType.Int32).Value = Convert.ToInt16(Categories.AucuneIncidenceInv.nonGestionInventaire);

                // The inner joins drop lines that lack a stock, product, unit or category row.
                // Column 2 is the stock number when it is above 1, and otherwise the product
                // number. Inside the subqueries the alias p means transactions_priorite, not
                // produit. When the product does not ignore reserves and the category's mode is
                // not nonApplicable (or it is nonGestionInventaire), the reserved sum must be
                // above 0. Otherwise sold minus shipped must be above 0, so sold 5 and shipped 5
                // drops the line.
                commande.CommandText = "select dtl.idtransactions_detail, dtl.ligne , ifnull(if (stck.numero > 1, stck.numero, p.numero), ''), ifnull(dtl.description, ''), dtl.qte_vendue," +
                                     " ifnull(dtl.qte_expedie, 0), ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0)," +
                                     " ifnull(um.codefr, ''), ifnull(dtl.cout, 0) from transactions_detail as dtl" +
                                     " join stock as stck on stck.id = dtl.idstock" +
                                     " join produit as p on p.id = dtl.idproduit" +
                                     " join unite_vente as um on um.id = dtl.idunite_mesure" +
                                     " join categories as c on c.idcategories = p.categorieproduit" +
                                     " where dtl.idtransaction = @idTransac" +
                                     " and if (p.ignorer_reserve = 0 and (c.mode_reservation != @modeResNA or c.aucune_incidence = @nonGestionInv), ifnull((select sum(p.quantite) from transactions_priorite as p" +
                                     " where p.idtransactions_detail = dtl.idtransactions_detail), 0), ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) > 0 ";

                // Each caller line whose type is not detail excludes its transaction line id,
                // while detail lines add no clause. Every fragment ends with a space, which keeps
                // the next clause and the order by separate.
                foreach (VmLivraison vmLiv in lstVmLiv)
                {
                    if (vmLiv.TypeDeLigne == VmLivraison.TypeLigne.detail)
                        continue;
                    else
                        commande.CommandText += "and dtl.idtransactions_detail <> " + vmLiv.IdLigneTransaction.ToString() + " ";
                }

                commande.CommandText += "order by dtl.ligne;";

                commande.Connection.Open();

                MySqlDataReader reader = commande.ExecuteReader();

                List<VmImporter> lstDetail = new List<VmImporter>();

                while (reader.Read())
                {
                    lstDetail.Add(new VmImporter(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6)
                                                 , reader.GetString(7), string.Empty, string.Empty, reader.GetDecimal(8), 0, 0));
                }

                commande.Connection.Close();
                commande.Parameters.Clear();

                return lstDetail;
            }
        }

        /// <summary>
        /// Same query and exclusions as GetLstPourLivraison, but it runs on the caller's command
        /// and builds rows with the mobile constructor.
        /// </summary>
        public static List<VmImporter> GetLstPourLivraisonMobile(MySqlCommand commande ,int idTransac, List<VmLivraison> lstVmLiv, bool isAnglais, List<TypeEntite> lstStatuts,
                                                                 Parametre param, List<Categories> lstCats, string database, string address)
        {
            // The parameters go on the caller's command, which this method never opens, so its
            // connection must be open before ExecuteReader.
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
            commande.Parameters.Add("@modeResNA", MySqlDbType.Int32).Value = Convert.ToInt16(Categories.ModeReservation.nonApplicable);
            commande.Parameters.Add("@nonGestionInv", MySqlDbType.Int32).Value = Convert.ToInt16(Categories.AucuneIncidenceInv.nonGestionInventaire);

            commande.CommandText = "select dtl.idtransactions_detail, dtl.ligne , ifnull(if (stck.numero > 1, stck.numero, p.numero), ''), ifnull(dtl.description, ''), dtl.qte_vendue," +
                                    " ifnull(dtl.qte_expedie, 0), ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0)," +
                                    " ifnull(um.codefr, ''), ifnull(dtl.cout, 0) from transactions_detail as dtl" +
                                    " join stock as stck on stck.id = dtl.idstock" +
                                    " join produit as p on p.id = dtl.idproduit" +
                                    " join unite_vente as um on um.id = dtl.idunite_mesure" +
                                    " join categories as c on c.idcategories = p.categorieproduit" +
                                    " where dtl.idtransaction = @idTransac" +
                                    " and if (p.ignorer_reserve = 0 and (c.mode_reservation != @modeResNA or c.aucune_incidence = @nonGestionInv), ifnull((select sum(p.quantite) from transactions_priorite as p" +
                                    " where p.idtransactions_detail = dtl.idtransactions_detail), 0), ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) > 0 ";

            foreach (VmLivraison vmLiv in lstVmLiv)
            {
                if (vmLiv.TypeDeLigne == VmLivraison.TypeLigne.detail)
                    continue;
                else
                    commande.CommandText += "and dtl.idtransactions_detail <> " + vmLiv.IdLigneTransaction.ToString() + " ";
            }

            commande.CommandText += "order by dtl.ligne;";


            // The open reader occupies the caller's connection, so the per-row status lookups run
            // on the second connection opened below for the given database and address.
            MySqlDataReader reader = commande.ExecuteReader();

            List<VmImporter> lstDetail = new List<VmImporter>();

            using (Connexion cnn = new Connexion(database, address, true))
            {
                cnn.MySqlCommande.Connection.Open();

                while (reader.Read())
                {
                    lstDetail.Add(new VmImporter(cnn.MySqlCommande, reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6)
                                                 , reader.GetString(7), string.Empty, string.Empty, reader.GetDecimal(8), 0, 0, isAnglais, lstStatuts, param, lstCats));
                }

                // After reading, this closes and disposes the second connection, disposes the
                // reader and clears the parameters so the caller's command can be reused. The
                // caller's own connection is left open.
                cnn.MySqlCommande.Connection.Close();

                cnn.Dispose();
                reader.Dispose(); //Sécurité
                commande.Parameters.Clear();
            }

            return lstDetail;
        }

        /// <summary>
        /// Lists lines with both sold and shipped above 0, subject to the category condition. The
        /// inner joins drop lines that lack a stock, product, unit or category row.
        /// </summary>
        public static List<VmImporter> GetLstPourBonRetourClient(int idTransac, List<RequisitionFournisseur.Detail> lstDtlReqFourn)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;

                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                commande.CommandText = "select dtl.idtransactions_detail, dtl.ligne , ifnull(if (stck.numero > 1, stck.numero, p.numero), ''), ifnull(dtl.description, ''), dtl.qte_vendue," +
                                     " ifnull(dtl.qte_expedie, 0), ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0)," +
                                     " ifnull(um.codefr, ''), ifnull(dtl.cout, 0)" +
                                     " from transactions_detail as dtl join stock as stck on stck.id = dtl.idstock join produit as p on p.id = dtl.idproduit" +
                                     " join unite_vente as um on um.id = dtl.idunite_mesure" +
                                     " join categories as c on c.idcategories = p.categorieproduit" +
                                     " where dtl.idtransaction = @idTransac" +
                                     " and ifnull(dtl.qte_vendue,0) > 0 and ifnull(dtl.qte_expedie,0) > 0 " +
                                     " and (c.mode_reservation <> 3 or c.aucune_incidence = 5) ";

                // Every line already in lstDtlReqFourn is excluded by its transaction line id,
                // with no check on its type.
                foreach (RequisitionFournisseur.Detail dtlReqFourn in lstDtlReqFourn)
                    commande.CommandText += "and dtl.idtransactions_detail <> " + dtlReqFourn.IdLigneTransaction.ToString() + " ";

                commande.CommandText += "order by dtl.ligne;";

                commande.Connection.Open();

                MySqlDataReader reader = commande.ExecuteReader();

                List<VmImporter> lstDetail = new List<VmImporter>();

                while (reader.Read())
                {
                    lstDetail.Add(new VmImporter(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6)
                                                 , reader.GetString(7), string.Empty, string.Empty, reader.GetDecimal(8), 0, 0));
                }

                commande.Connection.Close();
                commande.Parameters.Clear();

                return lstDetail;
            }
        }

        /// <summary>
        /// Cette methode permet de recuperer les lignes pour le bon de commande qui lui doit avec les 3 types de lignes ( produit, installation detaille et controle detail )
        /// <para>Elle va recuperer les lignes selon la quantité vendu - les quantitee déja sur les bon de commande</para>
        /// </summary>
        public static List<VmImporter> GetLstPourCommandePoseur(int idTransac, int idCommandePoseur, List<CommandePoseur.Detail> lstDtlIns)
        {
            using (Connexion cnn = new Connexion(true))
            {
                MySqlCommand commande = cnn.MySqlCommande;

                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // Product branch: lines in a category with aucune_incidence = 1 that have no
                // installation or control detail rows and sold above 0. They must also not be on
                // this installer order yet, and still have an amount left. That amount is cost
                // times sold, rounded to two decimals, minus the cost times quantity already on
                // installer order details. For example, 12.50 × 4 = 50.00, and with 25.00 already
                // ordered 25.00 is left, so the line is kept. The group by collapses rows
                // duplicated by the left joins.
                commande.Parameters.Add("@idCommPoseur", MySqlDbType.Int32).Value = idCommandePoseur;

                // Gère les lignes produits

                commande.CommandText = "select dtl.idtransactions_detail, dtl.ligne, p.numero," +
                                     " ifnull(dtl.description, ''), ifnull(dtl.qte_vendue, 0), ifnull(dtl.qte_expedie, 0), ifnull((select sum(pri.quantite) from transactions_priorite as pri" +
                                     " where pri.idtransactions_detail = dtl.idtransactions_detail), 0), ifnull(um.codefr, ''), '', '',ifnull(dtl.cout, 0), null, null" +
                                     " from transactions_detail as dtl" +
                                     " join produit as p on p.id = dtl.idproduit" +
                                     " join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence = 1" +
                                     " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                                     " left join transactions_installation_detaille as insDtl on insDtl.idlignetransaction = dtl.idtransactions_detail" +
                                     " left join transactions_controle_detail as ctrlDtl on ctrlDtl.idlignetransaction = dtl.idtransactions_detail" +
                                     " where dtl.idtransaction = @idTransac" +
                                     " and insDtl.idtransactions_installation_detaille is null and ctrlDtl.idtransactions_controle_detail is null" +
                                     " and cast(dtl.cout * dtl.qte_vendue as decimal(10, 2)) " +
                                     " -ifnull((select sum(cast(dtlPose2.cout * dtlPose2.quantite as decimal(9,2))) from commande_poseur_detail as dtlPose2" +
                                       " where dtlPose2.idlignetransaction = dtl.idtransactions_detail), 0) > 0" +
                                     " and ifnull((select count(dtlPose2.idlignetransaction) from commande_poseur_detail as dtlPose2 where dtlPose2.idlignetransaction = dtl.idtransactions_detail" +
                                       " and dtlPose2.idcommande_poseur = @idCommPoseur), 0) = 0 " +
                                     " and dtl.qte_vendue > 0" +
                                     " group by dtl.idtransactions_detail " +

                                     // Gère les lignes des controles de base

                                     " union all select dtl.idlignetransaction, dtlTransac.ligne, ifnull(p.numero, ''), dtl.description, dtl.quantite, 0, 0" +
                                     " , ifnull(um.codefr, ''), '', '', dtl.prix, dtl.idtransactions_controle_detail, null" +
                                     " from transactions_detail as dtlTransac" +
                                     " join transactions_controle_detail as dtl on dtl.idlignetransaction = dtlTransac.idtransactions_detail" +
                                     " left join produit as p on p.id = dtl.idproduit" +
                                     " left join unite_vente as um on um.id = dtl.idunite_mesure" +
                                     " where dtlTransac.idtransaction = @idTransac" +
                                     " and cast(dtl.prix * dtl.quantite as decimal(10, 2)) " +
                                     " -ifnull((select sum(cast(dtlPose2.cout * dtlPose2.quantite as decimal(9,2))) from commande_poseur_detail as dtlPose2" +
                                       " where dtlPose2.idtransactions_controle_detail = dtl.idtransactions_controle_detail), 0) > 0" +

                                     // Gère les lignes des installations detaillés de base

                                     " union all select dtl.idlignetransaction, dtlTransac.ligne, ifnull(p.numero, ''), dtl.description, dtl.quantite, 0, 0" +
                                     " , ifnull(um.codefr, ''), '', '', dtl.prix, null, dtl.idtransactions_installation_detaille" +
                                     " from transactions_detail as dtlTransac" +
                                     " join transactions_installation_detaille as dtl on dtl.idlignetransaction = dtlTransac.idtransactions_detail" +
                                     " left join produit as p on p.id = dtl.idproduit" +
                                     " left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                     "where dtlTransac.idtransaction = @idTransac" +
                                     " and cast(dtl.prix * dtl.quantite as decimal(10, 2)) " +
                                     " -ifnull((select sum(cast(dtlPose2.cout * dtlPose2.quantite as decimal(9,2))) from commande_poseur_detail as dtlPose2" +
                                       " where dtlPose2.idtransactions_installation_detaille = dtl.idtransactions_installation_detaille), 0) > 0;";

                // execution de la requete

                commande.Connection.Open();

                // The union's three branches share 13 columns. Product lines have null in 11 and
                // 12, control detail rows carry their id in 11, and installation detail rows carry
                // theirs in 12. The last two branches report the parent line's id and number,
                // their own quantity and price, and 0 for shipped and reserved. They stay only
                // while price times quantity exceeds what installer orders already cover.
                MySqlDataReader reader = commande.ExecuteReader();

                List<VmImporter> lstDetail = new List<VmImporter>();

                while (reader.Read())
                {
                    // The two nullable ids tell which of the three branches a row came from.
                    int? idCtrlDtl = null, idInsDtl = null;

                    if (!reader.IsDBNull(11))
                        idCtrlDtl = reader.GetInt32(11);

                    if (!reader.IsDBNull(12))
                        idInsDtl = reader.GetInt32(12);

                    // Skips rows the caller already holds: control rows are matched by
                    // IdControleDetail, installation rows by IdInstallationDetaille, and product
                    // rows by IdLigneTransaction.
                    if (idCtrlDtl != null && idCtrlDtl > 0 && lstDtlIns.Find(d => d.IdControleDetail == idCtrlDtl) != null)
                        continue;
                    else if(idInsDtl != null && idInsDtl > 0 && lstDtlIns.Find(d => d.IdInstallationDetaille == idInsDtl) != null)
                        continue;
                    else if (idCtrlDtl == null && idInsDtl == null && lstDtlIns.Find(d => d.IdLigneTransaction == reader.GetInt32(0)) != null)
                        continue;

                    // Columns 8 and 9 are empty strings. The constructor rebuilds the status from
                    // IdLigneTransaction, so control and installation rows show the status of
                    // their parent line.
                    lstDetail.Add(new VmImporter(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDecimal(4), reader.GetDecimal(5), reader.GetDecimal(6)
                                                    , reader.GetString(7), reader.GetString(8), reader.GetString(9), reader.GetDecimal(10), idCtrlDtl, idInsDtl));
                }

                commande.Connection.Close();
                commande.Parameters.Clear();

                return lstDetail;
            }
        }
    }
}
