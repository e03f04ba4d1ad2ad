/*
 * Reads inventory quantities from MySQL for one branch (succursale), either as one row per shelf
 * location of a product or as a single summary row for one stock record. Each method opens its own
 * Connexion and binds the product or stock id, the branch id and a reservation kind as named
 * parameters. It then picks one of two SQL texts, depending on whether locations blocked for sale
 * are to be left out, and maps the reader columns into LocStock or StructInventaire objects. Every
 * quantity column is a correlated subquery wrapped in ifnull(...,0): on-hand from
 * localisationstock, reserved from transactions_priorite, and still-expected from open
 * detail_commande lines. The list methods always pass exclureEnCommande as the calculation mode,
 * while the summary methods read it from a Parametre.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Class Inventaire
        public partial class Inventaire
        {
            #region Stock disponible par succursale pour expédition exclure Res. Commande

            /// <summary>Méthode pour obtenir les lstStockDisponibleParSuccPourExpeditionExclureResCommande en se connectant à une DB spécifique.</summary>
            /// <param name="idProd">Id du produit.</param>
            /// <param name="idSucc">Id de la système.</param>
            /// <param name="database">Database de la connexion.</param>
            /// <param name="address">Adresse du serveur.</param>
            public List<frmSelectionnerStockExpedition.LocStock> GetLstStockDisponibleParSuccPourExpeditionExclureResCommande(int idProd, int idSucc, bool locretourBloque, bool ignorerLocalisationBloquerVente, string database = null, string address = null)
            {
                // database and address are passed to Connexion as given, nulls included. The using
                // block disposes cn when the method returns. If the query throws, the later Close
                // and Parameters.Clear lines are skipped and only that disposal runs.
                using (Connexion cn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cn.MySqlCommande;

                    // The ids go in as typed parameters and are never concatenated into the SQL
                    // text. Only fixed fragments are appended to CommandText below.
                    cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    // Priorities whose reserve_sur equals this enum value are not counted as
                    // reserved, both in column 4 and in the availability test of the WHERE clause.
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int32).Value = Transaction.Priorite.ReserveSur.commande;

                    // When the flag is false, every location of the branch counts. The columns
                    // are: 0 stock id, 1 numero, 2 lotteinture, 3 on-hand in the branch, 4
                    // reserved in the branch, 5 still expected on open order lines (qtecommande -
                    // qterecu, with receptionfinale = 0, service = 0, est_backorder <> 3), 6
                    // coutachat, 7 location id, 8 quantity at that location, 9 localisationstock
                    // id, 10 nometagere. A row is kept only when on-hand minus reserved is above
                    // 0; for example, 10 on hand with 4 reserved gives 6 and keeps the stock,
                    // while 10 reserved drops it.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where ls.idstock = stck.id),0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3),0),stck.coutachat,l.id,lst.quantite,lst.id,l.nometagere from localisationstock as lst join localisation as l on l.id = lst.idlocalisation and l.idsuccursale = @succ join stock as stck on stck.id = lst.idstock where stck.idproduit = @idProd and stck.numero <> 1 and ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where ls.idstock = stck.id),0) - ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0) > 0 and lst.quantite > 0 group by lst.id order by stck.numero;";
                    else
                    {
                        // In this branch the on-hand subquery counts only locations with
                        // bloque_vente = 0. locretourBloque is read only here; when
                        // ignorerLocalisationBloquerVente is false it has no effect.
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                        // Each appended fragment begins and ends with a space so it cannot merge
                        // with the neighbouring tokens of the concatenated SQL.
                        if (locretourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        // The same location filters must be repeated inside the WHERE-clause
                        // subquery so that the availability test subtracts reservations from the
                        // same on-hand figure that column 3 reports.
                        cmd.CommandText += " where ls.idstock = stck.id),0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3),0),stck.coutachat,l.id,lst.quantite,lst.id,l.nometagere from localisationstock as lst join localisation as l on l.id = lst.idlocalisation and l.idsuccursale = @succ join stock as stck on stck.id = lst.idstock where stck.idproduit = @idProd and stck.numero <> 1 and ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                        if (locretourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        // This piece closes the availability subtraction. From here on, the
                        // appended conditions refer to the outer alias l, the location of the row
                        // itself, because the subqueries that shadow l are already closed.
                        cmd.CommandText += " where ls.idstock = stck.id),0) - ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0) > 0 ";
                        // This type filter, unlike the two above, removes individual rows whose
                        // own location has type 4.
                        if (locretourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        // Rows at locations blocked for sale, or with quantity 0 or less, are
                        // dropped. group by lst.id yields one row per localisationstock record,
                        // and the list comes out ordered by stock numero.
                        cmd.CommandText += " and l.bloque_vente = 0 and lst.quantite > 0 group by lst.id order by stck.numero;";
                    }
                    // The connection is opened only after CommandText is complete. The three
                    // parameters are already bound by this point.
                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();

                    List<frmSelectionnerStockExpedition.LocStock> lstStockDisponibleParSucc = new List<frmSelectionnerStockExpedition.LocStock>();

                    // This mode is fixed for every row and does not depend on the configured
                    // Parametre, unlike the single-stock methods further down.
                    Parametre.CalculQuantiteDisponible calcul = Parametre.CalculQuantiteDisponible.exclureEnCommande;

                    // Each row becomes one LocStock. When no row matches, the loop never runs and
                    // an empty list is returned, not null.
                    while (dr.Read())
                    {
                        // The arguments follow the SELECT column order, with calcul inserted after
                        // column 5. Columns 3 to 5 are ifnull-wrapped, so GetDecimal never meets a
                        // NULL sum even when a stock has no location, reservation or order line.
                        frmSelectionnerStockExpedition.LocStock locStock = new frmSelectionnerStockExpedition.LocStock(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetDecimal(3), dr.GetDecimal(4), dr.GetDecimal(5), calcul, dr.GetDecimal(6), dr.GetInt32(7), dr.GetDecimal(8), dr.GetInt32(9), dr.GetString(10));
                        lstStockDisponibleParSucc.Add(locStock);
                    }
                    // Closing happens after the loop has read every row, because the reader needs
                    // the open connection.
                    cmd.Connection.Close();

                    // This empties the parameter collection of cn.MySqlCommande, so any later use
                    // of that same command object does not find @idProd, @succ and
                    // @reserveCommande already defined.
                    cmd.Parameters.Clear();
                    return lstStockDisponibleParSucc;
                }
            }
            #endregion
            #region Stock en main par succursale pour expédition exclure Res. Commande

            /// <summary>Méthode pour obtenir les lstStockEnMainParSuccPourExpeditionExclureResCommande en se connectant à une DB spécifique.</summary>
            /// <param name="idProd">Id du produit.</param>
            /// <param name="idSucc">Id de la système.</param>
            /// <param name="database">Database de la connexion.</param>
            /// <param name="address">Adresse du serveur.</param>
            public List<frmSelectionnerStockExpedition.LocStock> GetLstStockEnMainParSuccPourExpeditionExclureResCommande(int idProd, int idSucc, bool locretourBloque, bool ignorerLocalisationBloquerVente, string database = null, string address = null)
            {
                // The connection and parameter handling follow the same pattern as the list method
                // above, with the same reliance on the using block.
                using (Connexion cn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cn.MySqlCommande;

                    cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    // Here @reserveCommande only shapes column 4 (reserved quantity). No row is
                    // filtered on reservations.
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int32).Value = Transaction.Priorite.ReserveSur.commande;

                    // Unlike the available-stock list, there is no on-hand minus reserved test.
                    // Every branch location holding a positive quantity of a matching stock is
                    // listed. For example, a stock with 10 on hand and 10 reserved still appears,
                    // with column 3 = 10 and column 4 = 10.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where ls.idstock = stck.id),0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3),0),stck.coutachat,l.id,lst.quantite,lst.id,l.nometagere from localisationstock as lst join localisation as l on l.id = lst.idlocalisation and l.idsuccursale = @succ join stock as stck on stck.id = lst.idstock where stck.idproduit = @idProd and stck.numero <> 1 and lst.quantite > 0 group by lst.id order by stck.numero;";
                    else
                    {
                        // Locations blocked for sale are left out of the on-hand column and of the rows,
                        // and the type 4 filter is appended only when locretourBloque is set.
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                        // This type filter narrows only the on-hand sum of column 3.
                        if (locretourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        // The outer WHERE clause ends at numero <> 1 with no subquery after it.
                        // The type filter appended next therefore acts on the row's own location.
                        cmd.CommandText += " where ls.idstock = stck.id),0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3),0),stck.coutachat,l.id,lst.quantite,lst.id,l.nometagere from localisationstock as lst join localisation as l on l.id = lst.idlocalisation and l.idsuccursale = @succ join stock as stck on stck.id = lst.idstock where stck.idproduit = @idProd and stck.numero <> 1  ";
                        // This removes rows whose own location has type 4, on top of the
                        // bloque_vente filter appended below.
                        if (locretourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        // This final fragment always closes the statement, whichever way the type
                        // filter went.
                        cmd.CommandText += " and l.bloque_vente = 0 and lst.quantite > 0 group by lst.id order by stck.numero;";
                    }
                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();

                    List<frmSelectionnerStockExpedition.LocStock> lstStockEnMainParSucc = new List<frmSelectionnerStockExpedition.LocStock>();

                    // The same fixed mode as the available-stock list is used, regardless of the
                    // configured setting.
                    Parametre.CalculQuantiteDisponible calcul = Parametre.CalculQuantiteDisponible.exclureEnCommande;

                    while (dr.Read())
                    {
                        // The constructor arguments must stay in step with the SELECT column
                        // order, which is identical in both SQL texts of this method.
                        frmSelectionnerStockExpedition.LocStock locStock = new frmSelectionnerStockExpedition.LocStock(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetDecimal(3), dr.GetDecimal(4), dr.GetDecimal(5), calcul, dr.GetDecimal(6), dr.GetInt32(7), dr.GetDecimal(8), dr.GetInt32(9), dr.GetString(10));
                        lstStockEnMainParSucc.Add(locStock);
                    }
                    // The connection is closed only after the loop has consumed the reader.
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                    // The list may be empty, never null.
                    return lstStockEnMainParSucc;
                }
            }
            #endregion
            #region Utilisation des méthodes GetInventaireParStckEtSucc et GetInventaireParStckEtSuccExclureReserveSurCommande avec une connexion interne

            /// <summary>Méthode pour obtenir les structs structInventaire en se connectant à une DB spécifique.</summary>
            /// <param name="idStck">Id de stock.</param>
            /// <param name="idSucc">Id de la système.</param>
            /// <param name="ignorerLocalisationBloquerVente">Inclure localisations bloquer vente.</param>
            /// <param name="database">Database de la connexion.</param>
            /// <param name="address">Adresse du serveur.</param>
            public StructInventaire GetInventaireParStckEtSucc(int idStck, int idSucc, bool ignorerLocalisationBloquerVente = false, string database = null, string address = null)
            {
                // Each call opens its own Connexion for a single-row lookup of one stock record.
                using (Connexion cn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cn.MySqlCommande;

                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    // This parameter is bound as Int16 with the literal 1, not with the enum used
                    // elsewhere in this file. Only column 6 reads it.
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                    // The query returns at most one row, since it filters on stck.id = @idStck.
                    // Column 4 sums every priority in the branch whatever its reserve_sur; column
                    // 6 sums only those whose reserve_sur differs from 1. For example, priorities
                    // of 3 with reserve_sur = 1 and 2 with another value give column 4 = 5 and
                    // column 6 = 2.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where ls.idstock = stck.id), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    else
                    {
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                        // The type 4 exclusion here comes from the global Singleton setting, not
                        // from an argument. It applies even when database points at another
                        // database.
                        if (Singleton.GetInstance.Parametre.LocRetourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        // Only the on-hand column changes between the two texts. Columns 4 to 6
                        // are identical in both.
                        cmd.CommandText += " where ls.idstock = stck.id), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";

                    }
                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();

                    // This default is what the caller receives when no stock has id idStck.
                    StructInventaire stckInv = new StructInventaire();

                    Parametre.CalculQuantiteDisponible calcul;
                    // When database is null, the mode comes from the global Parametre. Otherwise a
                    // Parametre is built for the named database and address, and this happens
                    // while dr is still open on cn.
                    if (database == null)
                        calcul = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                    else
                    {
                        Parametre parametre = new Parametre(database, address, true);
                        calcul = parametre.CalculDeLaQuantiteDisponible;
                    }

                    // Column 6 is passed after column 5, so the constructor receives both the full
                    // and the filtered reserved sums. The last argument is always an empty string.
                    if (dr.Read())
                        stckInv = new StructInventaire(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetDecimal(3), dr.GetDecimal(4), dr.GetDecimal(5), dr.GetDecimal(6), calcul, "");

                    // The connection is closed whether or not a row was read.
                    cmd.Connection.Close();

                    // The parameter collection is emptied, as in the list methods.
                    cmd.Parameters.Clear();

                    return stckInv;
                }
            }
            /// <summary>Méthode pour obtenir les structInventaire en se connectant à une DB spécifique.</summary>
            /// <param name="idStck">Id de stock.</param>
            /// <param name="idSucc">Id de la système.</param>
            /// <param name="ignorerLocalisationBloquerVente">Inclure localisations bloquer vente pour le calcul de qté dispo.</param>
            /// <param name="database">Database de la connexion.</param>
            /// <param name="address">Adresse du serveur.</param>
            public StructInventaire GetInventaireParStckEtSuccExclureReserveSurCommande(int idStck, int idSucc, bool ignorerLocalisationBloquerVente, string database = null, string address = null)
            {
                // The connection pattern is the same as in GetInventaireParStckEtSucc.
                using (Connexion cn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cn.MySqlCommande;

                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    // This is the enum value, bound as Int32, and it is read by both reserved
                    // columns.
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int32).Value = Transaction.Priorite.ReserveSur.commande;

                    // Columns 4 and 6 use the same filtered subquery, so they always carry equal
                    // values. With 3 reserved on commande and 2 on another kind, both are 2.
                    // Column 3 still counts every location of the branch when the flag is false.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ  where ls.idstock = stck.id), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    else
                    {
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                        // As in GetInventaireParStckEtSucc, the type 4 filter depends on the
                        // global setting, not on an argument.
                        if (Singleton.GetInstance.Parametre.LocRetourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        // Only the on-hand subquery differs from the text used when the flag is
                        // false.
                        cmd.CommandText += " where ls.idstock = stck.id), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    }
                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();

                    StructInventaire stckInv = new StructInventaire();

                    Parametre.CalculQuantiteDisponible calcul;
                    // The mode selection is the same as in GetInventaireParStckEtSucc: global
                    // Parametre when database is null, otherwise one built for that database.
                    if (database == null)
                        calcul = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                    else
                    {
                        Parametre parametre = new Parametre(database, address, true);
                        calcul = parametre.CalculDeLaQuantiteDisponible;
                    }

                    // When the stock id is unknown, no row is read and the default
                    // StructInventaire is returned.
                    if (dr.Read())
                    {
                        stckInv = new StructInventaire(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetDecimal(3), dr.GetDecimal(4), dr.GetDecimal(5), dr.GetDecimal(6), calcul, "");
                    }


                    // The connection is closed after the single read.
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    // The result may be the default value when nothing matched.
                    return stckInv;
                }
            }
            /// <summary>Méthode pour obtenir les structInventaire en se connectant à une DB spécifique.</summary>
            /// <param name="idStck">Id de stock.</param>
            /// <param name="idSucc">Id de la système.</param>
            /// <param name="locRetourBloque">Exclure les localisations de retour.</param>
            /// <param name="ignorerLocalisationBloquerVente">Qté dispo avec les loc. bloquées en vente. </param>
            /// <param name="database">Database de la connexion.</param>
            /// <param name="address">Adresse du serveur.</param>
            public StructInventaire GetInventaireParStckEtSuccExclureReserveSurCommandeMobile(int idStck, int idSucc, bool locRetourBloque, bool ignorerLocalisationBloquerVente, string database = null, string address = null)
            {
                // Each call opens its own Connexion for a single-row lookup.
                using (Connexion cn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cn.MySqlCommande;

                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    // The same enum value is bound as in the method above.
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int32).Value = Transaction.Priorite.ReserveSur.commande;

                    // The SQL matches GetInventaireParStckEtSuccExclureReserveSurCommande. The
                    // only difference is where the type 4 switch comes from.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ  where ls.idstock = stck.id), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    else
                    {
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                        // Here the type 4 exclusion is taken from the locRetourBloque argument
                        // rather than from the global Singleton setting. It is read only when
                        // ignorerLocalisationBloquerVente is true.
                        if (locRetourBloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        cmd.CommandText += " where ls.idstock = stck.id), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    }
                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();

                    StructInventaire stckInv = new StructInventaire();

                    Parametre.CalculQuantiteDisponible calcul;
                    // The mode still comes from the global Parametre when database is null, even
                    // though the type filter comes from an argument.
                    if (database == null)
                        calcul = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                    else
                    {
                        Parametre parametre = new Parametre(database, address, true);
                        calcul = parametre.CalculDeLaQuantiteDisponible;
                    }

                    // At most one row can come back, since the query filters on the stock id.
                    if (dr.Read())
                    {
                        stckInv = new StructInventaire(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetDecimal(3), dr.GetDecimal(4), dr.GetDecimal(5), dr.GetDecimal(6), calcul, "");
                    }


                    // The connection is closed before the parameters are cleared.
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    // Returns the default StructInventaire when no stock matched.
                    return stckInv;
                }
            }
            /// <summary>Méthode pour obtenir les structs StructInventaire où qté en main est plus grande ou égale à 0 en se connectant à une DB spécifique.</summary>
            /// <param name="idStck">Id de stock.</param>
            /// <param name="idSucc">Id de la système.</param>
            /// <param name="ignorerLocalisationBloquerVente">Inclure localisations bloquer vente pour le calcul de qté dispo.</param>
            /// <param name="database">Database de la connexion.</param>
            /// <param name="address">Adresse du serveur.</param>
            public StructInventaire GetInventaireParStckEtSuccExclureReserveSurCommandeAvecQteEnMainPositive(int idStck, int idSucc, bool locretourbloque, bool ignorerLocalisationBloquerVente, string database = null, string address = null)
            {
                // Each call opens its own Connexion for a single-row lookup.
                using (Connexion cn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cn.MySqlCommande;

                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                    // @reserveCommande feeds both reserved columns, which therefore stay equal
                    // here too.
                    cmd.Parameters.Add("@reserveCommande", MySqlDbType.Int32).Value = Transaction.Priorite.ReserveSur.commande;

                    // The on-hand subquery adds ls.quantite > 0, so locations holding a negative
                    // quantity are left out of the sum. For example, +5 at one location and -2 at
                    // another give 5 instead of 3.
                    if (!ignorerLocalisationBloquerVente)
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ  where ls.idstock = stck.id and ls.quantite > 0), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    else
                    {
                        cmd.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                        // The type 4 exclusion comes from the locretourbloque argument and is only
                        // used in this branch.
                        if (locretourbloque)
                            cmd.CommandText += " and l.type <> 4 ";
                        // The positive-quantity condition is kept in this text too, so both
                        // branches ignore negative location quantities.
                        cmd.CommandText += " where ls.idstock = stck.id and ls.quantite > 0), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                    }
                    cmd.Connection.Open();

                    MySqlDataReader dr = cmd.ExecuteReader();

                    StructInventaire stckInv = new StructInventaire();

                    Parametre.CalculQuantiteDisponible calcul;
                    // The mode is chosen the same way as in the other single-stock methods.
                    if (database == null)
                        calcul = Singleton.GetInstance.Parametre.CalculDeLaQuantiteDisponible;
                    else
                    {
                        Parametre parametre = new Parametre(database, address, true);
                        calcul = parametre.CalculDeLaQuantiteDisponible;
                    }

                    // When no row is returned, stckInv keeps the value from the parameterless
                    // constructor.
                    if (dr.Read())
                    {
                        stckInv = new StructInventaire(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetDecimal(3), dr.GetDecimal(4), dr.GetDecimal(5), dr.GetDecimal(6), calcul, "");
                    }


                    // The connection is closed after the single read.
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    // The caller cannot tell a missing stock from one whose fields match the
                    // default, except through the returned field values.
                    return stckInv;
                }
            }
            #endregion
        }
        #endregion
    }
}
