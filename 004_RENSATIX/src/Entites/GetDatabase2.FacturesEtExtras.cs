/*
 * Reads and updates invoices, invoice addresses, billed-to clients, progressive invoice numbers,
 * extras, stock rows and service calls for the invoicing side of the data layer. Every method
 * takes a MySqlCommand supplied by the caller, binds its parameters, sets CommandText, executes,
 * and maps rows to entity objects by column position. Each method disposes its reader before
 * returning, because the connection cannot run the caller's next query while a reader is open. It
 * also clears the parameters, so the same names can be added again on the shared command. Results
 * are empty lists, null, false or string.Empty when nothing matches, depending on the method.
 */
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Facturation

        {
            #region GetLstFacturesParIdLigneTransaction
            /// <summary>
            /// Returns the non-reversed invoices tied to one transaction line, or an empty list.
            /// Rows come from f.* and are read by position, so each index follows the physical
            /// column order of transactions_facture. Only the columns checked with IsDBNull may be
            /// null; a null in any other column read here makes its Get call throw.
            /// </summary>
            public List<RENSATIX.Entites.Transaction.Facture> GetLstFacturesParIdLigneTransaction(MySqlCommand commande, int idLigneTransac)
            {
                // The single parameter is referenced in both halves of the UNION; one named
                // parameter can appear any number of times in a command text.
                commande.Parameters.Add("@idLigneTransac", DbType.Int32).Value = idLigneTransac;
                // Invoices are found either through the multi-transaction detail or through the
                // flat-rate detail keyed by invoice number. Reversed invoices are excluded. UNION
                // ALL keeps duplicates when both paths match the same invoice.
                commande.CommandText = "select f.* from transactions_facture as f join facturation_multitransaction_detail as mt on mt.idmultitransaction = f.idmultitransaction and mt.idlignetransaction = @idLigneTransac where f.renverse is null union all select f.* from transactions_facture as f join detail_forfaitaire as dtl on dtl.facture = f.numero and dtl.idlignetransaction = @idLigneTransac where f.renverse is null;";
                // The reader stays open until Dispose below, so nothing else may execute on this
                // command's connection while the loop runs.
                var Reader = commande.ExecuteReader();
                var LstFacture = new List<RENSATIX.Entites.Transaction.Facture>();

                while (Reader.Read())
                {
                    string note = null;
                    if (Reader.IsDBNull(3) == false) note = Reader.GetString(3);

                    string PgmInit = null;
                    if (Reader.IsDBNull(10) == false) PgmInit = Reader.GetString(10);

                    bool? EstEnregistre;
                    EstEnregistre = null;
                    // The stored small integer maps to true for any non-zero value.
                    if (Reader.IsDBNull(12) == false) EstEnregistre = Convert.ToBoolean(Reader.GetInt16(12));

                    decimal? deductiblePourPartenaire;
                    deductiblePourPartenaire = null;
                    if (Reader.IsDBNull(13) == false) deductiblePourPartenaire = Reader.GetDecimal(13);

                    // Column 11 is cast straight to the TypeDeFacture enum. A stored value with no
                    // matching member gives an undefined enum value rather than an exception.
                    LstFacture.Add(new RENSATIX.Entites.Transaction.Facture(Reader.GetInt32(0),
                        Reader.GetInt32(1),
                        Reader.GetString(2),
                        note,
                        Reader.GetDateTime(4),
                        Reader.GetDecimal(5),
                        Reader.GetDecimal(6),
                        Reader.GetDecimal(7),
                        Reader.GetString(8),
                        Reader.GetString(9),
                        PgmInit,
                        (Transaction.Facture.TypeDeFacture)Reader.GetInt16(11),
                        EstEnregistre,
                        deductiblePourPartenaire,
                        Reader.GetInt32(15)));
                }
                // Dispose comes before Parameters.Clear and the return, so the connection is free
                // when the caller sends its next query.
                Reader.Dispose();
                // Parameters are cleared after every call so the same command can be reused by the
                // next query without name collisions.
                commande.Parameters.Clear();
                return LstFacture;
            }
            #endregion

            /// <summary>
            /// Returns true if at least one invoice of the transaction has a client entry with
            /// inscrit_au_gl = 1. Returns false when the transaction has no invoice, or when none
            /// of its invoices has a posted entry.
            /// </summary>
            public bool EstTransfereAuGL(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // A transaction counts as transferred as soon as any one of its invoices has a
                // client entry posted to the ledger.
                commande.CommandText = "select ins.idinscription_client from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 where f.idtransaction = @idTransac limit 1;";

                MySqlDataReader Reader = commande.ExecuteReader();
                // Only existence matters, so HasRows is read without fetching any value, and limit
                // 1 keeps the result to a single row. HasRows must be read before the reader is
                // disposed.
                bool Transfere = Reader.HasRows;
                Reader.Dispose();
                commande.Parameters.Clear();
                return Transfere;
            }

            /// <summary>
            /// Same test as EstTransfereAuGL, narrowed to one invoice. It queries
            /// inscription_client directly by invoice id, with no join through
            /// transactions_facture.
            /// </summary>
            public bool EstTransfereAuGLParFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                commande.CommandText = "select ins.idinscription_client from inscription_client as ins where ins.idfacture = @idFact and ins.inscrit_au_gl = 1 limit 1;";

                MySqlDataReader Reader = commande.ExecuteReader();
                bool Transfere = Reader.HasRows;
                Reader.Dispose();
                commande.Parameters.Clear();
                return Transfere;
            }

            public string GetNumeroParIdFacture(MySqlCommand commande, int idFact)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
                commande.CommandText = "select numero from transactions_facture where idtransactions_facture = @idFact;";
                MySqlDataReader Reader = commande.ExecuteReader();
                // The result is string.Empty, not null, when the id does not exist.
                string numeroFacture = string.Empty;
                // Only the first row is read. A null numero in that row would make GetString
                // throw.
                if (Reader.Read()) numeroFacture = Reader.GetString(0);

                Reader.Dispose();
                commande.Parameters.Clear();
                return numeroFacture;
            }

            /// <summary>
            /// Ordering by date desc with limit 1 picks the latest date. Several invoices on the
            /// same latest date still give that one date.
            /// </summary>
            public DateTime? GetDerniereDateFacture(MySqlCommand commande, int idTransaction)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                // The result is null when the transaction has no invoice. Otherwise it is the most
                // recent invoice date.
                commande.CommandText = "select date from transactions_facture where idtransaction = @idTransac order by date desc limit 1;";
                MySqlDataReader Reader = commande.ExecuteReader();
                DateTime? dateFacture = null;
                // The date column is read without an IsDBNull check, so a stored null would throw
                // here instead of giving a null result.
                if (Reader.Read()) dateFacture = Reader.GetDateTime(0);

                Reader.Dispose();
                commande.Parameters.Clear();
                return dateFacture;
            }

            public RENSATIX.Comptabilite.Client GetFactureAParIdFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                // The client is taken from the invoice's billed-to id in the client entry, not
                // from the transaction's own client. The result is null when no entry exists.
                commande.CommandText = "select c.* from inscription_client as ins join client_s as c on c.idclient = ins.idfacture_a where ins.idfacture = @idFact;";
                MySqlDataReader Reader = commande.ExecuteReader();

                RENSATIX.Comptabilite.Client Client = null;
                // If several client entries exist for the invoice, only the first row returned is
                // used to build the client.
                if (Reader.Read())
                {
                    // Columns read without a DBNull check must be non-null in client_s, or the Get
                    // call throws.
                    Client = new RENSATIX.Comptabilite.Client(Reader.GetInt32(0), Reader.GetString(1));
                    if (Reader.IsDBNull(2) == false) Client.CleTri = Reader.GetString(2);
                    if (Reader.IsDBNull(3) == false) Client.Nom = Reader.GetString(3);
                    if (Reader.IsDBNull(4) == false) Client.Prenom = Reader.GetString(4);
                    Client.Adresse = Reader.GetString(5);
                    Client.Ville = Reader.GetString(6);
                    Client.CodePostal = Reader.GetString(7);
                    Client.IdPays = Reader.GetInt32(8);
                    Client.IdProvince = Reader.GetInt32(9);
                    if (Reader.IsDBNull(10) == false) Client.IdTaxeGroupe = Reader.GetInt32(10);
                    if (Reader.IsDBNull(11) == false) Client.IdTermePaiement = Reader.GetInt32(11);
                    Client.IdRecevable = Reader.GetInt32(12);
                    if (Reader.IsDBNull(13) == false) Client.IdTypeVente = Reader.GetInt32(13);
                    // Columns 14 and 23 are cast directly to enums, so any stored integer is
                    // accepted, including one with no named member.
                    Client.TypeDeClient = (RENSATIX.Comptabilite.Client.TypeClient)Reader.GetInt16(14);
                    Client.IdCredit = Reader.GetInt32(15);
                    if (Reader.IsDBNull(16) == false) Client.LimiteCredit = Reader.GetDecimal(16);
                    if (Reader.IsDBNull(17) == false) Client.Courriel = Reader.GetString(17);
                    if (Reader.IsDBNull(18) == false) Client.SiteWeb = Reader.GetString(18);
                    if (Reader.IsDBNull(19) == false) Client.IdVendeur = Reader.GetInt32(19);
                    if (Reader.IsDBNull(20) == false) Client.IdFacturerA = Reader.GetInt32(20);
                    // Small-integer flags become true for any non-zero value; for example, a
                    // stored 2 gives true and 0 gives false.
                    Client.CompteCharge = Convert.ToBoolean(Reader.GetInt16(21));
                    Client.AppliquerRabaisFacturation = Convert.ToBoolean(Reader.GetInt16(22));
                    Client.LangueDuClient = (Parametre.Langue)Reader.GetInt16(23);
                    Client.Actif = Convert.ToBoolean(Reader.GetInt16(24));
                    Client.DesactiverCourriel = Convert.ToBoolean(Reader.GetInt16(25));
                    if (Reader.IsDBNull(26) == false) Client.RetenueContractuelle = Reader.GetDecimal(26);
                    if (Reader.IsDBNull(27) == false) Client.NumeroNEQ = Reader.GetString(27);
                    Client.ImprimerCodeProduit = Convert.ToBoolean(Reader.GetInt16(28));
                    if (Reader.IsDBNull(29) == false) Client.DateCreation = Reader.GetDateTime(29);
                    Client.DesactiverSuivis = Convert.ToBoolean(Reader.GetInt16(30));
                    Client.NumeroDOS = Reader.GetString(31);


                }
                Reader.Dispose();
                commande.Parameters.Clear();
                return Client;
            }

            /// <summary>
            /// Builds the address block for an invoice from the first matching row of select *.
            /// Columns are read by position from that table.
            /// </summary>
            public Transaction.Facture.Adresse GetAdresseFacture(MySqlCommand commande, int idFact)
            {
                commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFact;
                // The result is null when the invoice has no address row. Each address part may be
                // null individually.
                commande.CommandText = "select * from transactions_facture_adresse where idtransactions_facture = @idFact;";
                MySqlDataReader Reader = commande.ExecuteReader();

                Transaction.Facture.Adresse Adresse = null;
                if (Reader.Read())
                {
                    string adr = null;
                    if (Reader.IsDBNull(1) == false) adr = Reader.GetString(1);

                    string ville = null;
                    if (Reader.IsDBNull(2) == false) ville = Reader.GetString(2);

                    string codePostal = null;
                    if (Reader.IsDBNull(3) == false) codePostal = Reader.GetString(3);

                    string noEmp = null;
                    if (Reader.IsDBNull(4) == false) noEmp = Reader.GetString(4);

                    // Column 0 is read without a null check and becomes the address object's id.
                    // Columns 1 to 4 are passed through as null when empty in the database.
                    Adresse = new RENSATIX.Entites.Transaction.Facture.Adresse(Reader.GetInt32(0), adr, ville, codePostal, noEmp);
                }
                Reader.Dispose();
                commande.Parameters.Clear();
                return Adresse;
            }

            /// <summary>
            /// Returns true when a transactions_facture row with that id exists. HasRows answers
            /// this without reading any column.
            /// </summary>
            public bool EstFacture(MySqlCommand commande, int idFacture)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idFacture;
                commande.CommandText = "select idtransactions_facture from transactions_facture where idtransactions_facture = @id;";
                MySqlDataReader Reader = commande.ExecuteReader();
                bool EstFacture = Reader.HasRows;
                Reader.Dispose();
                commande.Parameters.Clear();
                return EstFacture;
            }

            #region Prochain numéro de facture
            public string GetProchainNumeroFactureProgressive(MySqlCommand commande, int idTransac, string facture)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // The next number is built from the highest numeric suffix among this
                // transaction's numbers that contain a dash, compared as integers so "-10" ranks
                // above "-9". For example, with facture "F100" and a latest row "F100-3", compteur
                // becomes 3 and the result is "F100-4". With no matching row the result is
                // "F100-1".
                commande.CommandText = "select numero from transactions_facture where numero like '%-%' and idTransaction = @idTransac group by numero order by cast(substring_index(numero, '-', -1) as signed) desc limit 1;";
                // Only numbers containing a dash are considered, so a base number with no suffix
                // never affects the counter.
                var Reader = commande.ExecuteReader();
                var ProchainNumeroFacture = facture;
                int compteur = 0;
                if (Reader.Read())
                {
                    var DernierNumeroFacture = Reader.GetString(0);
                    // The counter is the text after the last dash, matching the query's ordering.
                    compteur = Convert.ToInt32(DernierNumeroFacture.Substring(DernierNumeroFacture.LastIndexOf('-') + 1));
                }
                // compteur starts at 0, so when no row matched the increment yields 1.
                compteur++;
                ProchainNumeroFacture += string.Format("-{0}", compteur);
                Reader.Dispose();
                commande.Parameters.Clear();

                return ProchainNumeroFacture;
            }
            #endregion

            /// <summary>
            /// Links the transaction's unbilled expense lines to the given invoice. It returns
            /// nothing, so the caller cannot tell how many lines were updated; zero lines is not an
            /// error.
            /// </summary>
            public void FacturerLesDepenses(MySqlCommand commande, int idTransaction, int idFacture)
            {
                commande.Parameters.Add("@idTransac", DbType.Int32).Value = idTransaction;
                commande.Parameters.Add("@idFact", DbType.Int32).Value = idFacture;
                // Only expense lines not yet tied to an invoice are attached, so calling this
                // again never moves lines already billed on another invoice.
                commande.CommandText = "update transactions_detail set idfacture = @idFact where idtransaction = @idTransac and est_une_depense = 1 and idfacture is null;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Returns the most recent stock row for the product, by highest id, or null when the
            /// product has no stock row. Columns are read by position from select *, so their
            /// indexes follow the physical column order of the stock table.
            /// </summary>
            public Entites.Stock GetDernierStockPourProduit(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select * from stock where idproduit = @idProd order by id desc limit 1;";
                var Reader = commande.ExecuteReader();
                Entites.Stock stock = null;
                if (Reader.Read())
                {
                    decimal? montantOrigine;
                    montantOrigine = null;
                    if (Reader.IsDBNull(20) == false) montantOrigine = Reader.GetDecimal(20);

                    decimal? montantDiminutifCout;
                    montantDiminutifCout = null;
                    if (Reader.IsDBNull(21) == false) montantDiminutifCout = Reader.GetDecimal(21);

                    DateTime? dateHeureCout;
                    dateHeureCout = null;
                    if (Reader.IsDBNull(22) == false) dateHeureCout = Reader.GetDateTime(22);

                    var immobilize = string.Empty;
                    // A null value in column 24 becomes an empty string rather than null.
                    if (Reader.IsDBNull(24) == false) immobilize = Reader.GetString(24);

                    // Columns 17 to 19 are small integers turned into booleans, where any non-zero
                    // value is true. Column 23 is read directly with GetBoolean. Every column
                    // without an IsDBNull check must be non-null.
                    stock = new Entites.Stock(Reader.GetInt32(0),
                            Reader.GetInt32(1),
                            Reader.GetInt32(2),
                            Reader.GetDateTime(3),
                            Reader.GetDateTime(4),
                            Reader.GetString(5),
                            Reader.GetString(6),
                            Reader.GetDouble(7),
                            Reader.GetDecimal(8),
                            Reader.GetString(9),
                            Reader.GetString(10),
                            Reader.GetDouble(11),
                            Reader.GetDouble(12),
                            Reader.GetInt32(13),
                            Reader.GetDouble(14),
                            Reader.GetDecimal(15),
                            Reader.GetDecimal(16),
                            Convert.ToBoolean(Reader.GetInt16(17)),
                            Convert.ToBoolean(Reader.GetInt16(18)),
                            Convert.ToBoolean(Reader.GetInt16(19)),
                            montantOrigine,
                            montantDiminutifCout,
                            dateHeureCout,
                            Reader.GetBoolean(23),
                            immobilize);
                }

                // A promotional stock row keeps its other fields but takes its purchase cost from
                // the latest non-promotional row. If no such row exists, the promotional cost
                // stays.
                if (stock != null && stock.EstPromotion == true)
                {
                    // The first reader must be closed before the same command runs again, because
                    // the connection allows only one open reader. @idProd is still bound and is
                    // reused by the second query.
                    Reader.Close();
                    commande.CommandText = "SELECT coutachat FROM stock where idproduit = @idProd and est_promotion = 0 order by id desc limit 1";
                    Reader = commande.ExecuteReader();
                    if (Reader.Read())
                    {
                        // Only coutAchat is replaced. For example, a latest promotional row
                        // costing 8.00 and a latest non-promotional row costing 10.00 return the
                        // promotional row with coutAchat 10.00.
                        stock.coutAchat = Reader.GetDouble(0);
                    }
                }

                // Disposes whichever reader is current: the first one when the row was not
                // promotional or nothing was found, otherwise the second one opened by the
                // re-query.
                Reader.Dispose();
                commande.Parameters.Clear();
                return stock;
            }

            /// <summary>
            /// Collects every note flagged afficher_facturation on any activity belonging to the
            /// client, in the order the database returns them, since the query has no ORDER BY.
            /// </summary>
            public string GetNoteALaFacturation(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.CommandText = "select note from client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite and a.idclient = @idClient where n.afficher_facturation = 1;";
                var Reader = commande.ExecuteReader();
                string note = string.Empty;
                // Because the test is IsNullOrWhiteSpace, a first note that is only spaces is
                // replaced by the next note instead of being followed by it. For example, notes
                // "a\\b" then "c" give "a\b c".
                while (Reader.Read())
                {
                    // Notes are joined with single spaces and doubled backslashes are collapsed to
                    // one. If no note is flagged for invoicing, the result is string.Empty, never
                    // null.
                    if (string.IsNullOrWhiteSpace(note)) note = Reader.GetString(0).Replace(@"\\", @"\");
                    else note += string.Format(" {0}", Reader.GetString(0).Replace(@"\\", @"\"));
                }
                Reader.Dispose();
                commande.Parameters.Clear();
                return note;
            }
            #region Extra
            /// <summary>
            /// Returns one view row per linked transaction, in either direction of the link, with
            /// subtotals and tax rates computed in SQL. The result is an empty list when the id has
            /// no extra link.
            /// </summary>
            public List<RENSATIX.Entites.Transaction.Extra.VM> GetLstExtra(MySqlCommand commande, int idTransacIni)
            {
                commande.Parameters.Add("@idTransacIni", MySqlDbType.Int32).Value = idTransacIni;
                // The first half returns the extras attached to the given transaction. The second
                // half returns the initial transaction when the given id is itself an extra, so
                // the list works from either side of the link.
                commande.CommandText = "select " +
                    "t.idtransactions, t.reference, t.date_transaction, ifnull(t.facture, ''), ifnull(f.date, '0001-01-01'), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), ifnull((select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions and (p.id is null or p.non_taxable = 0)), 0) STTaxable, ifnull((select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit and p.non_taxable = 1 where dtl.idtransaction = t.idtransactions), 0) STNonTaxable, t.type_transaction, ifnull((select tx.taux from taxe_s_groupe_detail as dtl_tx join taxe_s as tx on tx.idtaxe = dtl_tx.idtaxe where dtl_tx.idtaxe_groupe = t.idtaxe_groupe and dtl_tx.ordre = 1),0) Taux1, ifnull((select tx.taux from taxe_s_groupe_detail as dtl_tx join taxe_s as tx on tx.idtaxe = dtl_tx.idtaxe where dtl_tx.idtaxe_groupe = t.idtaxe_groupe and dtl_tx.ordre = 2),0) Taux2 from transactions_extra as ex join transactions as t on t.idtransactions = ex.idtransaction_extra join usager as u on u.id = t.idusager_vendeur join client_s as c on c.idclient = t.idclient left join transactions_facture as f on f.numero = t.facture where idtransaction_initial = @idTransacIni " +
                    "union all " +
                    "select t.idtransactions, t.reference, t.date_transaction, ifnull(t.facture, ''), ifnull(f.date, '0001-01-01'), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), concat(u.prenom, ' ', u.nom), ifnull((select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit where dtl.idtransaction = t.idtransactions and (p.id is null or p.non_taxable = 0)), 0) STTaxable, ifnull((select sum(cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit and p.non_taxable = 1 where dtl.idtransaction = t.idtransactions), 0) STNonTaxable, t.type_transaction, ifnull((select tx.taux from taxe_s_groupe_detail as dtl_tx join taxe_s as tx on tx.idtaxe = dtl_tx.idtaxe where dtl_tx.idtaxe_groupe = t.idtaxe_groupe and dtl_tx.ordre = 1),0) Taux1, ifnull((select tx.taux from taxe_s_groupe_detail as dtl_tx join taxe_s as tx on tx.idtaxe = dtl_tx.idtaxe where dtl_tx.idtaxe_groupe = t.idtaxe_groupe and dtl_tx.ordre = 2),0) Taux2 from transactions_extra as ex join transactions as t on t.idtransactions = ex.idtransaction_initial join usager as u on u.id = t.idusager_vendeur join client_s as c on c.idclient = t.idclient left join transactions_facture as f on f.numero = t.facture where idtransaction_extra = @idTransacIni;";

                // For each line, the price net of discount is rounded to 2 decimals before
                // multiplying by quantity. For example, price 10.00 with escompte 0.15 gives 8.50,
                // and quantity 3 gives 25.50. Lines with no product, or whose product has
                // non_taxable = 0, go to STTaxable; lines with non_taxable = 1 go to STNonTaxable.
                // Each subtotal is 0 when no line matches.
                var Reader = commande.ExecuteReader();
                var LstExtra = new List<RENSATIX.Entites.Transaction.Extra.VM>();
                while (Reader.Read())
                {
                    // A missing invoice number arrives as '' and a missing invoice date as
                    // 0001-01-01, so columns 3 and 4 are read without null checks. Taux1 and Taux2
                    // are the rates at positions 1 and 2 of the transaction's tax group, or 0 when
                    // that position is absent.
                    LstExtra.Add(new RENSATIX.Entites.Transaction.Extra.VM
                        (Reader.GetInt32(0),
                        Reader.GetInt32(1),
                        Reader.GetDateTime(2),
                        Reader.GetString(3),
                        Reader.GetDateTime(4),
                        Reader.GetString(5),
                        Reader.GetString(6),
                        Reader.GetDecimal(7),
                        Reader.GetDecimal(8),
                        (Transaction.TypeDeTransaction)Reader.GetInt16(9),
                        Reader.GetDecimal(10),
                        Reader.GetDecimal(11)
                        ));
                }
                Reader.Dispose();
                commande.Parameters.Clear();
                return LstExtra;
            }

            /// <summary>
            /// Returns the link row for this exact initial/extra pair, or null. The pair is
            /// directional, so swapped arguments match only a link stored the other way round.
            /// </summary>
            public RENSATIX.Entites.Transaction.Extra GetExtra(MySqlCommand commande, int idTransacIni, int idTransacExtra)
            {
                commande.Parameters.Add("@idTransacIni", MySqlDbType.Int32).Value = idTransacIni;
                commande.Parameters.Add("@idTransacExtra", MySqlDbType.Int32).Value = idTransacExtra;
                commande.CommandText = "select * from transactions_extra where idtransaction_initial = @idTransacIni and idtransaction_extra = @idTransacExtra;";
                MySqlDataReader Reader = commande.ExecuteReader();
                RENSATIX.Entites.Transaction.Extra Extra = null;
                // Only the first two columns are read, in table column order, to build the link
                // object.
                if (Reader.Read()) Extra = new Transaction.Extra(Reader.GetInt32(0), Reader.GetInt32(1));
                Reader.Dispose();
                commande.Parameters.Clear();
                return Extra;
            }
            #endregion

            public List<RENSATIX.Entites.Transaction.VmAppelService> GetLstAppelServiceParTransac(MySqlCommand commande, string reference, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@reference", MySqlDbType.String).Value = reference;
                // A service call matches either by transaction reference or through the link
                // table. The GROUP BY on appel.id keeps one row per call even when both conditions
                // hit.
                commande.CommandText = "SELECT appel.numero, appel.dateouverture, appel.statut, ty.descriptionfr, ty.descriptionan, appel.description FROM appelservice as appel left join appelservice_transaction as lien on lien.idappelservice = appel.id join typeentite as ty on ty.id = appel.typeappel WHERE reference = @reference or lien.idtransaction = @idtransac group by appel.id order by appel.numero desc;";

                // The call number is read as an int and turned into a string for the view model.
                // The status column is read as an int, and the three text columns are read without
                // null checks, so they must be non-null.
                var Reader = commande.ExecuteReader();
                var Lst = new List<RENSATIX.Entites.Transaction.VmAppelService>();
                while (Reader.Read()) Lst.Add(new RENSATIX.Entites.Transaction.VmAppelService(Convert.ToString(Reader.GetInt32(0)), Reader.GetDateTime(1), Reader.GetInt32(2), Reader.GetString(3), Reader.GetString(4), Reader.GetString(5)));

                Reader.Dispose();
                commande.Parameters.Clear();
                return Lst;
            }
        }
    }
}
