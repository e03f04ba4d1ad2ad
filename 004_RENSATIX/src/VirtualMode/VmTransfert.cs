/*
 * Loads stock-transfer rows from MySQL and holds each one as a flat object that can be shown as a
 * grid line. Each static loader gets its command from a Connexion, adds parameters, runs one
 * query, and passes each reader row by column position to one of the constructors. GetTransfertBV
 * and GetTransfertDirect use a UNION ALL: summed header rows (TypeLigne.entete) come first, then
 * one detail row per transfert_detail with shelf names (TypeLigne.detail). The sort order puts
 * each header before its own details. GetRecherche and GetRechercheAvecProd build a search query
 * by adding LIKE filters only for the criteria that are filled in.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.VirtualMode {

    public class VmTransfert {

        /// <summary>
        /// Id of the transactions_detail line that the transfer line points to; QteATransferer is
        /// only computed when this is above zero.
        /// </summary>
        public int IdLigneTransaction;
        public int Ligne;
        /// <summary>
        /// Succursale numero of the departure branch, read from
        /// transfert_detail.idsuccursale_depart in both transfer loaders.
        /// </summary>
        public int IdSActuel;
        public int IdSCible;
        public int IdDtlTransfert;
        public int IdProduit;
        public int IdStock;
        public int IdTransfert;
        public int IdModeLivraison;
        public int IdStatut;
        /// <summary>
        /// transactions.reference; GetTransfertDirect gives 0 when no transaction is linked and on
        /// every detail row.
        /// </summary>
        public int Reference;
        /// <summary>
        /// Product code as text: the stock numero when it is greater than 1, otherwise the produit
        /// numero.
        /// </summary>
        public string Produit;
        public string Description;
        public string StatutFr;
        public string StatutAn;
        /// <summary>
        /// Holds a branch name on header rows and a shelf name (nometagere) on detail rows, because
        /// both halves of the union use the same SActuel column; SCible follows the same rule.
        /// </summary>
        public string SActuel;
        public string SCible;
        public string DescriptionAn;
        public string UM;
        public string ModeLivraisonFr;
        public string ModeLivraisonAn;
        public string Numero;
        public string Usager;
        public string FS;
        public string LocActuel;
        public DateTime DateRequise;
        public decimal QteCommande;
        public decimal QteTransfere;
        /// <summary>
        /// Quantity still to move; it stays 0 unless the first constructor builds a header row
        /// linked to a transaction line.
        /// </summary>
        public decimal QteATransferer;
        public bool Selectionner;
        /// <summary>
        /// Tells a summed header row from a per-location detail row; the SQL writes 0 or 1 here,
        /// which matches the enum order.
        /// </summary>
        public TypeLigne TypeDeLigne;
        /// <summary>
        /// In GetRecherche this is every detail's finale value joined with '|'; in
        /// GetRechercheAvecProd it is the single detail's value converted to text.
        /// </summary>
        public string Finale;
        public List<Entites.Transaction.Priorite> LstPriorite;

        /// <summary>
        /// Builds rows for GetTransfertBV, where quantities come from a sale transaction line and
        /// the ordered quantity is known.
        /// </summary>
        public VmTransfert(int idDtlTransfert, int idLigneTransac, int ligne, string prod, string descrip,
                            string sActuel, string sCible, decimal qteCommande, int idSActuel, int idSCible,
                            decimal qteTrans, string um, int reference, TypeLigne type) {

            IdDtlTransfert = idDtlTransfert;
            IdLigneTransaction = idLigneTransac;
            Ligne = ligne;
            Produit = prod;
            Description = descrip;
            SActuel = sActuel;
            SCible = sCible;
            QteCommande = qteCommande;
            IdSActuel = idSActuel;
            IdSCible = idSCible;
            UM = um;
            Reference = reference;
            TypeDeLigne = type;
            // Rounds to 4 decimals with midpoints away from zero, so 2.50005 becomes 2.5001; the
            // remaining quantity below uses this rounded value.
            QteTransfere = Math.Round(qteTrans, 4, MidpointRounding.AwayFromZero);
            // Only a header row tied to a real transaction line gets a remaining quantity. For
            // example, 10 ordered and 3.5 already summed over its details gives 6.5. Detail rows
            // keep 0.
            if (idLigneTransac > 0 && TypeDeLigne == TypeLigne.entete) QteATransferer = QteCommande - QteTransfere;

        }

        /// <summary>
        /// Builds rows for GetTransfertDirect, which have no ordered quantity but carry the product
        /// and stock ids that the stock-based query groups on.
        /// </summary>
        public VmTransfert(int idDtlTransfert, string prod, string descripFr, string descripAn, string sActuel,
                            string sCible, int idSActuel, int idSCible, decimal qteTrans, TypeLigne typeLigne,
                            int idProd, int idStck, string um, int idLigneTransac, int reference

            ) {

            IdDtlTransfert = idDtlTransfert;
            Produit = prod;
            Description = descripFr;
            DescriptionAn = descripAn;
            SActuel = sActuel;
            SCible = sCible;
            IdSActuel = idSActuel;
            IdSCible = idSCible;
            // Same 4-decimal rounding as in the first constructor, so both loaders show quantities
            // at the same precision.
            QteTransfere = Math.Round(qteTrans, 4, MidpointRounding.AwayFromZero);
            TypeDeLigne = typeLigne;
            IdProduit = idProd;
            IdStock = idStck;
            UM = um;
            IdLigneTransaction = idLigneTransac;
            Reference = reference;

        }

        /// <summary>
        /// Fills a summary row with transfer number, due date, delivery mode and status in both
        /// languages. It sets no ids for transaction lines or branches.
        /// </summary>
        public VmTransfert(int idTransfert, string num, DateTime dateReq, string sActuel, string fs,
                            string mlFr, string mlAn, string statutFr, string statutAn, string user,
                            string prod, string descripFr, string descripAn, decimal qte, string um,
                            string locActuel, string sCible, int idModeLiv, int idStatut, TypeLigne type) {

            IdTransfert = idTransfert;
            Numero = num;
            DateRequise = dateReq;
            SActuel = sActuel;
            FS = fs;
            ModeLivraisonFr = mlFr;
            ModeLivraisonAn = mlAn;
            StatutFr = statutFr;
            StatutAn = statutAn;
            Usager = user;
            Produit = prod;
            Description = descripFr;
            DescriptionAn = descripAn;
            // The quantity is stored as given and is not rounded, unlike in the other quantity
            // constructors.
            QteTransfere = qte;
            UM = um;
            LocActuel = locActuel;
            SCible = sCible;
            TypeDeLigne = type;
            IdModeLivraison = idModeLiv;
            IdStatut = idStatut;

        }

        #region fonctions

        /// <summary>
        /// Returns the lines of a transfer built from a sale transaction. The stock and product
        /// come from the transaction line, and the header's ordered quantity is its qte_vendue.
        /// </summary>
        public static List<VmTransfert> GetTransfertBV(int idTransfert) {
            using (Connexion dbConn = new Connexion(true)) {
                MySqlCommand cmd = dbConn.MySqlCommande;
                cmd.Parameters.Add("@idTrans", MySqlDbType.Int32).Value = idTransfert;
                // The first half groups by transaction line and sums qte_transfere, with
                // IdDtlTransfert 0 and TypeLigne 0. The second half returns each transfert_detail
                // with shelf names and its real id, with TypeLigne 1. A line with details of 2 and
                // 3 therefore gives a header of 5 followed by the two details. Sorting by
                // IdLigneTransac, then TypeLigne, puts each header just above its details.
                cmd.CommandText = "select IdDtlTransfert, IdLigneTransac, Ligne, Produit, Descrip, SActuel, SCible, QteComm, " +
                                                "IdSActuel, IdSCible, QteTrans, UM, Ref, TypeLigne " +
                                    "from (" +
                                        "select 0 IdDtlTransfert, dtl.idlignetransaction IdLigneTransac, dtlTransac.ligne Ligne, if (stck.numero > 1, stck.numero, p.numero) Produit, " +
                                            "ifnull(dtlTransac.description, '') Descrip, sA.nom SActuel, sC.nom SCible, dtlTransac.qte_vendue QteComm, " +
                                            "sA.numero IdSActuel, sC.numero IdSCible, sum(dtl.qte_transfere) QteTrans, ifnull(um.codefr, '') UM, tr.reference Ref, 0 TypeLigne " +
                                        "from transfert as t " +
                                            "join transfert_detail as dtl on dtl.idtransfert = t.idtransfert " +
                                            "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                                            "join stock as stck on stck.id = dtlTransac.idstock " +
                                            "join produit as p on p.id = dtlTransac.idproduit " +
                                            "join succursale as sA on sA.numero = dtl.idsuccursale_depart " +
                                            "join succursale as sC on sC.numero = dtl.idsuccursale_destination " +
                                            "left join unite_vente as um on um.id = dtlTransac.idunite_mesure " +
                                            "join transactions as tr on tr.idtransactions = t.idtransaction " +
                                            "where t.idtransfert = @idTrans " +
                                            "group by dtl.idlignetransaction " +
                                        "union all " +
                                        "select dtl.idtransfert_detail IdDtlTransfert, dtl.idlignetransaction IdLigneTransac, dtlTransac.ligne Ligne, '' Produit, '' Descrip, " +
                                            "lDe.nometagere SActuel, lA.nometagere SCible, 0 QteComm, sA.numero IdSActuel, sC.numero IdSCible, dtl.qte_transfere QteTrans, " +
                                            "ifnull(um.codefr, '') UM, tr.reference Ref, 1 TypeLigne " +
                                        "from transfert as t " +
                                            "join transfert_detail as dtl on dtl.idtransfert = t.idtransfert " +
                                            "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                                            "join stock as stck on stck.id = dtlTransac.idstock " +
                                            "join produit as p on p.id = dtlTransac.idproduit " +
                                            "join localisation as lDe on lDe.id = dtl.idlocalisation_depart " +
                                            "join succursale as sA on sA.numero = dtl.idsuccursale_depart " +
                                            "join localisation as lA on lA.id = dtl.idlocalisation_destination " +
                                            "join succursale as sC on sC.numero = dtl.idsuccursale_destination " +
                                            "left join unite_vente as um on um.id = dtlTransac.idunite_mesure " +
                                            "join transactions as tr on tr.idtransactions = t.idtransaction where t.idtransfert = @idTrans" +
                                    ") x order by IdLigneTransac, TypeLigne;";

                // The connection is opened only after the command text and parameter are ready,
                // and it is closed again after the whole reader has been read.
                cmd.Connection.Open();
                MySqlDataReader drData = cmd.ExecuteReader();
                List<VmTransfert> lstRetour = new List<VmTransfert>();
                while (drData.Read()) {
                    // Columns are read by position, so the select list must keep the same order as
                    // the constructor's parameters. TypeLigne comes back as a small integer and is
                    // cast to the enum.
                    lstRetour.Add(new VmTransfert(drData.GetInt32(0), drData.GetInt32(1), drData.GetInt32(2),
                        drData.GetString(3), drData.GetString(4), drData.GetString(5), drData.GetString(6),
                        drData.GetDecimal(7), drData.GetInt32(8), drData.GetInt32(9), drData.GetDecimal(10),
                        drData.GetString(11), drData.GetInt32(12), (TypeLigne)drData.GetInt16(13)));
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return lstRetour;
            }
        }

        /// <summary>
        /// Returns the lines of a transfer made directly from stock. The product comes from
        /// transfert_detail.idstock, and the transaction tables are left-joined, so lines without a
        /// sale are still returned.
        /// </summary>
        public static List<VmTransfert> GetTransfertDirect(int idTransfert) {
            using (Connexion dbConn = new Connexion(true)) {
                MySqlCommand cmd = dbConn.MySqlCommande;
                cmd.Parameters.Add("@idTrans", MySqlDbType.Int32).Value = idTransfert;
                // Headers are grouped by stock, departure branch, destination branch and
                // transaction line, so the same product sent to two branches gives two headers.
                // Detail rows have empty descriptions and Ref 0. Sorting by Produit, IdSActuel,
                // IdSCible, IdLigneTransac and TypeLigne keeps each header before its details.
                cmd.CommandText = "select IdDtlTransfert, Produit, DescripFr, DescripAn, SActuel, SCible, IdSActuel, IdSCible, QteTrans, TypeLigne, " +
                                            "IdProd, IdStck, UM, IdLigneTransac, Ref from (" +
                                        "select 0 IdDtlTransfert, if (stck.numero > 1, stck.numero, p.numero) Produit, p.descriptionfr DescripFr, p.descriptionan DescripAn, " +
                                            "sA.nom SActuel, sC.nom SCible, sA.numero IdSActuel, sC.numero IdSCible, sum(dtl.qte_transfere) QteTrans, 0 TypeLigne, p.id IdProd, " +
                                            "dtl.idstock IdStck, ifnull(um.codefr, '') UM, dtl.idlignetransaction IdLigneTransac, " +
                                            "ifnull(tr.reference, 0) Ref " +
                                        "from transfert as t " +
                                            "join transfert_detail as dtl on dtl.idtransfert = t.idtransfert " +
                                            "join stock as stck on stck.id = dtl.idstock " +
                                            "join produit as p on p.id = stck.idproduit " +
                                            "join succursale as sA on sA.numero = dtl.idsuccursale_depart " +
                                            "join succursale as sC on sC.numero = dtl.idsuccursale_destination " +
                                            "left join unite_vente as um on um.id = p.UniteMesureProduit " +
                                            "left join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                                            "left join transactions as tr on tr.idtransactions = dtlTransac.idtransaction " +
                                            "where t.idtransfert = @idTrans " +
                                            "group by IdStck, IdSActuel, IdSCible, IdLigneTransac " +
                                        "union all " +
                                        "select dtl.idtransfert_detail IdDtlTransfert, if (stck.numero > 1, stck.numero, p.numero) Produit, '' DescripFr, '' DescripAn, " +
                                            "lDe.nometagere SActuel, lA.nometagere SCible, sA.numero IdSActuel, sC.numero IdSCible, dtl.qte_transfere QteTrans, 1 TypeLigne, p.id IdProd, " +
                                            "dtl.idstock IdStck, ifnull(um.codefr, '') UM, dtl.idlignetransaction IdLigneTransac, 0 Ref " +
                                        "from transfert as t " +
                                            "join transfert_detail as dtl on dtl.idtransfert = t.idtransfert " +
                                            "join stock as stck on stck.id = dtl.idstock " +
                                            "join produit as p on p.id = stck.idproduit " +
                                            "join localisation as lDe on lDe.id = dtl.idlocalisation_depart " +
                                            "join succursale as sA on sA.numero = dtl.idsuccursale_depart " +
                                            "join localisation as lA on lA.id = dtl.idlocalisation_destination " +
                                            "join succursale as sC on sC.numero = dtl.idsuccursale_destination " +
                                            "left join unite_vente as um on um.id = p.unitemesureproduit where t.idtransfert = @idTrans) x order by Produit, IdSActuel, IdSCible, IdLigneTransac, TypeLigne;";

                cmd.Connection.Open();
                MySqlDataReader drData = cmd.ExecuteReader();
                List<VmTransfert> lstRetour = new List<VmTransfert>();
                while (drData.Read()) {
                    // Reads by position into the second constructor; IdLigneTransac is read as
                    // Int32 at index 13, so the select order must match.
                    lstRetour.Add(new VmTransfert(drData.GetInt32(0), drData.GetString(1), drData.GetString(2),
                        drData.GetString(3), drData.GetString(4), drData.GetString(5), drData.GetInt32(6),
                        drData.GetInt32(7), drData.GetDecimal(8), (TypeLigne)drData.GetInt16(9),
                        drData.GetInt32(10), drData.GetInt32(11), drData.GetString(12), drData.GetInt32(13),
                        drData.GetInt32(14)));
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return lstRetour;
            }
        }

        /// <summary>
        /// Row for the transfer search list: only the transfer number, date, departure branch,
        /// destination list, user and finale text are set.
        /// </summary>
        public VmTransfert(string num, DateTime date, string depart, string desti, string user, string finale) {
            Numero = num;
            DateRequise = date;
            SActuel = depart;
            SCible = desti;
            Usager = user;
            Finale = finale;
        }

        /// <summary>
        /// Same as the search constructor, plus product code, descriptions in both languages and
        /// the quantity of one transfer detail.
        /// </summary>
        public VmTransfert(string num, DateTime date, string depart, string desti, string user, string finale,
                            string prod, string descripFr, string descripAn, decimal qte) {
            Numero = num;
            DateRequise = date;
            SActuel = depart;
            SCible = desti;
            Usager = user;
            Finale = finale;
            Produit = prod;
            Description = descripFr;
            DescriptionAn = descripAn;
            QteTransfere = qte;
        }

        /// <summary>
        /// Searches transfers with optional criteria; empty or whitespace criteria are ignored. The
        /// number and date are prefix matches, and the branch, destination and user are substring
        /// matches. Results come newest first.
        /// </summary>
        public static List<VmTransfert> GetRecherche(string noTransfert, string date, string depart, string desti, string user) {
            using (Connexion dbConn = new Connexion(true)) {
                MySqlCommand cmd = dbConn.MySqlCommande;

                // A number without the leading 'T' gets one, so "123" becomes "T123" and is
                // matched with LIKE 'T123%'. The whitespace check comes first, so indexing [0]
                // cannot run on an empty string.
                if (!String.IsNullOrWhiteSpace(noTransfert) && noTransfert[0] != 'T')
                    noTransfert = noTransfert.Insert(0, "T");
                if (!String.IsNullOrWhiteSpace(noTransfert)) cmd.Parameters.Add("@no", MySqlDbType.String).Value = noTransfert + '%';
                // The date is compared with the transfer date written as yyyyMMdd, so a partial
                // value such as year plus month matches every day of that month.
                if (!String.IsNullOrWhiteSpace(date)) cmd.Parameters.Add("@date", MySqlDbType.String).Value = date + '%';
                if (!String.IsNullOrWhiteSpace(depart)) cmd.Parameters.Add("@depart", MySqlDbType.String).Value = '%' + depart + '%';
                if (!String.IsNullOrWhiteSpace(desti)) cmd.Parameters.Add("@desti", MySqlDbType.String).Value = '%' + desti + '%';
                if (!String.IsNullOrWhiteSpace(user)) cmd.Parameters.Add("@user", MySqlDbType.String).Value = '%' + user + '%';

                // Desti is the distinct destination branch names of all details, joined with ", ",
                // and Finale is the finale values joined with '|'. Both fall back to '' so
                // GetString does not get a NULL.
                cmd.CommandText = "select t.numero, t.date, depart.nom, " +
                                    "ifnull((select group_concat(distinct(desti.nom) separator ', ') from transfert_detail as dtl join succursale as desti on desti.numero = dtl.idsuccursale_destination where dtl.idtransfert = t.idtransfert), '') Desti, concat(u.prenom, ' ', u.nom) Usager, " +
                                    "ifnull((select group_concat(dtl.finale separator '|') from transfert_detail as dtl where dtl.idtransfert = t.idtransfert), '') " +
                                    "from transfert as t " +
                                        "join succursale as depart on depart.numero = t.idsuccursale_depart " +
                                        "join usager as u on u.id = t.idusager ";
                // Always true, so each optional filter can simply begin with "and".
                cmd.CommandText += "where 1 = 1 ";
                if (!string.IsNullOrWhiteSpace(noTransfert)) cmd.CommandText += "and t.numero like @no ";
                if (!string.IsNullOrWhiteSpace(date)) cmd.CommandText += "and date_format(t.date, '%Y%m%d') like @date ";
                if (!string.IsNullOrWhiteSpace(depart)) cmd.CommandText += "and depart.nom like @depart ";
                // Desti and Usager are computed select aliases, so they are filtered in HAVING,
                // which MySQL lets refer to aliases. When both are filled, both conditions go into
                // a single HAVING clause.
                if (!String.IsNullOrWhiteSpace(user) && !String.IsNullOrWhiteSpace(desti)) cmd.CommandText += "having Usager like @user and Desti like @desti ";
                else if (!String.IsNullOrWhiteSpace(user)) cmd.CommandText += "having Usager like @user ";
                else if (!String.IsNullOrWhiteSpace(desti)) cmd.CommandText += "having Desti like @desti ";
                // Newest transfers first.
                cmd.CommandText += "order by t.date desc;";

                cmd.Connection.Open();
                MySqlDataReader drData = cmd.ExecuteReader();
                List<VmTransfert> lstRetour = new List<VmTransfert>();
                while (drData.Read()) {
                    // The sixth column is the joined finale text and becomes Finale.
                    lstRetour.Add(new VmTransfert(drData.GetString(0), drData.GetDateTime(1), drData.GetString(2),
                                                    drData.GetString(3), drData.GetString(4), drData.GetString(5)));
                }
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return lstRetour;
            }
        }

        /// <summary>
        /// Like GetRecherche, but it joins each transfert_detail with its stock and product, so a
        /// transfer comes back once per detail line. It also adds product code and description
        /// filters.
        /// </summary>
        public static List<VmTransfert> GetRechercheAvecProd(string noTransfert, string date, string depart, string desti,
                                                                string user, string prod, string descrip) {
            using (Connexion dbConn = new Connexion(true)) {
                MySqlCommand cmd = dbConn.MySqlCommande;

                if (!String.IsNullOrWhiteSpace(noTransfert) && noTransfert[0] != 'T')
                    noTransfert = noTransfert.Insert(0, "T");
                if (!String.IsNullOrWhiteSpace(noTransfert)) cmd.Parameters.Add("@no", MySqlDbType.String).Value = noTransfert + '%';
                if (!String.IsNullOrWhiteSpace(date)) cmd.Parameters.Add("@date", MySqlDbType.String).Value = date + '%';
                if (!String.IsNullOrWhiteSpace(depart)) cmd.Parameters.Add("@depart", MySqlDbType.String).Value = '%' + depart + '%';
                if (!String.IsNullOrWhiteSpace(desti)) cmd.Parameters.Add("@desti", MySqlDbType.String).Value = '%' + desti + '%';
                if (!String.IsNullOrWhiteSpace(user)) cmd.Parameters.Add("@user", MySqlDbType.String).Value = '%' + user + '%';
                // The product code is a prefix match, applied to the computed Prod alias in
                // HAVING.
                if (!String.IsNullOrWhiteSpace(prod)) cmd.Parameters.Add("@prod", MySqlDbType.String).Value = prod + '%';

                cmd.CommandText = "select t.numero, t.date, depart.nom, " +
                                    "ifnull((select group_concat(distinct(desti.nom) separator ', ') from transfert_detail as dtl join succursale as desti on desti.numero = dtl.idsuccursale_destination where dtl.idtransfert = t.idtransfert), '') Desti, concat(u.prenom, ' ', u.nom) Usager, " +
                                        "dtl.finale, if (stck.numero > 1, stck.numero, p.numero) Prod, p.descriptionfr, p.descriptionan, dtl.qte_transfere from transfert as t " +
                                        "join succursale as depart on depart.numero = t.idsuccursale_depart " +
                                        "join usager as u on u.id = t.idusager " +
                                        "join transfert_detail as dtl on dtl.idtransfert = t.idtransfert " +
                                        "join stock as stck on stck.id = dtl.idstock " +
                                        "join produit as p on p.id = stck.idproduit ";
                cmd.CommandText += "where 1 = 1 ";
                if (!string.IsNullOrWhiteSpace(noTransfert)) cmd.CommandText += "and t.numero like @no ";
                if (!string.IsNullOrWhiteSpace(date)) cmd.CommandText += "and date_format(t.date, '%Y%m%d') like @date ";
                if (!string.IsNullOrWhiteSpace(depart)) cmd.CommandText += "and depart.nom like @depart ";
                // The description is split on spaces, and every word must appear somewhere in the
                // description. For example, "vis bois" adds @mot0 = '%vis%' and @mot1 = '%bois%',
                // joined by "and".
                if (!string.IsNullOrWhiteSpace(descrip)) {
                    string[] tabMots = descrip.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    int noMot = 0;
                    foreach (string mot in tabMots) {
                        // Each word gets its own numbered parameter, so words with quotes or
                        // wildcards are passed as values and never pasted into the SQL text.
                        string nomParam = "@mot" + noMot++;
                        cmd.Parameters.Add(nomParam, MySqlDbType.String).Value = '%' + mot + '%';
                        // Searches the English or French description column depending on the
                        // current language.
                        if (Langue.IsAnglais())
                            cmd.CommandText += "and p.descriptionan like " + nomParam + " ";
                        else cmd.CommandText += "and p.descriptionfr like " + nomParam + " ";
                    }
                }
                // HAVING is opened only when at least one alias filter follows; each of those
                // filters then starts with "and".
                if (!String.IsNullOrWhiteSpace(user) || !String.IsNullOrWhiteSpace(desti) || !String.IsNullOrWhiteSpace(prod))
                    cmd.CommandText += "having 1 = 1 ";
                if (!string.IsNullOrWhiteSpace(prod)) cmd.CommandText += "and Prod like @prod ";
                if (!String.IsNullOrWhiteSpace(user)) cmd.CommandText += "and Usager like @user ";
                if (!String.IsNullOrWhiteSpace(desti)) cmd.CommandText += "and Desti like @desti ";

                cmd.CommandText += "order by t.date desc;";

                cmd.Connection.Open();
                MySqlDataReader drData = cmd.ExecuteReader();
                List<VmTransfert> lstRetour = new List<VmTransfert>();
                while (drData.Read())
                    lstRetour.Add(new VmTransfert(drData.GetString(0), drData.GetDateTime(1), drData.GetString(2),
                                                    drData.GetString(3), drData.GetString(4), drData.GetInt16(5).ToString(),
                                                    drData.GetString(6), drData.GetString(7), drData.GetString(8),
                                                    drData.GetDecimal(9)));
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return lstRetour;
            }
        }

        #endregion

        #region enum

        /// <summary>
        /// The order matters: entete is 0 and detail is 1, the same literals the queries write into
        /// TypeLigne and sort by.
        /// </summary>
        public enum TypeLigne {
            entete,
            detail
        }

        #endregion

    }
}
