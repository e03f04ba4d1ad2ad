/*
 * Reads contractual holdbacks and multitransactions from the MySQL database and maps them into
 * display rows and entity objects. Each method takes the caller's shared MySqlCommand, adds named
 * parameters and SQL text, runs a reader and maps columns by position. It then disposes the reader
 * and clears the parameters so the same command can run the next query. The holdback list and the
 * detail view each union several SELECT branches with the same column layout.
 * GetDetailsPourAffichage reuses the command to call GetTransactionsCompletesPourAffichage, so its
 * own reader must be closed before that call.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using System.Data;
using static RENSATIX.Entites.Transaction.MultiTransaction;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {   /// <summary>
        /// Contient les methodes relatives à la récupération des retenues contractuelles à la BD
        /// </summary>
        public partial class RetenueContractuelle
        {
            /// <summary>
            /// Récupère la liste des retenues contractuelles non facturées selon la date, le client, le vendeur et le projet
            /// </summary>
            /// <param name="commande">Commande SQL</param>
            /// <returns></returns>
            public List<Transaction.RetenueContractuelle.VirtualMode> GetLstRetenuesPourAffichage(MySqlCommand commande, DateTime? date, int idClient, int idVendeur, int idProjet)
            {
                //Ajoute les paramètres de la commande
                if (date != null) commande.Parameters.Add("@date", DbType.Date).Value = date.Value.Date;
                // An id of zero or less means no filter. The parameter is not added, and the join
                // condition below that uses it is skipped too, so the SQL never names a parameter
                // that is missing from the command.
                if (idClient > 0) commande.Parameters.Add("@idClient", DbType.Int32).Value = idClient;
                if (idVendeur > 0) commande.Parameters.Add("@idVendeur", DbType.Int32).Value = idVendeur;
                if (idProjet > 0) commande.Parameters.Add("@idProj", DbType.Int32).Value = idProjet;

                //Requete SQL
                commande.CommandText = "select r.idtransactions_retenue_contractuelle, r.idfacture_original, f.numero, f.date Date, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom,''), ' ', c.nom)), ifnull(concat(u.prenom, ' ', u.nom), ''), ifnull(p.nom, ''), " +
                    "r.retenue_montant, t.idclient, t.idtype_vente, t.idusager_vendeur, t.iddivision, t.idprojet_contracteur, t.idtaxe_groupe, t.idrecevable, r.retenue_pourcentage, r.idlignetransaction from transactions_retenue_contractuelle as r join transactions_facture as f on f.idtransactions_facture = r.idfacture_original ";
                // The date condition sits in the ON clause of an inner join, so it drops rows just
                // as a WHERE clause would. Only invoices whose f.date is at or before @date are
                // kept. The parameter already had its time part removed when it was added.
                if (date != null) commande.CommandText += "and f.date <= @date ";
                commande.CommandText += "join transactions as t on t.idtransactions = f.idtransaction ";
                // The client, seller and project conditions attach to the transactions join, and
                // any that are active combine with AND. For example, client 12 plus project 5
                // keeps only transactions of client 12 on project 5.
                if (idClient > 0) commande.CommandText += "and t.idclient = @idClient ";
                if (idVendeur > 0) commande.CommandText += "and t.idusager_vendeur = @idVendeur ";
                if (idProjet > 0) commande.CommandText += "and t.idprojet_contracteur = @idProj ";
                // Only holdbacks not yet billed are listed (retenue_facturer = 0). The seller and
                // project joins are left joins, so a transaction with no seller or no project
                // still appears, with an empty name.
                commande.CommandText += "join client_s as c on c.idclient = t.idclient left join usager as u on u.id = t.idusager_vendeur left join projet_contracteur as p on p.id = t.idprojet_contracteur where r.retenue_facturer = 0 ";
                //Multitransaction
                commande.CommandText += "union all select r.idtransactions_retenue_contractuelle, r.idfacture_original, f.numero, f.date Date, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom,''), ' ', c.nom)), '', ifnull((select group_concat(pj.nom separator ', ') from facturation_multitransaction_projet as mtp join projet_contracteur as pj on pj.id = mtp.idprojet where mtp.idtransaction = f.idmultitransaction), ''), " +
                    "r.retenue_montant, multi.idclient, 0, 0, 0, 0, multi.idgroupe_taxe, c.idrecevable, r.retenue_pourcentage, r.idlignetransaction from transactions_retenue_contractuelle as r join transactions_facture as f on f.idtransactions_facture = r.idfacture_original ";
                // This is the same date condition for the multitransaction branch. @date is one
                // parameter shared by both halves of the UNION, so it is added only once above.
                if (date != null) commande.CommandText += "and f.date <= @date ";
                // This branch lists holdbacks whose invoice belongs to a multitransaction. Its
                // rows carry 0 for the sale type, seller, division and project ids, an empty
                // seller name, the client's receivable, and every linked project name joined with
                // ", ".
                commande.CommandText += "join facturation_multitransaction as multi on multi.idmultitransaction = f.idmultitransaction ";
                // The client filter here tests the multitransaction's own client rather than a
                // transaction's client.
                if (idClient > 0) commande.CommandText += "and multi.idclient = @idClient ";
                // The project filter is an inner join on the multitransaction-project link, so
                // only multitransactions linked to @idProj remain. This branch has no seller
                // condition, so a seller filter narrows only the first branch.
                if (idProjet > 0) commande.CommandText += "join facturation_multitransaction_projet as pj on pj.idtransaction = f.idmultitransaction and pj.idprojet = @idProj ";
                // Both branches keep only holdbacks with retenue_facturer = 0, so rows already
                // billed never reach the list.
                commande.CommandText += "join client_s as c on c.idclient = multi.idclient where r.retenue_facturer = 0 ";

                // This ORDER BY applies to the whole UNION result and sorts ascending by the
                // invoice date column aliased Date in both branches.
                commande.CommandText += "order by Date;";

                // Columns are read by position, so both SELECT branches must keep the same count
                // and order of columns. Adding a column to one branch without the other breaks the
                // UNION or shifts every index below.
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Transaction.RetenueContractuelle.VirtualMode> lstRetenue = new List<Transaction.RetenueContractuelle.VirtualMode>();
                while (lecteur.Read())
                {
                    // The first two columns, the holdback id and the original invoice id, go to
                    // the constructor. Every other value is set afterwards.
                    Transaction.RetenueContractuelle.VirtualMode rtn = new Transaction.RetenueContractuelle.VirtualMode(lecteur.GetInt32(0), lecteur.GetInt32(1));
                    rtn.Facture = lecteur.GetString(2);
                    rtn.Date = lecteur.GetDateTime(3);
                    rtn.Client = lecteur.GetString(4);
                    rtn.Vendeur = lecteur.GetString(5);
                    rtn.Projet = lecteur.GetString(6);
                    rtn.RetenueMontant = lecteur.GetDecimal(7);
                    rtn.IdClient = lecteur.GetInt32(8);
                    // Sale type, division and project can be NULL on a single transaction. When
                    // they are, the property keeps its default value. The multitransaction branch
                    // always supplies 0 for these columns instead.
                    if (!lecteur.IsDBNull(9)) rtn.IdTypeVente = lecteur.GetInt32(9);
                    rtn.IdVendeur = lecteur.GetInt32(10);
                    if (!lecteur.IsDBNull(11)) rtn.IdDivision = lecteur.GetInt32(11);
                    if (!lecteur.IsDBNull(12)) rtn.IdProjet = lecteur.GetInt32(12);
                    rtn.IdTaxeGroupe = lecteur.GetInt32(13);
                    rtn.IdRecevable = lecteur.GetInt32(14);
                    rtn.RetenuePourcentage = lecteur.GetDecimal(15);
                    rtn.IdLigneTransaction = lecteur.GetInt32(16);

                    lstRetenue.Add(rtn);
                }

                // The reader is disposed before returning because a MySQL connection can have only
                // one open reader. The parameters are cleared so a later query on this shared
                // command can add @date, @idClient or other names again without clashing.
                lecteur.Dispose();
                commande.Parameters.Clear();

                return lstRetenue;
            }
        }

        public partial class MultiTransaction
        {
            /// <summary>
            /// Parameterless constructor with no state. Each method gets its command from the
            /// caller.
            /// </summary>
            public MultiTransaction()
            {
                
            }

            /// <summary>
            /// Récupère une multitransaction selon son id
            /// </summary>
            /// <param name="commande">Bd Serveur</param>
            /// <param name="idTransac">Id de la multitransac dans la BD</param>
            /// <returns>Objet multitransac sinon null</returns>
            public Transaction.MultiTransaction GetTransaction(MySqlCommand commande, int idTransac)
            {
                // The parameter is added before the text is set. Both stay on the shared command
                // until the cleanup after reading.
                commande.Parameters.Add("@id", DbType.Int32).Value = idTransac;
                // SELECT * means the mapping below depends on the physical column order of
                // facturation_multitransaction. Only mode_transaction is read by name.
                commande.CommandText = "select * from facturation_multitransaction where idmultitransaction = @id;";

                MySqlDataReader lecteur = commande.ExecuteReader();
                Transaction.MultiTransaction multiTransaction = null;
                // Only the first row is read. When no row matches the id, the method returns null,
                // so callers must check for it.
                if (lecteur.Read())
                {
                    // Columns 0 and 1 go to the constructor. The remaining fields are assigned one
                    // by one below.
                    multiTransaction = new Transaction.MultiTransaction(lecteur.GetInt32(0), lecteur.GetInt32(1));
                    multiTransaction.DateTransaction = lecteur.GetDateTime(2);
                    // An invoice date that is still NULL leaves DateFacture at its default value.
                    if (!lecteur.IsDBNull(3)) multiTransaction.DateFacture = lecteur.GetDateTime(3);
                    multiTransaction.IdClient = lecteur.GetInt32(4);
                    multiTransaction.IdGroupeTaxe = lecteur.GetInt32(5);
                    multiTransaction.IdTermePaiement = lecteur.GetInt32(6);
                    multiTransaction.IdSuccursale = lecteur.GetInt32(7);
                    if (!lecteur.IsDBNull(8)) multiTransaction.CommandeClient = lecteur.GetString(8);
                    if (!lecteur.IsDBNull(9)) multiTransaction.CommentaireInterne = lecteur.GetString(9);
                    if (!lecteur.IsDBNull(10)) multiTransaction.CommentaireFacturation = lecteur.GetString(10);
                    if (!lecteur.IsDBNull(11)) multiTransaction.ExpedieA1 = lecteur.GetString(11);
                    if (!lecteur.IsDBNull(12)) multiTransaction.ExpedieA2 = lecteur.GetString(12);
                    if (!lecteur.IsDBNull(13)) multiTransaction.ExpedieA3 = lecteur.GetString(13);
                    // Column 14 is stored as a small integer and cast straight to TypeDeFacture. A
                    // stored value with no matching enum member is kept as is, without any error.
                    multiTransaction.ModeFacturation = (Entites.Transaction.Facture.TypeDeFacture)lecteur.GetInt16(14);
                    // This field is read by column name, so its position in the table does not
                    // matter, unlike the positional reads above.
                    multiTransaction.Mode = (Transaction.MultiTransaction.ModeTransaction)lecteur.GetInt16("mode_transaction");
                }
                // The reader must be closed before the caller runs another query on this
                // connection. The parameter is cleared so @id can be added again later.
                lecteur.Dispose();
                commande.Parameters.Clear();

                return multiTransaction;
            }

            /// <summary>
            /// Récupère une multitransaction selon sa référence.
            /// </summary>
            /// <param name="commande">Bd Serveur</param>
            /// <param name="reference">Référence de la multitransac dans la BD</param>
            /// <returns>Objet multitransac sinon null</returns>
            public Transaction.MultiTransaction GetTransactionParReference(MySqlCommand commande, int reference)
            {
                // The mapping below is the same as in GetTransaction, and only the WHERE clause
                // differs. A change to the table's columns must be made in both methods.
                commande.Parameters.Add("@ref", DbType.Int32).Value = reference;
                commande.CommandText = "select * from facturation_multitransaction where reference = @ref;";

                MySqlDataReader lecteur = commande.ExecuteReader();
                Transaction.MultiTransaction multiTransaction = null;
                // If several rows share the same reference, only the first row the server returns
                // is used. If none match, the method returns null.
                if (lecteur.Read())
                {
                    multiTransaction = new Transaction.MultiTransaction(lecteur.GetInt32(0), lecteur.GetInt32(1));
                    multiTransaction.DateTransaction = lecteur.GetDateTime(2);
                    if (!lecteur.IsDBNull(3)) multiTransaction.DateFacture = lecteur.GetDateTime(3);
                    multiTransaction.IdClient = lecteur.GetInt32(4);
                    multiTransaction.IdGroupeTaxe = lecteur.GetInt32(5);
                    multiTransaction.IdTermePaiement = lecteur.GetInt32(6);
                    multiTransaction.IdSuccursale = lecteur.GetInt32(7);
                    if (!lecteur.IsDBNull(8)) multiTransaction.CommandeClient = lecteur.GetString(8);
                    if (!lecteur.IsDBNull(9)) multiTransaction.CommentaireInterne = lecteur.GetString(9);
                    if (!lecteur.IsDBNull(10)) multiTransaction.CommentaireFacturation = lecteur.GetString(10);
                    if (!lecteur.IsDBNull(11)) multiTransaction.ExpedieA1 = lecteur.GetString(11);
                    if (!lecteur.IsDBNull(12)) multiTransaction.ExpedieA2 = lecteur.GetString(12);
                    if (!lecteur.IsDBNull(13)) multiTransaction.ExpedieA3 = lecteur.GetString(13);
                    multiTransaction.ModeFacturation = (Entites.Transaction.Facture.TypeDeFacture)lecteur.GetInt16(14);
                    multiTransaction.Mode = (Transaction.MultiTransaction.ModeTransaction)lecteur.GetInt16("mode_transaction");
                }
                lecteur.Dispose();
                commande.Parameters.Clear();

                return multiTransaction;
            }

            /// <summary>
            /// Récupère les informations des détails d'une multitransactions pour l'affichage
            /// </summary>
            /// <param name="commande">Bd serveur</param>
            /// <param name="idMultiTransaction">Id de la multitransaction</param>
            /// <returns></returns>
            public List<VMRechercheDetailTransac> GetDetailsPourAffichage(MySqlCommand commande, int idMultiTransaction)
            {
                // The single @id parameter is used by all four UNION branches below.
                commande.Parameters.Add("@id", DbType.Int32).Value = idMultiTransaction;

                // The query builds one result from four branches. The first gives single product
                // lines. The second gives group lines outside any ensemble, one row per group. The
                // third gives ensemble lines, one row per ensemble. The fourth gives holdback
                // detail rows with placeholder values. Group and ensemble rows set both quantities
                // to 1 and put the summed line total in the price. TotalFacturer adds
                // quantite_facturer over every multitransaction detail on the same transaction
                // line whose invoice is not reversed. Sorting puts NULL references last, then
                // orders by reference and line.
                commande.CommandText = "select " +
                                        //iddetail, idmultitransaction, idtransaction, idtransactions_detail
                                        "multiDtl.iddetail, multiDtl.idmultitransaction, dtl.idtransaction, ifnull(dtl.idtransactions_detail,0), " +
                                        //idgroupe_transaction, idtransactions_ensemble
                                        "ifnull(dtl.idgroupe,0), ifnull(dtl.idtransactions_ensemble,0), " +
                                        //client, projet, commande_client, transaction.ref
                                        "if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), ifnull(concat(pj.num, ' ', pj.nom), ''), ifnull(t.commande_client,''), t.reference Ref, " +
                                        //date_transaction, transac.ligne, code_produit, description
                                        "t.date_transaction, dtl.ligne Ligne, ifnull(p.numero,''), ifnull(dtl.description, ''), " +
                                        //qte_vendue, qte_preparer, prix, escompte
                                        "ifnull(dtl.qte_vendue, 0), ifnull(dtl.qte_expedie, 0), ifnull(dtl.prix, 0), ifnull(dtl.escompte,0), " +
                                        //Expédié À, quantite_facturer, mode_facturation
                                        "concat(ifnull(t.expedie_a1,''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ifnull(t.expedie_a4,'')) ExpedieA, multiDtl.quantite_facturer, multiDtl.mode_facturation, " +
                                        //retenue_contractuelle, retenue_montant
                                        "multiDtl.retenue_contractuelle, multiDtl.retenue_montant, ifnull(p.non_taxable, 0), ifnull(dtl.idproduit,0), " +
                                        //qte total facturer
                                        "ifnull((select sum(multiDtl2.quantite_facturer) from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idlignetransaction = multiDtl.idlignetransaction),0) TotalFacturer, ifnull(f.idtransactions_facture,0), ifnull(cat.mode_reservation, 3) " +
                                        //join
                                        "from facturation_multitransaction_detail as multiDtl " +
                                        //Joint avec transaction detail 
                                        "join transactions_detail as dtl on dtl.idtransactions_detail = multiDtl.idlignetransaction " +
                                        //Join avec transactions
                                        "join transactions as t on t.idtransactions = dtl.idtransaction " +
                                        //Join client
                                        "join client_s as c on c.idclient = t.idclient " +
                                        //Join projet à avoir sur la transaction
                                        "left join projet_contracteur as pj on pj.id = t.idprojet_contracteur " +
                                        "left join produit as p on p.id = dtl.idproduit " +
                                        "left join categories as cat on cat.idcategories = p.categorieproduit " +
                                        "left join transactions_facture as f on f.idmultitransaction = multiDtl.idmultitransaction " +
                                        "where multiDtl.idmultitransaction = @id " +
                                        //Union
                                        "union all select " +
                                        //iddetail, idmultitransaction, idtransaction, idtransactions_detail
                                        "multiDtl.iddetail, multiDtl.idmultitransaction, dtl.idtransaction, ifnull(dtl.idtransactions_detail,0), " +
                                        //idgroupe_transaction, idtransactions_ensemble
                                        "ifnull(dtl.idgroupe,0), ifnull(dtl.idtransactions_ensemble,0), " +
                                        //client, projet, commande_client, transaction.ref
                                        "if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), ifnull(concat(pj.num, ' ', pj.nom), ''), ifnull(t.commande_client,''), t.reference Ref, " +
                                        //date_transaction, transac.ligne, code_produit, description
                                        "t.date_transaction, dtl.ligne Ligne, '', ifnull(gr.nom, ''), " +
                                        //qte_vendue, qte_preparer, prix, escompte
                                        "1, 1, sum( cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.prix,0) - cast((ifnull(dtl.prix,0) * ifnull(dtl.escompte,0)) as decimal(10,2)) ) as decimal(10,2)) ), " +
                                        "0, concat(ifnull(t.expedie_a1,''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ifnull(t.expedie_a4,'')) ExpedieA, multiDtl.quantite_facturer, multiDtl.mode_facturation, " +
                                        //retenue_contractuelle, retenue_montant
                                        "multiDtl.retenue_contractuelle, multiDtl.retenue_montant, 0, ifnull(dtl.idproduit,0), " +
                                        //qte total facturer
                                        "ifnull((select sum(multiDtl2.quantite_facturer) from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idlignetransaction = multiDtl.idlignetransaction),0) TotalFacturer, ifnull(f.idtransactions_facture,0), 3 " +
                                        "from facturation_multitransaction_detail as multiDtl " +
                                        //Joint avec transaction detail, faire le join sur les ensembles avec vide
                                        "join transactions_detail as dtl on dtl.idgroupe = multiDtl.idgroupe_transaction and dtl.idtransactions_ensemble is null " +
                                        //Join Groupe
                                        "join transactions_groupe as gr on gr.idgroupe_transaction = multiDtl.idgroupe_transaction " +
                                        //Join avec transactions
                                        "join transactions as t on t.idtransactions = dtl.idtransaction " +
                                        //Join client
                                        "join client_s as c on c.idclient = t.idclient " +
                                        //Join projet à avoir sur la transaction
                                        "left join projet_contracteur as pj on pj.id = t.idprojet_contracteur " +
                                        "left join transactions_facture as f on f.idmultitransaction = multiDtl.idmultitransaction " +
                                        "where multiDtl.idmultitransaction = @id " +
                                        "group by dtl.idgroupe " +
                                        //Union
                                        "union all select " +
                                        //iddetail, idmultitransaction, idtransaction, idtransactions_detail
                                        "multiDtl.iddetail, multiDtl.idmultitransaction, dtl.idtransaction, ifnull(dtl.idtransactions_detail,0), " +
                                        //idgroupe_transaction, idtransactions_ensemble
                                        "ifnull(dtl.idgroupe,0), ifnull(dtl.idtransactions_ensemble,0), " +
                                        //client, projet, commande_client, transaction.ref
                                        "if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), ifnull(concat(pj.num, ' ', pj.nom), ''), ifnull(t.commande_client,''), t.reference Ref, " +
                                        //date_transaction, transac.ligne, code_produit, description
                                        "t.date_transaction, dtl.ligne Ligne, ens.code_ensemble, ifnull(trEns.description, ''), " +
                                        //qte_vendue, qte_preparer, prix, escompte
                                        "1, 1, sum( cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.prix,0) - cast((ifnull(dtl.prix,0) * ifnull(dtl.escompte,0)) as decimal(10,2)) ) as decimal(10,2)) ), " +
                                        "0, concat(ifnull(t.expedie_a1,''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ifnull(t.expedie_a4,'')) ExpedieA, multiDtl.quantite_facturer, multiDtl.mode_facturation, " +
                                        //retenue_contractuelle, retenue_montant
                                        "multiDtl.retenue_contractuelle, multiDtl.retenue_montant, 0, ifnull(dtl.idproduit,0), " +
                                        //qte total facturer
                                        "ifnull((select sum(multiDtl2.quantite_facturer) from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idlignetransaction = multiDtl.idlignetransaction),0) TotalFacturer, ifnull(f.idtransactions_facture,0), 3 " +
                                        "from facturation_multitransaction_detail as multiDtl " +
                                        //Joint avec transaction detail sur l'ensemble
                                        "join transactions_detail as dtl on dtl.idtransactions_ensemble = multiDtl.idensemble_transaction " +
                                        //Join ensemble de la transaction
                                        "join transactions_ensemble_produit as trEns on trEns.idtransactions_ensemble = multiDtl.idensemble_transaction " +
                                        //Join ensemble
                                        "join ensemble_produit as ens on ens.idensemble = trEns.idensemble " +
                                        //Join avec transactions
                                        "join transactions as t on t.idtransactions = dtl.idtransaction " +
                                        //Join client
                                        "join client_s as c on c.idclient = t.idclient " +
                                        //Join projet à avoir sur la transaction
                                        "left join projet_contracteur as pj on pj.id = t.idprojet_contracteur " +
                                        "left join transactions_facture as f on f.idmultitransaction = multiDtl.idmultitransaction " +
                                        "where multiDtl.idmultitransaction = @id " +
                                        "group by dtl.idtransactions_ensemble " +
                                        //Retenue contractuelle pour les factures déjà facturées sans transaction (car la multitransaction est annulé)
                                        "union all select multiDtl.iddetail, multiDtl.idmultitransaction, 0, 0, 0, 0, '', '', '', null Ref, '0001-01-01', 0, '', '', 0, 0, 0, 0, '', " +
                                        "multiDtl.quantite_facturer, multiDtl.mode_facturation, multiDtl.retenue_contractuelle, multiDtl.retenue_montant, 0, 0, 0, ifnull(f.idtransactions_facture,0), 3 from facturation_multitransaction_detail as multiDtl left join transactions_facture as f on f.idmultitransaction = multiDtl.idmultitransaction where multiDtl.idmultitransaction = @id and multiDtl.retenue_contractuelle = 1 " +
                                        //Trie
                                        "order by isnull(Ref), Ref, Ligne;";

                // Every branch returns the same 28 columns in the same order, which the positional
                // reads below rely on.
                MySqlDataReader lecteur = commande.ExecuteReader();
                List<Transaction.MultiTransaction.VMRechercheDetailTransac> multiTransac = new List<Transaction.MultiTransaction.VMRechercheDetailTransac>();
                while (lecteur.Read())
                {
                    // The six ids are the detail, the multitransaction, the transaction, the
                    // transaction line, the group and the ensemble. Any of them that is absent
                    // arrives as 0, for example the line id on a group row or all but the first
                    // two ids on a holdback row.
                    Transaction.MultiTransaction.VMRechercheDetailTransac vMDetailTransac = new Transaction.MultiTransaction.VMRechercheDetailTransac(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), 
                        lecteur.GetInt32(3), lecteur.GetInt32(4), lecteur.GetInt32(5));
                    vMDetailTransac.Client = lecteur.GetString(6);
                    vMDetailTransac.Projet = lecteur.GetString(7);
                    vMDetailTransac.CommandeClient = lecteur.GetString(8);
                    // The reference is NULL only on rows from the holdback branch. Those rows keep
                    // the default value, and the sort places them after all real transactions.
                    if (!lecteur.IsDBNull(9)) vMDetailTransac.Reference = lecteur.GetInt32(9);
                    // Holdback rows carry the date '0001-01-01', which reads back as the minimum
                    // date rather than a real transaction date.
                    vMDetailTransac.DateTransaction = lecteur.GetDateTime(10);
                    vMDetailTransac.Ligne = lecteur.GetInt32(11);
                    vMDetailTransac.CodeProduit = lecteur.GetString(12);
                    vMDetailTransac.Description = lecteur.GetString(13);
                    // Group and ensemble rows report 1 sold and 1 prepared, so quantity times
                    // price still equals their summed total.
                    vMDetailTransac.QuantiteVendue = lecteur.GetDecimal(14);
                    vMDetailTransac.QuantitePreparer = lecteur.GetDecimal(15);
                    vMDetailTransac.Prix = lecteur.GetDecimal(16);
                    vMDetailTransac.Escompte = lecteur.GetDecimal(17);
                    vMDetailTransac.ExpedieA = lecteur.GetString(18);
                    vMDetailTransac.QuantiteFacturer = lecteur.GetDecimal(19);
                    vMDetailTransac.ModeFacturation = (Entites.Transaction.Facture.TypeDeFacture)lecteur.GetInt16(20);
                    // The stored flag is converted to a bool, and any nonzero value becomes true.
                    vMDetailTransac.RetenueContractuelle = Convert.ToBoolean(lecteur.GetInt16(21));
                    // The holdback amount can be NULL. When it is, RetenueMontant keeps its
                    // default value.
                    if (!lecteur.IsDBNull(22)) vMDetailTransac.RetenueMontant = lecteur.GetDecimal(22);
                    // Products without a row default to 0, which means taxable. Group, ensemble
                    // and holdback rows are also always reported as 0.
                    vMDetailTransac.NonTaxable = Convert.ToBoolean(lecteur.GetInt16(23));
                    vMDetailTransac.IdProduit = lecteur.GetInt32(24);
                    // Only quantities on invoices that are not reversed count. A multitransaction
                    // with no invoice at all adds nothing, because the subquery uses an inner join
                    // on transactions_facture.
                    vMDetailTransac.QuantiteTotalFacturer = lecteur.GetDecimal(25);
                    // Column 26 is the multitransaction's invoice id, or 0 when it has none. So
                    // Facturer is true exactly when an invoice exists.
                    vMDetailTransac.Facturer = Convert.ToBoolean(lecteur.GetInt32(26));

                    // Lines whose product has no category, and all group, ensemble and holdback
                    // rows, receive the value 3 from the query.
                    vMDetailTransac.ModeReservation = (Categories.ModeReservation)lecteur.GetInt16(27);

                    multiTransac.Add(vMDetailTransac);
                }

                // The reader is closed and the parameters are cleared before the nested call,
                // which reuses the same command and connection with its own parameters.
                lecteur.Dispose();
                commande.Parameters.Clear();


                //Récupérer les commandes
                //Comme pour des fins de compatiblité la multi facture doit s'afficher comme étant une seule transaction, les autres transactions sont virtuelles
                multiTransac.AddRange(GetTransactionsCompletesPourAffichage(commande, idMultiTransaction));

                // The result holds the query rows in their sorted order first, followed by the
                // rows from the complete transactions, which are not sorted again here.
                return multiTransac;
            }

            /// <summary>
            /// Gère les transactions des commandes client à dans l'onglet du même nom dans la multifacture
            /// </summary>
            /// <param name="commande">Sql commande DB</param>
            /// <param name="idMultiTransaction">Id de la multitransaction</param>
            /// <param name="idsTransactions">Liste des ids de transactions</param>
            /// <returns>Liste de détails transaction à afficher</returns>
            public List<VMRechercheDetailTransac> GetTransactionsCompletesPourAffichage(MySqlCommand commande, int idMultiTransaction, List<int> idsTransactions = null)
            {
                // The null is cast to Facture so the compiler picks the four-argument overload.
                // idsTransactions is passed through unchanged, including when it is null.
                return GetTransactionsCompletesPourAffichage(commande, idMultiTransaction, idsTransactions, (Entites.Transaction.Facture)null);
            }
        }
    }
}
