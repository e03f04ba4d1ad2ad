/*
 * Reads and writes the sales data behind received customer orders through a set of independent
 * MySQL queries, each run on its own Connexion. Every method follows the same sequence: bind
 * parameters on the connexion's command, build the SQL, open, execute, map the columns by
 * position, close and clear the parameters. The list of order headers, one order's header and the
 * lines of a transaction return Transaction objects, with TypeDeLigne set to entete for headers
 * and detail for lines. UpdateIdLigneTransactionParIdLigneCommande stores a transaction line id in
 * detail_commande.sequence_bv, and the two quantity lookups then find the supplier order line
 * through that column. The remaining methods handle the last email sent, the seller on a supplier
 * order, mobile signatures and line attachments.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Module Ventes

        #region Entete
        public partial class Facturation
        {
            /// <summary>
            /// Méthode qui permet d'avoir les transactions pour les commandes reçues, en respectant les divisions de l'usager si la facturation est par division.
            /// </summary>
            /// <param name="date">Date à laquelle on veut commencer à afficher les transactions. Cette variable peut être null.</param>
            /// <param name="motsCles">Permet de rechercher toutes les transactions qui corresponde aux mots-clés dans le champ de recherche.</param>
            /// <param name="idusager">IdUsager de l'usager connecté ayant fait la requête. Utilisé pour savoir si on doit faire une restriction la facturation par division.</param>
            /// <param name="database">Le nom de la database.</param>
            /// <param name="address">Adresse du server sql.</param>
            /// <param name="pooling">True, active l'utilisation des connexion en mode pooling.</param>
            public List<Transaction> GetLstTransactionPourCommandeRecus(DateTime? date, string motsCles, int idusager, string database = null, string address = null, bool pooling = true)
            {
                // Stays null unless billing is done by division; the row loop reads it only under
                // that same flag.
                List<Entites.Usager.Division> divisions = null;
                var getDatabase = new GetDatabase();
                // The same Parametre instance is checked again inside the row loop, so loading the
                // divisions and filtering by them depend on one reading of the flag.
                var parametre = new Parametre(database, address, true);
                if (parametre.FacturationParDivision)
                    divisions = getDatabase.GetUsager.GetLstDivisionsParUsager(idusager, database, address, pooling);
                using (Connexion connexion = new Connexion(database, address, pooling))
                {
                    var command = connexion.MySqlCommande;
                    // The date is bound whenever one is given, but the SQL uses it only when it
                    // falls before today.
                    if (date != null)
                        command.Parameters.Add("@date", MySqlDbType.Date).Value = date.Value.Date;
                    // Only invoice-type transactions are returned. The SQL compares
                    // t.type_transaction with this value.
                    command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)Transaction.TypeDeTransaction.facture;
                    // Selects which contact type supplies the fallback email address in column 8.
                    command.Parameters.Add("@achats", MySqlDbType.Int16).Value = (int)Parametre.TypeContact.achats;
                    if (!string.IsNullOrWhiteSpace(motsCles))
                        command.Parameters.Add("@motscles", MySqlDbType.String).Value = motsCles + "%";
                    // Fixed column order that the reader depends on: 0 id, 1 reference, 2 date, 3
                    // client, 4 seller, 5 subtotal, 6 division, 7 order number, 8 email, 9
                    // customer order id, 10 summed qte_expedie, 11 delivered quantity, 12 required
                    // date, 13 avisera, 14 confirmed, 15 comment, 16 adjustment request, 17
                    // cancellation request, 18 taxable subtotal. Each line amount is the quantity
                    // times the unit price after the discount, rounded to two decimals. For
                    // example, a price of 10.00 with escompte 0.15 gives 8.50, and a quantity of 3
                    // gives 25.50. Company clients (type_client 1) show nom only. Other clients
                    // show prenom and nom.
                    command.CommandText = "select t.idtransactions, t.reference Reference, t.date_transaction DateTransac," +
                        " if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                        "concat(ifnull(u.prenom,''), ' ', ifnull(u.nom,'')), sum(cast(dtl.qte_vendue * cast(dtl.prix - " +
                        "(dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), t.iddivision, ifnull(tcc.numerocommande,t.commande_client), " +
                        "ifnull(tcc.courriel,ifnull((select courriel from client_s_contact as cc where cc.idclient = t.idclient and cc.type = @achats limit 1),c.courriel)), " +
                        "tcc.idcommandeclient,sum(dtl.qte_expedie)," +
                        "(select sum(qte_reelle_livre) from livraison_traite as lt join livraisons as l on l.idlivraisons = lt.idlivraison where l.idtransaction = t.idtransactions)," +
                        "t.date_requise,t.avisera,t.commande_confirme,concat(ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')) Comment," +
                        "(select tdcc.idlignetransaction from transactions_detail_commande_client as tdcc where tdcc.idtransaction = t.idtransactions and tdcc.demande_ajustement = 1 limit 1) DemandeAjustement," +
                        "(select tdcc.idlignetransaction from transactions_detail_commande_client as tdcc where tdcc.idtransaction = t.idtransactions and tdcc.demande_annulation = 1 limit 1) DemandeAnnulation," +
                        "sum(if((p.id is not null and p.non_taxable = 0) or p.id is null,cast(dtl.qte_vendue * cast(dtl.prix - " +
                        "(dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)),0)) from transactions as t left join transactions_detail as dtl on dtl.idtransaction = t.idtransactions " +
                        "left join produit as p on p.id = dtl.idproduit join client_s as c on c.idclient = t.idclient left join usager as u on u.id = t.idusager_vendeur left join transactions_commande_client as tcc " +
                        "on tcc.idtransaction = t.idtransactions ";
                    // Lets every later condition start with "and" no matter which filters are
                    // present.
                    command.CommandText += "where 1 = 1 ";
                    if (!string.IsNullOrWhiteSpace(motsCles))
                    {
                        command.CommandText += "and (";
                        //Ajout de expedie_a1, expedie_a2, expedie_a3, expedie_a4 afin de pouvoir trouver une transaction acheteurs à partir de ces trois champs.
                        var lstMotsCles = motsCles.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        var premier = true;
                        var index = 0;
                        foreach (var mot in lstMotsCles)
                        {
                            // The running index gives each word its own parameter names, such as
                            // @motcontient0 and @motdebut0, then @motcontient1 and @motdebut1.
                            var contient = "@motcontient" + index;
                            var debut = "@motdebut" + index;
                            // The "contains" pattern wraps the word in % on both sides.
                            // Apostrophes are replaced by spaces first, so "o'neil" becomes "%o
                            // neil%".
                            command.Parameters.Add(contient, MySqlDbType.String).Value = "%" + mot.Replace('\'', ' ') + "%";
                            // The "starts with" pattern is used only for the transaction reference
                            // and the client number, so searching 12 matches reference 1234 but
                            // not 5123.
                            command.Parameters.Add(debut, MySqlDbType.String).Value = mot.Replace('\'', ' ') + "%";
                            index++;
                            // The first group has no leading "and" because it directly follows the
                            // opening parenthesis added above.
                            if (premier)
                            {
                                command.CommandText += "(c.prenom like " + contient + " or c.nom like " + contient + " or u.prenom like " + contient
                                + " or u.nom like " + contient + " or t.reference like " + debut
                                + " or c.numero like " + debut + " or concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')) like " + contient + " or t.commande_client like " + contient + " or tcc.numerocommande like " + contient + " or concat(ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')) like " + contient + ")";
                                premier = false;
                            }
                            else
                                command.CommandText += "and (c.prenom like " + contient + " or c.nom like " + contient + " or u.prenom like " + contient
                                    + " or u.nom like " + contient + " or t.reference like " + debut
                                    + " or c.numero like " + debut + " or concat(ifnull(expedie_a1, ''), ' ', ifnull(expedie_a2, ''), ' ', ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')) like " + contient + " or t.commande_client like " + contient + " or tcc.numerocommande like " + contient + " or concat(ifnull(expedie_a3, ''), ' ', ifnull(expedie_a4, '')) like " + contient + ") ";
                        }
                        // Closes the parenthesis opened before the word loop, so the AND-joined
                        // word groups stay together as one condition.
                        command.CommandText += ") ";
                    }
                    // Compares calendar dates only. A date of today or later adds no date filter
                    // at all, so every matching invoice is returned, newest first.
                    if (date != null && date.Value.Date < DateTime.Now.Date)
                        command.CommandText += "and date(t.date_transaction) >= date(@date) ";
                    command.CommandText += "and t.type_transaction = @type ";
                    // One row per transaction comes back because the detail lines are summed. The
                    // 500-row limit is applied in SQL before the division filter below, so the
                    // returned list can hold fewer than 500 entries even when more invoices match.
                    command.CommandText += "group by t.idtransactions order by DateTransac desc, Reference desc limit 500;";
                    command.Connection.Open();
                    var reader = command.ExecuteReader();
                    var lst = new List<Transaction>();
                    while (reader.Read())
                    {
                        int? idDivision = null;
                        // A NULL division is kept as null and is never filtered out by the
                        // division check.
                        if (!reader.IsDBNull(6))
                            idDivision = reader.GetInt32(6);
                        // With billing by division, a row is skipped only when it has a division
                        // that is not among the user's divisions. Rows without a division are
                        // always kept.
                        if (parametre.FacturationParDivision)
                            if (idDivision != null)
                                if (!divisions.Exists((d) => d.IdDivision == idDivision))
                                    continue;
                        var trans = new Transaction();
                        decimal? sousTotal = null;
                        // The subtotal is NULL when the transaction has no detail lines, because
                        // the left join then gives sum() nothing to add.
                        if (!reader.IsDBNull(5))
                            sousTotal = reader.GetDecimal(5);
                        trans.IdTransaction = reader.GetInt32(0);
                        trans.Reference = reader.GetInt32(1);
                        trans.DateTransaction = reader.GetDateTime(2);
                        trans.Client = reader.GetString(3);
                        trans.Vendeur = reader.GetString(4);
                        trans.SousTotal = sousTotal;
                        trans.IdDivision = idDivision;
                        trans.TypeDeLigne = Transaction.TypeLigne.entete;
                        // The order number comes from transactions_commande_client when one
                        // exists, otherwise from t.commande_client.
                        if (!reader.IsDBNull(7))
                            trans.CommandeClient = reader.GetString(7);
                        // The email falls back in order: the customer order email, then the first
                        // purchasing contact of the client, then the client's own email.
                        if (!reader.IsDBNull(8))
                            trans.CourrielClient = reader.GetString(8);
                        if (!reader.IsDBNull(9))
                            trans.IdCommandeClient = reader.GetInt32(9);
                        // QtePrepare receives the summed qte_expedie of the detail lines.
                        if (!reader.IsDBNull(10))
                            trans.QtePrepare = reader.GetDecimal(10);
                        // QteExpedie receives the summed qte_reelle_livre of the processed
                        // deliveries for this transaction.
                        if (!reader.IsDBNull(11))
                            trans.QteExpedie = reader.GetDecimal(11);
                        if (!reader.IsDBNull(12))
                            trans.DateRequise = reader.GetDateTime(12);
                        trans.Avisera = reader.GetBoolean(13);
                        trans.CommandeConfirme = reader.GetBoolean(14);
                        // Column 15 is a concat of ifnull values, so it is never NULL and can be
                        // read without a null check.
                        trans.Commentaire = reader.GetString(15);
                        // Only the presence of a flagged line matters here: any line with a
                        // pending adjustment marks the whole order.
                        if (!reader.IsDBNull(16))
                            trans.DemandeModification = true;
                        if (!reader.IsDBNull(17))
                            trans.DemandeAnnulation = true;
                        // The taxable subtotal counts lines whose product is taxable and lines
                        // that have no matching product row.
                        if (!reader.IsDBNull(18))
                            trans.SousTotalTaxable = reader.GetDecimal(18);
                        lst.Add(trans);
                    }
                    // The connexion is closed and its command's parameters are cleared before the
                    // list is returned.
                    connexion.MySqlConnection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Méthode qui permet d'avoir la transaction généré à partir d'une commande client.
            /// </summary>
            /// <param name="idcommandeclient">Identificateur de la commande client.</param>
            /// <param name="database">Le nom de la database.</param>
            /// <param name="address">Adresse du server sql.</param>
            public Transaction GetTransactionPourCommandeClient(int idcommandeclient, bool isAnglais, string database = null, string address = null)
            {
                // Works like the list query but for one customer order, and leaves out the
                // division, keyword, comment, request and taxable columns.
                using (Connexion connexion = new Connexion(database, address))
                {
                    var command = connexion.MySqlCommande;
                    command.Parameters.Add("@idcommande", MySqlDbType.Int32).Value = idcommandeclient;
                    command.Parameters.Add("@achats", MySqlDbType.Int16).Value = (int)Parametre.TypeContact.achats;

                    // The inner join on transactions_commande_client keeps only transactions tied
                    // to the requested customer order. Column positions 0 to 14 match those of the
                    // list query.
                    command.CommandText = "select t.idtransactions, t.reference Reference, t.date_transaction DateTransac," +
                        " if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                        "concat(ifnull(u.prenom,''), ' ', ifnull(u.nom,'')), sum(cast(dtl.qte_vendue * cast(dtl.prix - " +
                        "(dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), t.iddivision, ifnull(tcc.numerocommande,t.commande_client), " +
                        "ifnull(tcc.courriel,ifnull((select courriel from client_s_contact as cc where cc.idclient = t.idclient and cc.type = @achats limit 1),c.courriel)), " +
                        "tcc.idcommandeclient,sum(dtl.qte_expedie)," +
                        "(select sum(qte_reelle_livre) from livraison_traite as lt join livraisons as l on l.idlivraisons = lt.idlivraison where l.idtransaction = t.idtransactions)," +
                        "t.date_requise,t.avisera,t.commande_confirme from transactions as t left join transactions_detail as dtl on dtl.idtransaction = t.idtransactions " +
                        "join client_s as c on c.idclient = t.idclient left join usager as u on u.id = t.idusager_vendeur " +
                        "join transactions_commande_client as tcc on tcc.idtransaction = t.idtransactions " +
                        "where tcc.idcommandeclient = @idcommande;";
                    command.Connection.Open();
                    var reader = command.ExecuteReader();
                    Transaction trans = null;
                    // The aggregates without GROUP BY make MySQL return one row even when nothing
                    // matches. That row has a NULL transaction id, so checking column 0 is what
                    // turns "no order" into a null result.
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            trans = new Transaction();
                            int? idDivision = null;
                            if (!reader.IsDBNull(6))
                                idDivision = reader.GetInt32(6);
                            decimal? sousTotal = null;
                            if (!reader.IsDBNull(5))
                                sousTotal = reader.GetDecimal(5);
                            trans.IdTransaction = reader.GetInt32(0);
                            trans.Reference = reader.GetInt32(1);
                            trans.DateTransaction = reader.GetDateTime(2);
                            trans.Client = reader.GetString(3);
                            trans.Vendeur = reader.GetString(4);
                            trans.SousTotal = sousTotal;
                            trans.IdDivision = idDivision;
                            trans.TypeDeLigne = Transaction.TypeLigne.entete;
                            if (!reader.IsDBNull(7))
                                trans.CommandeClient = reader.GetString(7);
                            if (!reader.IsDBNull(8))
                                trans.CourrielClient = reader.GetString(8);
                            if (!reader.IsDBNull(9))
                                trans.IdCommandeClient = reader.GetInt32(9);
                            if (!reader.IsDBNull(10))
                                trans.QtePrepare = reader.GetDecimal(10);
                            if (!reader.IsDBNull(11))
                                trans.QteExpedie = reader.GetDecimal(11);
                            if (!reader.IsDBNull(12))
                                trans.DateRequise = reader.GetDateTime(12);
                            trans.Avisera = reader.GetBoolean(13);
                            trans.CommandeConfirme = reader.GetBoolean(14);
                            // The status is computed only here, in English or French according to
                            // isAnglais, after the quantities and flags it may depend on have been
                            // set.
                            trans.SetStatut(isAnglais);
                        }
                    }
                    connexion.MySqlConnection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return trans;
                }
            }
            /// <summary>
            /// Méthode qui permet d'avoir les lignes de détail d'une transaction pour les commandes reçues.
            /// </summary>
            /// <param name="idtransaction">Identificateur de la transaction.</param>
            /// <param name="isAnglais">True, le statut est affiché en anglais.</param>
            /// <param name="database">Le nom de la database.</param>
            /// <param name="address">Adresse du server sql.</param>
            public List<Transaction> GetLstDetailTransactionPourCommandeRecus(int idtransaction, bool isAnglais, string database = null, string address = null)
            {
                //ATTENTION DE NE PAS FAIRE UN SELECT DISTINCT QUI FAIT UN TRI ET RALENTIT
                using (Connexion connexion = new Connexion(database, address))
                {
                    var command = connexion.MySqlCommande;
                    command.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idtransaction;
                    // Lines with no sold quantity are excluded. The left join keeps lines that
                    // have no customer-order detail, and their avisera, required date, delivery
                    // mode and request columns then read as NULL.
                    command.CommandText = "select dtl.description,dtl.qte_vendue,cast(dtl.qte_vendue * cast(dtl.prix - " +
                        "(dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)),tdcc.avisera, tdcc.date_requise,dtl.idunite_mesure," +
                    "tdcc.mode_livraison,dtl.note,dtl.statut_commande,dtl.date_expedition,tdcc.demande_ajustement, tdcc.demande_annulation,dtl.idtransactions_detail " +
                        "from transactions_detail as dtl left join transactions_detail_commande_client as tdcc on tdcc.idlignetransaction = dtl.idtransactions_detail " +
                        "where dtl.idtransaction = @idtransaction and dtl.qte_vendue is not null";
                    command.Connection.Open();
                    var reader = command.ExecuteReader();
                    List<Transaction> lst = new List<Transaction>();
                    while (reader.Read())
                    {
                        var trans = new Transaction();
                        if (!reader.IsDBNull(0))
                            trans.Details = reader.GetString(0);
                        if (!reader.IsDBNull(1))
                            trans.QteVendue = reader.GetDecimal(1);
                        if (!reader.IsDBNull(2))
                            trans.SousTotal = reader.GetDecimal(2);
                        if (!reader.IsDBNull(3))
                            trans.Avisera = reader.GetBoolean(3);
                        if (!reader.IsDBNull(4))
                            trans.DateRequise = reader.GetDateTime(4);
                        if (!reader.IsDBNull(5))
                            trans.IdUniteMesure = reader.GetInt32(5);
                        if (!reader.IsDBNull(6))
                            trans.ModeLivraison = reader.GetString(6);
                        if (!reader.IsDBNull(7))
                            trans.Commentaire = reader.GetString(7);
                        Transaction.Detail.StatutCommande? statut = null;
                        DateTime? datePreparation = null;
                        if (!reader.IsDBNull(8))
                            statut = (Transaction.Detail.StatutCommande)reader.GetInt16(8);
                        if (!reader.IsDBNull(9))
                            datePreparation = reader.GetDateTime(9);
                        if (!reader.IsDBNull(10))
                            trans.DemandeModification = reader.GetBoolean(10);
                        if (!reader.IsDBNull(11))
                            trans.DemandeAnnulation = reader.GetBoolean(11);
                        // IdTransaction holds the detail line id here, not the transaction id.
                        if (!reader.IsDBNull(12))
                            trans.IdTransaction = reader.GetInt32(12);
                        // A known status is shown as its localized text, followed by the
                        // preparation date in parentheses except for the avisera status. With no
                        // status but a date, Statut is just the short date, because appending to a
                        // null string gives the date alone.
                        if (statut != null)
                        {
                            trans.Statut = Transaction.Detail.StatutCommandeToString((Transaction.Detail.StatutCommande)statut, isAnglais);
                            if (datePreparation != null && statut != Transaction.Detail.StatutCommande.avisera)
                                trans.Statut += " (" + datePreparation.Value.ToShortDateString() + ")";
                        }
                        else if (datePreparation != null)
                            trans.Statut += datePreparation.Value.ToShortDateString();
                        // Marks the object as a detail line, so it can be told apart from the
                        // header objects made by the other queries.
                        trans.TypeDeLigne = Transaction.TypeLigne.detail;
                        lst.Add(trans);
                    }
                    connexion.MySqlConnection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Méthode qui permet d'avoir le dernier courriel envoyé au client.
            /// </summary>
            /// <param name="idTransaction">Représente l'id pour aller chercher le dernier suivi de la transaction.</param>
            public SuiviTransaction.Entete GetDernierCourrielEnvoye(int idTransaction)
            {
                // Returns the most recent follow-up whose action is "email sent" for the
                // transaction, or null when there is none.
                using (Connexion connexion = new Connexion(true))
                {
                    var command = connexion.MySqlCommande;
                    command.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    command.Parameters.Add("@action", MySqlDbType.Int16).Value = (int)SuiviTransaction.ActionPosee.courrielEnvoye;

                    command.CommandText = "select idsuivi, date, commentaire from suivi_transaction where idtransaction = @idTransac " +
                        "and action = @action order by date desc limit 1;";
                    command.Connection.Open();
                    var reader = command.ExecuteReader();
                    SuiviTransaction.Entete suiviEntete = null;
                    if (reader.Read())
                        suiviEntete = new SuiviTransaction.Entete(reader.GetInt32(0), reader.GetDateTime(1), reader.GetString(2));
                    connexion.MySqlConnection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return suiviEntete;
                }
            }
            /// <summary>
            /// Méthode qui permet de mettre à jour l'idLigneTransaction avec l'id de la ligne d'une commande.
            /// </summary>
            /// <param name="idLigneTransaction">Id de la ligne de transaction qui sera attribué au sequence_bv de la ligne de commande.</param>
            /// <param name="idLigneCommande">Id de la ligne de commande pour identifier la ligne à mettre à jour.</param>
            public void UpdateIdLigneTransactionParIdLigneCommande(int idLigneTransaction, int idLigneCommande)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    connexion.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                    connexion.MySqlCommande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
                    // An unknown idLigneCommande updates no row and raises no error.
                    connexion.MySqlCommande.CommandText = "update detail_commande set sequence_bv = @idLigneTransac where idlignecommande = @idLigneCommande;";
                    connexion.MySqlConnection.Open();
                    connexion.MySqlCommande.ExecuteNonQuery();
                    connexion.MySqlConnection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Méthode qui permet de récupérer l'idLigneCommande et la quantité disponible en commande avec l'idLigneTransaction.
            /// </summary>
            /// <param name="idLigneTransac">Id de la ligne de transaction pour laquelle on veut avoir l'idLigneCommande.</param>
            /// <returns></returns>
            public StructDisponibleParCommande? GetQteDispoEnCommandeParIdLigneTransac(int idLigneTransac)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    connexion.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // The available quantity is the quantity still expected, set to 0 once the
                    // final reception is recorded, minus the quantities already reserved in
                    // transactions_priorite. For example, 100 ordered, 40 received and 25 reserved
                    // give 35. The result can be negative when reservations exceed what is still
                    // expected.
                    connexion.MySqlCommande.CommandText = "select dtl.idlignecommande, ifnull(if (dtl.receptionfinale = 1, 0, dtl.qtecommande - dtl.qterecu),0) - ifnull((select sum(p.quantite) from transactions_priorite as p where p.idlignecommande = dtl.idlignecommande),0) from detail_commande as dtl where dtl.sequence_bv = @idLigneTransac;";
                    connexion.MySqlConnection.Open();
                    var reader = connexion.MySqlCommande.ExecuteReader();
                    StructDisponibleParCommande? retour = null;
                    if (reader.Read())
                    {
                        retour = new StructDisponibleParCommande(reader.GetInt32(0), reader.GetDecimal(1));
                    }
                    connexion.MySqlConnection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return retour;
                }
            }
            /// <summary>
            /// Méthode qui permet de récupérer la quantité en commande avec l'idLigneTransaction.
            /// </summary>
            /// <param name="idLigneTransac">Id de la ligne de transaction pour laquelle on veut avoir la quantité en commande.</param>
            /// <returns></returns>
            public decimal GetQteEnCommandeParIdLigneTransac(int idLigneTransac)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    connexion.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // NULL ordered or received quantities give 0 through ifnull instead of a NULL
                    // result.
                    connexion.MySqlCommande.CommandText = "select ifnull(if (dtl.receptionfinale = 1, 0, dtl.qtecommande - dtl.qterecu),0) from detail_commande as dtl where dtl.sequence_bv = @idLigneTransac;";
                    connexion.MySqlConnection.Open();
                    var reader = connexion.MySqlCommande.ExecuteReader();
                    decimal retour = 0;
                    if (reader.Read())
                    {
                        retour = reader.GetDecimal(0);
                    }
                    connexion.MySqlConnection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return retour;
                }
            }
            /// <summary>
            /// Méthode qui permet de mettre à jour le vendeur dans la commande fournisseur.
            /// </summary>
            /// <param name="referenceBonDeVente">La référence du bon de vente pour mettre à jour la commande fournisseur liée si elle existe.</param>
            /// <param name="idVendeur">L'id du vendeur qui a créé le bon de commande.</param>
            /// <param name="database">Le nom de la database.</param>
            /// <param name="address">L'adresse du server sql.</param>
            public void UpdateVendeurDansCommandeFournisseur(int referenceBonDeVente, int idVendeur, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    connexion.MySqlCommande.Parameters.Add("@ref", System.Data.DbType.Int32).Value = referenceBonDeVente;
                    connexion.MySqlCommande.Parameters.Add("@id", System.Data.DbType.Int32).Value = idVendeur;
                    connexion.MySqlCommande.CommandText = "update commande set vendeur = @id where referencerensatix = @ref;";
                    connexion.MySqlConnection.Open();
                    connexion.MySqlCommande.ExecuteNonQuery();
                    connexion.MySqlConnection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Méthode qui permet d'ajouter une nouvelle signature de la transaction dans la base de données.
            /// </summary>
            /// <param name="idtransaction">Représente l'id de la transaction actuelle.</param>
            /// <param name="signature">Représente la signature encodé en base 30.</param>
            public void EnregistrerSignatureTransactionMobile(int idtransaction, string signature, string database = null, string address = null)
            {
                using (Connexion connexion = new Connexion(database, address))
                {
                    connexion.MySqlCommande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idtransaction;
                    connexion.MySqlCommande.Parameters.Add("@signature", MySqlDbType.String).Value = signature;
                    // The timestamp is the local clock of the machine running this code, not the
                    // database server time.
                    connexion.MySqlCommande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;

                    // The positional insert relies on the table's column order: the id (given as
                    // null), the transaction, the base30 signature, then the date.
                    connexion.MySqlCommande.CommandText = "insert into signature_transaction values(null,@idtransaction,@signature,@date)";
                    connexion.MySqlConnection.Open();
                    connexion.MySqlCommande.ExecuteNonQuery();
                    connexion.MySqlConnection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Méthode qui permet d'avoir la signature d'une transaction selon son idsignate_transaction.
            /// </summary>
            /// <param name="idsignature_transaction">Représente l'identificateur unique de la signature de la transaction.</param>
            public string GetSignatureTransactionParId(int idsignature_transaction)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    connexion.MySqlCommande.Parameters.Add("@idsignature", MySqlDbType.Int32).Value = idsignature_transaction;

                    connexion.MySqlCommande.CommandText = "select base30 from signature_transaction where idsignature_transaction = @idsignature";
                    connexion.MySqlConnection.Open();
                    var reader = connexion.MySqlCommande.ExecuteReader();
                    string str = string.Empty;
                    if (reader.Read())
                        str = reader.GetString(0);
                    connexion.MySqlConnection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return str;
                }
            }
            /// <summary>
            /// Méthode qui permet d'avoir la dernière signature d'une transaction et sa date selon l'id de la transaction.
            /// </summary>
            /// <param name="idtransaction">Représente l'identificateur de la transaction.</param>
            public object[] GetSignatureTransactionParIdTransaction(int idtransaction)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    connexion.MySqlCommande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idtransaction;

                    // Ordering by date descending means the most recently saved signature wins
                    // when several exist for the transaction.
                    connexion.MySqlCommande.CommandText = "select base30,date from signature_transaction where idtransaction = @idtransaction order by date desc limit 1";
                    connexion.MySqlConnection.Open();
                    var reader = connexion.MySqlCommande.ExecuteReader();
                    object[] objs = new object[2];
                    if (reader.Read())
                    {
                        objs[0] = reader.GetString(0);
                        objs[1] = reader.GetDateTime(1).ToShortDateString();
                    }
                    connexion.MySqlConnection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return objs;
                }
            }
            /// <summary>
            /// Méthode qui permet d'avoir le pièce jointe associée à la ligne de transaction.
            /// </summary>
            /// <param name="idLigneTransaction">Représente l'id de la ligne de transaction associée à la pièce jointe que l'on veut.</param>
            public Transaction.Detail.PJ GetTransactionDetailPJ(int idLigneTransaction)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    connexion.MySqlCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                    // The select * is read by position: 0 attachment id, 1 line id, 2 file name, 3
                    // file bytes, 4 MIME type, 5 optional number. A change in the table's column
                    // order changes what each field receives.
                    connexion.MySqlCommande.CommandText = "select * from transactions_detail_pj where idtransactions_detail = @idLigneTransac;";
                    connexion.MySqlConnection.Open();
                    var reader = connexion.MySqlCommande.ExecuteReader();
                    Transaction.Detail.PJ pj = null;
                    if (reader.Read())
                    {
                        pj = new Transaction.Detail.PJ();
                        pj.IdPJ = reader.GetInt32(0);
                        pj.IdLigneTransaction = reader.GetInt32(1);
                        pj.FileName = reader.GetString(2);
                        // The file content is read whole as a byte array from the raw column
                        // value.
                        pj.File = (byte[])reader.GetValue(3);
                        pj.MimeType = reader.GetString(4);
                        if (!reader.IsDBNull(5))
                            pj.Numero = reader.GetString(5);
                    }
                    connexion.MySqlConnection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return pj;
                }
            }
        }
        #endregion
        #endregion
    }
}
