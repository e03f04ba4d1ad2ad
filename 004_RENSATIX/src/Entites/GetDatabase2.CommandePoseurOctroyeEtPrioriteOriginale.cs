/*
 * Reads installer-order quantities, hours, costs and payments, original stock-reservation priority
 * rows, and requisition records from MySQL through a MySqlCommand that the caller supplies. Every
 * method follows the same sequence: add its parameters, set CommandText, execute a reader, map the
 * rows, dispose the reader, then clear the parameters. That sequence lets the caller pass the same
 * command to the next method. Each method adds its own parameter names, so the command's parameter
 * collection should be empty on entry. Sum queries return 0 when nothing matches, single-row
 * lookups return null, and list lookups return an empty list.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class CommandePoseur
        {
            /// <summary>
            /// Sums the quantities of every installer-order detail line tied to one installation
            /// detail, counting only orders whose type_commande is 0. For example, two matching
            /// lines of 3 and 2.5 give 5.5. With no matching line, SUM yields NULL, so 0 is
            /// returned.
            /// </summary>
            public decimal GetQteOctroyeParInstallationDetaille(MySqlCommand commande, int idInsDetaille)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idInsDetaille;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;
                // The type filter sits in the join condition rather than the WHERE clause. Because
                // the join is inner, the effect is the same: detail lines of other order types are
                // dropped.
                commande.CommandText = "select sum(dtl.quantite) from commande_poseur_detail as dtl join commande_poseur as c on c.idcommande_poseur = dtl.idcommande_poseur and c.type_commande = @type where dtl.idtransactions_installation_detaille = @id;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                decimal ret = 0.0m;
                // An aggregate without GROUP BY always yields one row, so Read succeeds. The
                // IsDBNull test is what catches the "no matching lines" case and leaves ret at 0.
                if (dataReader.Read() && !dataReader.IsDBNull(0))
                    ret = dataReader.GetDecimal(0);
                // The reader must be disposed before the command or its connection can execute
                // anything else. Clearing the parameters afterwards leaves the command ready for
                // the next method that adds @id again.
                dataReader.Dispose();
                commande.Parameters.Clear();
                return ret;
            }

            /// <summary>
            /// Same query as the quantity version, but restricted to orders of type_commande 1. The
            /// summed quantite of those orders is returned as the granted hours. A missing match
            /// returns 0.
            /// </summary>
            public decimal GetHeureOctroyeParInstallationDetaille(MySqlCommand commande, int idInsDetaille)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idInsDetaille;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 1;
                commande.CommandText = "select sum(dtl.quantite) from commande_poseur_detail as dtl join commande_poseur as c on c.idcommande_poseur = dtl.idcommande_poseur and c.type_commande = @type where dtl.idtransactions_installation_detaille = @id;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                decimal ret = 0.0m;
                if (dataReader.Read() && !dataReader.IsDBNull(0))
                    ret = dataReader.GetDecimal(0);
                dataReader.Dispose();
                commande.Parameters.Clear();
                return ret;
            }

            /// <summary>
            /// Same type-0 sum as the installation-detail version, but it selects detail lines by
            /// their transaction line (idlignetransaction) instead.
            /// </summary>
            public decimal GetQteOctroyeParTransactionDetail(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;
                commande.CommandText = "select sum(dtl.quantite) from commande_poseur_detail as dtl join commande_poseur as c on c.idcommande_poseur = dtl.idcommande_poseur and c.type_commande = @type where dtl.idlignetransaction = @id;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                decimal ret = 0.0m;
                if (dataReader.Read() && !dataReader.IsDBNull(0))
                    ret = dataReader.GetDecimal(0);
                dataReader.Dispose();
                commande.Parameters.Clear();
                return ret;
            }

            /// <summary>
            /// Type-1 (hours) sum keyed by transaction line rather than installation detail. The
            /// result is 0 when no line matches.
            /// </summary>
            public decimal GetHeureOctroyeParTransactionDetail(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 1;
                commande.CommandText = "select sum(dtl.quantite) from commande_poseur_detail as dtl join commande_poseur as c on c.idcommande_poseur = dtl.idcommande_poseur and c.type_commande = @type where dtl.idlignetransaction = @id;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                decimal ret = 0.0m;
                if (dataReader.Read() && !dataReader.IsDBNull(0))
                    ret = dataReader.GetDecimal(0);
                dataReader.Dispose();
                commande.Parameters.Clear();
                return ret;
            }

            /// <summary>
            /// Totals quantite × cout over all detail lines of a transaction line, of any order
            /// type, and rounds the total to 2 decimals. It leaves out the detail whose id equals
            /// idDetailEnCours. For example, lines (2 × 10.005) and (1 × 5) give 20.01 + 5 = 25.01.
            /// An idDetailEnCours that matches no detail excludes nothing.
            /// </summary>
            public decimal GetOctroyeParTransactionDetail(MySqlCommand commande, int idLigneTransac, int idDetailEnCours)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@idDetailEnCours", MySqlDbType.Int32).Value = idDetailEnCours;
                // Rounding is applied once to the sum, not to each line, so per-line fractions
                // accumulate before rounding.
                commande.CommandText = "select round(sum(quantite * cout), 2) from commande_poseur_detail where idlignetransaction = @id and idcommande_poseur_detail <> @idDetailEnCours;";
                MySqlDataReader dataReader = commande.ExecuteReader();
                decimal ret = 0.0m;
                if (dataReader.Read() && !dataReader.IsDBNull(0))
                    ret = dataReader.GetDecimal(0);
                dataReader.Dispose();
                commande.Parameters.Clear();
                return ret;
            }

            /// <summary>
            /// Sums the payment amounts recorded against installer-order detail lines. It picks its
            /// key by whether an installation detail id is usable. For example, idInsDetaille = 7
            /// filters by installation detail 7, while null or 0 falls back to idLigneTransac.
            /// </summary>
            public decimal GetPayeParDetail(MySqlCommand commande, int? idInsDetaille, int idLigneTransac)
            {
                decimal ret = 0.0m;
                // Only a non-null, strictly positive installation detail id selects the
                // installation branch. Zero or a negative value is treated like null.
                if (idInsDetaille != null && idInsDetaille.Value > 0)
                {
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idInsDetaille.Value;
                    // The inner join means detail lines with no payment rows contribute nothing.
                    // Each payment row attached to a matching detail adds its montant once.
                    commande.CommandText = "select sum(p.montant) from commande_poseur_detail as dtl join commande_poseur_paye as p on p.idcommande_poseur_detail = dtl.idcommande_poseur_detail where dtl.idtransactions_installation_detaille = @id;";
                    MySqlDataReader dataReader = commande.ExecuteReader();
                    if (dataReader.Read() && !dataReader.IsDBNull(0))
                        ret = dataReader.GetDecimal(0);
                    dataReader.Dispose();
                    commande.Parameters.Clear();
                }
                else
                {
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransac;
                    commande.CommandText = "select sum(p.montant) from commande_poseur_detail as dtl join commande_poseur_paye as p on p.idcommande_poseur_detail = dtl.idcommande_poseur_detail where dtl.idlignetransaction = @id;";
                    MySqlDataReader dataReader = commande.ExecuteReader();
                    if (dataReader.Read() && !dataReader.IsDBNull(0))
                        ret = dataReader.GetDecimal(0);
                    dataReader.Dispose();
                    commande.Parameters.Clear();
                }
                // Stays 0 when the chosen branch found no payments, because SUM returned NULL.
                return ret;
            }
        }

        /// <summary>
        /// Loads rows of transactions_priorite_originale into Transaction.PrioriteOriginal objects.
        /// Most methods read columns 0–3 and 6–10 by position into the constructor, cast column 10
        /// to ReserveSur, and set the nullable columns 4 and 5 afterwards. These positional reads
        /// depend on the table's column order under "select *".
        /// </summary>
        public class PrioriteOriginale
        {
            public PrioriteOriginale()
            {
            }

            /// <summary>
            /// Finds the priority row for one combination of delivery, transaction line and stock
            /// location. If none exists it returns null. If several match, only the first row read
            /// is used.
            /// </summary>
            public Transaction.PrioriteOriginal GetPriorite(MySqlCommand commande, int idLivraison, int idLigneTransaction, int idLocalisatioStock)
            {
                // These parameters are typed with System.Data.DbType, unlike most of the file,
                // which uses MySqlDbType. Both forms bind a 32-bit integer here.
                commande.Parameters.Add("@idLiv", System.Data.DbType.Int32).Value = idLivraison;
                commande.Parameters.Add("@idLigneTransac", System.Data.DbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@idLocStck", System.Data.DbType.Int32).Value = idLocalisatioStock;
                commande.CommandText = "select * from transactions_priorite_originale where idlivraison = @idLiv and idtransactions_detail = @idLigneTransac and idlocalisation_stock = @idLocStck;";
                MySqlDataReader dataReader = commande.ExecuteReader();

                Transaction.PrioriteOriginal priorite = null;
                if (dataReader.Read())
                {
                    // Only non-null columns go to the constructor. Reading a NULL through GetInt32
                    // or GetDateTime would throw, so columns 4 and 5 are handled separately below.
                    priorite = new Transaction.PrioriteOriginal(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(2), dataReader.GetInt32(3), dataReader.GetInt32(6), dataReader.GetDateTime(7), dataReader.GetInt16(8), dataReader.GetDecimal(9), (Transaction.Priorite.ReserveSur)dataReader.GetInt16(10));
                    // Columns 4 and 5 hold the optional order-line and transfer-line links. They
                    // stay null when the database value is NULL instead of being forced to 0.
                    int? idLngComm = null;
                    if (!dataReader.IsDBNull(4))
                        idLngComm = dataReader.GetInt32(4);
                    int? idLngTran = null;
                    if (!dataReader.IsDBNull(5))
                        idLngTran = dataReader.GetInt32(5);
                    priorite.IdLigneCommande = idLngComm;
                    priorite.IdLigneTransfert = idLngTran;
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return priorite;
            }

            /// <summary>
            /// Lists the original priorities attached to one transfer line. It keeps only those
            /// whose stock location belongs to a localisation of type 5, and adds each row's
            /// transaction reference and line number. The inner joins drop any priority lacking a
            /// matching stock location, localisation, transaction detail or transaction.
            /// </summary>
            public List<Transaction.PrioriteOriginal> GetPrioriteParIdLigneTransfert(MySqlCommand commande, int idLigneTransfert)
            {
                commande.Parameters.Add("@idLigneTr", MySqlDbType.Int32).Value = idLigneTransfert;
                commande.Parameters.Add("@type", System.Data.DbType.Int16).Value = 5;
                // og.* comes first so that indexes 0–10 match the table columns used by the shared
                // mapping. t.reference and dtl.ligne follow at indexes 11 and 12.
                commande.CommandText = "select og.*, t.reference, dtl.ligne from transactions_priorite_originale as og join localisationstock as ls on ls.id = og.idlocalisation_stock join localisation as loc on loc.id = ls.idlocalisation and loc.type = @type join transactions_detail as dtl on dtl.idtransactions_detail = og.idtransactions_detail join transactions as t on t.idtransactions = dtl.idtransaction where og.idtransfert_detail = @idLigneTr;";
                MySqlDataReader dataReader = commande.ExecuteReader();

                List<Transaction.PrioriteOriginal> la = new List<Transaction.PrioriteOriginal>();

                while (dataReader.Read())
                {
                    Transaction.PrioriteOriginal q = new Transaction.PrioriteOriginal(dataReader.GetInt32(0), dataReader.GetInt32(1),
                        dataReader.GetInt32(2), dataReader.GetInt32(3), dataReader.GetInt32(6),
                        dataReader.GetDateTime(7), dataReader.GetInt16(8), dataReader.GetDecimal(9),
                        (Transaction.Priorite.ReserveSur)dataReader.GetInt16(10));
                    int? idLngComm = null;
                    if (!dataReader.IsDBNull(4))
                        idLngComm = dataReader.GetInt32(4);
                    int? idLngTran = null;
                    if (!dataReader.IsDBNull(5))
                        idLngTran = dataReader.GetInt32(5);
                    q.IdLigneCommande = idLngComm;
                    q.IdLigneTransfert = idLngTran;
                    // Reference and Ligne are only filled by this method. The other list methods
                    // leave them at their defaults.
                    q.Reference = dataReader.GetInt32(11);
                    q.Ligne = dataReader.GetInt32(12);
                    la.Add(q);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return la;
            }

            /// <summary>
            /// Lists the original priorities of a transaction line using one of three filters. With
            /// reserveSur null and idSucc 0, every row of the line is returned. With reserveSur
            /// set, it filters by branch and reservation kind, even when idSucc is 0 (which then
            /// matches idsuccursale = 0). With reserveSur null and idSucc 3, it filters by branch 3
            /// only.
            /// </summary>
            public List<Transaction.PrioriteOriginal> GetPrioriteParIdLigneTransac(MySqlCommand commande, int idLigneTransac, Transaction.Priorite.ReserveSur? reserveSur, int idSucc)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // @idSucc is added in every case. The first query never references it, and it is
                // removed with the others at the end.
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                if (!reserveSur.HasValue && !(idSucc > 0))
                    commande.CommandText = "select * from transactions_priorite_originale where idtransactions_detail = @idLigneTransac;";
                else if (reserveSur.HasValue)
                {
                    // The enum is bound as its underlying integer so it compares with the numeric
                    // reserve_sur column.
                    commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                    commande.CommandText = "select * from transactions_priorite_originale where idtransactions_detail = @idLigneTransac and idsuccursale = @idSucc and reserve_sur = @res;";
                }
                else
                    commande.CommandText = "select * from transactions_priorite_originale where idtransactions_detail = @idLigneTransac and idsuccursale = @idSucc;";
                
                MySqlDataReader dataReader = commande.ExecuteReader();

                List<Transaction.PrioriteOriginal> la = new List<Transaction.PrioriteOriginal>();
                while (dataReader.Read())
                {
                    Transaction.PrioriteOriginal q = new Transaction.PrioriteOriginal(dataReader.GetInt32(0), dataReader.GetInt32(1),
                        dataReader.GetInt32(2), dataReader.GetInt32(3), dataReader.GetInt32(6), 
                        dataReader.GetDateTime(7), dataReader.GetInt16(8), dataReader.GetDecimal(9), 
                        (Transaction.Priorite.ReserveSur)dataReader.GetInt16(10));
                    int? idLngComm = null;
                    if (!dataReader.IsDBNull(4))
                        idLngComm = dataReader.GetInt32(4);
                    int? idLngTran = null;
                    if (!dataReader.IsDBNull(5))
                        idLngTran = dataReader.GetInt32(5);
                    q.IdLigneCommande = idLngComm;
                    q.IdLigneTransfert = idLngTran;
                    la.Add(q);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return la;
            }

            /// <summary>
            /// Builds display-ready priority rows for one transaction line. It adds seller name,
            /// transaction reference, line number, branch name, order number, unit code, required
            /// date and the quantity still to ship. Rows come sorted by branch, then reservation
            /// kind, then order.
            /// </summary>
            public List<Transaction.PrioriteOriginal> GetPrioritePourAffichageParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // The ifnull defaults keep GetString, GetDateTime and GetDecimal from meeting
                // NULL: a missing order number or unit becomes '', and a missing required date
                // becomes 0001-01-01. For example, qte_vendue 10 with qte_expedie NULL gives 10
                // remaining. The left joins keep priorities without an order or transfer. The
                // inner joins to usager and succursale drop priorities whose seller or branch row
                // is missing.
                commande.CommandText = "select p.idtransactions_priorite_originale, p.ordre, p.date, concat(u.prenom, ' ', u.nom), t.reference, dtl.ligne, p.quantite, p.reserve_sur, s.nom, ifnull(c.nocommande, ''), ifnull(um.codefr, ''), ifnull(t.date_requise, '0001-01-01'), ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0), p.idsuccursale, p.idtransactions_detail, ifnull(trans.numero, '') from transactions_priorite_originale as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail join transactions as t on t.idtransactions = dtl.idtransaction join usager as u on u.id = t.idusager_vendeur join succursale as s on s.numero = p.idsuccursale left join unite_vente as um on um.id = dtl.idunite_mesure left join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande left join commande as c on c.id = dtlComm.idcommande left join transfert_detail as dtlTransfert on dtlTransfert.idtransfert_detail = p.idtransfert_detail left join transfert as trans on trans.idtransfert = dtlTransfert.idtransfert where p.idtransactions_detail = @idLigneTransac order by p.idsuccursale, p.reserve_sur, p.ordre;";
                MySqlDataReader dataReader = commande.ExecuteReader();

                List<Transaction.PrioriteOriginal> la = new List<Transaction.PrioriteOriginal>();
                while (dataReader.Read())
                    la.Add(new Transaction.PrioriteOriginal(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetDateTime(2),
                        dataReader.GetString(3), dataReader.GetInt32(4), dataReader.GetInt32(5),
                        dataReader.GetDecimal(6), (Transaction.Priorite.ReserveSur)dataReader.GetInt16(7),
                        dataReader.GetString(8), dataReader.GetString(9), dataReader.GetString(10),
                        dataReader.GetDateTime(11), dataReader.GetDecimal(12), dataReader.GetInt32(13), dataReader.GetInt32(14), dataReader.GetString(15)));

                dataReader.Dispose();
                commande.Parameters.Clear();
                return la;
            }

            /// <summary>
            /// Returns the original priorities of one product within one transaction, keeping only
            /// those linked to an order line. The idlignecommande &gt; 0 test and the inner join to
            /// detail_commande together exclude rows with no link or a link to a missing order
            /// line.
            /// </summary>
            public List<Transaction.PrioriteOriginal> GetPrioriteParIdProduitEtIdTransaction(MySqlCommand commande, int idProduit, int idTransaction)
            {

                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idTransaction;
                // p.* keeps the table's column order, so the same positional mapping as the other
                // methods applies.
                commande.CommandText = "select p.* from transactions_priorite_originale as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail join detail_commande as dc on dc.IdLigneCommande = p.idlignecommande where dtl.idtransaction = @idTransaction and dtl.idproduit = @idProduit and p.idlignecommande > 0;";
                MySqlDataReader dataReader = commande.ExecuteReader();

                List<Transaction.PrioriteOriginal> la = new List<Transaction.PrioriteOriginal>();

                while (dataReader.Read())
                {
                    Transaction.PrioriteOriginal q = new Transaction.PrioriteOriginal(dataReader.GetInt32(0), dataReader.GetInt32(1),
                        dataReader.GetInt32(2), dataReader.GetInt32(3), dataReader.GetInt32(6),
                        dataReader.GetDateTime(7), dataReader.GetInt16(8), dataReader.GetDecimal(9),
                        (Transaction.Priorite.ReserveSur)dataReader.GetInt16(10));
                    int? idLngComm = null;
                    if (!dataReader.IsDBNull(4))
                        idLngComm = dataReader.GetInt32(4);
                    int? idLngTran = null;
                    if (!dataReader.IsDBNull(5))
                        idLngTran = dataReader.GetInt32(5);
                    q.IdLigneCommande = idLngComm;
                    q.IdLigneTransfert = idLngTran;
                    la.Add(q);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return la;
            }

            /// <summary>
            /// Reads from transactions_priorite, not transactions_priorite_originale, filtered by
            /// order line. It maps each row with the same column positions and null handling as the
            /// other methods. That mapping only holds while that table's first eleven columns line
            /// up with them.
            /// </summary>
            public List<Transaction.PrioriteOriginal> GetPrioriteParIdLigneCommande(MySqlCommand commande, int idLigneCommande)
            {
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                commande.CommandText = "select * from transactions_priorite where idlignecommande = @idLigneComm;";
                MySqlDataReader dataReader = commande.ExecuteReader();

                List<Transaction.PrioriteOriginal> la = new List<Transaction.PrioriteOriginal>();

                while (dataReader.Read())
                {
                    Transaction.PrioriteOriginal q = new Transaction.PrioriteOriginal(dataReader.GetInt32(0), dataReader.GetInt32(1), 
                        dataReader.GetInt32(2), dataReader.GetInt32(3), dataReader.GetInt32(6), 
                        dataReader.GetDateTime(7), dataReader.GetInt16(8), dataReader.GetDecimal(9), 
                        (Transaction.Priorite.ReserveSur)dataReader.GetInt16(10));
                    int? idLngComm = null;
                    if (!dataReader.IsDBNull(4))
                        idLngComm = dataReader.GetInt32(4);
                    int? idLngTran = null;
                    if (!dataReader.IsDBNull(5))
                        idLngTran = dataReader.GetInt32(5);
                    q.IdLigneCommande = idLngComm;
                    q.IdLigneTransfert = idLngTran;
                    la.Add(q);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return la;
            }
        }

        /// <summary>
        /// Loads a single requisitions row into a Requisitions object.
        /// </summary>
        public class Requisition
        {
            public Requisition()
            {
            }

            /// <summary>
            /// Returns the requisition with the given id, or null when none exists. Every column is
            /// read with a non-nullable getter, so the mapping expects all 28 columns to hold
            /// values.
            /// </summary>
            public Requisitions GetRequisitionParId(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "select * from requisitions where idrequisitions = @id;";
                MySqlDataReader dataReader = commande.ExecuteReader();

                Requisitions r = null;
                if (dataReader.Read())
                {
                    // Columns 0 and 1 go to the constructor. Everything after them is assigned by
                    // position, so a change in the table's column order shifts every field.
                    r = new Requisitions(dataReader.GetInt32(0), dataReader.GetInt32(1));
                    r.IdFournisseur = dataReader.GetInt32(2);
                    r.IdTransaction = dataReader.GetInt32(3);
                    r.IdAppelService = dataReader.GetInt32(4);
                    r.IdCommande = dataReader.GetInt32(5);
                    r.IdVendeur = dataReader.GetInt32(6);
                    r.DateOuverture = dataReader.GetDateTime(7);
                    r.DateFermeture = dataReader.GetDateTime(8);
                    r.StatutDeLaRequisition = (Requisitions.Statut)dataReader.GetInt16(9);
                    r.NoCredit = dataReader.GetString(10);
                    r.ModeDeRetourDeLaRequisition = (Requisitions.ModeDeRetour)dataReader.GetInt16(11);
                    r.NoRetour = dataReader.GetString(12);
                    r.FraisRetour = dataReader.GetDecimal(13);
                    r.FraisTransport = dataReader.GetDecimal(14);
                    r.TauxTaxe1 = dataReader.GetDecimal(15);
                    r.TauxTaxe2 = dataReader.GetDecimal(16);
                    // Tax exemptions are stored as small integers. Convert.ToBoolean turns 0 into
                    // false and any other value, such as 1, into true.
                    r.Taxe1Exempter = Convert.ToBoolean(dataReader.GetInt16(17));
                    r.Taxe2Exempter = Convert.ToBoolean(dataReader.GetInt16(18));
                    r.Expedie1 = dataReader.GetString(19);
                    r.Expedie2 = dataReader.GetString(20);
                    r.Expedie3 = dataReader.GetString(21);
                    r.Expedie4 = dataReader.GetString(22);
                    r.Description = dataReader.GetString(23);
                    r.TransportPaye = dataReader.GetDecimal(24);
                    r.Transporteur = dataReader.GetString(25);
                    r.DateEnCours = dataReader.GetDateTime(26);
                    r.DateEnTransit = dataReader.GetDateTime(27);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return r;
            }
        }

        public partial class RequisitionsFournisseur
        {
            public RequisitionsFournisseur()
            {
            }

            /// <summary>
            /// Returns the supplier requisition with the given id, or null when none exists.
            /// </summary>
            public RequisitionFournisseur GetRequisitionFournisseurParId(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "select * from requisition_fournisseur where idrequisition_fournisseur = @id;";
                MySqlDataReader dataReader = commande.ExecuteReader();

                RequisitionFournisseur r = null;
                if (dataReader.Read())
                {
                    r = new RequisitionFournisseur(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(2),
                        dataReader.GetDateTime(3), null, null, null, (Entites.RequisitionFournisseur.Status)dataReader.GetInt16(7),
                        (Entites.RequisitionFournisseur.ModeDeRetour)dataReader.GetInt16(8), null, null, null, null, null, null, dataReader.GetInt32(15));

                    // Each optional column is checked with IsDBNull first, so a NULL date or text
                    // stays null on the object instead of throwing.
                    if (!dataReader.IsDBNull(4))
                        r.DateFermeture = dataReader.GetDateTime(4);
                    if (!dataReader.IsDBNull(5))
                        r.DateEnCours = dataReader.GetDateTime(5);
                    if (!dataReader.IsDBNull(6))
                        r.DateEnTransit = dataReader.GetDateTime(6);
                    if (!dataReader.IsDBNull(9))
                        r.Transporteur = dataReader.GetString(9);
                    if (!dataReader.IsDBNull(10))
                        r.ExpedieA1 = dataReader.GetString(10);
                    if (!dataReader.IsDBNull(11))
                        r.ExpedieA2 = dataReader.GetString(11);
                    if (!dataReader.IsDBNull(12))
                        r.ExpedieA3 = dataReader.GetString(12);
                    if (!dataReader.IsDBNull(13))
                        r.ExpedieA4 = dataReader.GetString(13);
                    if (!dataReader.IsDBNull(14))
                        r.Description = dataReader.GetString(14);
                }
                dataReader.Dispose();
                commande.Parameters.Clear();
                return r;
            }
        }
    }
}
