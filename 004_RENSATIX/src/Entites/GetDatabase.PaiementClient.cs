/*
 * Reads customer payments as a payment header (transactions_paiement) joined to its allocation
 * rows (transactions_paiement_detail) and maps them into Transaction.Paiement objects. The lookups
 * by transaction, invoice or inscription return one object per allocation row and skip cancelled
 * payments. The lookups by id or number return a single object whose amounts are summed over all
 * of its rows, cancelled or not. Nullable columns become 0, an empty string or null before
 * reaching the constructor. One method writes instead of reads: it detaches an invoice from its
 * payments and deletes the deposit settlements built on them. Every method leaves the shared
 * command with its parameters cleared.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class PaiementClient
        {
            public PaiementClient()
            {
            }

            /// <summary>
            /// A payment split across several allocation rows for the same transaction produces
            /// several objects with the same payment id, each holding only its own row's amount.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementsParTransac(MySqlCommand commande, int pidTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = pidTransac;
				// The join condition p.annule is null drops cancelled payments. Column 8 is
				// therefore always NULL here, and annule below stays false.
				commande.CommandText = "select dtl.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, dtl.montant, dtl.used_amount, dtl.escompte, dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idtransaction = @idTransac;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Transaction.Paiement> lstPaiements = new List<Transaction.Paiement>();
                while (dr.Read())
				{
					// Null foreign keys are turned into 0 because the constructor takes plain
					// ints.
					int idTransaction = 0;
					if (!dr.IsDBNull(4))
						idTransaction = dr.GetInt32(4);

					int idFacture = 0;
					if (!dr.IsDBNull(5))
						idFacture = dr.GetInt32(5);

					bool annule = false;
					if (!dr.IsDBNull(8))
						annule = Convert.ToBoolean(dr.GetInt16(8));

					decimal used = 0;
					if (!dr.IsDBNull(11))
						used = dr.GetDecimal(11);

					decimal escompte = 0;
					if (!dr.IsDBNull(12))
						escompte = dr.GetDecimal(12);

					// The Acomba number defaults to an empty string while the description in
					// column 18 defaults to null, so the two absent cases differ for callers.
					string numeroAcomba = string.Empty;
					if (!dr.IsDBNull(13))
						numeroAcomba = dr.GetString(13);

					int idCheque = 0;
					if (!dr.IsDBNull(14))
						idCheque = dr.GetInt32(14);

					string numeroRef = null;
					if (!dr.IsDBNull(18))
						numeroRef = dr.GetString(18);

					// A missing exchange rate stays null instead of becoming 0.
					decimal? exchange_rate = null;
					if (!dr.IsDBNull(19))
						exchange_rate = dr.GetDecimal(19);

					// Columns 0 to 3, 6, 7, 9, 10, 15, 17 and 22 are read without null checks, so
					// a NULL in any of them makes the Get call throw. Column 16 is cast straight
					// to Paiement.Type. Columns 20 and 21 become true for any nonzero value.
					lstPaiements.Add(new Transaction.Paiement(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2),
						dr.GetInt32(3), idTransaction, idFacture, dr.GetInt32(6), dr.GetInt32(7), annule,
						dr.GetDateTime(9), dr.GetDecimal(10), used, escompte, numeroAcomba, idCheque, dr.GetInt32(15),
                        (RENSATIX.Entites.Transaction.Paiement.Type)dr.GetInt16(16), dr.GetInt32(17), numeroRef, exchange_rate, Convert.ToBoolean(dr.GetInt16(20)), Convert.ToBoolean(dr.GetInt16(21)), dr.GetInt32(22)));
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lstPaiements;
            }

            /// <summary>
            /// Adds amount plus discount over non-cancelled allocations for the inscription,
            /// counting a null discount as 0. For example, rows (100, 5) and (50, NULL) give 155.
            /// With no rows, SUM yields NULL and the method returns 0.
            /// </summary>
            public decimal GetTotalPayeParInscription(MySqlCommand commande, int idInscription)
            {
                commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idInscription;
				commande.CommandText = "select sum(dtl.montant + ifnull(dtl.escompte, 0)) from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idinscription_client = @idIns;";
                MySqlDataReader dr = commande.ExecuteReader();
                decimal retour = 0;
                if (dr.Read())
                    if (!dr.IsDBNull(0))
                        retour = dr.GetDecimal(0);
                dr.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Same mapping as the transaction lookup, filtered on the allocation's invoice id.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementsParFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
				commande.CommandText = "select dtl.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, dtl.montant, dtl.used_amount, dtl.escompte, dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idfacture = @idFact;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Transaction.Paiement> lstPaiements = new List<Transaction.Paiement>();
                while (dr.Read())
                {
					int idTransaction = 0;
					if (!dr.IsDBNull(4))
						idTransaction = dr.GetInt32(4);

					int idFact = 0;
					if (!dr.IsDBNull(5))
						idFact = dr.GetInt32(5);

					bool annule = false;
					if (!dr.IsDBNull(8))
						annule = Convert.ToBoolean(dr.GetInt16(8));

					decimal used = 0;
					if (!dr.IsDBNull(11))
						used = dr.GetDecimal(11);

					decimal escompte = 0;
					if (!dr.IsDBNull(12))
						escompte = dr.GetDecimal(12);

					string numeroAcomba = string.Empty;
					if (!dr.IsDBNull(13))
						numeroAcomba = dr.GetString(13);

					int idCheque = 0;
					if (!dr.IsDBNull(14))
						idCheque = dr.GetInt32(14);

					string numeroRef = null;
					if (!dr.IsDBNull(18))
						numeroRef = dr.GetString(18);

					decimal? exchange_rate = null;
					if (!dr.IsDBNull(19))
						exchange_rate = Convert.ToDecimal(dr.GetDecimal(19));

					lstPaiements.Add(new Transaction.Paiement(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2),
						dr.GetInt32(3), idTransaction, idFact, dr.GetInt32(6), dr.GetInt32(7), annule, dr.GetDateTime(9),
						dr.GetDecimal(10), used, escompte, numeroAcomba, idCheque, dr.GetInt32(15),
						(RENSATIX.Entites.Transaction.Paiement.Type)dr.GetInt16(16), dr.GetInt32(17), numeroRef, exchange_rate, Convert.ToBoolean(dr.GetInt16(20)), Convert.ToBoolean(dr.GetInt16(21)), dr.GetInt32(22)));
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lstPaiements;
            }

            /// <summary>
            /// Selects the same rows that GetTotalPayeParInscription totals, but returns them
            /// individually.
            /// </summary>
            public List<Transaction.Paiement> GetLstPaiementsParInscriptionClient(MySqlCommand commande, int idIns)
            {
                commande.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idIns;
				commande.CommandText = "select dtl.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, dtl.montant, dtl.used_amount, dtl.escompte, dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail from transactions_paiement_detail as dtl join transactions_paiement as p on p.idpaiement = dtl.idpaiement and p.annule is null where dtl.idinscription_client = @idIns;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Transaction.Paiement> lstPaiements = new List<Transaction.Paiement>();
                while (dr.Read())
                {
					int idTransaction = 0;
					if (!dr.IsDBNull(4))
						idTransaction = dr.GetInt32(4);

					int idFact = 0;
					if (!dr.IsDBNull(5))
						idFact = dr.GetInt32(5);

					bool annule = false;
					if (!dr.IsDBNull(8))
						annule = Convert.ToBoolean(dr.GetInt16(8));

					decimal used = 0;
					if (!dr.IsDBNull(11))
						used = dr.GetDecimal(11);

					decimal escompte = 0;
					if (!dr.IsDBNull(12))
						escompte = dr.GetDecimal(12);

					string numeroAcomba = string.Empty;
					if (!dr.IsDBNull(13))
						numeroAcomba = dr.GetString(13);

					int idCheque = 0;
					if (!dr.IsDBNull(14))
						idCheque = dr.GetInt32(14);

					string numeroRef = null;
					if (!dr.IsDBNull(18))
						numeroRef = dr.GetString(18);

					decimal? exchange_rate = null;
					if (!dr.IsDBNull(19))
						exchange_rate = Convert.ToDecimal(dr.GetDecimal(19));

					lstPaiements.Add(new Transaction.Paiement(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2),
						dr.GetInt32(3), idTransaction, idFact, dr.GetInt32(6), dr.GetInt32(7), annule, dr.GetDateTime(9),
						dr.GetDecimal(10), used, escompte, numeroAcomba, idCheque, dr.GetInt32(15),
						(RENSATIX.Entites.Transaction.Paiement.Type)dr.GetInt16(16), dr.GetInt32(17), numeroRef, exchange_rate, Convert.ToBoolean(dr.GetInt16(20)), Convert.ToBoolean(dr.GetInt16(21)), dr.GetInt32(22)));
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lstPaiements;
            }

            /// <summary>
            /// Grouping by payment yields at most one row. montant and escompte are summed over all
            /// allocations: rows of 60 and 40 give 100. Ungrouped detail columns such as
            /// idtransaction, idfacture and used_amount come from just one of those rows. Returns
            /// null when no payment matches or the payment has no allocation row, because of the
            /// inner join. Cancelled payments are not filtered, so annule can be true here.
            /// </summary>
            public Transaction.Paiement GetPaiementParId(MySqlCommand commande, int idPmt)
            {
                Transaction.Paiement pmt = null;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idPmt;
                commande.CommandText = "select p.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, sum(dtl.montant), dtl.used_amount, sum(dtl.escompte), dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail, p.renverser, p.numero_cheque, p.id_terminal_paiement, p.shopify_payment from transactions_paiement as p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement where p.idpaiement = @id group by p.idpaiement;";
                MySqlDataReader dr = commande.ExecuteReader();
                if (dr.Read())
                {
					int idTransaction = 0;
					if (!dr.IsDBNull(4))
						idTransaction = dr.GetInt32(4);

					int idFacture = 0;
					if (!dr.IsDBNull(5))
						idFacture = dr.GetInt32
						(5);

					bool annule = false;
					if (!dr.IsDBNull(8))
						annule = Convert.ToBoolean(dr.GetInt16(8));

					decimal used = 0;
					if (!dr.IsDBNull(11))
						used = dr.GetDecimal(11);

					decimal escompte = 0;
					// SUM ignores NULL, so this column is NULL only when every allocation's
					// discount is NULL.
					if (!dr.IsDBNull(12))
						escompte = dr.GetDecimal(12);

					string numeroAcomba = string.Empty;
					if (!dr.IsDBNull(13))
						numeroAcomba = dr.GetString(13);

					int idCheque = 0;
					if (!dr.IsDBNull(14))
						idCheque = dr.GetInt32(14);

					string numeroRef = null;
					if (!dr.IsDBNull(18))
						numeroRef = dr.GetString(18);

					decimal? exchange_rate = null;
					if (!dr.IsDBNull(19))
						exchange_rate = dr.GetDecimal(19);

					pmt = new Transaction.Paiement(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2),
						dr.GetInt32(3), idTransaction, idFacture, dr.GetInt32(6), dr.GetInt32(7), annule, dr.GetDateTime(9),
                        dr.GetDecimal(10), used, escompte, numeroAcomba, idCheque, dr.GetInt32(15),
						(RENSATIX.Entites.Transaction.Paiement.Type)dr.GetInt16(16), dr.GetInt32(17), numeroRef, exchange_rate, Convert.ToBoolean(dr.GetInt16(20)), Convert.ToBoolean(dr.GetInt16(21)), dr.GetInt32(22));
                    // renverser and shopify_payment are read without a null check. The cheque
                    // number and terminal id are set only when present, otherwise the object keeps
                    // its own defaults.
                    pmt.Renverser = Convert.ToBoolean(dr.GetInt16(23));
                    if (!dr.IsDBNull(24))
                        pmt.NumeroCheque = dr.GetInt32(24);
                    if (!dr.IsDBNull(25))
                        pmt.IdTerminalPaiement = dr.GetInt32(25);
                    pmt.ShopifyPayment = Convert.ToBoolean(dr.GetInt16(26));
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return pmt;
            }

            /// <summary>
            /// Same query as the id lookup, keyed on p.numero and without shopify_payment, so
            /// ShopifyPayment is never set. If several payments share a number, only the first
            /// group returned is read.
            /// </summary>
            public Transaction.Paiement GetPaiementParNumero(MySqlCommand commande, int num)
            {
                Transaction.Paiement pmt = null;
                commande.Parameters.Add("@num", MySqlDbType.Int32).Value = num;
                commande.CommandText = "select p.idpaiement, p.numero, p.idclient, p.idrecevable, dtl.idtransaction, dtl.idfacture, p.idmode_paiement, p.idsuccursale, p.annule, p.date, sum(dtl.montant), dtl.used_amount, sum(dtl.escompte), dtl.numero_acomba, p.idcheque, p.idusager, p.type, p.idperiode, p.description, p.exchange_rate, p.impact_au_gl, p.inscrit_au_gl, dtl.idtransactions_paiement_detail, p.renverser, p.numero_cheque, p.id_terminal_paiement from transactions_paiement as p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement where p.numero = @num group by p.idpaiement;";
                MySqlDataReader dr = commande.ExecuteReader();
                if (dr.Read())
                {
					int idTransaction = 0;
					if (!dr.IsDBNull(4))
						idTransaction = dr.GetInt32(4);

					int idFacture = 0;
					if (!dr.IsDBNull(5))
						idFacture = dr.GetInt32
						(5);

					bool annule = false;
					if (!dr.IsDBNull(8))
						annule = Convert.ToBoolean(dr.GetInt16(8));

					decimal used = 0;
					if (!dr.IsDBNull(11))
						used = dr.GetDecimal(11);

					decimal escompte = 0;
					if (!dr.IsDBNull(12))
						escompte = dr.GetDecimal(12);

					string numeroAcomba = string.Empty;
					if (!dr.IsDBNull(13))
						numeroAcomba = dr.GetString(13);

					int idCheque = 0;
					if (!dr.IsDBNull(14))
						idCheque = dr.GetInt32(14);

					string numeroRef = null;
					if (!dr.IsDBNull(18))
						numeroRef = dr.GetString(18);

					decimal? exchange_rate = null;
					if (!dr.IsDBNull(19))
						exchange_rate = dr.GetDecimal(19);

					pmt = new Transaction.Paiement(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2),
						dr.GetInt32(3), idTransaction, idFacture, dr.GetInt32(6), dr.GetInt32(7), annule, dr.GetDateTime(9),
						dr.GetDecimal(10), used, escompte, numeroAcomba, idCheque, dr.GetInt32(15),
						(RENSATIX.Entites.Transaction.Paiement.Type)dr.GetInt16(16), dr.GetInt32(17), numeroRef, exchange_rate, Convert.ToBoolean(dr.GetInt16(20)), Convert.ToBoolean(dr.GetInt16(21)), dr.GetInt32(22));
                    pmt.Renverser = Convert.ToBoolean(dr.GetInt16(23));
                    if (!dr.IsDBNull(24))
                        pmt.NumeroCheque = dr.GetInt32(24);
                    if (!dr.IsDBNull(25))
                        pmt.IdTerminalPaiement = dr.GetInt32(25);
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return pmt;
            }

            public void RetirerFactureDesPaiements(MySqlCommand commande, int idFact)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
				commande.CommandText = "update transactions_paiement as p join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement and dtl.idfacture = @idFact set p.type = 0; delete dtl from transactions_reglement_depot_detail as dtl join transactions_reglement_depot as d on d.idtransactions_reglement_depot = dtl.idreglement_depot join transactions_paiement_detail as dtl2 on dtl2.idtransactions_paiement_detail = d.idpaiement_detail and dtl2.idfacture = @idFact; delete d from transactions_reglement_depot as d join transactions_paiement_detail as dtl on dtl.idtransactions_paiement_detail = d.idpaiement_detail and dtl.idfacture = @idFact; update transactions_paiement_detail set idfacture = null, idinscription_client = null where idfacture = @idFact;";
				// No transaction is opened here, so whether the four statements apply all together
				// depends on what the caller attached to the command.
				commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
        }
    }
}
