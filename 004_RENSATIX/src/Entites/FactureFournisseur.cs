/*
 * Loads supplier invoices and their general-ledger lines from MySQL into
 * Comptabilite.Fournisseur.FactureFournisseur and its nested GL type, using a MySqlCommand
 * supplied by the caller. Each method follows the same steps: add its parameters, set CommandText,
 * run a reader, map the columns by position, dispose or close the reader, and clear the parameters
 * so the caller can reuse the same command. Three methods read the whole invoice row with select
 * *, so they depend on the column order of fournisseur_s_facture. The two payment-oriented methods
 * compute the control total and the amount paid in SQL and read only a projected subset of the
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.EcritureComptable;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class FactureFournisseur
        {
            /// <summary>
            /// Returns the invoice whose idfacture matches, fully mapped from its table row, or
            /// null when no row matches.
            /// </summary>
            public Comptabilite.Fournisseur.FactureFournisseur GetFacture(MySqlCommand commande, int idFact)
            {
                // Adds the parameter to the caller's command; the Parameters.Clear call at the end
                // removes it so the next method can add its own @-names without a duplicate.
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;

                commande.CommandText = "select * " +
                    "from fournisseur_s_facture " +
                    "where idfacture = @idFact;";

                // Only the first row is consumed; if the query returns nothing, fact stays null
                // and null is returned.
                MySqlDataReader rowsReader = commande.ExecuteReader();
                Comptabilite.Fournisseur.FactureFournisseur fact = null;

                if (rowsReader.Read())
                {
                    // Ordinals follow the physical column order behind select *; adding, removing
                    // or reordering a column in fournisseur_s_facture shifts every index in this
                    // block and in the other two full-row readers.
                    fact = new Comptabilite.Fournisseur.FactureFournisseur(rowsReader.GetInt32(0), rowsReader.GetString(1));
                    fact.IdFournisseur = rowsReader.GetInt32(2);
                    fact.IdPayeA = rowsReader.GetInt32(3);
                    fact.IdPayable = rowsReader.GetInt32(4);
                    fact.IdPeriode = rowsReader.GetInt32(5);
                    // Nullable columns are guarded with IsDBNull and left at the property's
                    // default when NULL; the unguarded reads assume NOT NULL data, and Get* throws
                    // on a NULL value.
                    if (!rowsReader.IsDBNull(6))
                        fact.IdTermePaiement = rowsReader.GetInt32(6);
                    if (!rowsReader.IsDBNull(7))
                        fact.IdTaxeGroupe = rowsReader.GetInt32(7);
                    fact.IdCompteAchat = rowsReader.GetInt32(8);
                    fact.Date = rowsReader.GetDateTime(9);
                    fact.SousTotal = rowsReader.GetDecimal(10);
                    if (!rowsReader.IsDBNull(11))
                        fact.Transport = rowsReader.GetDecimal(11);
                    if (!rowsReader.IsDBNull(12))
                        fact.FraisRetour = rowsReader.GetDecimal(12);
                    if (!rowsReader.IsDBNull(13))
                        fact.Escompte = rowsReader.GetDecimal(13);
                    if (!rowsReader.IsDBNull(14))
                        fact.Taxe1 = rowsReader.GetDecimal(14);
                    if (!rowsReader.IsDBNull(15))
                        fact.Taxe2 = rowsReader.GetDecimal(15);
                    if (!rowsReader.IsDBNull(16))
                        fact.LibelleTaxe1 = rowsReader.GetString(16);
                    if (!rowsReader.IsDBNull(17))
                        fact.LibelleTaxe2 = rowsReader.GetString(17);
                    if (!rowsReader.IsDBNull(18))
                        fact.Commentaire = rowsReader.GetString(18);
                    // Flags are stored as small integers, so Convert.ToBoolean maps 0 to false and
                    // any nonzero value, such as 1 or -1, to true.
                    fact.ImpactGL = Convert.ToBoolean(rowsReader.GetInt16(19));
                    fact.InscritGL = Convert.ToBoolean(rowsReader.GetInt16(20));
                    if (!rowsReader.IsDBNull(21))
                        fact.ExchangeRate = rowsReader.GetDecimal(21);
                    // The stored integer is cast straight to the Type enum, so a value with no
                    // matching member still produces an enum value rather than an error.
                    fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)rowsReader.GetInt16(22);
                    if (!rowsReader.IsDBNull(23))
                        fact.IdRequisition = rowsReader.GetInt32(23);
                    if (!rowsReader.IsDBNull(24))
                        fact.IdAppelService = rowsReader.GetInt32(24);
                    // Ordinal 25 is not mapped by this reader; the flag columns begin at 26.
                    fact.Renverser = Convert.ToBoolean(rowsReader.GetInt16(26));
                    fact.ModeInscription= Convert.ToBoolean(rowsReader.GetInt16(27));
                    fact.Retenir= Convert.ToBoolean(rowsReader.GetInt16(28));
                    fact.IdSuccursale = rowsReader.GetInt32(29);
                    fact.IdDevise = rowsReader.GetInt32(30);
                    if (!rowsReader.IsDBNull(31))
                        fact.RetenueContractuelle = rowsReader.GetDecimal(31);
                }

                // The reader must be released before the command's connection can run another
                // statement, and the parameters are cleared only after that.
                rowsReader.Dispose();
                commande.Parameters.Clear();

                return fact;
            }

            /// <summary>
            /// Finds the invoices tied to a transaction detail line, each with its supplier name.
            /// The first branch follows the chain detail, reception location, reception, and
            /// original priority to the command line. The second branch matches the invoice
            /// detail's own idtransaction_detail. Because the branches are joined with union all,
            /// an invoice reached by both paths appears twice in the list. Within each branch,
            /// group by f.idfacture collapses several matching detail rows into one, so an invoice
            /// with three matching lines yields one row per branch.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur> GetLstFacturesParIdLigneTransaction(MySqlCommand commande, int idLigneTransaction)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransaction;

                // fourn.nom is appended after f.*, so it lands at ordinal 32 only while the
                // invoice table has exactly 32 columns (0 to 31).
                commande.CommandText = "select f.*, fourn.nom " +
                    "from fournisseur_s_facture as f " +
                    "join fournisseur_s_facture_detail as dtl " +
                    "on dtl.idfacture = f.idfacture " +
                    "join reception_loc as rloc " +
                    "on rloc.idreception_loc = dtl.idreception_loc " +
                    "join reception as r " +
                    "on r.idReception = rloc.idReception " +
                    "join transactions_priorite_originale as p " +
                    "on p.idlignecommande = r.idligne and p.idtransactions_detail = @id " +
                    "join fournisseur_s as fourn " +
                    "on fourn.idfournisseur = f.idfournisseur " +
                    "group by f.idfacture " +
                    "union all " +
                    "select f.*, fourn.nom " +
                    "from fournisseur_s_facture_detail as dtl " +
                    "join fournisseur_s_facture as f " +
                    "on f.idfacture = dtl.idfacture " +
                    "join fournisseur_s as fourn " +
                    "on fourn.idfournisseur = f.idfournisseur " +
                    "where dtl.idtransaction_detail = @id " +
                    "group by f.idfacture;";

                MySqlDataReader rowsReader = commande.ExecuteReader();
                List<Comptabilite.Fournisseur.FactureFournisseur> lst = new List<Comptabilite.Fournisseur.FactureFournisseur>();

                while (rowsReader.Read())
                {
                    // Same positional mapping as GetFacture, applied to every row.
                    Comptabilite.Fournisseur.FactureFournisseur fact = new Comptabilite.Fournisseur.FactureFournisseur(rowsReader.GetInt32(0), rowsReader.GetString(1));
                    fact.IdFournisseur = rowsReader.GetInt32(2);
                    fact.IdPayeA = rowsReader.GetInt32(3);
                    fact.IdPayable = rowsReader.GetInt32(4);
                    fact.IdPeriode = rowsReader.GetInt32(5);
                    if (!rowsReader.IsDBNull(6))
                        fact.IdTermePaiement = rowsReader.GetInt32(6);
                    if (!rowsReader.IsDBNull(7))
                        fact.IdTaxeGroupe = rowsReader.GetInt32(7);
                    fact.IdCompteAchat = rowsReader.GetInt32(8);
                    fact.Date = rowsReader.GetDateTime(9);
                    fact.SousTotal = rowsReader.GetDecimal(10);
                    if (!rowsReader.IsDBNull(11))
                        fact.Transport = rowsReader.GetDecimal(11);
                    if (!rowsReader.IsDBNull(12))
                        fact.FraisRetour = rowsReader.GetDecimal(12);
                    if (!rowsReader.IsDBNull(13))
                        fact.Escompte = rowsReader.GetDecimal(13);
                    if (!rowsReader.IsDBNull(14))
                        fact.Taxe1 = rowsReader.GetDecimal(14);
                    if (!rowsReader.IsDBNull(15))
                        fact.Taxe2 = rowsReader.GetDecimal(15);
                    if (!rowsReader.IsDBNull(16))
                        fact.LibelleTaxe1 = rowsReader.GetString(16);
                    if (!rowsReader.IsDBNull(17))
                        fact.LibelleTaxe2 = rowsReader.GetString(17);
                    if (!rowsReader.IsDBNull(18))
                        fact.Commentaire = rowsReader.GetString(18);
                    fact.ImpactGL = Convert.ToBoolean(rowsReader.GetInt16(19));
                    fact.InscritGL = Convert.ToBoolean(rowsReader.GetInt16(20));
                    if (!rowsReader.IsDBNull(21))
                        fact.ExchangeRate = rowsReader.GetDecimal(21);
                    fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)rowsReader.GetInt16(22);
                    if (!rowsReader.IsDBNull(23))
                        fact.IdRequisition = rowsReader.GetInt32(23);
                    if (!rowsReader.IsDBNull(24))
                        fact.IdAppelService = rowsReader.GetInt32(24);
                    fact.Renverser = Convert.ToBoolean(rowsReader.GetInt16(26));
                    fact.ModeInscription = Convert.ToBoolean(rowsReader.GetInt16(27));
                    fact.Retenir = Convert.ToBoolean(rowsReader.GetInt16(28));
                    fact.IdSuccursale = rowsReader.GetInt32(29);
                    fact.IdDevise = rowsReader.GetInt32(30);
                    if (!rowsReader.IsDBNull(31))
                        fact.RetenueContractuelle = rowsReader.GetDecimal(31);
                    // Reads the supplier name taken from fournisseur_s through f.idfournisseur.
                    fact.Fournisseur = rowsReader.GetString(32);

                    lst.Add(fact);
                }

                rowsReader.Dispose();
                commande.Parameters.Clear();

                return lst;
            }

            /// <summary>
            /// Lists invoices owed to a payee (idPaye_a) that still carry a balance, optionally
            /// limited to one branch. Total is the amount on the invoice's GL control line for the
            /// payable account. The foreign-currency amount is used when it is present. Paye sums
            /// detail amount plus discount over payments whose cheque_annule is 0. For example,
            /// with a Total of 1000, a 600 payment with a 20 discount and a 380 payment give Paye =
            /// 1000, so the row is dropped by having Total - Paye &lt;&gt; 0. A Total of 1000 with
            /// Paye 600 is kept.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur> GetLstFacturesParFournisseurPourPaiement(MySqlCommand commande, int idFournisseur, int idSucc)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                // The parameter is added only for a positive idSucc, in step with the optional
                // clause added below; an idSucc of zero or less means every branch is included.
                if(idSucc > 0)
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                // The control line is matched on debit_credit 0 for type 1 and 1 for every other
                // type, so only one GL row per invoice is meant to supply Total.
                commande.CommandText = "select fact.idfacture, fact.numero, fact.date Date, fact.type, fact.idterme_paiement, fact.sous_total, if (ctrl.montant_devise_etrangere is not null, ctrl.montant_devise_etrangere, ctrl.montant) Total, " +
                    "ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement and pmt.cheque_annule = 0 where dtl.idfournisseur_facture = fact.idfacture) " +
                    ", 0) Paye, d.iddevise, d.iso_code, fact.mode_inscription, fact.idpayable, fact.retenir, fact.commentaire, fact.retenue_contractuelle, fact.escompte " +
                    "from fournisseur_s_facture as fact " +
                    "join payable as p on p.idpayable = fact.idpayable " +
                    "join devise as d on d.iddevise = fact.iddevise " +
                    "join fournisseur_s_facture_gl as ctrl " +
                    "on ctrl.idfacture = fact.idfacture and ctrl.idcompte = p.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1) " +
                    "where fact.idPaye_a = @idFourn ";

                // This must stay before the group by / having text appended next, because a where
                // condition cannot follow those clauses.
                if (idSucc > 0)
                    commande.CommandText += "and fact.idsuccursale = @idSucc ";

                // Rows are sorted with higher type values first and then by oldest date. The
                // result keeps only unbalanced invoices, so an overpaid invoice with a negative
                // remainder is also kept.
                commande.CommandText += "group by fact.idfacture having Total - Paye <> 0 " +
                    "order by Type desc, Date asc;";

                MySqlDataReader rowsReader = commande.ExecuteReader();
                List<Comptabilite.Fournisseur.FactureFournisseur> lstFact = new List<Comptabilite.Fournisseur.FactureFournisseur>();

                while (rowsReader.Read())
                {
                    // Ordinals here follow the select list above, not the table layout; changing
                    // the projection means renumbering these reads.
                    Comptabilite.Fournisseur.FactureFournisseur fact = new Comptabilite.Fournisseur.FactureFournisseur(rowsReader.GetInt32(0), rowsReader.GetString(1));

                    fact.Date = rowsReader.GetDateTime(2);
                    fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)rowsReader.GetInt16(3);
                    if (!rowsReader.IsDBNull(4))
                        fact.IdTermePaiement = rowsReader.GetInt32(4);
                    fact.SousTotal = rowsReader.GetDecimal(5);
                    // Total and Paye come already computed by SQL; the remaining balance is their
                    // difference, which is never zero for these rows.
                    fact.Total = rowsReader.GetDecimal(6);
                    fact.Paye = rowsReader.GetDecimal(7);
                    fact.IdDevise = rowsReader.GetInt32(8);
                    // Devise receives the currency's iso_code, while IdDevise keeps its key.
                    fact.Devise = rowsReader.GetString(9);                    
                    fact.ModeInscription = Convert.ToBoolean(rowsReader.GetInt16(10));
                    fact.IdPayable = rowsReader.GetInt32(11);
                    fact.Retenir = Convert.ToBoolean(rowsReader.GetInt16(12));
                    if (!rowsReader.IsDBNull(13))
                        fact.Commentaire = rowsReader.GetString(13);
                    if (!rowsReader.IsDBNull(14))
                        fact.RetenueContractuelle = rowsReader.GetDecimal(14);
                    if (!rowsReader.IsDBNull(15))
                        fact.Escompte = rowsReader.GetDecimal(15);

                    lstFact.Add(fact);
                }

                rowsReader.Dispose();
                commande.Parameters.Clear();

                return lstFact;
            }

            /// <summary>
            /// Returns the invoices covered by one supplier payment, ordered by invoice number and
            /// each marked as selected. PaiementEnCours and EscompteEnCours hold this payment's own
            /// detail amount and discount. Paye still sums every non-cancelled payment, this one
            /// included. The payable account used for the control-line match comes from the
            /// payment's idpayable, not the invoice's.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur> GetLstFacturesParPaiement(MySqlCommand commande, int idPaiement)
            {
                commande.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPaiement;

                // Apart from the extra dtl.montant and dtl.escompte columns and the absence of
                // commentaire, the projection matches the open-invoice query, so ordinals from 10
                // onward differ between the two readers.
                commande.CommandText = "select fact.idfacture, fact.numero, fact.date Date, fact.type, fact.idterme_paiement, fact.sous_total, if (ctrl.montant_devise_etrangere is not null, ctrl.montant_devise_etrangere, ctrl.montant) Total, " +
                    "ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement and pmt.cheque_annule = 0 where dtl.idfournisseur_facture = fact.idfacture) " +
                    ", 0) Paye, d.iddevise, d.iso_code, dtl.montant, dtl.escompte, fact.mode_inscription, fact.idpayable, fact.retenir, fact.retenue_contractuelle, fact.escompte " +
                    "from fournisseur_s_paiement as p " +
                    "join fournisseur_s_paiement_detail as dtl " +
                    "on dtl.idfournisseur_paiement = p.idfournisseur_paiement " +
                    "join fournisseur_s_facture as fact " +
                    "on fact.idfacture = dtl.idfournisseur_facture " +
                    "join payable as pay on pay.idpayable = p.idpayable " +
                    "join devise as d on d.iddevise = fact.iddevise " +
                    "join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact.idfacture and ctrl.idcompte = pay.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1) " +
                    "where p.idfournisseur_paiement = @idPmt " +
                    "group by fact.idfacture " +
                    "order by fact.numero;";

                MySqlDataReader rowsReader = commande.ExecuteReader();
                List<Comptabilite.Fournisseur.FactureFournisseur> lstFact = new List<Comptabilite.Fournisseur.FactureFournisseur>();

                while (rowsReader.Read())
                {
                    Comptabilite.Fournisseur.FactureFournisseur fact = new Comptabilite.Fournisseur.FactureFournisseur(rowsReader.GetInt32(0), rowsReader.GetString(1));

                    fact.Date = rowsReader.GetDateTime(2);
                    fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)rowsReader.GetInt16(3);
                    if (!rowsReader.IsDBNull(4))
                        fact.IdTermePaiement = rowsReader.GetInt32(4);
                    fact.SousTotal = rowsReader.GetDecimal(5);
                    fact.Total = rowsReader.GetDecimal(6);
                    fact.Paye = rowsReader.GetDecimal(7);
                    fact.IdDevise = rowsReader.GetInt32(8);
                    fact.Devise = rowsReader.GetString(9);
                    // Column 10 is read without a NULL check, so this payment's detail amount is
                    // expected to be present.
                    fact.PaiementEnCours = rowsReader.GetDecimal(10);
                    // A NULL discount on the payment line leaves EscompteEnCours at its default.
                    if (!rowsReader.IsDBNull(11))
                        fact.EscompteEnCours = rowsReader.GetDecimal(11);
                    fact.ModeInscription = Convert.ToBoolean(rowsReader.GetInt16(12));
                    fact.IdPayable = rowsReader.GetInt32(13);
                    fact.Retenir = Convert.ToBoolean(rowsReader.GetInt16(14));
                    if (!rowsReader.IsDBNull(15))
                        fact.RetenueContractuelle = rowsReader.GetDecimal(15);
                    if (!rowsReader.IsDBNull(16))
                        fact.Escompte = rowsReader.GetDecimal(16);
                    // Every invoice returned is flagged as selected because it already belongs to
                    // this payment.
                    fact.Selectionner = true;

                    lstFact.Add(fact);
                }

                rowsReader.Dispose();
                commande.Parameters.Clear();

                return lstFact;
            }

            /// <summary>
            /// Returns the GL lines recorded for one invoice, in the order the server returns them.
            /// The list is empty when there are none.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur.GL> GetLstFactureGL(MySqlCommand commande, int idFact)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;

                commande.CommandText = "select * from fournisseur_s_facture_gl where idfacture = @idFact;";

                MySqlDataReader rowsReader = commande.ExecuteReader();
                List<Comptabilite.Fournisseur.FactureFournisseur.GL> lstGL = new List<Comptabilite.Fournisseur.FactureFournisseur.GL>();

                while (rowsReader.Read())
                {
                    // The foreign-currency amount (column 6) is nullable, so it is read into a
                    // decimal? before the line is built.
                    decimal? montant;

                    if (rowsReader.IsDBNull(6))
                        montant = null;
                    else
                        montant = rowsReader.GetDecimal(6);

                    // Columns 0 to 4 go to the constructor in table order, and column 5 is cast to
                    // Detail.DebitCredit, reached through the static import of EcritureComptable.
                    Comptabilite.Fournisseur.FactureFournisseur.GL gl = new Comptabilite.Fournisseur.FactureFournisseur.GL(rowsReader.GetInt32(0),
                        rowsReader.GetInt32(1),
                        rowsReader.GetInt32(2), rowsReader.GetInt32(3), rowsReader.GetDecimal(4),
                        (Detail.DebitCredit)rowsReader.GetInt16(5));

                    // Left null when the line has no foreign-currency amount; the payment queries
                    // above fall back to montant in that case.
                    gl.MontantDeviseEtrangere = montant;

                    lstGL.Add(gl);
                }

                rowsReader.Dispose();
                commande.Parameters.Clear();

                return lstGL;
            }

            /// <summary>
            /// Returns every invoice dated on or after January 1 of the year ten years before the
            /// current one. If the current year is Y, the lower bound is January 1 of Y-10, so up
            /// to nearly eleven years of invoices are loaded. The rows are mapped the same way as
            /// in GetFacture.
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur> GetLstFactureDesDixDernieresAnnees(MySqlCommand commande)
            {
                // The parameter is typed as a date, and the SQL wraps the column in date(), so the
                // comparison is by calendar day and ignores any time part.
                MySqlParameter paramMin = commande.Parameters.Add("@min", DbType.Date);

                // Uses the local clock of the machine running the code, so the cutoff year follows
                // that machine's time.
                DateTime date = DateTime.Now;
                date = date.AddYears(-10);
                // Rebuilding from the year alone snaps the cutoff to January 1, whatever the
                // current month and day are.
                date = new DateTime(date.Year, 1, 1);

                paramMin.Value = date.Date;

                commande.CommandText = "select * " +
                    "from fournisseur_s_facture " +
                    "where date(date) >= @min;";

                MySqlDataReader rowsReader = commande.ExecuteReader();
                List<Comptabilite.Fournisseur.FactureFournisseur> lst = new List<Comptabilite.Fournisseur.FactureFournisseur>();

                while (rowsReader.Read())
                {
                    // Same positional mapping as GetFacture, including the NULL guards and the
                    // unmapped ordinal 25.
                    Comptabilite.Fournisseur.FactureFournisseur fact = new Comptabilite.Fournisseur.FactureFournisseur(rowsReader.GetInt32(0), rowsReader.GetString(1));
                    fact.IdFournisseur = rowsReader.GetInt32(2);
                    fact.IdPayeA = rowsReader.GetInt32(3);
                    fact.IdPayable = rowsReader.GetInt32(4);
                    fact.IdPeriode = rowsReader.GetInt32(5);
                    if (!rowsReader.IsDBNull(6))
                        fact.IdTermePaiement = rowsReader.GetInt32(6);
                    if (!rowsReader.IsDBNull(7))
                        fact.IdTaxeGroupe = rowsReader.GetInt32(7);
                    fact.IdCompteAchat = rowsReader.GetInt32(8);
                    fact.Date = rowsReader.GetDateTime(9);
                    fact.SousTotal = rowsReader.GetDecimal(10);
                    if (!rowsReader.IsDBNull(11))
                        fact.Transport = rowsReader.GetDecimal(11);
                    if (!rowsReader.IsDBNull(12))
                        fact.FraisRetour = rowsReader.GetDecimal(12);
                    if (!rowsReader.IsDBNull(13))
                        fact.Escompte = rowsReader.GetDecimal(13);
                    if (!rowsReader.IsDBNull(14))
                        fact.Taxe1 = rowsReader.GetDecimal(14);
                    if (!rowsReader.IsDBNull(15))
                        fact.Taxe2= rowsReader.GetDecimal(15);
                    if (!rowsReader.IsDBNull(16))
                        fact.LibelleTaxe1 = rowsReader.GetString(16);
                    if (!rowsReader.IsDBNull(17))
                        fact.LibelleTaxe2 = rowsReader.GetString(17);
                    if (!rowsReader.IsDBNull(18))
                        fact.Commentaire = rowsReader.GetString(18);
                    fact.ImpactGL= Convert.ToBoolean(rowsReader.GetInt16(19));
                    fact.InscritGL = Convert.ToBoolean(rowsReader.GetInt16(20));
                    if (!rowsReader.IsDBNull(21))
                        fact.ExchangeRate = rowsReader.GetDecimal(21);
                    fact.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)rowsReader.GetInt16(22);
                    if (!rowsReader.IsDBNull(23))
                        fact.IdRequisition = rowsReader.GetInt32(23);
                    if (!rowsReader.IsDBNull(24))
                        fact.IdAppelService = rowsReader.GetInt32(24);
                    fact.Renverser = Convert.ToBoolean(rowsReader.GetInt16(26));
                    fact.ModeInscription = Convert.ToBoolean(rowsReader.GetInt16(27));
                    fact.Retenir = Convert.ToBoolean(rowsReader.GetInt16(28));
                    fact.IdSuccursale = rowsReader.GetInt32(29);
                    fact.IdDevise = rowsReader.GetInt32(30);
                    if (!rowsReader.IsDBNull(31))
                        fact.RetenueContractuelle = rowsReader.GetDecimal(31);

                    lst.Add(fact);
                }

                // Close ends the reader before the parameters are cleared, which leaves the
                // command reusable for the caller, as in the other methods.
                rowsReader.Close();
                commande.Parameters.Clear();

                return lst;
            }

        }
    }
}
