/*
 * Reads payment, deposit, GL-line, attachment, store-option and reservation-priority data for
 * transactions from MySQL through a MySqlCommand supplied by the caller. Each method binds its own
 * named parameters, sets CommandText, executes, maps each row by column position into an entity
 * object or struct, then disposes the reader and clears Parameters. Disposing and clearing at the
 * end lets the same command be handed to the next method, which adds parameters under the same
 * names such as @idTransac or @idFact. None of these methods opens, closes or disposes the
 * connection or the command itself.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Facturation
        {
            /// <summary>
            /// Returns the non-cancelled payment lines of a transaction followed by the
            /// cash-discrepancy lines of its invoices, as one list of Transaction.Paiement. Both
            /// halves of the UNION ALL yield the same 15 columns in the same order, so one mapping
            /// loop reads both kinds of row.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementsPourAffichageParTransac(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // In payment rows, columns 5 and 6 both receive mp.nom, while discrepancy rows put
                // a French label and an English label there. The left join on transactions_facture
                // keeps payment lines that have no invoice, and ifnull turns their number into an
                // empty string. Discrepancy rows fix column 9 (inscrit_au_gl) to 1 and columns 12
                // to 14 to null.
                commande.CommandText = "select p.idpaiement, ifnull(f.numero, ''), p.date, dtl.montant, ifnull(dtl.escompte, 0), mp.nom, " +
                                       "mp.nom, ifnull(concat(u.prenom, ' ', u.nom), ''), ifnull(dtl.numero_acomba, ''), p.inscrit_au_gl, " +
                                       "dtl.idtransactions_paiement_detail, dtl.idfacture, p.id_terminal_paiement,p.trn_id_globalpayment,p.nom_carte_terminal " +
                                       "from transactions_paiement_detail as dtl " +
                                       "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null " +
                                       "left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture " +
                                       "join mode_paiement_s as mp on mp.idmode_paiement = p.idmode_paiement " +
                                       "left join usager as u on u.id = p.idusager " +
                                       "where dtl.idtransaction = @idTransac " +
                                       "union all " +
                                       "select dtl.idecart_caisse, f.numero, ec.date, dtl.montant, 0, 'Écart de caisse', 'Balance discrepancy', '', '', 1, " +
                                       "dtl.idecart_caisse_detail, dtl.idfacture, null,null,null from transactions_facture as f " +
                                       "join ecart_caisse_detail as dtl on dtl.idfacture = f.idtransactions_facture " +
                                       "join ecart_caisse as ec on ec.idecart_caisse = dtl.idecart_caisse " +
                                       "where f.idtransaction = @idTransac;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Paiement> lstPaiement = new List<Transaction.Paiement>();

                while (reader.Read())
                {
                    // Column 11 is dtl.idfacture. It is NULL for a payment line that has no
                    // invoice, so it is read into a nullable int and becomes the constructor's
                    // last argument.
                    int? idPmtLocale = null;
                    if (!reader.IsDBNull(11))
                        idPmtLocale = reader.GetInt32(11);

                    // Columns 1, 5, 6, 7 and 8 are read with GetString without a null check, so
                    // the SQL must never return NULL in them. The ifnull calls guarantee this for
                    // columns 1, 7 and 8 in payment rows. Convert.ToBoolean turns any non-zero
                    // inscrit_au_gl value into true.
                    Transaction.Paiement pmt = new Transaction.Paiement(reader.GetInt32(0), reader.GetString(1), reader.GetDateTime(2), reader.GetDecimal(3), reader.GetDecimal(4),
                                                                        reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8),
                                                                        Convert.ToBoolean(reader.GetInt16(9)), reader.GetInt32(10), idPmtLocale);

                    // The terminal id, the transaction id and the card name are always NULL for
                    // discrepancy rows and may be NULL for payments. They are therefore set only
                    // when present, and otherwise keep their initial values.
                    if (!reader.IsDBNull(12))
                        pmt.IdTerminalPaiement = reader.GetInt32(12);

                    if (!reader.IsDBNull(13))
                        pmt.TRN_ID_GlobalPayment = reader.GetString(13);
                    if (!reader.IsDBNull(14))
                        pmt.NomCarteTerminal = reader.GetString(14);
                    lstPaiement.Add(pmt);
                }

                // The reader is disposed before the parameters are cleared and before anything
                // else runs, because a MySqlConnector connection allows only one open reader at a
                // time.
                reader.Dispose();
                commande.Parameters.Clear();

                return lstPaiement;
            }

            public List<Transaction.Paiement> GetLstPaiementsPourAffichageParFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                commande.CommandText = "select p.idpaiement, f.numero, p.date, dtl.montant, ifnull(dtl.escompte, 0), mp.nom, " +
                                       "mp.nom, ifnull(concat(u.prenom, ' ', u.nom), ''), ifnull(dtl.numero_acomba, ''), p.inscrit_au_gl, " +
                                       "dtl.idtransactions_paiement_detail, dtl.idfacture, 0, p.id_terminal_paiement,p.trn_id_globalpayment,p.nom_carte_terminal " +
                                       "from transactions_paiement_detail as dtl " +
                                       "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null " +
                                       "join transactions_facture as f on f.idtransactions_facture = dtl.idfacture " +
                                       "join mode_paiement_s as mp on mp.idmode_paiement = p.idmode_paiement " +
                                       "left join usager as u on u.id = p.idusager " +
                                       "where dtl.idfacture = @idFact " +
                                       "union all " +
                                       "select dtl.idecart_caisse, f.numero, ec.date, dtl.montant, 0, 'Écart de caisse', 'Balance discrepancy', '', '', 1, " +
                                       "dtl.idecart_caisse_detail, dtl.idfacture, 1,null,null,null from ecart_caisse_detail as dtl " +
                                       "join ecart_caisse as ec on ec.idecart_caisse = dtl.idecart_caisse " +
                                       "join transactions_facture as f on f.idtransactions_facture = dtl.idfacture " +
                                       "where dtl.idfacture = @idFact;";

                // Mapping matches GetLstPaiementsPourAffichageParTransac except for the shifted
                // ordinals 13 to 15. Because of the inner join on the invoice, column 11 is always
                // filled in both halves of the UNION.
                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Paiement> lstPaiement = new List<Transaction.Paiement>();

                while (reader.Read())
                {
                    int? idPmtLocale = null;
                    if (!reader.IsDBNull(11))
                        idPmtLocale = reader.GetInt32(11);

                    Transaction.Paiement pmt = new Transaction.Paiement(reader.GetInt32(0), reader.GetString(1), reader.GetDateTime(2), reader.GetDecimal(3), reader.GetDecimal(4),
                                                                        reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8),
                                                                        Convert.ToBoolean(reader.GetInt16(9)), reader.GetInt32(10), idPmtLocale);

                    if (!reader.IsDBNull(13))
                        pmt.IdTerminalPaiement = reader.GetInt32(13);
                    if (!reader.IsDBNull(14))
                        pmt.TRN_ID_GlobalPayment = reader.GetString(14);
                    if (!reader.IsDBNull(15))
                        pmt.NomCarteTerminal = reader.GetString(15);
                    lstPaiement.Add(pmt);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lstPaiement;
            }

            /// <summary>
            /// Returns only the cash-discrepancy lines attached to one invoice, shaped as
            /// Transaction.Paiement so they can be shown next to real payments. The number shown
            /// comes from ecart_caisse.numero, not from the invoice.
            /// </summary>
            public List<Transaction.Paiement> GetLstEcartDeCaissePourAffichageParFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                // There is no UNION here to fix column types, so the explicit cast gives the
                // escompte column a decimal type for GetDecimal(4). ec.numero is read as an
                // integer and turned into a string.
                commande.CommandText = "select dtl.idecart_caisse, ec.numero, ec.date, dtl.montant, cast(0 as decimal(10,2)), 'Écart de caisse', 'Balance discrepancy', '', '', 1, " +
                                        "dtl.idecart_caisse_detail, dtl.idfacture, 1 from ecart_caisse_detail as dtl " +
                                        "join ecart_caisse as ec on ec.idecart_caisse = dtl.idecart_caisse where dtl.idfacture = @idFact;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Paiement> lstPaiement = new List<Transaction.Paiement>();

                while (reader.Read())
                {
                    int? idPmtLocale = null;
                    if (!reader.IsDBNull(11))
                        idPmtLocale = reader.GetInt32(11);

                    // Column 11 is the invoice id, which the WHERE clause already requires, and
                    // column 12 (constant 1) is not read. Column 9 is the constant 1, so every row
                    // is built as already recorded in the GL.
                    lstPaiement.Add(new Transaction.Paiement(reader.GetInt32(0), reader.GetInt32(1).ToString(), reader.GetDateTime(2), reader.GetDecimal(3), reader.GetDecimal(4),
                                                            reader.GetString(5), reader.GetString(6), reader.GetString(7), reader.GetString(8),
                                                            Convert.ToBoolean(reader.GetInt16(9)), reader.GetInt32(10), idPmtLocale));
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lstPaiement;
            }

            /// <summary>
            /// Returns every GL line of one payment detail. Because of select *, the ordinals
            /// follow the physical column order of transactions_paiement_gl: five integer ids, the
            /// amount, a debit/credit code stored as a smallint and cast to the DebitCredit enum,
            /// then a flag.
            /// </summary>
            public List<Transaction.Paiement.GL> GetLstPaiementGLsParDetail(MySqlCommand commande, int idDetailPaiement)
            {
                commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = idDetailPaiement;
                commande.CommandText = "select * from transactions_paiement_gl where idpaiement_detail = @id;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Paiement.GL> lstGL = new List<Transaction.Paiement.GL>();

                while (reader.Read())
                {
                    // The cast to DebitCredit does not check that the stored value is a defined
                    // member of the enum. Convert.ToBoolean maps a non-zero column 7 to true.
                    Transaction.Paiement.GL gl = new Transaction.Paiement.GL(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(4),
                                                                             reader.GetDecimal(5), (Comptabilite.EcritureComptable.Detail.DebitCredit)reader.GetInt16(6),
                                                                             Convert.ToBoolean(reader.GetInt16(7)));

                    lstGL.Add(gl);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lstGL;
            }

            /// <summary>
            /// A deposit is a payment detail of a non-cancelled payment that belongs to the
            /// transaction but has no invoice (idfacture is null). Rows are mapped positionally
            /// from dtl.*, so the table's column order must stay as read here.
            /// </summary>
            public List<Transaction.Paiement.Detail> GetLstDepotParTransac(MySqlCommand commande, int pIdTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = pIdTransac;
                commande.CommandText = "select dtl.* from transactions_paiement_detail as dtl " +
                                       "join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null " +
                                       "where dtl.idtransaction = @idTransac and dtl.idfacture is null;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Paiement.Detail> lstDepot = new List<Transaction.Paiement.Detail>();

                while (reader.Read())
                {
                    // Columns 2, 3 and 4 are optional links and become null when absent. Column 5,
                    // the amount, is read without a null check.
                    int? idDescription = null;
                    if (!reader.IsDBNull(2))
                        idDescription = reader.GetInt32(2);

                    int? idLocation = null;
                    if (!reader.IsDBNull(3))
                        idLocation = reader.GetInt32(3);

                    int? idReserve = null;
                    if (!reader.IsDBNull(4))
                        idReserve = reader.GetInt32(4);

                    // In this method the Acomba number (column 6) is read as a nullable decimal,
                    // whereas the display queries read numero_acomba as text.
                    decimal? numeroAccomba = null;
                    if (!reader.IsDBNull(6))
                        numeroAccomba = reader.GetDecimal(6);

                    // A missing folio becomes an empty string and a missing requested commission
                    // becomes 0. Callers therefore never receive null for these two values.
                    string folio = string.Empty;
                    if (!reader.IsDBNull(7))
                        folio = reader.GetString(7);

                    decimal commissionDemandee = 0;
                    if (!reader.IsDBNull(8))
                        commissionDemandee = reader.GetDecimal(8);
                    lstDepot.Add(new Transaction.Paiement.Detail(reader.GetInt32(0), reader.GetInt32(1), idDescription, idLocation, idReserve, reader.GetDecimal(5), numeroAccomba, folio, commissionDemandee));
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lstDepot;
            }

            /// <summary>
            /// Returns the account of the GL line flagged as the control account for a payment
            /// detail, or null when there is no such line. The query has no ORDER BY and only the
            /// first row is read, so if several lines carry the flag, which one is returned is not
            /// fixed.
            /// </summary>
            public int? GetIdCompteControle(MySqlCommand commande, int idDtlPmt)
            {
                commande.Parameters.Add("@idDtlPmt", MySqlDbType.Int32).Value = idDtlPmt;
                commande.CommandText = "select idcompte from transactions_paiement_gl where idpaiement_detail = @idDtlPmt and compte_controle = 1;";

                MySqlDataReader reader = commande.ExecuteReader();
                int? idCompte = null;

                if (reader.Read())
                    idCompte = reader.GetInt32(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return idCompte;
            }

            /// <summary>
            /// Returns the client's most recent non-cancelled payment, or null if there is none.
            /// Unlike the display queries, here a payment whose annule equals 0 also counts as not
            /// cancelled. Two payments with the same date are tie-broken only by limit 1.
            /// </summary>
            public Transaction.Paiement GetDernierPaiement(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idClient;
                commande.CommandText = "select * from transactions_paiement as pmt " +
                                       "where pmt.idclient = @id and (pmt.annule is null or pmt.annule = 0) order by pmt.date desc limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();
                Transaction.Paiement paiement = null;

                if (reader.Read())
                {
                    // Column 6 (prelevement) is nullable and stays null when empty, so the
                    // constructor can tell "unknown" apart from false.
                    bool? prelevement = null;
                    if (!reader.IsDBNull(6))
                        prelevement = Convert.ToBoolean(reader.GetInt16(6));

                    // Every ordinal depends on the column order of transactions_paiement because
                    // of select *. Columns 16 and 17 are smallint flags turned into booleans, with
                    // any non-zero value giving true.
                    paiement = new Transaction.Paiement(reader.GetInt32(0), reader.GetInt32(2), reader.GetInt32(3), reader.GetInt32(5),
                                                     prelevement, Convert.ToBoolean(reader.GetInt16(16)), Convert.ToBoolean(reader.GetInt16(17)));
                    paiement.Numero = reader.GetInt32(1);
                    paiement.IdModePaiement = reader.GetInt32(4);
                    paiement.Date = reader.GetDateTime(7);
                    paiement.Montant = reader.GetDecimal(8);

                    if (!reader.IsDBNull(9))
                        paiement.Escompte = reader.GetDecimal(9);

                    if (!reader.IsDBNull(10))
                        paiement.IdCheque = reader.GetInt32(10);
                    paiement.IdUsager = reader.GetInt32(11);
                    // The smallint in column 12 is cast to Paiement.Type without range checking.
                    // Columns 11 and 13 are read without null checks, so they must be filled for
                    // every payment.
                    paiement.TypeDePaiement = (Transaction.Paiement.Type)reader.GetInt16(12);
                    paiement.IdPeriode = reader.GetInt32(13);

                    if (!reader.IsDBNull(14))
                        paiement.Description = reader.GetString(14);

                    if (!reader.IsDBNull(15))
                        paiement.ExchangeRate = reader.GetDecimal(15);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return paiement;
            }

            /// <summary>
            /// Tests whether any design-tool submission row exists for the transaction. Only
            /// existence is checked, so limit 1 is enough and the column's value is never read.
            /// </summary>
            public bool OutilConceptionEstGenere(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // Evite d'afficher le message si l'id_ligne_transaction est 0 ou négatif. 
                commande.CommandText = "select idtransaction from transactions_conception_soumission where idtransaction = @idTransac AND id_ligne_transaction > 0 limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool exist = false;

                if (reader.Read())
                {
                    exist = true;
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return exist;
            }

            /// <summary>
            /// Returns the attachment of one transaction line, or null when there is none. If
            /// several rows exist, only the first one returned is used.
            /// </summary>
            public Transaction.Detail.PJ GetTransactionDetailPJ(MySqlCommand commande, int idLigneTransaction)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransaction;
                commande.CommandText = "select * from transactions_detail_pj where idtransactions_detail = @idLigneTransac;";

                //idtransactions_detail_pj, idtransaction_detail, nom, file
                MySqlDataReader reader = commande.ExecuteReader();
                // The reads below go up to ordinal 5. The mime type (column 4) must not be NULL,
                // while the number (column 5) is optional.
                Transaction.Detail.PJ pj = null;

                if (reader.Read())
                {
                    pj = new Transaction.Detail.PJ();
                    pj.IdPJ = reader.GetInt32(0);
                    pj.IdLigneTransaction = reader.GetInt32(1);
                    pj.FileName = reader.GetString(2);
                    // GetValue returns the BLOB contents, which are cast straight to byte[]. A
                    // NULL file would come back as DBNull and the cast would throw, so the file
                    // column must be filled.
                    pj.File = (byte[])reader.GetValue(3);
                    pj.MimeType = reader.GetString(4);

                    if (!reader.IsDBNull(5))
                        pj.Numero = reader.GetString(5);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return pj;
            }

            /// <summary>
            /// Returns the store option configured for a supplier. A supplier with no row in
            /// parametre_store_fournisseur falls back to Option.general.
            /// </summary>
            public Parametre.StoreFournisseur.Option GetOptionStoreFournParFournisseur(MySqlCommand commande, int idFournisseur)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                commande.CommandText = "select option_store from parametre_store_fournisseur where idfournisseur = @idFourn;";

                MySqlDataReader reader = commande.ExecuteReader();
                Parametre.StoreFournisseur.Option optionStore = Parametre.StoreFournisseur.Option.general;

                if (reader.Read())
                    optionStore = (Parametre.StoreFournisseur.Option)reader.GetInt16(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return optionStore;
            }

            /// <summary>
            /// Builds the next "reference-iteration" form number for a transaction from the numero
            /// of the attachment with the highest id among the transaction's lines.
            /// </summary>
            public string GetProchainNumeroFormulaireStore(MySqlCommand commande, int idTransaction, int reference)
            {
                string noRequisition;

                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                commande.CommandText = "select numero from transactions_detail as dtl " +
                                        "join transactions_detail_pj as pj on pj.idtransactions_detail = dtl.idtransactions_detail " +
                                        "where dtl.idtransaction = @idTransac order by pj.idtransactions_detail_pj desc limit 1;";

                // With no attachment, or when that attachment's numero is NULL, the result is the
                // reference plus "-1". For example, reference 57 gives "57-1".
                MySqlDataReader reader = commande.ExecuteReader();

                //Premier
                if (!reader.Read() || reader.IsDBNull(0))
                    noRequisition = reference.ToString() + "-1";
                else
                {
                    // The prefix is kept from the stored number and the reference argument is
                    // ignored in this case. For example, "1234-3" gives pos 4 and iteration 3,
                    // which becomes 4, and Remove(4) followed by the append gives "1234-4".
                    noRequisition = reader.GetString(0);
                    // The split is at the first hyphen, so the stored number must have a hyphen
                    // followed only by digits. Otherwise Substring or Convert.ToInt32 throws, and
                    // with no hyphen at all Remove(-1) throws.
                    int pos = noRequisition.IndexOf("-");
                    int noIteration = Convert.ToInt32(noRequisition.Substring(pos + 1));

                    noIteration++;
                    noRequisition = noRequisition.Remove(pos);
                    noRequisition = noRequisition + "-" + noIteration.ToString();
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return noRequisition;
            }

            /// <summary>
            /// Returns all attachments of all lines of a transaction with their file contents.
            /// Unlike GetTransactionDetailPJ, this method does not read the optional number in
            /// column 5.
            /// </summary>
            public List<Transaction.Detail.PJ> GetLstPJParTransaction(MySqlCommand commande, int idTransaction)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idTransaction;
                commande.CommandText = "select pj.* from transactions_detail as dtl " +
                                    "join transactions_detail_pj as pj on pj.idtransactions_detail = dtl.idtransactions_detail " +
                                    "where dtl.idtransaction = @id;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Transaction.Detail.PJ> lstPJ = new List<Transaction.Detail.PJ>();

                while (reader.Read())
                {
                    Transaction.Detail.PJ pj = new Transaction.Detail.PJ();
                    pj.IdPJ = reader.GetInt32(0);
                    pj.IdLigneTransaction = reader.GetInt32(1);
                    pj.FileName = reader.GetString(2);
                    pj.File = (byte[])reader.GetValue(3);
                    pj.MimeType = reader.GetString(4);

                    lstPJ.Add(pj);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return lstPJ;
            }

            /// <summary>
            /// Returns the branch override for a line's reservation as (line id, branch id) from
            /// the first two columns, or null when the line has none.
            /// </summary>
            public Transaction.Detail.IgnorerReserve GetSuccursaleReserve(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select * from transactions_detail_ignorer_reserve where idlignetransaction = @idLigneTransac;";

                MySqlDataReader reader = commande.ExecuteReader();
                Transaction.Detail.IgnorerReserve ignorerReserve = null;

                //idligne, idsucc
                if (reader.Read())
                    ignorerReserve = new Transaction.Detail.IgnorerReserve(reader.GetInt32(0), reader.GetInt32(1));

                reader.Dispose();
                commande.Parameters.Clear();

                return ignorerReserve;
            }

            /// <summary>
            /// Removes every reservation-override row for the line. ExecuteNonQuery opens no
            /// reader, so only the parameters need clearing afterwards.
            /// </summary>
            public void DeleteSuccursaleReserve(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "delete from transactions_detail_ignorer_reserve where idlignetransaction = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Totals the reserved quantities of one stock item at one branch, with one SUM per
            /// reservation type. Because of GROUP BY reserve_sur, each type appears at most once,
            /// so each struct field is assigned at most once.
            /// </summary>
            public GetDatabase.StructPriorite GetPrioriteParStckEtSucc(MySqlCommand commande, int idStck, int idSucc)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                commande.CommandText = "select sum(p.quantite), p.reserve_sur from transactions_detail as dtl " +
                                       "join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail and p.idsuccursale = @idSucc " +
                                       "where dtl.idstock = @idStck group by p.reserve_sur;";

                MySqlDataReader reader = commande.ExecuteReader();
                GetDatabase.StructPriorite priorite = new GetDatabase.StructPriorite();

                while (reader.Read())
                {
                    // Each row fills the field that matches its type. For example, rows (5,
                    // inventaire) and (2, commande) give enmain = 5 and encommande = 2. Types with
                    // no row, and codes not handled by the switch, leave their field at the value
                    // it had in the new instance.
                    switch ((Transaction.Priorite.ReserveSur)reader.GetInt16(1))
                    {
                        case Transaction.Priorite.ReserveSur.inventaire:
                            priorite.enmain = reader.GetDecimal(0);
                            break;
                        case Transaction.Priorite.ReserveSur.commande:
                            priorite.encommande = reader.GetDecimal(0);
                            break;
                        case Transaction.Priorite.ReserveSur.transfert:
                            priorite.entransfert = reader.GetDecimal(0);
                            break;
                        case Transaction.Priorite.ReserveSur.aucun:
                            priorite.aucune = reader.GetDecimal(0);
                            break;
                    }
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return priorite;
            }

            /// <summary>
            /// Same type-to-field mapping as GetPrioriteParStckEtSucc, but for a single transaction
            /// line and with no branch filter.
            /// </summary>
            public GetDatabase.StructPriorite GetPrioriteParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select sum(p.quantite), p.reserve_sur from transactions_priorite as p where p.idtransactions_detail = @idLigneTransac group by p.reserve_sur;";

                MySqlDataReader reader = commande.ExecuteReader();
                GetDatabase.StructPriorite priorite = new GetDatabase.StructPriorite();

                while (reader.Read())
                {
                    switch ((Transaction.Priorite.ReserveSur)reader.GetInt16(1))
                    {
                        case Transaction.Priorite.ReserveSur.inventaire:
                            priorite.enmain = reader.GetDecimal(0);
                            break;
                        case Transaction.Priorite.ReserveSur.commande:
                            priorite.encommande = reader.GetDecimal(0);
                            break;
                        case Transaction.Priorite.ReserveSur.transfert:
                            priorite.entransfert = reader.GetDecimal(0);
                            break;
                        case Transaction.Priorite.ReserveSur.aucun:
                            priorite.aucune = reader.GetDecimal(0);
                            break;
                    }
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return priorite;
            }

            /// <summary>
            /// Lists the open purchase-order lines for a stock item at a branch that still have
            /// quantity not yet reserved, with the earliest expected delivery first. Lines with
            /// final receipt, lines fully received and lines whose est_backorder is 3 are excluded.
            /// </summary>
            public List<GetDatabase.StructDisponibleParCommande> GetDisponibleParCommande(MySqlCommand commande, int idStck, int idSucc, int idLigneTransac)
            {
                commande.Parameters.Add("@idStck",          MySqlDbType.Int32).Value = idStck;
                commande.Parameters.Add("@idSucc",          MySqlDbType.Int32).Value = idSucc;
                commande.Parameters.Add("@idLigneTransac",  MySqlDbType.Int32).Value = idLigneTransac;
                // @encomm restricts the subtracted reservations to those of type commande, so
                // reservations on stock on hand or in transfer do not reduce what an order can
                // still supply.
                commande.Parameters.Add("@encomm",          MySqlDbType.Int16).Value = (int)Transaction.Priorite.ReserveSur.commande;
                // Qte = ordered - received - already reserved on that order line. For example, 10
                // ordered, 4 received and 3 reserved gives 3. HAVING Qte > 0 drops order lines
                // that are already fully reserved.
                commande.CommandText = "select dtl.idlignecommande, dtl.qtecommande - dtl.qterecu - " +
                                       "ifnull((select sum(p.quantite) from transactions_priorite as p where p.idlignecommande = dtl.idlignecommande and p.reserve_sur = @encomm), 0) Qte " +
                                       "from detail_commande as dtl " +
                                       "where dtl.idstock = @idStck and dtl.idsuccursale = @idSucc and dtl.receptionfinale = 0 and dtl.qterecu < dtl.qtecommande " +
                                       "and dtl.est_backorder <> 3 /*and (dtl.sequence_bv = 0 or dtl.sequence_bv = @idLigneTransac)*/ having Qte > 0 order by dtl.datelivraisonprevue;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<GetDatabase.StructDisponibleParCommande> lstDispo = new List<GetDatabase.StructDisponibleParCommande>();

                // Each row becomes a pair of order line id and available quantity, kept in
                // delivery-date order.
                while (reader.Read())
                    lstDispo.Add(new GetDatabase.StructDisponibleParCommande(reader.GetInt32(0),  reader.GetDecimal(1)));

                reader.Dispose();
                commande.Parameters.Clear();

                return lstDispo;
            }
        }
    }
}
