/*
 * Reads stock data through a MySqlCommand that the caller supplies and keeps: notes and
 * attachments of a stock, its tally rows, branch inventory figures for one stock, and a product's
 * stock location entries for a branch shipment. Every method runs the same cycle on the shared
 * command. It adds its named parameters, sets CommandText, runs ExecuteReader and maps rows by
 * column position. It then disposes the reader and clears the parameters, so the next call can add
 * the same names again. The inventory queries wrap each branch sum in ifnull so an empty sum reads
 * as 0 before GetDecimal.
 */
#nullable disable
using static RENSATIX.Entites.Stock;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites {
    public partial class GetDatabase2 {
		public partial class Stock
		{
			/// <summary>
			/// Builds one list that mixes the text notes and the attachments of a stock. Each Note
			/// is tagged by the literal 0 or 1 returned in column 7.
			/// </summary>
			public List<Note> GetNotesEtPjsParIdStock(MySqlCommand commande, int idstock)
			{
				// One @idstock parameter serves all three branches of the union, because every
				// occurrence of the name binds to the same value.
				commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = idstock;
				// Each union branch must return nine columns in the same order, since the reads
				// below go by position. Notes keep their title, body and both dates. Attachment
				// rows get an empty title and reuse date_creation as the modified date. Their body
				// column holds sp.nom when sp.type is 0 and sp.url when it is 1. The left joins
				// with ifnull give an empty user name when no usager matches, so GetString(8)
				// still works. There is no ORDER BY, so notes and attachments come back in
				// whatever order the server returns.
				commande.CommandText = "select idstock_note ID, idstock, titre TITRE, corps," +
					"date_creation, date_modif,idusager, 0 Type,ifnull(u.NomUsager,'') from stock_note as sn " +
					"left join usager as u on u.Id = sn.idusager " +
					"where idstock = @idstock " +
					" union all " +
					"select idstock_pj ID, idstock, '' TITRE, sp.nom ,date_creation,date_creation,idusager, 1 Type,ifnull(u.NomUsager,'') from stock_pj as sp " +
					"left join usager as u on u.Id = sp.idusager " +
					"where idstock = @idstock and sp.type = 0 " +
					"union all " +
					"select idstock_pj ID, idstock, '' TITRE, sp.url ,date_creation,date_creation,idusager, 1 Type,ifnull(u.NomUsager,'') from stock_pj as sp " +
					"left join usager as u on u.Id = sp.idusager " +
					"where idstock = @idstock and sp.type = 1;";
				MySqlDataReader msdr = commande.ExecuteReader();
				List<Note> lstNote = new List<Note>();
				while (msdr.Read())
				{
					// Columns 0 to 6 feed the constructor in query order: ID, idstock, title, body
					// (or name or URL), creation date, modified date and user id.
					Note note = new Note(msdr.GetInt32(0), msdr.GetInt32(1), msdr.GetString(2), msdr.GetString(3), msdr.GetDateTime(4), msdr.GetDateTime(5), msdr.GetInt32(6));
					// Column 7 is the literal Type from the query. GetInt16 reads it and the cast
					// maps it onto Note.TypePJ by its numeric value.
					note.TypeNote = (Note.TypePJ)msdr.GetInt16(7);
					note.NomUsager = msdr.GetString(8);
					lstNote.Add(note);
				}
				// Disposing the reader frees the connection for the next command, and clearing the
				// parameters lets another method add @idstock to the same command. If a read above
				// throws, both steps are skipped and the parameter stays on the command.
				msdr.Dispose();
				commande.Parameters.Clear();
				return lstNote;
			}
            /// <summary>
            /// Retourne la liste des tally associés au stock
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idstock"></param>
            /// <returns></returns>
            public List<Tally> GetLstTallyParIdStock(MySqlCommand commande, int idstock) {
                commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = idstock;
                // With select *, the reads depend on the table's column order. The first three
                // columns of stock_tally must be two integers followed by a string for the Tally
                // constructor.
                commande.CommandText = "select * from stock_tally where idstock = @idstock;";
                MySqlDataReader msdr = commande.ExecuteReader();
                List<Tally> lsttally = new List<Tally>();
                // A stock with no tally rows yields an empty list, not null.
                while (msdr.Read()) {
                    Tally tally = new Tally(msdr.GetInt32(0), msdr.GetInt32(1), msdr.GetString(2));
                    lsttally.Add(tally);
                }
                msdr.Dispose();
                commande.Parameters.Clear();
                return lsttally;
            }
            /// <summary>
            /// Retourne le tally avec le id passé en paramètre
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idtallystock"></param>
            /// <returns></returns>
            public Tally GetTallyParIdStockTally(MySqlCommand commande, int idtallystock)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idtallystock;
                // Only the first matching row is read. When no row has this idtally_stock, tally
                // stays null and null is returned, so callers must check the result.
                commande.CommandText = "select * from stock_tally where idtally_stock = @id;";
                MySqlDataReader msdr = commande.ExecuteReader();
                Tally tally = null;
                if (msdr.Read())
                {
                    tally = new Tally(msdr.GetInt32(0), msdr.GetInt32(1), msdr.GetString(2));
                }
                msdr.Dispose();
                commande.Parameters.Clear();
                return tally;
            }
        }
        public partial class Inventaire
        {
            /// <summary>
            /// Retourner le inventaire du stock passé en paramètre
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idStck"></param>
            /// <returns></returns>
            public GetDatabase.StructInventaire GetInventaireParStckEtSucc(MySqlCommand commande, int idStck, int idSucc, bool ignorerLocalisationBloquerVente = false)
            {
                // Parametre is built from the same command before this method adds its own
                // parameters. Its CalculDeLaQuantiteDisponible value is passed to StructInventaire
                // as the mode for deriving the available quantity from the sums below.
                Parametre param = new Parametre(commande);
                Parametre.CalculQuantiteDisponible calculQuantiteDisponible = param.CalculDeLaQuantiteDisponible;

                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                // @reserveCommande is fixed at 1 as a 16-bit value and is used only by the last
                // column. That column sums priorities whose reserve_sur differs from it, while the
                // fifth column sums every priority of the branch.
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                // Both branches return the same columns. 0 is id, 1 numero, 2 lotteinture, 3 the
                // quantity across this branch's locations, and 4 all reserved quantity at the
                // branch. 5 is ordered minus received on open lines that are not service and not
                // est_backorder 3. 6 is reserved quantity whose reserve_sur is not 1. Example:
                // priorities of 5 with reserve_sur 1 and 3 with another value give column 4 = 8
                // and column 6 = 3.
                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where ls.idstock = stck.id), 0)," +
                     " ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 " +
                        "and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                        "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                else
                {
                    // When ignorerLocalisationBloquerVente is true, only the on-hand sum changes.
                    // Locations with bloque_vente set are left out, and so are type 4 locations
                    // when the LocRetourBloque setting is on. The other three sums are the same as
                    // in the first branch.
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls " +
                                                    "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                    // The appended condition and the following fragment both begin with a space,
                    // so the optional condition stays a separate token inside the join's ON
                    // clause.
                    if(param.LocRetourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    commande.CommandText += " where ls.idstock = stck.id), 0), " +
                        "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 " +
                        "and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                        "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande),0) from stock as stck where stck.id = @idStck;";
                }
                MySqlDataReader msdr = commande.ExecuteReader();
                // When no stock has this id, the reader returns no row and this default struct is
                // returned unchanged.
                GetDatabase.StructInventaire invent = new GetDatabase.StructInventaire();
                if (msdr.Read())
                    invent = new GetDatabase.StructInventaire(msdr.GetInt32(0), msdr.GetInt32(1), msdr.GetString(2), msdr.GetDecimal(3), msdr.GetDecimal(4), msdr.GetDecimal(5), msdr.GetDecimal(6), calculQuantiteDisponible);

                msdr.Dispose();
                commande.Parameters.Clear();
                return invent;
            }
            /// <summary>
            /// Retourner l'inventaire du stock passé en parametre
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idStck"></param>
            /// 
            /// <returns></returns>
            public GetDatabase.StructInventaire GetInventaireParStckEtSuccMobile(MySqlCommand commande, int idStck, int idSucc, bool locRetourBloque, bool ignorerLocalisationBloquerVente = false)
            {
                // Runs the same query as GetInventaireParStckEtSucc, except that the type 4
                // exclusion follows the locRetourBloque argument instead of the setting read from
                // Parametre. Parametre is still built here only for the calculation mode.
                Parametre param = new Parametre(commande);
                Parametre.CalculQuantiteDisponible calculQuantiteDisponible = param.CalculDeLaQuantiteDisponible;

                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int16).Value = 1;

                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where ls.idstock = stck.id), 0)," +
                     " ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 " +
                        "and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                        "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                else
                {
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls " +
                                                    "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                    // The caller's flag decides this condition, so param.LocRetourBloque has no
                    // effect on this query.
                    if (locRetourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    commande.CommandText += " where ls.idstock = stck.id), 0), " +
                                                "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                                                    "where dtl.idstock = @idStck), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 " +
                                                    "and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), " +
                                                    "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                                                    "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                }
                MySqlDataReader msdr = commande.ExecuteReader();
                // Stays the default struct when the stock id matches no row.
                GetDatabase.StructInventaire invent = new GetDatabase.StructInventaire();
                if (msdr.Read())
                    invent = new GetDatabase.StructInventaire(msdr.GetInt32(0), msdr.GetInt32(1), msdr.GetString(2), msdr.GetDecimal(3), msdr.GetDecimal(4), msdr.GetDecimal(5), msdr.GetDecimal(6), calculQuantiteDisponible);

                msdr.Dispose();
                commande.Parameters.Clear();
                return invent;
            }
            /// <summary>
            /// Retourner le inventaire du stock passé en paramètre
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idStck"></param>
            /// <returns></returns>
            public GetDatabase.StructInventaire GetInventaireParStckEtSuccExclureReserveSurCommande(MySqlCommand commande, int idStck, int idSucc, bool ignorerLocalisationBloquerVente)
            {
                // Differs from GetInventaireParStckEtSucc in the fifth column: the reserved sum
                // there also leaves out priorities reserved on commande. Columns 4 and 6 therefore
                // come from the same subquery and hold the same value.
                Parametre param = new Parametre(commande);
                Parametre.CalculQuantiteDisponible calculQuantiteDisponible = param.CalculDeLaQuantiteDisponible;

                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                // Here @reserveCommande takes the ReserveSur.commande value, bound as Int32, and
                // is used by both reserved subqueries.
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int32).Value = Transaction.Priorite.ReserveSur.commande;

                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " +
                        " where ls.idstock = stck.id), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 " +
                        "and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                else
                {
                    // The blocked-location branch again changes only the on-hand sum, adding
                    // bloque_vente = 0 and, when the LocRetourBloque setting is on, the type 4
                    // exclusion.
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                    if (param.LocRetourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    commande.CommandText += " where ls.idstock = stck.id), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 " +
                        "and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                }
                    
                MySqlDataReader msdr = commande.ExecuteReader();
                // Stays the default struct when the stock id matches no row.
                GetDatabase.StructInventaire invent = new GetDatabase.StructInventaire();
                if (msdr.Read())
                {
                    invent = new GetDatabase.StructInventaire(msdr.GetInt32(0), msdr.GetInt32(1), msdr.GetString(2), msdr.GetDecimal(3), msdr.GetDecimal(4), msdr.GetDecimal(5), msdr.GetDecimal(6), calculQuantiteDisponible);
                }

                msdr.Dispose();
                commande.Parameters.Clear();
                return invent;
            }
            /// <summary>
            /// Retourner le inventaire du stock passé en paramètre
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idStck"></param>
            /// <returns></returns>
            public GetDatabase.StructInventaire GetInventaireParStckEtSuccExclureReserveSurCommandeAvecQteEnMainPositive(MySqlCommand commande, int idStck, int idSucc, bool ignorerLocalisationBloquerVente)
            {
                // Same as GetInventaireParStckEtSuccExclureReserveSurCommande, except that the
                // on-hand sum adds only location rows with a positive quantity, so negative
                // balances do not lower it. Example: locations holding 10 and -4 give 10 here
                // instead of 6.
                Parametre param = new Parametre(commande);
                Parametre.CalculQuantiteDisponible calculQuantiteDisponible = param.CalculDeLaQuantiteDisponible;

                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int32).Value = Transaction.Priorite.ReserveSur.commande;

                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ " +
                        " where ls.idstock = stck.id and ls.quantite > 0), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 " +
                        "and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                else
                {
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 ";
                    if (param.LocRetourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    // The ls.quantite > 0 filter is placed after the optional type 4 condition, so
                    // it applies in this branch as well.
                    commande.CommandText += " where ls.idstock = stck.id and ls.quantite > 0), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0), ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 " +
                        "and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3), 0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ " +
                        "where dtl.idstock = @idStck and p.reserve_sur != @reserveCommande), 0) from stock as stck where stck.id = @idStck;";
                }
                    
                MySqlDataReader msdr = commande.ExecuteReader();
                // Stays the default struct when the stock id matches no row.
                GetDatabase.StructInventaire invent = new GetDatabase.StructInventaire();
                if (msdr.Read())
                {
                    invent = new GetDatabase.StructInventaire(msdr.GetInt32(0), msdr.GetInt32(1), msdr.GetString(2), msdr.GetDecimal(3), msdr.GetDecimal(4), msdr.GetDecimal(5), msdr.GetDecimal(6), calculQuantiteDisponible);
                }

                msdr.Dispose();
                commande.Parameters.Clear();
                return invent;
            }
            /// <summary>
            /// Retourner une liste des LocStock d'un produit à partir du id du produit passé en paramètre pour l'expedition d'une succursale
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idProd"></param>
            /// <param name="idSucc"></param>
            /// <returns></returns>
            public List<frmSelectionnerStockExpedition.LocStock> GetLstStockDisponibleParSuccPourExpeditionExclureResCommande(MySqlCommand commande, int idProd, int idSucc, bool locretourBloque, bool ignorerLocalisationBloquerVente)
            {
                // Each result row is one localisationstock entry for a stock of this product at
                // this branch. The stock-level sums are repeated on every entry row of the same
                // stock.
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;
                // Only the reserved sum and the availability filter use this parameter. Priorities
                // reserved on commande count in neither.
                commande.Parameters.Add("@reserveCommande", MySqlDbType.Int32).Value = Transaction.Priorite.ReserveSur.commande;
                // An entry is kept only when its stock is not numero 1, its location is not type 8
                // and its own quantity is positive. Its stock's branch quantity outside type 8
                // locations, minus the reserved quantity not on commande, must also be above zero.
                // Example: 12 on hand with 5 reserved leaves 7, so that stock's positive entries
                // are listed. With 12 reserved the result is 0, and none of its entries appear.
                // Rows are grouped by lst.id and ordered by stck.numero.
                if (!ignorerLocalisationBloquerVente)
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.type <> 8 where ls.idstock = stck.id),0), " +
                        "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0), " +
                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3),0)," +
                        "stck.coutachat,l.id,lst.quantite,lst.id,l.nometagere from localisationstock as lst join localisation as l on l.id = lst.idlocalisation and l.idsuccursale = @succ join stock as stck on stck.id = lst.idstock where stck.idproduit = @idProd and stck.numero <> 1 and ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.type <> 8 where ls.idstock = stck.id),0) - " +
                        "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0) > 0 and " +
                        "lst.quantite > 0 and l.type <> 8 group by lst.id order by stck.numero;";
                else
                {
                    // With ignorerLocalisationBloquerVente true, bloque_vente = 0 and the optional
                    // type 4 exclusion go into the on-hand column. The same conditions are
                    // repeated in the availability sum of the WHERE filter, so the shown figure
                    // and the filter use the same locations.
                    commande.CommandText = "select stck.id, stck.numero, stck.lotteinture, ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 and l.type <> 8 ";
                    if (locretourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    commande.CommandText += " where ls.idstock = stck.id),0), ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0), " +
                        "ifnull((select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0 and dtl.est_backorder <> 3),0)," +
                        "stck.coutachat,l.id,lst.quantite,lst.id,l.nometagere from localisationstock as lst join localisation as l on l.id = lst.idlocalisation and l.idsuccursale = @succ join stock as stck on stck.id = lst.idstock where stck.idproduit = @idProd and stck.numero <> 1 " +
                        "and ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.bloque_vente = 0 and l.type <> 8 ";
                    // This second type 4 condition belongs to the availability sum in the WHERE
                    // clause.
                    if (locretourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    commande.CommandText += " where ls.idstock = stck.id),0) - " +
                        "ifnull((select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @succ where dtl.idstock = stck.id and p.reserve_sur != @reserveCommande),0) > 0 ";
                    // This third type 4 condition tests the outer location l, so entry rows in
                    // type 4 locations are removed themselves. bloque_vente is tested only inside
                    // the two sums, not on the outer join.
                    if (locretourBloque)
                        commande.CommandText += " and l.type <> 4 ";
                    // The closing fragment adds the positive-quantity and type 8 filters, the
                    // grouping and the ordering used by the first branch.
                    commande.CommandText += " and lst.quantite > 0 and l.type <> 8 group by lst.id order by stck.numero;";
                }
                    
                MySqlDataReader msdr = commande.ExecuteReader();
                List<frmSelectionnerStockExpedition.LocStock> lstloc = new List<frmSelectionnerStockExpedition.LocStock>();
                // The calculation mode is fixed to exclureEnCommande for every row instead of
                // being read from Parametre.
                Parametre.CalculQuantiteDisponible calcul = Parametre.CalculQuantiteDisponible.exclureEnCommande;
                while (msdr.Read())
                {
                    // Columns 0 to 2 are stock id, numero and lotteinture; 3 is on-hand, 4
                    // reserved not on commande and 5 on order. Then come 6 coutachat, 7 location
                    // id, 8 entry quantity, 9 entry id and 10 nometagere. The mode is passed
                    // between columns 5 and 6 to match the LocStock constructor.
                    frmSelectionnerStockExpedition.LocStock loc = new frmSelectionnerStockExpedition.LocStock(msdr.GetInt32(0), msdr.GetInt32(1), msdr.GetString(2), msdr.GetDecimal(3), msdr.GetDecimal(4), msdr.GetDecimal(5), calcul,msdr.GetDecimal(6),msdr.GetInt32(7),msdr.GetDecimal(8),msdr.GetInt32(9), msdr.GetString(10));
                    lstloc.Add(loc);
                }
                // When no entry passes the filters, an empty list is returned rather than null.
                msdr.Dispose();
                commande.Parameters.Clear();
                return lstloc;
            }
        }
    }
}
