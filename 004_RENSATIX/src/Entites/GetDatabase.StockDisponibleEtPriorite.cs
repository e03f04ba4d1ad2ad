/*
 * Reads and updates invoicing and stock-reservation data in a MySQL database through parameterised
 * MySqlConnector commands. Each method creates its own Connexion, binds its inputs as parameters,
 * runs one SQL statement, maps the rows into the program's types and closes the connection. No
 * state is shared between calls apart from the LocRetourBloque setting read by the two stock
 * checks. The stock checks answer yes or no by testing whether a query returns any row. The
 * priority readers add up reservations per reserve_sur kind into a StructPriorite, the disponible
 * readers list open order or transfer lines with quantity still free, and the last method
 * assembles the purchase orders tied to a transaction as header and detail rows.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RENSATIX.Comptabilite;

// ReSharper disable once CheckNamespace
namespace RENSATIX.Entites
// ReSharper restore once CheckNamespace
{
    public partial class GetDatabase
    {
        #region Facturation

        public partial class Facturation
        {
            /// <summary>
            /// Returns the client that an inscription invoice is billed to, found by joining
            /// inscription_client's idfacture_a to client_s. It returns null when no row matches.
            /// Only the first row is read, and every column is taken by its position in c.*, so the
            /// column order of client_s must match the indexes used below.
            /// </summary>
            public RENSATIX.Comptabilite.Client GetFactureAParIdFacture(int idFacture)
            {
                // A new Connexion is created for each call, and the using block disposes it when
                // the method returns, including when one of the typed getters throws.
                using (Connexion c = new Connexion())
                {
                    var command = c.MySqlCommande;

                    command.Parameters.Add("@idFact", MySqlConnector.MySqlDbType.Int32).Value = idFacture;
                    command.CommandText = "select c.* " +
                                          "from inscription_client as ins " +
                                          "join client_s as c on c.idclient = ins.idfacture_a " +
                                          "where ins.idfacture = @idFact;";

                    // The connection is opened only after the command text and parameters are in
                    // place, and this method closes it itself before returning.
                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    // Stays null when the invoice has no inscription row, or when its idfacture_a
                    // matches no client.
                    RENSATIX.Comptabilite.Client aRetourner = null;

                    if (reader.Read())
                    {
                        // Columns 0 and 1 go to the constructor. The columns read without an
                        // IsDBNull check (0, 1, 5 to 9, 12, 14, 15, 21 to 25, 28, 30 and 31) must
                        // hold values, since the typed getters throw on a database NULL.
                        aRetourner = new RENSATIX.Comptabilite.Client(reader.GetInt32(0), reader.GetString(1));
                        if (!reader.IsDBNull(2)) aRetourner.CleTri = reader.GetString(2);
                        if (!reader.IsDBNull(3)) aRetourner.Nom = reader.GetString(3);
                        if (!reader.IsDBNull(4)) aRetourner.Prenom = reader.GetString(4);
                        aRetourner.Adresse = reader.GetString(5);
                        aRetourner.Ville = reader.GetString(6);
                        aRetourner.CodePostal = reader.GetString(7);
                        aRetourner.IdPays = reader.GetInt32(8);
                        aRetourner.IdProvince = reader.GetInt32(9);
                        if (!reader.IsDBNull(10)) aRetourner.IdTaxeGroupe = reader.GetInt32(10);
                        if (!reader.IsDBNull(11)) aRetourner.IdTermePaiement = reader.GetInt32(11);
                        aRetourner.IdRecevable = reader.GetInt32(12);
                        if (!reader.IsDBNull(13)) aRetourner.IdTypeVente = reader.GetInt32(13);
                        // Column 14 is read as a 16-bit integer and cast straight to TypeClient; a
                        // C# enum cast does not validate, so a stored value outside the enum gives
                        // an unnamed enum value rather than an error.
                        aRetourner.TypeDeClient = (RENSATIX.Comptabilite.Client.TypeClient)reader.GetInt16(14);
                        aRetourner.IdCredit = reader.GetInt32(15);
                        if (!reader.IsDBNull(16)) aRetourner.LimiteCredit = reader.GetDecimal(16);
                        if (!reader.IsDBNull(17)) aRetourner.Courriel = reader.GetString(17);
                        if (!reader.IsDBNull(18)) aRetourner.SiteWeb = reader.GetString(18);
                        if (!reader.IsDBNull(19)) aRetourner.IdVendeur = reader.GetInt32(19);
                        if (!reader.IsDBNull(20)) aRetourner.IdFacturerA = reader.GetInt32(20);
                        // Flag columns are stored as small integers, and Convert.ToBoolean maps 0
                        // to false and any other value to true, so a stored 2 also reads as true.
                        aRetourner.CompteCharge = Convert.ToBoolean(reader.GetInt16(21));
                        aRetourner.AppliquerRabaisFacturation = Convert.ToBoolean(reader.GetInt16(22));
                        aRetourner.LangueDuClient = (Parametre.Langue)reader.GetInt16(23);
                        aRetourner.Actif = Convert.ToBoolean(reader.GetInt16(24));
                        aRetourner.DesactiverCourriel = Convert.ToBoolean(reader.GetInt16(25));
                        if (!reader.IsDBNull(26)) aRetourner.RetenueContractuelle = reader.GetDecimal(26);
                        if (!reader.IsDBNull(27)) aRetourner.NumeroNEQ = reader.GetString(27);
                        aRetourner.ImprimerCodeProduit = Convert.ToBoolean(reader.GetInt16(28));
                        if (!reader.IsDBNull(29)) aRetourner.DateCreation = reader.GetDateTime(29);
                        aRetourner.DesactiverSuivis = Convert.ToBoolean(reader.GetInt16(30));
                        aRetourner.NumeroDOS = reader.GetString(31);
                    }

                    command.Connection.Close();
                    // Removes the @idFact binding from the Connexion's command once the read is
                    // finished.
                    command.Parameters.Clear();

                    return aRetourner;
                }
            }

            /// <summary>
            /// Attaches the expense lines of a transaction to an invoice by setting their
            /// idfacture. Only lines with est_une_depense = 1 that still have no invoice are
            /// touched. A second call for the same transaction, even with another invoice id,
            /// therefore leaves already assigned lines alone and only picks up lines added since.
            /// </summary>
            public void FacturerLesDepenses(int idTransaction, int idFacture)
            {
                using (Connexion c = new Connexion())
                {
                    var command = c.MySqlCommande;

                    command.Parameters.Add("@idTransac", DbType.Int32).Value = idTransaction;
                    command.Parameters.Add("@idFact", DbType.Int32).Value = idFacture;
                    command.CommandText = "update transactions_detail set idfacture = @idFact where idtransaction = @idTransac and est_une_depense = 1 and idfacture is null;"; 

                    command.Connection.Open();
                    // The affected-row count from ExecuteNonQuery is not used, so a transaction
                    // with no matching line completes without any signal.
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Tells whether any stock row of the product, other than those whose numero is 1, has
            /// a positive available quantity across all branches. Available means located quantity
            /// minus priority reservations plus quantity still expected from open purchase order
            /// lines. For example, 10 located, 12 reserved and 5 still on order gives 10 - 12 + 5 =
            /// 3, which is above 0, so the method returns true. LIMIT 1 stops the query at the
            /// first stock row that qualifies.
            /// </summary>
            public bool StockDisponiblePourProduit(int idProd, bool ignorerLocalisationBloquerVente)
            {
                using (Connexion c = new Connexion())
                {
                    var command = c.MySqlCommande;

                    command.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProd;
                    // When the flag is false, every localisationstock row of the stock counts
                    // toward the located quantity, whatever its location.
                    if (!ignorerLocalisationBloquerVente)
                        command.CommandText =
                            "select stck.id " +
                            "from stock as stck " +
                            "where stck.idproduit = @idProd " +
                                "and stck.numero <> 1 " +
                                "and ifnull((select sum(ls.quantite) " +
                                            "from localisationstock as ls where ls.idstock = stck.id),0) " +
                                                "- ifnull((select sum(p.quantite) " +
                                                           "from transactions_detail as dtl " +
                                                           "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                           "where dtl.idstock = stck.id),0) " +
                                                "+ ifnull((select sum(dtl.qtecommande - dtl.qterecu) " +
                                                           "from detail_commande as dtl " +
                                                           "where dtl.receptionfinale = 0 " +
                                                                "and dtl.idstock = stck.id " +
                                                                "and dtl.service = 0 " +
                                                                "and dtl.est_backorder <> 3),0) > 0 limit 1;";
                    else
                    {
                        // When the flag is true, the located quantity only adds up rows whose
                        // localisation has bloque_vente = 0. The text is built in pieces so that a
                        // filter depending on a setting can be inserted into the join condition.
                        command.CommandText =
                            "select stck.id " +
                            "from stock as stck " +
                            "where stck.idproduit = @idProd " +
                            "and stck.numero <> 1 " +
                            "and ifnull((select sum(ls.quantite) " +
                                        "from localisationstock as ls " +
                                        "join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0 ";
                        // When the LocRetourBloque setting is on, locations of type 4 are also
                        // left out. This piece must be appended before the where fragment below
                        // because it extends the join's ON clause. The setting is read on every
                        // call, so a change takes effect at the next check.
                        if (Singleton.GetInstance.Parametre.LocRetourBloque) command.CommandText += " and l.type <> 4 ";
                        // The reservation and purchase order terms match the other branch. ifnull
                        // turns an empty sum into 0, so a stock row with no locations,
                        // reservations or order lines evaluates to 0 and is not returned. An order
                        // line adds qtecommande minus qterecu only while receptionfinale is 0,
                        // service is 0 and est_backorder is not 3.
                        command.CommandText += " where ls.idstock = stck.id),0) " +
                                            "- ifnull((select sum(p.quantite) " +
                                                        "from transactions_detail as dtl " +
                                                       "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail " +
                                                       "where dtl.idstock = stck.id),0) " +
                                            "+ ifnull((select sum(dtl.qtecommande - dtl.qterecu) " +
                                                       "from detail_commande as dtl " +
                                                       "where dtl.receptionfinale = 0 " +
                                                            "and dtl.idstock = stck.id " +
                                                            "and dtl.service = 0 " +
                                                            "and dtl.est_backorder <> 3),0) > 0 limit 1;";
                    }

                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    // HasRows is enough because the query only returns a stock id when the balance
                    // is positive; the id itself is never read.
                    bool aRetourner = reader.HasRows;

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return aRetourner;
                }
            }

            /// <summary>
            /// Runs the same availability test as StockDisponiblePourProduit, but for a single
            /// stock row and restricted to one branch. Located quantity counts only locations in
            /// branch idSucc, reservations only priorities with that idsuccursale, and open order
            /// lines only lines for that branch. Stock held in other branches is ignored, so a
            /// product can be available overall and still return false here. A stock row whose
            /// numero is 1, or an id with no stock row, gives false.
            /// </summary>
            public bool StockDisponible(int idStck, int idSucc, bool ignorerLocalisationBloquerVente)
            {
                using (Connexion c = new Connexion())
                {
                    var command = c.MySqlCommande;

                    command.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = idStck;
                    command.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;

                    // When the flag is false, every location of the branch counts toward the
                    // located quantity, blocked for sale or not.
                    if ( !ignorerLocalisationBloquerVente)
                        command.CommandText =   "select stck.id " +
                                                "from stock as stck " +
                                                "where stck.id = @idStck " +
                                                    "and stck.numero <> 1 " +
                                                    "and ifnull((select sum(ls.quantite) " +
                                                                "from localisationstock as ls " +
                                                                "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc " +
                                                                "where ls.idstock = stck.id),0) " +
                                                                    "- ifnull((select sum(p.quantite) " +
                                                                               "from transactions_detail as dtl " +
                                                                               "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc " +
                                                                               "where dtl.idstock = @idStck),0) " +
                                                                    "+ ifnull((select sum(dtl.qtecommande - dtl.qterecu) " +
                                                                               "from detail_commande as dtl " +
                                                                               "where dtl.receptionfinale = 0 " +
                                                                                    "and dtl.idstock = stck.id " +
                                                                                    "and dtl.idsuccursale = @idSucc " +
                                                                                    "and dtl.service = 0 " +
                                                                                    "and dtl.est_backorder <> 3),0) > 0 limit 1;";
                    else
                    {
                        // When the flag is true, a location must belong to the branch and have
                        // bloque_vente = 0. The type filter below is added inside this same ON
                        // clause, before the where fragment.
                        command.CommandText =
                            "select stck.id " +
                            "from stock as stck " +
                            "where stck.id = @idStck " +
                                "and stck.numero <> 1 " +
                                "and ifnull((select sum(ls.quantite) " +
                                            "from localisationstock as ls " +
                                            "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc and l.bloque_vente = 0 ";
                        // Reads LocRetourBloque from the Singleton settings at call time, the same
                        // way the product-level check does.
                        if (Singleton.GetInstance.Parametre.LocRetourBloque) command.CommandText += " and l.type <> 4 ";
                        // Priority quantities are matched through dtl.idstock = @idStck, which
                        // names the same row as stck.id because the outer query fixes stck.id to
                        // that parameter.
                        command.CommandText += " where ls.idstock = stck.id),0) " +
                                                    "- ifnull((select sum(p.quantite) " +
                                                               "from transactions_detail as dtl " +
                                                               "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc " +
                                                               "where dtl.idstock = @idStck),0) " +
                                                    "+ ifnull((select sum(dtl.qtecommande - dtl.qterecu) " +
                                                               "from detail_commande as dtl " +
                                                               "where dtl.receptionfinale = 0 " +
                                                                   "and dtl.idstock = stck.id " +
                                                                   "and dtl.idsuccursale = @idSucc " +
                                                                   "and dtl.service = 0 " +
                                                                   "and dtl.est_backorder <> 3),0) > 0 limit 1;";
                    }

                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    // True only if the single stock row passes the positive-balance filter.
                    bool aRetourner = reader.HasRows;

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return aRetourner;
                }
            }

            /// <summary>
            /// Adds up the priority quantities reserved on one stock row in one branch, one total
            /// per reserve_sur kind, and puts each total in the matching StructPriorite field. For
            /// example, groups (5, inventaire) and (3, commande) give enmain 5 and encommande 3,
            /// while entransfert and aucune keep the value the new StructPriorite starts with.
            /// Reservations from every transaction line on that stock are included.
            /// </summary>
            public StructPriorite GetPrioriteParStckEtSucc(int idStck, int idSucc)
            {
                using (Connexion c = new Connexion())
                {
                    var command = c.MySqlCommande;

                    command.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = idStck;
                    command.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;

                    command.CommandText =   "select sum(p.quantite), p.reserve_sur " +
                                            "from transactions_detail as dtl " +
                                            "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc " +
                                            "where dtl.idstock = @idStck " +
                                            "group by p.reserve_sur;";

                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    // Created before reading, so a stock with no reservation still returns an
                    // object instead of null.
                    StructPriorite aRetourner = new StructPriorite();

                    while (reader.Read())
                    {
                        // reserve_sur is read as a 16-bit integer and cast to ReserveSur. A value
                        // matching none of the four cases is skipped, and because the query groups
                        // by reserve_sur, each field is assigned at most once.
                        switch ((Transaction.Priorite.ReserveSur)reader.GetInt16(1))
                        {
                            case Transaction.Priorite.ReserveSur.inventaire:
                                aRetourner.enmain = reader.GetDecimal(0);
                                break;
                            case Transaction.Priorite.ReserveSur.commande:
                                aRetourner.encommande = reader.GetDecimal(0);
                                break;
                            case Transaction.Priorite.ReserveSur.transfert:
                                aRetourner.entransfert = reader.GetDecimal(0);
                                break;
                            case Transaction.Priorite.ReserveSur.aucun:
                                aRetourner.aucune = reader.GetDecimal(0);
                                break;
                        }
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return aRetourner;
                }
            }

            /// <summary>
            /// Returns the priority totals per reserve_sur kind for one transaction line across all
            /// branches, mapped into StructPriorite the same way as GetPrioriteParStckEtSucc.
            /// Unlike that method, it reads transactions_priorite alone, filtered by
            /// idtransactions_detail. database and address are passed unchanged to the Connexion
            /// constructor. A line with no priority gives a StructPriorite with no field set.
            /// </summary>
            public StructPriorite GetPrioriteParIdLigneTransac(int idLigneTransac, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address))
                {
                    var command = c.MySqlCommande;

                    command.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;

                    command.CommandText =   "select sum(p.quantite), p.reserve_sur " +
                                            "from transactions_priorite as p " +
                                            "where p.idtransactions_detail = @idLigneTransac " +
                                            "group by p.reserve_sur;";

                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    StructPriorite aRetourner = new StructPriorite();

                    // Each returned group fills one field. If a line has 4 reserved on hand in one
                    // branch and 2 in another, both rows share reserve_sur inventaire and are
                    // summed, so enmain becomes 6.
                    while (reader.Read())
                    {
                        switch ((Transaction.Priorite.ReserveSur)reader.GetInt16(1))
                        {
                            case Transaction.Priorite.ReserveSur.inventaire:
                                aRetourner.enmain = reader.GetDecimal(0);
                                break;
                            case Transaction.Priorite.ReserveSur.commande:
                                aRetourner.encommande = reader.GetDecimal(0);
                                break;
                            case Transaction.Priorite.ReserveSur.transfert:
                                aRetourner.entransfert = reader.GetDecimal(0);
                                break;
                            case Transaction.Priorite.ReserveSur.aucun:
                                aRetourner.aucune = reader.GetDecimal(0);
                                break;
                        }
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return aRetourner;
                }
            }

            /// <summary>
            /// This overload gives the same per-kind totals as the one above but counts only
            /// priorities whose idsuccursale equals idSucc. A call with two int arguments binds
            /// here, because an int has no implicit conversion to the other overload's string
            /// database parameter.
            /// </summary>
            public StructPriorite GetPrioriteParIdLigneTransac(int idLigneTransac, int idSucc, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address))
                {
                    var command = c.MySqlCommande;

                    command.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    command.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;

                    command.CommandText =   "select sum(p.quantite), p.reserve_sur " +
                                            "from transactions_priorite as p " +
                                            "where p.idtransactions_detail = @idLigneTransac and p.idsuccursale = @idSucc " +
                                            "group by p.reserve_sur;";

                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    StructPriorite aRetourner = new StructPriorite();

                    // With 4 on hand in this branch and 2 in another, this overload gives enmain
                    // 4.
                    while (reader.Read())
                    {
                        switch ((Transaction.Priorite.ReserveSur)reader.GetInt16(1))
                        {
                            case Transaction.Priorite.ReserveSur.inventaire:
                                aRetourner.enmain = reader.GetDecimal(0);
                                break;
                            case Transaction.Priorite.ReserveSur.commande:
                                aRetourner.encommande = reader.GetDecimal(0);
                                break;
                            case Transaction.Priorite.ReserveSur.transfert:
                                aRetourner.entransfert = reader.GetDecimal(0);
                                break;
                            case Transaction.Priorite.ReserveSur.aucun:
                                aRetourner.aucune = reader.GetDecimal(0);
                                break;
                        }
                    }

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return aRetourner;
                }
            }

            public List<StructDisponibleParCommande> GetDisponibleParCommande(int idStck, int idSucc, int idLigneTransac)
            {
                using (Connexion c = new Connexion())
                {
                    var command = c.MySqlCommande;

                    command.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = idStck;
                    command.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    command.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                    // @encomm is bound to 1 and compared with p.reserve_sur, so only reservations
                    // of that kind reduce the free quantity of an order line.
                    command.Parameters.Add("@encomm", MySqlConnector.MySqlDbType.Int16).Value = 1;

                    // MySQL lets HAVING test the Qte alias without a GROUP BY, which filters on
                    // the computed column without repeating its expression in the WHERE clause.
                    command.CommandText =   "select dtl.idlignecommande, dtl.qtecommande - dtl.qterecu - ifnull((select sum(p.quantite) from transactions_priorite as p where p.idlignecommande = dtl.idlignecommande and p.reserve_sur = @encomm), 0) Qte " +
                                            "from detail_commande as dtl where dtl.idstock = @idStck and dtl.idsuccursale = @idSucc and dtl.receptionfinale = 0 and dtl.qterecu < dtl.qtecommande and dtl.est_backorder <> 3 " +
                                                                              "/*and (dtl.sequence_bv = 0 or dtl.sequence_bv = @idLigneTransac)*/ " +
                                                                              "having Qte > 0 order by dtl.datelivraisonprevue;";

                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    // Rows are added in query order, so the list keeps the sort by
                    // datelivraisonprevue.
                    List<StructDisponibleParCommande> aRetourner = new List<StructDisponibleParCommande>();

                    while (reader.Read()) aRetourner.Add(new StructDisponibleParCommande(reader.GetInt32(0), reader.GetDecimal(1)));

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return aRetourner;
                }
            }

            public List<StructDisponibleParTransfert> GetDisponibleParTransfert(int idStck, int idSucc, int idLigneTransac)
            {
                using (Connexion c = new Connexion())
                {
                    MySqlConnector.MySqlCommand command = c.MySqlCommande;

                    command.Parameters.Add("@idStck", MySqlConnector.MySqlDbType.Int32).Value = idStck;
                    command.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    command.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                    // @entransfert is bound to 2 and matched against p.reserve_sur, so
                    // reservations of any other kind do not reduce the transfer quantity.
                    command.Parameters.Add("@entransfert", MySqlConnector.MySqlDbType.Int16).Value = 2;

                    command.CommandText =
                        "SELECT dtl.idtransfert_detail, dtl.qte_transfere - dtl.qte_recue - IFNULL((SELECT SUM(p.quantite) " +
                            "FROM transactions_priorite AS p WHERE p.idtransfert_detail = dtl.idtransfert_detail " +
                            "AND p.reserve_sur = @entransfert), 0) Qte FROM transfert_detail AS dtl " +
                        "WHERE dtl.idstock = @idStck AND dtl.idsuccursale_destination = @idSucc AND dtl.finale = 0 " +
                        "AND dtl.qte_recue < dtl.qte_transfere HAVING Qte > 0 ORDER BY dtl.idlignetransaction DESC;";

                    command.Connection.Open();
                    MySqlConnector.MySqlDataReader reader = command.ExecuteReader();

                    List<StructDisponibleParTransfert> aRetourner = new List<StructDisponibleParTransfert>();

                    while (reader.Read()) aRetourner.Add(new StructDisponibleParTransfert(reader.GetInt32(0), reader.GetDecimal(1)));

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return aRetourner;
                }
            }

            /// <summary>
            /// Permet de rammener les commandes affectées à un BV
            /// </summary>
            public List<Transaction.VMCommandes> GetLstCommandePourBv(int idTransac)
            {
                // Builds one flat list of purchase orders and their lines for the transaction, as
                // header rows (Type 0) and detail rows (Type 1). Four queries are combined with
                // UNION ALL. The first pair finds order lines whose sequence_bv points at a line
                // of the transaction. The second pair finds order lines with sequence_bv of 0 or
                // less, reached through the transaction's priorities. Both paths skip lines with
                // qtecommande of 0 or less or with est_backorder 3.
                using (Connexion c = new Connexion())
                {
                    var command = c.MySqlCommande;

                    command.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;

                    // Every branch returns the same 19 columns in the same order. Header rows fill
                    // the line columns with literals (0, empty strings, '0001-01-01') and detail
                    // rows fill the header columns the same way, because the constructor call
                    // below reads by position. Headers use GROUP BY c.id to give one row per order
                    // on each path. The final ORDER BY idComm, Type puts each order's header right
                    // before its lines.
                    command.CommandText = "select c.id IdComm, " +
                                                 "c.nocommande, " +
                                                 "f.nom, " +
                                                 "c.date, " +
                                                 "c.confirme, " +
                                                 "0, " +
                                                 "'', " +
                                                 "'', " +
                                                 "0, " +
                                                 "0, " +
                                                 "'0001-01-01', " +
                                                 "'', " +
                                                 "0, " +
                                                 "concat(u.prenom, ' ', u.nom), " +
                                                 "s.nom, " +
                                                 "0, " +
                                                 "0, " +
                                                 "0, " +
                                                 "0 Type " +
                                          "from transactions_detail as dtl " +
                                              "join detail_commande as dtlComm on dtlComm.sequence_bv = dtl.idtransactions_detail and dtlComm.qtecommande > 0 and dtlComm.est_backorder <> 3 " +
                                              "join commande as c on c.id = dtlComm.idcommande " +
                                              "join fournisseur_s as f on f.numero = c.fournisseur " +
                                              "join usager as u on u.id = c.usager " +
                                              "join succursale as s on s.numero = c.idsuccursale " +
                                              "join produit as p on p.id = dtlComm.idproduit " +
                                          "where dtl.idtransaction = @idTransac group by c.id " +
                                          "union all " +
                                          "select dtlComm.idcommande IdComm, " +
                                                 "'', " +
                                                 "'', " +
                                                 "'0001-01-01', " +
                                                 "0, " +
                                                 "dtl.ligne, " +
                                                 "if (stck.numero > 1, stck.numero, p.numero), " +
                                                 "dtl.description, " +
                                                 "dtlComm.qtecommande, " +
                                                 "dtlComm.qterecu, " +
                                                 "dtlComm.datelivraisonprevue, " +
                                                 "um.codefr, " +
                                                 "dtlComm.est_backorder, " +
                                                 "'', " +
                                                 "'', " +
                                                 "p.id, " +
                                                 "ifnull(stck.id, 0), " +
                                                 "dtl.idtransactions_detail, " +
                                                 "1 Type " +
                                          "from transactions_detail as dtl " +
                                              "join detail_commande as dtlComm on dtlComm.sequence_bv = dtl.idtransactions_detail and dtlComm.qtecommande > 0 and dtlComm.est_backorder <> 3 " +
                                              "join produit as p on p.id = dtlComm.idproduit " +
                                              "left join stock as stck on stck.id = dtlComm.idstock " +
                                              "join unite_vente as um on um.id = dtlComm.idumesure " +
                                          "where dtl.idtransaction = @idTransac " +
                                          "union all " +
                                          "select c.id IdComm, " +
                                                 "c.nocommande, " +
                                                 "f.nom, " +
                                                 "c.date, " +
                                                 "c.confirme, " +
                                                 "0, " +
                                                 "'', " +
                                                 "'', " +
                                                 "0, " +
                                                 "0, " +
                                                 "'0001-01-01', " +
                                                 "'', " +
                                                 "0, " +
                                                 "concat(u.prenom, ' ', u.nom), " +
                                                 "s.nom, " +
                                                 "0, " +
                                                 "0, " +
                                                 "0, " +
                                                 "0 Type " +
                                          "from transactions_detail as dtl " + 
                                              "join transactions_priorite as pri on pri.idtransactions_detail = dtl.idtransactions_detail " +
                                              "join detail_commande as dtlComm on dtlComm.idlignecommande = pri.idlignecommande and dtlComm.sequence_bv <= 0 and dtlComm.qtecommande > 0 and dtlComm.est_backorder <> 3 " +
                                              "join commande as c on c.id = dtlComm.idcommande " +
                                              "join fournisseur_s as f on f.numero = c.fournisseur " +
                                              "join usager as u on u.id = c.usager " +
                                              "join succursale as s on s.numero = c.idsuccursale " +
                                              "join produit as p on p.id = dtlComm.idproduit " +
                                          "where dtl.idtransaction = @idTransac group by c.id " +
                                          "union all " +
                                          "select dtlComm.idcommande IdComm, " +
                                                 "'', " +
                                                 "'', " +
                                                 "'0001-01-01', " +
                                                 "0, " +
                                                 "dtl.ligne, " +
                                                 "if (stck.numero > 1, stck.numero, p.numero), " +
                                                 "dtl.description, " +
                                                 "dtlComm.qtecommande, " +
                                                 "dtlComm.qterecu, " +
                                                 "dtlComm.datelivraisonprevue, " +
                                                 "um.codefr, " +
                                                 "dtlComm.est_backorder, " +
                                                 "'', " +
                                                 "'', " +
                                                 "p.id, " +
                                                 "ifnull(stck.id, 0), " +
                                                 "dtl.idtransactions_detail, " +
                                                 "1 Type " +
                                          "from transactions_detail as dtl " +
                                              "join transactions_priorite as pri on pri.idtransactions_detail = dtl.idtransactions_detail " +
                                              "join detail_commande as dtlComm on dtlComm.idlignecommande = pri.idlignecommande and dtlComm.sequence_bv <= 0 and dtlComm.qtecommande > 0 and dtlComm.est_backorder <> 3 " +
                                              "join produit as p on p.id = dtlComm.idproduit " +
                                              "left join stock as stck on stck.id = dtlComm.idstock " +
                                              "join unite_vente as um on um.id = dtlComm.idumesure " +
                                          "where dtl.idtransaction = @idTransac " +
                                          "order by idComm, Type;";

                    command.Connection.Open();
                    var reader = command.ExecuteReader();

                    List<Transaction.VMCommandes> aRetourner = new List<Transaction.VMCommandes>();

                    // Columns map by position to the VMCommandes constructor: column 12 is cast to
                    // DetailCommande.Type and column 18 to TypeLigne, from the 0 or 1 set by each
                    // union branch. In detail rows, the code column holds the stock numero when it
                    // is above 1 and the product numero otherwise. A line without stock leaves
                    // stck.numero NULL through the left join, so the comparison fails, the product
                    // number is used, and the stock id column falls back to 0.
                    while (reader.Read())
                        aRetourner.Add(new Transaction.VMCommandes(reader.GetInt32(0),
                                                                    reader.GetString(1),
                                                                    reader.GetString(2),
                                                                    reader.GetDateTime(3),
                                                                    Convert.ToBoolean(reader.GetInt16(4)),
                                                                    reader.GetInt32(5),
                                                                    reader.GetString(6),
                                                                    reader.GetString(7),
                                                                    reader.GetDecimal(8),
                                                                    reader.GetDecimal(9),
                                                                    reader.GetDateTime(10),
                                                                    reader.GetString(11),
                                                                    (DetailCommande.Type)reader.GetInt16(12),
                                                                    reader.GetString(13),
                                                                    reader.GetString(14),
                                                                    reader.GetInt32(15),
                                                                    reader.GetInt32(16),
                                                                    reader.GetInt32(17),
                                                                    (Transaction.VMCommandes.TypeLigne)reader.GetInt16(18)));

                    command.Connection.Close();
                    command.Parameters.Clear();

                    return aRetourner;
                }
            }
        }
        #endregion
    }
}
