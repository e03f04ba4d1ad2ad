/*
 * Data-access helpers nested in GetDatabase2 read and update notifications, returns, pickings and
 * stock reservation priorities in MySQL. Each method works on a MySqlCommand supplied by the
 * caller. It adds named parameters, sets the SQL text and executes it, maps rows by column
 * position into entity objects, then disposes the reader and clears the parameters so the same
 * command can serve the next call. No method here opens or closes the connection or starts a
 * transaction; that stays with the caller. Single-row lookups return null when nothing matches,
 * and list lookups return an empty list. Because columns are read by ordinal, any change to a
 * table's column order must be mirrored in the matching reads.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        #region ================================= NOTIFICATION ===================================
        public partial class Notification
        {
            /// <summary>
            /// Reports whether the user has at least one notification of the given type for this
            /// reference number that is still unprocessed (Traite = 0). HasRows is tested without
            /// calling Read, so the id values are never read, and two matching rows give the same
            /// true as one. The reader is disposed before the parameters are cleared, which frees
            /// the connection for the next command, since a connection carries one open reader at a
            /// time.
            /// </summary>
            public bool ExistNonTraiteParNumReferenceEtTypeNotif(MySqlCommand commande, string num, RENSATIX.Entites.Notification.TypeNotification type, int idusager)
            {
                bool resultat = false;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = num;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.Parameters.Add("@usager", MySqlDbType.Int32).Value = idusager;
                commande.CommandText = "select id from notification where numeroreference = @num and type = @type and AUsager = @usager and Traite = 0;";
                MySqlDataReader odr = commande.ExecuteReader();
                if (odr.HasRows)
                    resultat = true;
                odr.Dispose();
                commande.Parameters.Clear();
                return resultat;
            }

            /// <summary>
            /// Performs the same check as the reference-number version, but keyed on the
            /// transaction line id. Together with NotificationTraiteParUsager it lets a caller test
            /// for a pending notification on a line and then mark it processed.
            /// </summary>
            public bool ExistNonTraiteParIdLigneTransactionEtTypeNotif(MySqlCommand commande, int idLigneTransaction, RENSATIX.Entites.Notification.TypeNotification type, int idusager)
            {
                bool resultat = false;
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.Parameters.Add("@usager", MySqlDbType.Int32).Value = idusager;
                commande.CommandText = "select id from notification where idlignetransaction = @idLigneTransac and type = @type and AUsager = @usager and Traite = 0;";
                MySqlDataReader odr = commande.ExecuteReader();
                if (odr.HasRows)
                    resultat = true;
                odr.Dispose();
                commande.Parameters.Clear();
                return resultat;
            }

            public void NotificationTraiteParUsager(MySqlCommand commande, int idLigneTransaction, RENSATIX.Entites.Notification.TypeNotification type, int idusager)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                commande.Parameters.Add("@traite", MySqlDbType.Int32).Value = 1;
                commande.Parameters.Add("@dateTraite", MySqlDbType.Date).Value = DateTime.Now;
                commande.Parameters.Add("@traitePar", MySqlDbType.Int32).Value = idusager;
                commande.CommandText = "update notification set traite = @traite, datetraite = @dateTraite, traitepar = @traitePar where idlignetransaction = @idLigneTransac and type = @type and AUsager = @traitePar;";

                // The affected-row count returned by ExecuteNonQuery is discarded, so the caller
                // cannot tell whether any notification matched.
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Loads one notification by id, or returns null when no row has that id. Fields are
            /// read by ordinal from SELECT *, so the notification table's column order must stay as
            /// mapped here, from Id at 0 to the activity id at 25.
            /// </summary>
            public RENSATIX.Entites.Notification GetNotificationParId(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "SELECT * FROM notification WHERE Id=@id";

                MySqlDataReader odr = commande.ExecuteReader();
                RENSATIX.Entites.Notification laNotif = null;
                if (odr.Read())
                {
                    #region ------- ON EST OBLIGÉ DE DONNER LES VALEURS PAR DÉFAUT SI LE CHAMP EST NULL ---------------
                    laNotif = new RENSATIX.Entites.Notification();
                    laNotif.Id = odr.GetInt32(0);
                    laNotif.Date = odr.GetDateTime(1);
                    laNotif.typeNotification = (RENSATIX.Entites.Notification.TypeNotification)odr.GetInt32(2);
                    laNotif.DeUsager = odr.GetInt32(3);
                    laNotif.AUsager = odr.GetInt32(4);
                    laNotif.AGroupeUsager = (RENSATIX.Entites.Notification.GroupNotification)odr.GetInt16(5);
                    laNotif.Lu = odr.GetInt32(6);
                    // Convert.ToBoolean maps 0 to false and any other value to true, so a stored 2
                    // also reads as processed.
                    laNotif.Traite = Convert.ToBoolean(odr.GetInt32(7));
                    laNotif.typeTransaction = (RENSATIX.Entites.Notification.TypeTransaction)odr.GetInt32(8);
                    // Only columns 9, 14, 24 and 25 are checked for NULL. Columns 9 and 14 leave
                    // the property at whatever the Notification constructor sets, while 24 and 25
                    // become 0. A NULL in any other column makes its typed getter throw out of the
                    // method.
                    if (!odr.IsDBNull(9)) laNotif.numReference = odr.GetString(9);
                    laNotif.DateLu = odr.GetDateTime(10);
                    laNotif.DateTraite = odr.GetDateTime(11);
                    laNotif.LuPar = odr.GetInt32(12);
                    laNotif.TraitePar = odr.GetInt32(13);
                    if (!odr.IsDBNull(14)) laNotif.Commentaire = odr.GetString(14);
                    laNotif.idLigneTransaction = odr.GetInt32(15);
                    laNotif.datePrevue = odr.GetDateTime(16);
                    laNotif.commentaireGlobal = odr.GetString(17);
                    laNotif.idSuccCible = odr.GetInt32(18);
                    laNotif.IdTransacPrincipale = odr.GetInt32(19);
                    laNotif.IdSuccursale = odr.GetInt32(20);
                    laNotif.DateRequise = odr.GetDateTime(21);
                    laNotif.ValeurModifie = odr.GetFloat(22);
                    laNotif.ModificationFaite = Convert.ToBoolean(odr.GetInt16(23));
                    // A NULL return-transaction id, like a NULL activity id just below, turns into
                    // 0, so callers test these ids against 0 rather than null.
                    laNotif.IdTransactionRetour = odr.IsDBNull(24) == true ? 0 : odr.GetInt32(24);
                    if (!odr.IsDBNull(25))
                        laNotif.IdActivite = odr.GetInt32(25);
                    else
                        laNotif.IdActivite = 0;
                    #endregion 
                }

                odr.Dispose();
                commande.Parameters.Clear();

                return laNotif;
            }

            /// <summary>
            /// Returns the redirection row for the user being redirected, or null when none exists.
            /// Only the first row read is used, so if several rows name the same user, which one
            /// comes back depends on the order MySQL returns them. Column 0 goes to the constructor
            /// and columns 1 to 4 to the properties; the status is stored as a small integer and
            /// cast to the enum.
            /// </summary>
            public RENSATIX.Entites.Usager.Redirection GetRedirection(MySqlCommand commande, int idUsagerARediriger)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idUsagerARediriger;
                commande.CommandText = "select * from redirection where idusager_rediriger = @id;";
                MySqlDataReader odr = commande.ExecuteReader();
                RENSATIX.Entites.Usager.Redirection redir = null;
                if (odr.Read())
                {
                    redir = new RENSATIX.Entites.Usager.Redirection(odr.GetInt32(0));
                    redir.IdUsagerDesRedirections = odr.GetInt32(1);
                    redir.Du = odr.GetDateTime(2);
                    redir.Au = odr.GetDateTime(3);
                    redir.StatutDesRedirections = (RENSATIX.Entites.Usager.Redirection.Statut)odr.GetInt16(4);
                }
                odr.Dispose();
                commande.Parameters.Clear();
                return redir;
            }
        }
        #endregion =========================== FIN NOTIFICATION ==================================
        #region ====================== RETOUR ==========================================
        /// <summary>
        /// Reads the transactions_retour table. The class keeps no state, so one instance can serve
        /// any command.
        /// </summary>
        public class Retour
        {
            public Retour() { }
            /// <summary>
            /// idLigneTransactionLivre is the delivered line that returns point back to through
            /// idlignetransaction_livre, and the result adds up every return recorded against it.
            /// </summary>
            public decimal GetTotalRetourne(MySqlCommand commande, int idLigneTransactionLivre)
            {
                commande.Parameters.Add("@idLigne", MySqlDbType.Int32).Value = idLigneTransactionLivre;
                // Returns the quantity total when any of the line's returns has type 0 and the price
                // total otherwise, so the result is in units or in money depending on the returns
                // stored for the line. With no matching row SUM yields NULL and the method returns
                // 0. For example, type 0 returns of 2 and 3 units give 5.
                commande.CommandText = "select if (min(type) = 0, sum(quantite), sum(prix)) from transactions_retour where idlignetransaction_livre = @idLigne;";

                MySqlDataReader odr = commande.ExecuteReader();
                decimal result = 0;
                // Without the IsDBNull test, GetDecimal would throw on the NULL sum of a line that
                // has no returns.
                if (odr.Read() && !odr.IsDBNull(0))
                    result = odr.GetDecimal(0);
                odr.Dispose();
                commande.Parameters.Clear();
                return result;
            }
            /// <summary>
            /// Finds the return whose returned line is the given id, or returns null when none
            /// matches. If several returns share that line, only the first row is mapped. Columns 0
            /// to 8 go straight to the Transaction.Retour constructor and must not be NULL. Only
            /// the reason at 9 and the delivered line id at 10 may be NULL, and they are passed on
            /// as null.
            /// </summary>
            public Transaction.Retour GetRetourParIdLigneRetourne(MySqlCommand commande, int idLigneTransacRetourne)
            {
                commande.Parameters.Add("@idLigneTransacRetourne", MySqlDbType.Int32).Value = idLigneTransacRetourne;
                commande.CommandText = "select * from transactions_retour where idlignetransaction_retourne = @idLigneTransacRetourne;";

                MySqlDataReader odr = commande.ExecuteReader();
                Transaction.Retour transacRetour = null;
                if (odr.Read())
                {
                    string raison = null;
                    if (!odr.IsDBNull(9)) raison = odr.GetString(9);
                    int? idLigneLivree = null;
                    if (!odr.IsDBNull(10)) idLigneLivree = odr.GetInt32(10);
                    transacRetour = new Transaction.Retour(odr.GetInt32(0), odr.GetInt32(1), odr.GetInt32(2), odr.GetDecimal(3), odr.GetDecimal(4), (Transaction.Retour.Type)odr.GetInt16(5), odr.GetDateTime(6), odr.GetInt32(7), odr.GetInt32(8), raison, idLigneLivree);
                }
                odr.Dispose();
                commande.Parameters.Clear();
                return transacRetour;
            }
            /// <summary>
            /// Uses the same mapping as GetRetourParIdLigneRetourne, but looks the row up by the
            /// idtransactions_retour column and maps only the first row read.
            /// </summary>
            public Transaction.Retour GetRetour(MySqlCommand commande, int idRetour)
            {
                commande.Parameters.Add("@idRetour", MySqlDbType.Int32).Value = idRetour;
                commande.CommandText = "select * from transactions_retour where idtransactions_retour = @idRetour;";

                MySqlDataReader odr = commande.ExecuteReader();
                Transaction.Retour transacRetour = null;
                if (odr.Read())
                {
                    string raison = null;
                    if (!odr.IsDBNull(9)) raison = odr.GetString(9);
                    int? idLigneLivree = null;
                    if (!odr.IsDBNull(10)) idLigneLivree = odr.GetInt32(10);
                    transacRetour = new Transaction.Retour(odr.GetInt32(0), odr.GetInt32(1), odr.GetInt32(2), odr.GetDecimal(3), odr.GetDecimal(4), (Transaction.Retour.Type)odr.GetInt16(5), odr.GetDateTime(6), odr.GetInt32(7), odr.GetInt32(8), raison, idLigneLivree);
                }
                odr.Dispose();
                commande.Parameters.Clear();
                return transacRetour;
            }
        }
        #endregion ========================= RETOUR =======================================
        #region ======================== CUEILLETTE ====================================
        /// <summary>
        /// Reads picking rows from transactions_cueillette. Like Retour, the class keeps no state.
        /// </summary>
        public class Cueillette
        {
            public Cueillette() { }
            /// <summary>
            /// Returns the picking of one transaction line at one location, or null when that pair
            /// has no row. Columns 0 and 1 go to the constructor, and the quantity at 2 is read as
            /// a decimal, so a NULL quantity throws.
            /// </summary>
            public Transaction.Cueillette GetCueillette(MySqlCommand commande, int idLigneTransac, int idLoc)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLoc;
                commande.CommandText = "select * from transactions_cueillette where idlignetransaction = @idLigneTransac and idlocalisation = @idLoc;";

                MySqlDataReader odr = commande.ExecuteReader();
                Transaction.Cueillette cueillette = null;
                if (odr.Read())
                {
                    cueillette = new Transaction.Cueillette(odr.GetInt32(0), odr.GetInt32(1));
                    cueillette.Quantite = odr.GetDecimal(2);
                }
                odr.Dispose();
                commande.Parameters.Clear();
                return cueillette;
            }
            /// <summary>
            /// Lists every picking row for the transaction line across all locations, in whatever
            /// order MySQL returns them, since the query has no ORDER BY. A line with no picking
            /// gives an empty list, never null, so callers can sum or loop without a check.
            /// </summary>
            public List<Transaction.Cueillette> GetLstCueillette(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select * from transactions_cueillette where idlignetransaction = @idLigneTransac;";

                MySqlDataReader odr = commande.ExecuteReader();
                List<Transaction.Cueillette> lstCueillette = new List<Transaction.Cueillette>();
                while (odr.Read())
                {
                    Transaction.Cueillette cueillette = new Transaction.Cueillette(odr.GetInt32(0), odr.GetInt32(1));
                    cueillette.Quantite = odr.GetDecimal(2);
                    lstCueillette.Add(cueillette);
                }
                odr.Dispose();
                commande.Parameters.Clear();
                return lstCueillette;
            }
        }
        #endregion ===================== CUEILLETTE ================================
        #region ======================== PRIORITE ========================
        public partial class Priorite
        {
            public Priorite() { }
            /// <summary>
            /// Returns the reservation priorities for one stock item at one branch; the join keeps
            /// only priorities whose transaction detail line carries that stock id. Rows come
            /// sorted by reserve_sur then ordre, so each reservation kind stays grouped and ranked.
            /// The constructor receives columns 0, 1 and 4 to 8. The optional order line at 2 and
            /// transfer line at 3 are set only when not NULL and otherwise keep the object's
            /// default.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParStckEtSucc(MySqlCommand commande, int idStck, int idSucc)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.CommandText = "select p.* from transactions_priorite as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idstock = @idStck where p.idsuccursale = @idSucc order by p.reserve_sur, p.ordre;";

                MySqlDataReader odr = commande.ExecuteReader();
                List<Transaction.Priorite> lstPriorite = new List<Transaction.Priorite>();
                while (odr.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(odr.GetInt32(0), odr.GetInt32(1), odr.GetInt32(4), odr.GetDateTime(5), odr.GetInt16(6), odr.GetDecimal(7), (Transaction.Priorite.ReserveSur)odr.GetInt16(8));
                    if (!odr.IsDBNull(2)) priorite.IdLigneCommande = odr.GetInt32(2);
                    if (!odr.IsDBNull(3)) priorite.IdLigneTransfert = odr.GetInt32(3);
                    lstPriorite.Add(priorite);
                }
                odr.Dispose();
                commande.Parameters.Clear();
                return lstPriorite;
            }
            /// <summary>
            /// Works like the first overload but is limited to one reservation kind, so the
            /// reserve_sur key of the ORDER BY is constant and only ordre ranks the rows. It also
            /// joins the owning transaction to return that transaction's branch.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParStckEtSucc(MySqlCommand commande, int idStck, int idSucc, Transaction.Priorite.ReserveSur reserveSur)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                commande.CommandText = "select p.*, t.idsuccursale from transactions_priorite as p " +
                    "join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idstock = @idStck " +
                    "join transactions as t on t.idtransactions = dtl.idtransaction " +
                    "where p.idsuccursale = @idSucc and p.reserve_sur = @res order by p.reserve_sur, p.ordre;";

                MySqlDataReader odr = commande.ExecuteReader();
                List<Transaction.Priorite> lstPriorite = new List<Transaction.Priorite>();
                while (odr.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(odr.GetInt32(0), odr.GetInt32(1), odr.GetInt32(4), odr.GetDateTime(5), odr.GetInt16(6), odr.GetDecimal(7), (Transaction.Priorite.ReserveSur)odr.GetInt16(8));
                    if (!odr.IsDBNull(2)) priorite.IdLigneCommande = odr.GetInt32(2);
                    if (!odr.IsDBNull(3)) priorite.IdLigneTransfert = odr.GetInt32(3);
                    // t.idsuccursale is appended after p.*, so it lands at ordinal 9 because
                    // transactions_priorite supplies ordinals 0 to 8. Adding a column to that
                    // table would shift this read.
                    priorite.IdSuccursaleTransaction = odr.GetInt32(9);
                    lstPriorite.Add(priorite);
                }
                odr.Dispose();
                commande.Parameters.Clear();
                return lstPriorite;
            }
            /// <summary>
            /// Keeps priorities recorded at the departure branch (p.idsuccursale) whose transaction
            /// belongs to the destination branch (t.idsuccursale), for one stock item and one
            /// reservation kind. For example, departure 2 and destination 5 return the priorities
            /// entered at branch 2 on transactions of branch 5. Unlike the second overload, the
            /// destination branch is only a filter here and is not read back.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParStckEtSuccDeDepartPlusSuccDeDestination(MySqlCommand commande, int idStck, int idSuccDepart, int idSuccDestination, Transaction.Priorite.ReserveSur reserveSur)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSuccDepart", MySqlDbType.Int32).Value = idSuccDepart;
                commande.Parameters.Add("@idSuccDesti", System.Data.DbType.Int32).Value = idSuccDestination;
                commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                commande.CommandText = "select p.* from transactions_priorite as p " +
                    "join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idstock = @idStck " +
                    "join transactions as t on t.idtransactions = dtl.idtransaction and t.idsuccursale = @idSuccDesti " +
                    "where p.idsuccursale = @idSuccDepart and p.reserve_sur = @res order by p.reserve_sur, p.ordre;";

                MySqlDataReader odr = commande.ExecuteReader();
                List<Transaction.Priorite> lstPriorite = new List<Transaction.Priorite>();
                while (odr.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(odr.GetInt32(0), odr.GetInt32(1), odr.GetInt32(4), odr.GetDateTime(5), odr.GetInt16(6), odr.GetDecimal(7), (Transaction.Priorite.ReserveSur)odr.GetInt16(8));
                    if (!odr.IsDBNull(2)) priorite.IdLigneCommande = odr.GetInt32(2);
                    if (!odr.IsDBNull(3)) priorite.IdLigneTransfert = odr.GetInt32(3);
                    lstPriorite.Add(priorite);
                }
                odr.Dispose();
                commande.Parameters.Clear();
                return lstPriorite;
            }
            /// <summary>
            /// Performs the same reads for one stock item and one reservation kind with no branch
            /// filter, so priorities from every branch come back mixed, ranked only by ordre.
            /// </summary>
            public List<Transaction.Priorite> GetPrioriteParStck(MySqlCommand commande, int idStck, Transaction.Priorite.ReserveSur reserveSur)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@res", MySqlDbType.Int16).Value = (int)reserveSur;
                commande.CommandText = "select p.* from transactions_priorite as p join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idstock = @idStck where p.reserve_sur = @res order by p.reserve_sur, p.ordre;";

                MySqlDataReader odr = commande.ExecuteReader();
                List<Transaction.Priorite> lstPriorite = new List<Transaction.Priorite>();
                while (odr.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(odr.GetInt32(0), odr.GetInt32(1), odr.GetInt32(4), odr.GetDateTime(5), odr.GetInt16(6), odr.GetDecimal(7), (Transaction.Priorite.ReserveSur)odr.GetInt16(8));
                    if (!odr.IsDBNull(2)) priorite.IdLigneCommande = odr.GetInt32(2);
                    if (!odr.IsDBNull(3)) priorite.IdLigneTransfert = odr.GetInt32(3);
                    lstPriorite.Add(priorite);
                }
                odr.Dispose();
                commande.Parameters.Clear();
                return lstPriorite;
            }
            /// <summary>
            /// Builds display rows for every priority on one stock item across all branches, sorted
            /// by branch, then reservation kind, then ordre. Inner joins on the transaction, seller
            /// and branch drop any priority missing one of them. The order, unit and transfer joins
            /// are left joins, so those links stay optional. The 16 selected columns are passed by
            /// position to the display constructor of Transaction.Priorite.
            /// </summary>
            public List<Transaction.Priorite> GetPrioritePourAffichage(MySqlCommand commande, int idStck)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.CommandText = "select p.idtransactions_priorite, p.ordre, p.date, concat(u.prenom, ' ', u.nom), t.reference, dtl.ligne, p.quantite, p.reserve_sur, s.nom, ifnull(c.nocommande, ''), ifnull(um.codefr, ''), ifnull(t.date_requise, '0001-01-01'), ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0), p.idsuccursale, " +
                    "p.idtransactions_detail, ifnull(trans.numero, '') " +
                    "from transactions_priorite as p " +
                    "join transactions_detail as dtl on dtl.idtransactions_detail = p.idtransactions_detail and dtl.idstock = @idStck " +
                    "join transactions as t on t.idtransactions = dtl.idtransaction " +
                    "join usager as u on u.id = t.idusager_vendeur " +
                    "join succursale as s on s.numero = p.idsuccursale " +
                    "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                    "left join detail_commande as dtlComm on dtlComm.idlignecommande = p.idlignecommande " +
                    "left join commande as c on c.id = dtlComm.idcommande " +
                    "left join transfert_detail as dtlTransfert on dtlTransfert.idtransfert_detail = p.idtransfert_detail " +
                    "left join transfert as trans on trans.idtransfert = dtlTransfert.idtransfert " +
                    "order by p.idsuccursale, p.reserve_sur, p.ordre;";

                // Each ifnull in the select supplies a value the typed getters accept. A missing
                // order number, unit code or transfer number becomes empty text, a missing
                // required date becomes 0001-01-01 (DateTime.MinValue), and missing quantities
                // become 0. The remaining quantity is sold minus shipped; for example, 10 sold
                // with no shipped value gives 10 - 0 = 10.
                MySqlDataReader odr = commande.ExecuteReader();
                List<Transaction.Priorite> lstPriorite = new List<Transaction.Priorite>();
                while (odr.Read())
                {
                    Transaction.Priorite priorite = new Transaction.Priorite(odr.GetInt32(0), odr.GetInt32(1), odr.GetDateTime(2), odr.GetString(3), odr.GetInt32(4), odr.GetInt32(5), odr.GetDecimal(6), (Transaction.Priorite.ReserveSur)odr.GetInt16(7), odr.GetString(8), odr.GetString(9), odr.GetString(10), odr.GetDateTime(11), odr.GetDecimal(12), odr.GetInt32(13), odr.GetInt32(14), odr.GetString(15));
                    lstPriorite.Add(priorite);
                }
                odr.Dispose();
                commande.Parameters.Clear();
                return lstPriorite;
            }
        }
        #endregion =====================FIN PRIORITE ========================
    }
}
