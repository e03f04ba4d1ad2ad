/*
 * Answers billing questions about one sales transaction or invoice by running MySQL queries
 * through a command object that the caller supplies and keeps open: whether the invoicing is
 * custom or progressive, whether every line is invoiced, whether lines are taxable, what the
 * balance and totals are, and whether an invoice is paid or was paid late. Each method adds its
 * parameters, sets the query text, reads the result, disposes the reader and clears the
 * parameters. This leaves the same command ready for the next call, so the payment checks can
 * chain several lookups on it. The totals methods either compute amounts from detail lines or read
 * the figures already stored on an invoice.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Facturation
        {
            /// <summary>
            /// Reads the flat-rate type linked to the transaction's invoice and reports whether the
            /// invoice uses a custom layout.
            /// </summary>
            public bool EstFacturationPersonnaliser(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select tf.type from transactions_facture as f join transactions_forfaitaire as tf on tf.idtransactions_facture = f.idtransactions_facture where f.idtransaction = @idTransac;";
                MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader();
                Transaction.Forfaitaire.Type? tyForfaitaire = null;
                // Only the first row is read, and the stored small integer is cast straight to the
                // enum. With no linked invoice or flat-rate row, the type stays null.
                if (dtReader.Read()) tyForfaitaire = (Transaction.Forfaitaire.Type)dtReader.GetInt16(0);
                bool estFacturePersonnaliser = false;
                // The double negation reduces to this: the result is true when the type is
                // descriptionPerso, ensemble or groupe. It is false for any other type or when no
                // row was found.
                if (tyForfaitaire != null && (!(tyForfaitaire != Transaction.Forfaitaire.Type.descriptionPerso && tyForfaitaire != Transaction.Forfaitaire.Type.ensemble) || tyForfaitaire == Transaction.Forfaitaire.Type.groupe)) estFacturePersonnaliser = true;
                // The reader must be disposed and the parameters cleared before the shared command
                // can run another query; a second @idTransac parameter would otherwise be added on
                // the next call.
                dtReader.Dispose();
                commande.Parameters.Clear();
                return estFacturePersonnaliser;
            }
            /// <summary>
            /// Reports whether the transaction's invoice is of the progressive kind, using only the
            /// first invoice row found.
            /// </summary>
            public bool EstProgressive(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select type from transactions_facture where idtransaction = @idTransac limit 1;";
                MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader();
                // Starting from globale means a transaction with no invoice row is reported as not
                // progressive.
                Transaction.Facture.TypeDeFacture tyFactureTransac = Transaction.Facture.TypeDeFacture.globale;
                bool estFacturationProgressive = false;
                if (dtReader.Read()) tyFactureTransac = (Transaction.Facture.TypeDeFacture)dtReader.GetInt16(0);
                if (tyFactureTransac == Transaction.Facture.TypeDeFacture.progressive) estFacturationProgressive = true;
                dtReader.Dispose();
                commande.Parameters.Clear();
                return estFacturationProgressive;
            }
            /// <summary>
            /// Reports whether every detail line of the transaction already belongs to an invoice.
            /// </summary>
            public bool EstFactureEnEntier(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                // A line counts as not invoiced when its idfacture is null or 0. Lines whose
                // product is the return-adjustment product named in the parametre table are left
                // out by the left join plus the is-null test. Lines without a product never match
                // that join, so they are still checked.
                commande.CommandText = "select idtransactions_detail from transactions_detail as dtl left join parametre as p on p.idproduit_ajustement_retour_marchandise = dtl.idproduit where dtl.idtransaction = @idTransac and(dtl.idfacture is null or dtl.idfacture = 0) and p.idproduit_ajustement_retour_marchandise is null limit 1;";
                MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader();
                // The method only needs to know whether such a line exists, so the query stops at
                // one row. No row found means the transaction is fully invoiced, and a transaction
                // with no lines at all also returns true.
                bool estFactTransEntier = !dtReader.HasRows;
                dtReader.Dispose();
                commande.Parameters.Clear();
                return estFactTransEntier;
            }
            /// <summary>
            /// Returns true unless a line links to a product with non_taxable = 0. The inner join
            /// skips lines with no product, so a transaction with no product lines returns true
            /// here and also from EstEntierementTaxable.
            /// </summary>
            public bool EstEntierementNonTaxable(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select idtransactions_detail from transactions_detail as dtl join produit as p on p.id = dtl.idproduit where dtl.idtransaction = @idTransac and p.non_taxable = 0 limit 1;";
                MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader();
                bool estTransacEntierementNonTaxable = true;
                if (dtReader.HasRows) estTransacEntierementNonTaxable = false;
                dtReader.Dispose();
                commande.Parameters.Clear();
                return estTransacEntierementNonTaxable;
            }
            /// <summary>
            /// Mirror of the previous check: any line whose product has non_taxable = 1 makes the
            /// result false. Lines without a product are ignored.
            /// </summary>
            public bool EstEntierementTaxable(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select idtransactions_detail from transactions_detail as dtl join produit as p on p.id = dtl.idproduit where dtl.idtransaction = @idTransac and p.non_taxable = 1 limit 1;";
                MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader();
                bool estTransacEntierementTaxable = true;
                if (dtReader.HasRows) estTransacEntierementTaxable = false;
                dtReader.Dispose();
                commande.Parameters.Clear();
                return estTransacEntierementTaxable;
            }
            /// <summary>
            /// Returns a six-slot array for the transaction: [0] sold amount, [1] amount paid, [2]
            /// tax group id, [3] charge-account flag, [4] receivable id, [5] taxable sold amount.
            /// </summary>
            public object[] GetSoldeTransac(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                // Each line is worth qte × (prix − prix × escompte), rounded to 2 decimals first
                // per unit, then per line. For example, qte 3, prix 10.00 and escompte 0.15 gives
                // 8.50 per unit, so 25.50. Payments add montant and escompte, and cancelled
                // payments are skipped. The taxable sum keeps lines with no product or with
                // non_taxable = 0.
                commande.CommandText = "select ifnull(sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10,2)) as decimal(10,2))), 0), ifnull((select sum(dtlp.montant + ifnull(dtlp.escompte, 0)) from transactions_paiement_detail as dtlp join transactions_paiement as p on p.idpaiement = dtlp.idpaiement and p.annule is null where dtlp.idtransaction = @idTransac), 0), t.idtaxe_groupe, c.compte_charge, t.idrecevable, sum(if((p.id is not null and p.non_taxable = 0) or p.id is null,cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)),0)) from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction left join produit as p on p.id = dtl.idproduit join client_s as c on c.idclient = t.idclient where dtl.idtransaction = @idTransac;";
                MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader();
                // The defaults are boxed ints and a bool. A slot that comes back null, such as [5]
                // when there are no lines, stays a boxed int rather than a decimal, so callers
                // that unbox must handle both types.
                object[] resultat = { 0, 0, 0, false, 1, 0 };
                if (dtReader.Read())
                {
                    if (!dtReader.IsDBNull(0)) resultat[0] = dtReader.GetDecimal(0);
                    if (!dtReader.IsDBNull(1)) resultat[1] = dtReader.GetDecimal(1);
                    if (!dtReader.IsDBNull(2)) resultat[2] = dtReader.GetInt32(2);
                    // compte_charge is read as a small integer, where any non-zero value becomes
                    // true.
                    if (!dtReader.IsDBNull(3)) resultat[3] = Convert.ToBoolean(dtReader.GetInt16(3));
                    if (!dtReader.IsDBNull(4)) resultat[4] = dtReader.GetInt32(4);
                    if (!dtReader.IsDBNull(5)) resultat[5] = dtReader.GetDecimal(5);
                }
                dtReader.Dispose();
                commande.Parameters.Clear();
                return resultat;
            }
            /// <summary>
            /// Compares the totals stored on the invoice with the payments recorded against it. An
            /// unknown invoice number returns false.
            /// </summary>
            public bool EstEntierementPaye(MySqlConnector.MySqlCommand commande, string noFacture)
            {
                // A fresh GetDatabase2 gives access to the invoice and payment lookups. They run
                // on the same command, one after the other.
                GetDatabase2 gtDatabase2 = new GetDatabase2();
                Transaction.Facture facture = gtDatabase2.GetFacturation.GetFactureParNumero(commande, noFacture);
                if (facture != null)
                {
                    GetDatabase.StructTotaux totFacture = GetTotauxPourFacture(commande, noFacture);
                    // The amount owed is the stored subtotal plus both taxes. For example, 100.00
                    // + 5.00 + 9.98 = 114.98, and payments totalling 114.98 or more make the
                    // invoice fully paid.
                    decimal montantVendant = totFacture.soustotal + totFacture.taxe1 + totFacture.taxe2;
                    decimal montantPaye = gtDatabase2.GetPaiementClient.GetTotalPayeParFacture(commande, facture.IdFacture);
                    if (montantPaye < montantVendant) return false;
                    else return true;
                }
                else return false;
            }
            /// <summary>
            /// Decides whether any payment on the invoice came in after its payment term allowed.
            /// It returns false when the invoice, its transaction, a positive term id or the term
            /// itself is missing, and for periodic-payment terms.
            /// </summary>
            public bool ContientPaiementEnRetard(MySqlConnector.MySqlCommand commande, string noFacture)
            {
                bool versementEnRetard = false;
                GetDatabase2 gtDatabase2 = new GetDatabase2();
                Transaction.Facture facture = gtDatabase2.GetFacturation.GetFactureParNumero(commande, noFacture);
                if (facture != null)
                {
                    Transaction transaction = gtDatabase2.GetFacturation.GetTransactionParId(commande, facture.IdTransaction);
                    if (transaction != null && transaction.IdTermePaiement.GetValueOrDefault() > 0)
                    {
                        RENSATIX.Comptabilite.TermePaiement termePaiement = gtDatabase2.GetTermePaiement.GetTermePaiementParId(commande, transaction.IdTermePaiement.Value);
                        if (termePaiement != null)
                        {
                            if (termePaiement.TypeTerme == RENSATIX.Comptabilite.TermePaiement.TypeDeTerme.paiementPeriodique) return false;
                            GetDatabase.StructTotaux totFacture = GetTotauxPourFacture(commande, noFacture);
                            // The balance due is computed once from the stored invoice totals and
                            // the payments made, and is then used for every payment checked below.
                            decimal montantVendant = totFacture.soustotal + totFacture.taxe1 + totFacture.taxe2;
                            decimal montantPaye = gtDatabase2.GetPaiementClient.GetTotalPayeParFacture(commande, facture.IdFacture);
                            decimal montantDu = montantVendant - montantPaye;
                            // Under pay-on-delivery, any amount still owed counts as late straight
                            // away, without looking at payment dates.
                            if (termePaiement.TypeTerme == RENSATIX.Comptabilite.TermePaiement.TypeDeTerme.payableSurLivraison && montantDu > 0)
                            {
                                return true;
                            }
                            List<Transaction.Paiement> lstPaiements = gtDatabase2.GetPaiementClient.GetLstPaiementsParFacture(commande, facture.IdFacture);
                            foreach (Transaction.Paiement paiement in lstPaiements)
                            {
                                int nbrDeJoursDeMarge = 0;
                                // Days from the invoice date to the payment date, rounded to the
                                // nearest whole day. Convert.ToInt32 rounds exact halves to the
                                // even number.
                                int nbrDeJours = Convert.ToInt32((paiement.Date - facture.Date).TotalDays);
                                switch (termePaiement.TypeTerme)
                                {
                                    // The allowed days are simply PaiementDu, or 0 when it is not
                                    // set.
                                    case RENSATIX.Comptabilite.TermePaiement.TypeDeTerme.payableSelonDateFacture:
                                        nbrDeJoursDeMarge = termePaiement.PaiementDu.HasValue ? termePaiement.PaiementDu.Value : 0;
                                        break;
                                    // End of month: the days left in the invoice month plus every
                                    // full month after it, for NbreMoisSuivant months. For
                                    // example, an invoice dated Jan 20 in a non-leap year with one
                                    // month gives 11 + 28 = 39 days.
                                    case RENSATIX.Comptabilite.TermePaiement.TypeDeTerme.payableFinDuMois:
                                        nbrDeJoursDeMarge = DateTime.DaysInMonth(facture.Date.Year, facture.Date.Month) - facture.Date.Day;
                                        for (int i = 0; i < (termePaiement.NbreMoisSuivant.HasValue ? termePaiement.NbreMoisSuivant.Value : 0); i++)
                                        {
                                            DateTime dtNbrMois = facture.Date.AddMonths(i + 1);
                                            nbrDeJoursDeMarge += DateTime.DaysInMonth(dtNbrMois.Year, dtNbrMois.Month);
                                        }
                                        break;
                                    // Fixed date: the days left in the invoice month, plus full
                                    // months for all but the last following month, plus PaiementDu
                                    // for the last one. For example, Jan 20 with two months and
                                    // PaiementDu 15 gives 11 + 28 + 15 = 54. With zero months,
                                    // PaiementDu is not used.
                                    case RENSATIX.Comptabilite.TermePaiement.TypeDeTerme.payableSelonDateFixe:
                                        nbrDeJoursDeMarge = DateTime.DaysInMonth(facture.Date.Year, facture.Date.Month) - facture.Date.Day;
                                        for (int i = 0; i < (termePaiement.NbreMoisSuivant.HasValue ? termePaiement.NbreMoisSuivant.Value : 0); i++)
                                        {
                                            DateTime dtNbrMois = facture.Date.AddMonths(i + 1);
                                            if (i + 1 < (termePaiement.NbreMoisSuivant.HasValue ? termePaiement.NbreMoisSuivant.Value : 0)) nbrDeJoursDeMarge += DateTime.DaysInMonth(dtNbrMois.Year, dtNbrMois.Month);
                                            else nbrDeJoursDeMarge += (termePaiement.PaiementDu.HasValue ? termePaiement.PaiementDu.Value : 0);
                                        }
                                        break;
                                }
                                // The holdback is the sold amount times the invoice's
                                // RetenueContractuelle. A balance still owed that does not exceed
                                // this holdback does not count as late.
                                decimal acompte = (montantVendant * facture.RetenueContractuelle.GetValueOrDefault());
                                // Extra grace days from VerificationPmtEnRetard apply to every
                                // term type. For any term type not handled above, this is the
                                // whole allowance, because the margin started at 0.
                                if (termePaiement.VerificationPmtEnRetard.HasValue) nbrDeJoursDeMarge += termePaiement.VerificationPmtEnRetard.Value;
                                // A payment is late when it came after the allowed days and the
                                // invoice is either fully paid or still owes more than the
                                // holdback. The first such payment ends the search. With no
                                // payments, the method returns false.
                                if (nbrDeJours > nbrDeJoursDeMarge && (montantDu <= 0 || montantDu > acompte))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return versementEnRetard;
            }
            /// <summary>
            /// Tries to lock the transaction row with SELECT … FOR UPDATE. It returns false if the
            /// database raises an error, such as a lock-wait timeout within the shortened 15-second
            /// limit.
            /// </summary>
            public bool LockTransaction(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                commande.CommandTimeout = 15;
                commande.Parameters.Add("@idTransac", System.Data.DbType.Int32).Value = idTransac;
                // Under MySQL, the row lock lasts until the surrounding database transaction ends.
                // Without an open transaction on the command, it is released when the statement
                // finishes.
                commande.CommandText = "select idtransactions from transactions where idtransactions = @idTransac for update;";
                bool estValide = true;
                try
                {
                    // Running the query is enough to take the lock, so the reader is opened and
                    // closed without reading.
                    using (MySqlConnector.MySqlDataReader dtReaderLock = commande.ExecuteReader())
                    {

                    }
                }
                catch (MySqlConnector.MySqlException)
                {
                    estValide = false;
                }
                finally
                {
                    // The finally block restores the 30-second timeout and clears the parameter
                    // whether or not the lock succeeded, so later queries on the shared command
                    // are unaffected.
                    commande.CommandTimeout = 30;
                    commande.Parameters.Clear();
                }
                return estValide;
            }
            /// <summary>
            /// Loads full transactions whose reference is in the given list. A null or empty list
            /// returns an empty list without querying.
            /// </summary>
            public List<Transaction> GetTransactionsParReferences(MySqlConnector.MySqlCommand commande, List<int> lstReferences)
            {
                List<Transaction> lstTransactions = new List<Transaction>();
                if (lstReferences == null || lstReferences.Count == 0) return lstTransactions;
                // The references are integers, so joining them produces a plain comma-separated
                // list for the IN clause.
                string referencesSql = string.Join(",", lstReferences);
                commande.CommandText = "SELECT * FROM transactions WHERE reference IN (" + referencesSql + ");";

                using (MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader())
                {
                    while (dtReader.Read())
                    {
                        // SELECT * is read by column position, so these ordinals depend on the
                        // column order of the transactions table. Columns 22, 24, 28 and 29 are
                        // read without a null check and must hold values. Column 32 is not read.
                        Transaction transaction = new Transaction(dtReader.GetInt32(0), dtReader.GetInt32(1), dtReader.GetInt32(2), dtReader.GetInt32(3), dtReader.GetInt32(5), (Transaction.TypeDeTransaction)dtReader.GetInt16(6), dtReader.GetDateTime(7));
                        if (!dtReader.IsDBNull(4)) transaction.IdTypeVente = dtReader.GetInt32(4);
                        if (!dtReader.IsDBNull(8)) transaction.DateRequise = dtReader.GetDateTime(8);
                        if (!dtReader.IsDBNull(9)) transaction.StrFacture = dtReader.GetString(9);
                        if (!dtReader.IsDBNull(10)) transaction.ExpedieA1 = dtReader.GetString(10);
                        if (!dtReader.IsDBNull(11)) transaction.ExpedieA2 = dtReader.GetString(11);
                        if (!dtReader.IsDBNull(12)) transaction.ExpedieA3 = dtReader.GetString(12);
                        if (!dtReader.IsDBNull(13)) transaction.ExpedieA4 = dtReader.GetString(13);
                        if (!dtReader.IsDBNull(14)) transaction.ExpediePar = dtReader.GetString(14);
                        if (!dtReader.IsDBNull(15)) transaction.CommandeClient = dtReader.GetString(15);
                        if (!dtReader.IsDBNull(16)) transaction.CueilletteImprime = Convert.ToBoolean(dtReader.GetInt16(16));
                        if (!dtReader.IsDBNull(17)) transaction.TransportGere = Convert.ToBoolean(dtReader.GetInt16(17));
                        if (!dtReader.IsDBNull(18)) transaction.ProfitSurTransport = Convert.ToBoolean(dtReader.GetInt16(18));
                        if (!dtReader.IsDBNull(19)) transaction.IdProjetContracteur = dtReader.GetInt32(19);
                        if (!dtReader.IsDBNull(20)) transaction.NbrePorte = dtReader.GetInt32(20);
                        if (!dtReader.IsDBNull(21)) transaction.IdCommandeEnLigne = dtReader.GetInt64(21);
                        transaction.IdRecevable = dtReader.GetInt32(22);
                        if (!dtReader.IsDBNull(23)) transaction.IdTermePaiement = dtReader.GetInt32(23);
                        transaction.IdTaxeGroupe = dtReader.GetInt32(24);
                        if (!dtReader.IsDBNull(25)) transaction.IdDivision = dtReader.GetInt32(25);
                        if (!dtReader.IsDBNull(26)) transaction.Avisera = Convert.ToBoolean(dtReader.GetInt16(26));
                        if (!dtReader.IsDBNull(27)) transaction.NumeroAutorisationTelnoTor = dtReader.GetString(27);
                        transaction.BoutiqueDeLaCommandeEnLigne = (ShopifySync.Synchronisation.Boutique)dtReader.GetInt16(28);
                        transaction.CommandeConfirme = dtReader.GetBoolean(29);
                        if (!dtReader.IsDBNull(30)) transaction.IdUsagerNotifRedirection = dtReader.GetInt32(30);
                        if (!dtReader.IsDBNull(31)) transaction.IdReferenceClient = dtReader.GetInt32(31);
                        if (!dtReader.IsDBNull(33)) transaction.IdEntiteImporte = dtReader.GetInt32(33);
                        if (!dtReader.IsDBNull(34)) transaction.DoitSePoinconnerDansLaZoneGPS = dtReader.GetBoolean(34);

                        lstTransactions.Add(transaction);
                    }
                }
                commande.Parameters.Clear();
                return lstTransactions;
            }
            /// <summary>
            /// Lists the transactions of a contractor project that have an imported-entity id.
            /// Results are sorted by reference, then by id, and only those four fields are filled.
            /// </summary>
            public List<Transaction> GetLstTransactionsImporteesTplParProjet(MySqlConnector.MySqlCommand commande, int idProjetContracteur)
            {
                commande.Parameters.Add("@idProjet", MySqlConnector.MySqlDbType.Int32).Value = idProjetContracteur;
                commande.CommandText = " select idtransactions, reference, idprojet_contracteur, identite_importe from transactions " +
" where idprojet_contracteur = @idProjet and identite_importe is not null " +
"order by reference asc, idtransactions asc;";
                MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader();
                List<Transaction> lstTransactions = new List<Transaction>();
                while (dtReader.Read())
                {
                    Transaction transaction = new Transaction();
                    transaction.IdTransaction = dtReader.GetInt32(0);
                    transaction.Reference = dtReader.GetInt32(1);
                    transaction.IdProjetContracteur = dtReader.GetInt32(2);
                    transaction.IdEntiteImporte = dtReader.GetInt32(3);
                    lstTransactions.Add(transaction);
                }
                dtReader.Dispose();
                commande.Parameters.Clear();
                return lstTransactions;
            }
            /// <summary>
            /// Overwrites the type of one transaction, storing the enum as its integer value. A
            /// wrong id changes no row and raises no error.
            /// </summary>
            public void UpdateTypeTransaction(MySqlConnector.MySqlCommand commande, int idTransaction, Transaction.TypeDeTransaction type)
            {
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransaction;
                commande.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)type;
                commande.CommandText = "update transactions set type_transaction = @type where idtransactions = @idTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            /// <summary>
            /// Returns true as soon as one line of the transaction uses a product marked
            /// non_taxable = 1. The transaction filter sits in the join condition, which gives the
            /// same rows as a WHERE clause for an inner join.
            /// </summary>
            public bool TransactionAvecProduitNonTaxables(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                commande.CommandText = "select idtransactions_detail from transactions_detail as dtl join produit as p on dtl.idproduit = p.id and dtl.idtransaction = @idTransac where p.non_taxable = 1 limit 1;";
                MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader();
                bool estTransacEntierementTaxable = dtReader.HasRows;
                dtReader.Dispose();
                commande.Parameters.Clear();
                return estTransacEntierementTaxable;
            }
            /// <summary>
            /// Returns the stored longitude and latitude points of a transaction in id order. The
            /// list is empty when there are none.
            /// </summary>
            public List<Transaction.GeolocalisationTransaction> GetLstGeolocalisationParIdTransaction(MySqlConnector.MySqlCommand commande, int idTransaction)
            {
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idTransaction;
                commande.CommandText = "select id_geolocalisation, idtransaction, longitude, latitude from transactions_geolocalisation where idtransaction = @id order by id_geolocalisation;";
                MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader();
                List<Transaction.GeolocalisationTransaction> lstGeolocalisationTransactions = new List<Transaction.GeolocalisationTransaction>();
                while (dtReader.Read())
                {
                    Transaction.GeolocalisationTransaction geolocalisationTransaction = new Transaction.GeolocalisationTransaction(dtReader.GetInt32(0), dtReader.GetInt32(1), dtReader.GetDecimal(2), dtReader.GetDecimal(3));
                    lstGeolocalisationTransactions.Add(geolocalisationTransaction);
                }
                dtReader.Dispose();
                commande.Parameters.Clear();
                return lstGeolocalisationTransactions;
            }
            /// <summary>
            /// Computes the subtotal and two taxes live from the detail lines instead of reading
            /// stored invoice figures.
            /// </summary>
            public GetDatabase.StructTotaux GetTotaux(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                // The subtotal and taxable subtotal skip lines flagged retenue_contractuelle. The
                // taxable part keeps lines with no product or with non_taxable = 0. Taxe1 applies
                // the first rate of the tax group by ordre, and Taxe2 the second, reusing
                // @sttaxable from the column before. For example, a taxable 200.00 at 0.05 gives
                // 10.00. A missing rate gives 0 and a missing label gives ''.
                commande.CommandText = "select @st:= (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) from transactions_detail as dtl where dtl.idtransaction = t.idtransactions and dtl.retenue_contractuelle = 0) ST," +
                                            "@sttaxable:= (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))),0) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions and dtl.retenue_contractuelle = 0 and (p.id is null or p.non_taxable = 0)) STTaxable, " +
                                            "@taxe1Argent:= cast(@sttaxable * ifnull((select tx.taux from taxe_s_groupe_detail as dtl join taxe_s as tx on tx.idtaxe = dtl.idtaxe where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1), 0) as decimal(10,2)) Taxe1, " +
                                            "@taxe2Argent:= cast(@sttaxable * ifnull((select tx.taux from taxe_s_groupe_detail as dtl join taxe_s as tx on tx.idtaxe = dtl.idtaxe where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1, 1), 0) as decimal(10,2)) Taxe2, " +
                                            "ifnull((select tx.abbreviation from taxe_s_groupe_detail as dtl join taxe_s as tx on tx.idtaxe = dtl.idtaxe where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1), '') Libelle1, " +
                                            "ifnull((select tx.abbreviation from taxe_s_groupe_detail as dtl join taxe_s as tx on tx.idtaxe = dtl.idtaxe where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1, 1), '') Libelle2 " +
                                            "from transactions as t " +
                                            " where t.idtransactions = @idTransac;";
                MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader();
                GetDatabase.StructTotaux totaux = new GetDatabase.StructTotaux();
                // Column 1, the taxable subtotal, is only used inside the query and is not copied.
                // With no matching transaction, the default struct is returned.
                if (dtReader.Read())
                {
                    totaux.soustotal = dtReader.GetDecimal(0);
                    totaux.taxe1 = dtReader.GetDecimal(2);
                    totaux.taxe2 = dtReader.GetDecimal(3);
                    totaux.libelleTaxe1 = dtReader.GetString(4);
                    totaux.libelleTaxe2 = dtReader.GetString(5);
                }
                dtReader.Dispose();
                commande.Parameters.Clear();
                return totaux;
            }
            /// <summary>
            /// Same calculation as GetTotaux, limited to lines not yet on an invoice.
            /// </summary>
            public GetDatabase.StructTotaux GetTotauxNonFacture(MySqlConnector.MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                // Only lines whose idfacture is null count here, and a value of 0 does not. From
                // each sum, the vendant_facture amounts already billed on those lines through
                // detail_forfaitaire are subtracted. For example, a 1 000.00 line with 400.00
                // already billed leaves 600.00 to tax.
                commande.CommandText = "select @st:= (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), 0) from transactions_detail as dtl where dtl.idtransaction = t.idtransactions and dtl.idfacture is null) - (select ifnull(sum(f.vendant_facture), 0) from transactions_detail as dtl join detail_forfaitaire as f on f.idlignetransaction = dtl.idtransactions_detail where dtl.idtransaction = t.idtransactions and dtl.idfacture is null) ST," +
                                            "@sttaxes:= (select ifnull(sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))), 0) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions and dtl.idfacture is null and (p.id is null or p.non_taxable = 0)) - (select ifnull(sum(f.vendant_facture), 0) from transactions_detail as dtl join detail_forfaitaire as f on f.idlignetransaction = dtl.idtransactions_detail left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions and dtl.idfacture is null and (p.id is null or p.non_taxable = 0)) STTaxable  " +
                                            ",@taxe1Argent:= cast(@sttaxes * ifnull((select tx.taux from taxe_s_groupe_detail as dtl join taxe_s as tx on tx.idtaxe = dtl.idtaxe where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1), 0) as decimal(10, 2)) Taxe1, " +
                                            "@taxe2Argent:= cast(@sttaxes * ifnull((select tx.taux from taxe_s_groupe_detail as dtl join taxe_s as tx on tx.idtaxe = dtl.idtaxe where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1, 1), 0) as decimal(10, 2)) Taxe2, " +
                                            "ifnull((select tx.abbreviation from taxe_s_groupe_detail as dtl join taxe_s as tx on tx.idtaxe = dtl.idtaxe where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1), '') Libelle1, " +
                                            "ifnull((select tx.abbreviation from taxe_s_groupe_detail as dtl join taxe_s as tx on tx.idtaxe = dtl.idtaxe where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1, 1), '') Libelle2 " +
                                            "from transactions as t " +
                                            " where t.idtransactions = @idTransac;";
                MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader();
                GetDatabase.StructTotaux totaux = new GetDatabase.StructTotaux();
                if (dtReader.Read())
                {
                    totaux.soustotal = dtReader.GetDecimal(0);
                    totaux.taxe1 = dtReader.GetDecimal(2);
                    totaux.taxe2 = dtReader.GetDecimal(3);
                    totaux.libelleTaxe1 = dtReader.GetString(4);
                    totaux.libelleTaxe2 = dtReader.GetString(5);
                }
                dtReader.Dispose();
                commande.Parameters.Clear();
                return totaux;
            }
            /// <summary>
            /// Reads the totals stored on the invoice with the given number, as used by the two
            /// payment checks above. The tax labels must not be null, and an unknown number returns
            /// the default struct with zero amounts.
            /// </summary>
            public GetDatabase.StructTotaux GetTotauxPourFacture(MySqlConnector.MySqlCommand commande, string numero)
            {
                commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numero;
                commande.CommandText = "select sous_total, taxe1, taxe2, libelle_taxe1, libelle_taxe2 from transactions_facture where numero = @num;";
                MySqlConnector.MySqlDataReader dtReader = commande.ExecuteReader();
                GetDatabase.StructTotaux totaux = new GetDatabase.StructTotaux();
                if (dtReader.Read()) totaux = new GetDatabase.StructTotaux(dtReader.GetDecimal(0), dtReader.GetDecimal(1), dtReader.GetDecimal(2), dtReader.GetString(3), dtReader.GetString(4));
                dtReader.Dispose();
                commande.Parameters.Clear();
                return totaux;
            }
        }
    }

}
