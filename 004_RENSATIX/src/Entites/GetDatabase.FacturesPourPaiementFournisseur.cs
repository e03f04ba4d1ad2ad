/*
 * Reads supplier invoices, their ledger detail and supplier payments from the MySQL database and
 * turns each row into a `Comptabilite.Fournisseur` object. Every method follows the same sequence:
 * open a `Connexion`, take its command, add parameters, set the SQL text, open the connection,
 * read rows by column position, close the connection and clear the parameters. The invoice queries
 * compute each invoice's `Total` from its accounts-payable ledger line and its `Paye` from the
 * detail rows of payments whose cheque is not cancelled. The three payment getters share one
 * column-by-column mapping of `select *`, so a change to that table's column order must be applied
 * to all three.
 */
using MySqlConnector;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class FactureFournisseur
        {
            /// <summary>
            /// Retourne une liste de Facture fournisseur d'un seul fournisseur pour le paiement
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur> GetLstFacturesParFournisseurPourPaiement(int idFournisseur, int idSucc)
            {
                // The command is taken from the `Connexion` inside the `using` block, so every
                // step below, from adding parameters to closing the connection, must happen before
                // the block ends.
                using (var db = new Connexion(true))
                {
                    var sql = db.MySqlCommande;

                    // The supplier filter is on `idPaye_a`, the party the invoice is paid to, and
                    // not on `idfournisseur`.
                    sql.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                    // A branch id of zero or less adds neither this parameter nor the filter
                    // below, so invoices from every branch are returned.
                    if (idSucc > 0)
                        sql.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    // `Total` is the foreign-currency amount of the invoice's ledger line on its
                    // payable's accounts-payable account when that amount is present, otherwise
                    // its plain amount. The side of that line follows the invoice type: type 1
                    // uses `debit_credit` 0 and any other type uses 1. `Paye` adds each payment
                    // detail's amount plus its discount, with a null discount counted as 0, over
                    // payments with `cheque_annule` = 0, and falls back to 0 when there are none.
                    sql.CommandText += "select fact.idfacture, fact.numero, " +
                                        "fact.date Date, fact.type, fact.idterme_paiement, fact.sous_total, " +
                                        "if (ctrl.montant_devise_etrangere is not null, ctrl.montant_devise_etrangere, ctrl.montant) Total, " +
                                        "ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement and pmt.cheque_annule = 0 " +
                                        "where dtl.idfournisseur_facture = fact.idfacture) , 0) Paye, " +
                                        "d.iddevise, d.iso_code, " +
                                        "fact.mode_inscription, fact.idpayable, fact.retenir, fact.retenue_contractuelle, fact.escompte " +
                                        "from fournisseur_s_facture as fact " +
                                        "join payable as p on p.idpayable = fact.idpayable " +
                                        "join devise as d on d.iddevise = fact.iddevise " +
                                        "join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact.idfacture and ctrl.idcompte = p.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1) " +
                                        "where fact.idPaye_a = @idFourn ";
                    // This filter is appended only in the same case in which `@idSucc` was added
                    // above, so the SQL and its parameters stay matched.
                    if (idSucc > 0)
                        sql.CommandText += "and fact.idsuccursale = @idSucc ";
                    // `having` keeps only invoices with a balance left. For example, Total 500 and
                    // Paye 300 gives 200 and the invoice is kept, while Total 500 and Paye 500
                    // gives 0 and it is dropped. A negative result, from paying more than the
                    // total, is also kept. Rows are sorted by type from highest to lowest, then by
                    // oldest date first.
                    sql.CommandText += "group by fact.idfacture having Total -Paye <> 0 order by Type desc, Date asc;";

                    sql.Connection.Open();
                    // Every value is read by position, so the reader calls below must follow the
                    // order of the select list exactly.
                    var rdr = sql.ExecuteReader();

                    var lstFactures = new List<Comptabilite.Fournisseur.FactureFournisseur>();
                    while (rdr.Read())
                    {
                        // Column 0 is `idfacture` and column 1 is `numero`, passed straight to the
                        // constructor.
                        var f = new Comptabilite.Fournisseur.FactureFournisseur(rdr.GetInt32(0), rdr.GetString(1));
                        f.Date = rdr.GetDateTime(2);
                        // `type` is stored as a small integer and cast directly to the enum, so a
                        // stored value with no matching enum member still yields a value, just an
                        // unnamed one.
                        f.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)rdr.GetInt16(3);
                        // Only the payment term, contractual holdback and discount columns are
                        // checked for null here. A null in any other column makes its `Get` call
                        // throw.
                        if (!rdr.IsDBNull(4)) f.IdTermePaiement = rdr.GetInt32(4);
                        f.SousTotal = rdr.GetDecimal(5);
                        f.Total = rdr.GetDecimal(6);
                        f.Paye = rdr.GetDecimal(7);
                        f.IdDevise = rdr.GetInt32(8);
                        f.Devise = rdr.GetString(9);
                        // Stored flags are read as integers, and any nonzero value becomes true.
                        f.ModeInscription = System.Convert.ToBoolean(rdr.GetInt16(10));
                        f.IdPayable = rdr.GetInt32(11);
                        f.Retenir = System.Convert.ToBoolean(rdr.GetInt16(12));
                        if (!rdr.IsDBNull(13)) f.RetenueContractuelle = rdr.GetDecimal(13);
                        if (!rdr.IsDBNull(14)) f.Escompte = rdr.GetDecimal(14);

                        lstFactures.Add(f);
                    }
                    // The connection is closed and the parameters cleared only when the read
                    // finishes normally. If an exception is thrown, only the disposal of `db`
                    // runs.
                    sql.Connection.Close();
                    sql.Parameters.Clear();
                    return lstFactures;
                }
            }

            /// <summary>
            /// Retourne une liste de Facture fournisseur 
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur> GetLstFacturesParPaiement(int idPaiement)
            {
                using (var db = new Connexion(true))
                {
                    // Returns the invoices covered by one payment, with the amounts that payment
                    // put on each, marked as selected.
                    var sql = db.MySqlCommande;

                    sql.Parameters.Add("@idPmt", MySqlDbType.Int32).Value = idPaiement;
                    // The query starts from the payment and reaches invoices through its detail
                    // rows. The accounts-payable account comes from the payment's payable, not the
                    // invoice's. `Paye` still totals every payment not marked cancelled, including
                    // this one, so it is not limited to this payment. There is no balance filter,
                    // so fully paid invoices are also returned. `group by` keeps one row per
                    // invoice, and rows are sorted by invoice number.
                    sql.CommandText += "select fact.idfacture, fact.numero, " +
                                        "fact.date Date, fact.type, fact.idterme_paiement, fact.sous_total, " +
                                        "if (ctrl.montant_devise_etrangere is not null, ctrl.montant_devise_etrangere, ctrl.montant) Total, " +
                                        "ifnull((select sum(dtl.montant + ifnull(dtl.escompte, 0)) from fournisseur_s_paiement_detail as dtl join fournisseur_s_paiement as pmt on pmt.idfournisseur_paiement = dtl.idfournisseur_paiement and pmt.cheque_annule = 0 " +
                                        "where dtl.idfournisseur_facture = fact.idfacture) , 0) Paye, " +
                                        "d.iddevise, d.iso_code, " +
                                        "dtl.montant, dtl.escompte, " +
                                        "fact.mode_inscription, fact.idpayable, fact.retenir, fact.retenue_contractuelle, fact.escompte " +
                                        "from fournisseur_s_paiement as p " +
                                        "join fournisseur_s_paiement_detail as dtl on dtl.idfournisseur_paiement = p.idfournisseur_paiement " +
                                        "join fournisseur_s_facture as fact on fact.idfacture = dtl.idfournisseur_facture " +
                                        "join payable as pay on pay.idpayable = p.idpayable " +
                                        "join devise as d on d.iddevise = fact.iddevise " +
                                        "join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = fact.idfacture and ctrl.idcompte = pay.idcompte_a_payer and ctrl.debit_credit = if (fact.type = 1, 0, 1) " +
                                        "where p.idfournisseur_paiement = @idPmt group by fact.idfacture order by fact.numero;";

                    sql.Connection.Open();
                    var rdr = sql.ExecuteReader();

                    var lstFactures = new List<Comptabilite.Fournisseur.FactureFournisseur>();
                    while (rdr.Read())
                    {
                        var f = new Comptabilite.Fournisseur.FactureFournisseur(rdr.GetInt32(0), rdr.GetString(1));
                        f.Date = rdr.GetDateTime(2);
                        f.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)rdr.GetInt16(3);
                        if (!rdr.IsDBNull(4)) f.IdTermePaiement = rdr.GetInt32(4);
                        f.SousTotal = rdr.GetDecimal(5);
                        f.Total = rdr.GetDecimal(6);
                        f.Paye = rdr.GetDecimal(7);
                        f.IdDevise = rdr.GetInt32(8);
                        f.Devise = rdr.GetString(9);
                        // Column 10 is `dtl.montant`, the amount this payment applies to the
                        // invoice. It is read without a null check, so a null there throws. The
                        // detail discount in column 11 may be null.
                        f.PaiementEnCours = rdr.GetDecimal(10);
                        if (!rdr.IsDBNull(11)) f.EscompteEnCours = rdr.GetDecimal(11);
                        // Because two detail columns come earlier in this select list, the invoice
                        // flags and amounts sit two positions later than in the previous method,
                        // at 12 to 16.
                        f.ModeInscription = System.Convert.ToBoolean(rdr.GetInt16(12));
                        f.IdPayable = rdr.GetInt32(13);
                        f.Retenir = System.Convert.ToBoolean(rdr.GetInt16(14));
                        if (!rdr.IsDBNull(15)) f.RetenueContractuelle = rdr.GetDecimal(15);
                        if (!rdr.IsDBNull(16)) f.Escompte = rdr.GetDecimal(16);
                        // Every invoice returned belongs to the payment, so each one is flagged as
                        // selected.
                        f.Selectionner = true;
                        lstFactures.Add(f);
                    }
                    sql.Connection.Close();
                    sql.Parameters.Clear();
                    return lstFactures;
                }
            }

            /// <summary>
            /// Retourne une liste pour le test de depot direct pour infoD
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur> GetLstFacturesPourTestDepotDirect()
            {
                using (var db = new Connexion(true))
                {
                    // Returns up to 10 invoices, newest first, whose supplier has all three `_dd`
                    // fields filled in.
                    var sql = db.MySqlCommande;

                    // The supplier is joined through `f.idfournisseur`. A null `_dd` value also
                    // fails `<> ''` in SQL, so suppliers with a null field are excluded as well as
                    // those with an empty one. The query has no parameters, which is why nothing
                    // is cleared after reading.
                    sql.CommandText = "select f.* " +
                                        "from fournisseur_s_facture as f " +
                                        "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur and fourn.institution_dd <> '' and fourn.compte_dd <> '' and fourn.succursale_dd <> '' " +
                                        "order by date desc limit 10;";

                    sql.Connection.Open();
                    var rdr = sql.ExecuteReader();

                    var lstFactures = new List<Comptabilite.Fournisseur.FactureFournisseur>();
                    while (rdr.Read())
                    {
                        // `f.*` returns columns in table order, so positions 0 to 24 here depend
                        // on the column order of `fournisseur_s_facture` and must be updated if
                        // columns are added or reordered.
                        var f = new Comptabilite.Fournisseur.FactureFournisseur(rdr.GetInt32(0), rdr.GetString(1));

                        f.IdFournisseur = rdr.GetInt32(2);
                        f.IdPayeA = rdr.GetInt32(3);
                        f.IdPayable = rdr.GetInt32(4);
                        f.IdPeriode = rdr.GetInt32(5);
                        if (!rdr.IsDBNull(6)) f.IdTermePaiement = rdr.GetInt32(6);
                        if (!rdr.IsDBNull(7)) f.IdTaxeGroupe = rdr.GetInt32(7);
                        f.IdCompteAchat = rdr.GetInt32(8);
                        f.Date = rdr.GetDateTime(9);
                        f.SousTotal = rdr.GetDecimal(10);
                        if (!rdr.IsDBNull(11)) f.Transport =  rdr.GetDecimal(11);
                        if (!rdr.IsDBNull(12)) f.FraisRetour = rdr.GetDecimal(12);
                        if (!rdr.IsDBNull(13)) f.Escompte = rdr.GetDecimal(13);
                        if (!rdr.IsDBNull(14)) f.Taxe1 = rdr.GetDecimal(14);
                        if (!rdr.IsDBNull(15)) f.Taxe2 = rdr.GetDecimal(15);
                        if (!rdr.IsDBNull(16)) f.LibelleTaxe1 = rdr.GetString(16);
                        if (!rdr.IsDBNull(17)) f.LibelleTaxe2 = rdr.GetString(17);
                        if (!rdr.IsDBNull(18)) f.Commentaire = rdr.GetString(18);
                        // Ledger impact and ledger posting are stored as integers, and any nonzero
                        // value becomes true.
                        f.ImpactGL = System.Convert.ToBoolean(rdr.GetInt16(19));
                        f.InscritGL = System.Convert.ToBoolean(rdr.GetInt16(20));
                        if (!rdr.IsDBNull(21)) f.ExchangeRate = rdr.GetDecimal(21);
                        // The invoice type sits at position 22 in the table, unlike its position 3
                        // in the payment queries above.
                        f.TypeFacture = (Comptabilite.Fournisseur.FactureFournisseur.Type)rdr.GetInt16(22);
                        if (!rdr.IsDBNull(23)) f.IdRequisition = rdr.GetInt32(23);
                        if (!rdr.IsDBNull(24)) f.IdAppelService = rdr.GetInt32(24);

                        lstFactures.Add(f);
                    }
                    sql.Connection.Close();
                    return lstFactures;
                }
            }

            /// <summary>
            /// Retourne une liste de detail GL des factures fournisseurs pour la fenetre d'affichage
            /// </summary>
            public List<Comptabilite.Fournisseur.FactureFournisseur.GL> GetLstDetailGLPourAffichage(int idFacture)
            {
                using (var db = new Connexion(true))
                {
                    // Returns the ledger lines of one invoice, each with its account number and
                    // description, in their stored order.
                    var sql = db.MySqlCommande;

                    sql.Parameters.Add("@idIns", MySqlDbType.Int32).Value = idFacture;
                    // `dtl.*` must supply exactly 7 columns, because the account number and
                    // description are read at positions 7 and 8. The join to `payable` selects no
                    // columns, but it drops every line of an invoice that has no matching payable
                    // row.
                    sql.CommandText = "select dtl.*, c.numero, c.description " +
                                        "from fournisseur_s_facture as f " +
                                        "join fournisseur_s_facture_gl as dtl on dtl.idfacture = f.idfacture " +
                                        "join comptes_gl as c on c.idcomptes_gl = dtl.idcompte " +
                                        "join payable as p on p.idpayable = f.idpayable " +
                                        "where f.idfacture = @idIns order by dtl.ordre;";

                    sql.Connection.Open();
                    var rdr = sql.ExecuteReader();

                    var lstGl = new List<Comptabilite.Fournisseur.FactureFournisseur.GL>();
                    while (rdr.Read())
                    {
                        // Column 6 is nullable and is passed as a nullable decimal, so a missing
                        // value stays null instead of becoming 0.
                        decimal? cdnMontant = null;
                        if (!rdr.IsDBNull(6)) cdnMontant = rdr.GetDecimal(6);
                        // The first four columns are integer ids and column 4 is the amount.
                        // Column 5 is cast to `DebitCredit`. Every line is built with
                        // `TypeLigne.detail`, whatever its stored contents.
                        lstGl.Add(new Comptabilite.Fournisseur.FactureFournisseur.GL(rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetInt32(2),
                                                                                        rdr.GetInt32(3), rdr.GetDecimal(4), (Comptabilite.EcritureComptable.Detail.DebitCredit)rdr.GetInt16(5), rdr.GetString(7), rdr.GetString(8),
                                                                                        Comptabilite.EcritureComptable.Detail.TypeLigne.detail, cdnMontant));
                    }
                    sql.Connection.Close();
                    sql.Parameters.Clear();
                    return lstGl;
                }
            }
        }

        public partial class PaiementFournisseur
        {
            /// <summary>
            /// Has no setup, so each getter below can be called on a fresh instance.
            /// </summary>
            public PaiementFournisseur()
            {
                
            }


            /// <summary>
            /// Retourne un paiement a partir de son id
            /// </summary>
            public Comptabilite.Fournisseur.Paiement GetPaiementParId(int idPmt)
            {
                using (var db = new Connexion(true))
                {
                    // Returns the payment with the given id, or null when none exists.
                    var sql = db.MySqlCommande;

                    sql.Parameters.Add("@id", MySqlDbType.Int32).Value = idPmt;
                    // `select *` ties every position read below to the column order of
                    // `fournisseur_s_paiement`.
                    sql.CommandText = "select * from fournisseur_s_paiement where idfournisseur_paiement = @id;";

                    sql.Connection.Open();
                    var rdr = sql.ExecuteReader();

                    Comptabilite.Fournisseur.Paiement pmt = null;
                    // Only the first row is read. When no row matches, the method returns null, so
                    // callers must check for it.
                    if (rdr.Read())
                    {
                        // Columns 0 and 1 go to the constructor. Every other column follows in
                        // table order, and the nullable ones (discount, description, exchange
                        // rate, cheque number, supplier cheque number) are checked before they are
                        // read.
                        pmt = new Comptabilite.Fournisseur.Paiement(rdr.GetInt32(0), rdr.GetInt32(1));
                        pmt.IdFournisseur = rdr.GetInt32(2);
                        pmt.IdPayable = rdr.GetInt32(3);
                        pmt.IdPeriode = rdr.GetInt32(4);
                        pmt.IdModePaiement = rdr.GetInt32(5);
                        pmt.Date = rdr.GetDateTime(6);
                        pmt.Montant = rdr.GetDecimal(7);
                        if (!rdr.IsDBNull(8)) pmt.Escompte = rdr.GetDecimal(8);
                        if (!rdr.IsDBNull(9)) pmt.Description = rdr.GetString(9);
                        pmt.PaiementAutorise = System.Convert.ToBoolean(rdr.GetInt16(10));
                        pmt.ImprimerEnvoyer = System.Convert.ToBoolean(rdr.GetInt16(11));
                        pmt.ImpactGL = System.Convert.ToBoolean(rdr.GetInt16(12));
                        pmt.InscritGL = System.Convert.ToBoolean(rdr.GetInt16(13));
                        if (!rdr.IsDBNull(14)) pmt.ExchangeRate = rdr.GetDecimal(14);
                        pmt.IdUsager = rdr.GetInt32(15);
                        // The payment type is cast from a small integer without checking that it
                        // matches an enum member.
                        pmt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)rdr.GetInt16(16);
                        if (!rdr.IsDBNull(17)) pmt.NumeroCheque = rdr.GetInt32(17);
                        // A cancelled cheque is what the invoice queries above use to leave a
                        // payment out of `Paye`.
                        pmt.ChequeAnnule = System.Convert.ToBoolean(rdr.GetInt16(18));
                        if (!rdr.IsDBNull(19)) pmt.NumeroChequeFournisseur = rdr.GetString(19);
                        pmt.IdSuccursale = rdr.GetInt32(20);
                        pmt.IdDevise = rdr.GetInt32(21);
                        pmt.Renverser = System.Convert.ToBoolean(rdr.GetInt16(22));
                    }
                    sql.Connection.Close();
                    sql.Parameters.Clear();
                    return pmt;
                }
            }

            /// <summary>
            /// Retourne un paiement a partir de son numero
            /// </summary>
            public Comptabilite.Fournisseur.Paiement GetPaiementParNumero(int num)
            {
                using (var db = new Connexion(true))
                {
                    // Looks up a payment by its number instead of its id, using the same mapping
                    // as the id lookup.
                    var sql = db.MySqlCommande;

                    sql.Parameters.Add("@num", MySqlDbType.Int32).Value = num;
                    // If more than one row had the same number, only the first row the server
                    // returns would be mapped, and without `order by` that row is not fixed.
                    sql.CommandText = "select * from fournisseur_s_paiement where numero = @num;";

                    sql.Connection.Open();
                    var rdr = sql.ExecuteReader();

                    Comptabilite.Fournisseur.Paiement pmt = null;
                    if (rdr.Read())
                    {
                        pmt = new Comptabilite.Fournisseur.Paiement(rdr.GetInt32(0), rdr.GetInt32(1));
                        pmt.IdFournisseur = rdr.GetInt32(2);
                        pmt.IdPayable = rdr.GetInt32(3);
                        pmt.IdPeriode = rdr.GetInt32(4);
                        pmt.IdModePaiement = rdr.GetInt32(5);
                        pmt.Date = rdr.GetDateTime(6);
                        pmt.Montant = rdr.GetDecimal(7);
                        if (!rdr.IsDBNull(8)) pmt.Escompte = rdr.GetDecimal(8);
                        if (!rdr.IsDBNull(9)) pmt.Description = rdr.GetString(9);
                        pmt.PaiementAutorise = System.Convert.ToBoolean(rdr.GetInt16(10));
                        pmt.ImprimerEnvoyer = System.Convert.ToBoolean(rdr.GetInt16(11));
                        pmt.ImpactGL = System.Convert.ToBoolean(rdr.GetInt16(12));
                        pmt.InscritGL = System.Convert.ToBoolean(rdr.GetInt16(13));
                        if (!rdr.IsDBNull(14)) pmt.ExchangeRate = rdr.GetDecimal(14);
                        pmt.IdUsager = rdr.GetInt32(15);
                        pmt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)rdr.GetInt16(16);
                        if (!rdr.IsDBNull(17)) pmt.NumeroCheque = rdr.GetInt32(17);
                        pmt.ChequeAnnule = System.Convert.ToBoolean(rdr.GetInt16(18));
                        if (!rdr.IsDBNull(19)) pmt.NumeroChequeFournisseur = rdr.GetString(19);
                        pmt.IdSuccursale = rdr.GetInt32(20);
                        pmt.IdDevise = rdr.GetInt32(21);
                        pmt.Renverser = System.Convert.ToBoolean(rdr.GetInt16(22));
                    }
                    sql.Connection.Close();
                    sql.Parameters.Clear();
                    return pmt;
                }
            }

            /// <summary>
            /// Retourne le premier paiement inscrit
            /// </summary>
            public Comptabilite.Fournisseur.Paiement GetPremierPaiement()
            {
                using (var db = new Connexion(true))
                {
                    // Returns the payment with the lowest number, or null when the table is empty.
                    var sql = db.MySqlCommande;

                    // `order by numero limit 1` selects the lowest number. For example, with
                    // numbers 7, 3 and 12 it returns payment 3.
                    sql.CommandText = "select * from fournisseur_s_paiement order by numero limit 1;";

                    sql.Connection.Open();
                    var rdr = sql.ExecuteReader();

                    Comptabilite.Fournisseur.Paiement pmt = null;
                    if (rdr.Read())
                    {
                        pmt = new Comptabilite.Fournisseur.Paiement(rdr.GetInt32(0), rdr.GetInt32(1));
                        pmt.IdFournisseur = rdr.GetInt32(2);
                        pmt.IdPayable = rdr.GetInt32(3);
                        pmt.IdPeriode = rdr.GetInt32(4);
                        pmt.IdModePaiement = rdr.GetInt32(5);
                        pmt.Date = rdr.GetDateTime(6);
                        pmt.Montant = rdr.GetDecimal(7);
                        if (!rdr.IsDBNull(8)) pmt.Escompte = rdr.GetDecimal(8);
                        if (!rdr.IsDBNull(9)) pmt.Description = rdr.GetString(9);
                        pmt.PaiementAutorise = System.Convert.ToBoolean(rdr.GetInt16(10));
                        pmt.ImprimerEnvoyer = System.Convert.ToBoolean(rdr.GetInt16(11));
                        pmt.ImpactGL = System.Convert.ToBoolean(rdr.GetInt16(12));
                        pmt.InscritGL = System.Convert.ToBoolean(rdr.GetInt16(13));
                        if (!rdr.IsDBNull(14)) pmt.ExchangeRate = rdr.GetDecimal(14);
                        pmt.IdUsager = rdr.GetInt32(15);
                        pmt.TypePaiement = (Comptabilite.Fournisseur.Paiement.Type)rdr.GetInt16(16);
                        if (!rdr.IsDBNull(17)) pmt.NumeroCheque = rdr.GetInt32(17);
                        pmt.ChequeAnnule = System.Convert.ToBoolean(rdr.GetInt16(18));
                        if (!rdr.IsDBNull(19)) pmt.NumeroChequeFournisseur = rdr.GetString(19);
                        pmt.IdSuccursale = rdr.GetInt32(20);
                        pmt.IdDevise = rdr.GetInt32(21);
                        pmt.Renverser = System.Convert.ToBoolean(rdr.GetInt16(22));
                    }
                    sql.Connection.Close();
                    // No parameters were added in this method, so clearing them has no effect on
                    // this command.
                    sql.Parameters.Clear();
                    return pmt;
                }
            }
        }   
    }
}
