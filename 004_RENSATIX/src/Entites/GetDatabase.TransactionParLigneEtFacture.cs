/*
 * Reads sales transactions and their totals from MySQL for invoicing. Three loaders find a
 * transaction row by one of its detail lines, by an invoice record or by its invoice value, then
 * map the columns to a Transaction by position. Four scalar lookups move between a transaction id,
 * its reference, its detail lines and its branch. Two aggregate queries compute the sub-total, the
 * first two taxes of the transaction's tax group and their abbreviations. Every method follows the
 * same steps: open a Connexion, bind parameters, run the reader, read at most one row, close the
 * connection, clear the parameters and return a default when nothing matched.
 */
using System;
using System.Data.Common;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using MySqlConnector;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Facturation
        {



            /// <summary>
            /// Finds the transaction that owns the detail line idLigneTransac and returns it fully
            /// populated, or null when no detail line has that id. The optional database and
            /// address are passed unchanged to Connexion.
            /// </summary>
            public Transaction GetTransactionParIdLigneTransac(int idLigneTransac, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    // The command comes from the connection object, so its parameters must be
                    // cleared before returning so that none carry over to the next query.
                    MySqlCommand oCommand = conn.MySqlCommande;
                    oCommand.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // The join goes from the detail line to its parent transaction, and select t.*
                    // returns only the transactions columns. Every ordinal read below therefore
                    // depends on the column order of the transactions table.
                    oCommand.CommandText = "select t.* from transactions_detail as dtl join transactions as t on t.idtransactions = dtl.idtransaction where dtl.idtransactions_detail = @idLigneTransac;";

                    oCommand.Connection.Open();
                    MySqlDataReader reader = oCommand.ExecuteReader();

                    // Stays null when the reader has no row, and callers get that null back.
                    Transaction trans = null;
                    // Only the first row is read, so if the join returned several rows the extra
                    // ones would be ignored.
                    if (reader.Read())
                    {
                        // The constructor gets the required columns 0 to 3 and 5 to 7. Column 4 is
                        // left out because it can be NULL and is set separately below. Column 6 is
                        // read as a 16-bit value and cast to TypeDeTransaction, so the stored
                        // numbers must match that enum's values.
                        trans = new Transaction(
                            reader.GetInt32(0),  //IDTransactions
                            reader.GetInt32(1),  //NoTransaction
                            reader.GetInt32(2),  //IdClient
                            reader.GetInt32(3),  //IdEmploye

                            reader.GetInt32(5),  //IdEmplacement
                            (TypeDeTransaction)reader.GetInt16(6),  //IdTypeTransaction

                            reader.GetDateTime(7) //DateCreation
                        );

                        // Each nullable column is guarded with IsDBNull. Without the guard a typed
                        // getter would throw on NULL, and with it the property keeps whatever
                        // default the Transaction gives it.
                        if (!reader.IsDBNull(4)) //IDTypeVente
                            trans.IdTypeVente = reader.GetInt32(4);

                        if (!reader.IsDBNull(8))
                            trans.DateRequise = reader.GetDateTime(8);

                        if (!reader.IsDBNull(9)) //Facture
                            trans.StrFacture = reader.GetString(9);

                        if (!reader.IsDBNull(10))
                            trans.ExpedieA1 = reader.GetString(10);

                        if (!reader.IsDBNull(11))
                            trans.ExpedieA2 = reader.GetString(11);

                        if (!reader.IsDBNull(12))
                            trans.ExpedieA3 = reader.GetString(12);

                        if (!reader.IsDBNull(13))
                            trans.ExpedieA4 = reader.GetString(13);

                        if (!reader.IsDBNull(14))
                            trans.ExpediePar = reader.GetString(14);

                        if (!reader.IsDBNull(15))
                            trans.CommandeClient = reader.GetString(15);

                        // These flags are stored as small integers. Convert.ToBoolean turns 0 into
                        // false and any other value, such as 1 or 2, into true.
                        if (!reader.IsDBNull(16))
                            trans.CueilletteImprime = System.Convert.ToBoolean(reader.GetInt16(16));

                        if (!reader.IsDBNull(17))
                            trans.TransportGere = System.Convert.ToBoolean(reader.GetInt16(17));

                        if (!reader.IsDBNull(18))
                            trans.ProfitSurTransport = System.Convert.ToBoolean(reader.GetInt16(18));

                        if (!reader.IsDBNull(19))
                            trans.IdProjetContracteur = reader.GetInt32(19);

                        if (!reader.IsDBNull(20))
                            trans.NbrePorte = reader.GetInt32(20);


                        // The online order id is read as a 64-bit value, unlike the other ids,
                        // which are 32-bit.
                        if (!reader.IsDBNull(21))
                            trans.IdCommandeEnLigne = reader.GetInt64(21);


                        // Columns 22 and 24 are read with no DBNull check, so the query expects
                        // these two columns to always hold a value.
                        trans.IdRecevable = reader.GetInt32(22);

                        if (!reader.IsDBNull(23))
                            trans.IdTermePaiement = reader.GetInt32(23);

                        trans.IdTaxeGroupe = reader.GetInt32(24);

                        if (!reader.IsDBNull(25))
                            trans.IdDivision = reader.GetInt32(25);

                        if (!reader.IsDBNull(26))
                            trans.Avisera = System.Convert.ToBoolean(reader.GetInt16(26));

                        if (!reader.IsDBNull(27))
                            trans.NumeroAutorisationTelnoTor = reader.GetString(27);

                        // The shop number is cast to the Boutique enum without a null check, so
                        // column 28 must hold a value defined by that enum.
                        trans.BoutiqueDeLaCommandeEnLigne = (ShopifySync.Synchronisation.Boutique)reader.GetInt16(28);

                        // Column 29 is read directly as a boolean, unlike the earlier flags, which
                        // go through Convert.ToBoolean on an Int16.
                        trans.CommandeConfirme = reader.GetBoolean(29);

                        if (!reader.IsDBNull(30)) // IdUsagerNotifRedirection
                            trans.IdUsagerNotifRedirection = reader.GetInt32(30);

                        if (!reader.IsDBNull(31)) // IdReferenceClient
                            trans.IdReferenceClient = reader.GetInt32(31);
                        // The mapping jumps from column 31 to column 33, so column 32 of
                        // transactions is not copied into the Transaction.
                        if (!reader.IsDBNull(33)) // IdEntiteImporte
                            trans.IdEntiteImporte = reader.GetInt32(33);
                        if (!reader.IsDBNull(34)) // Doit se poinconner dans la zone gps
                            trans.DoitSePoinconnerDansLaZoneGPS = reader.GetBoolean(34);

                    }

                    // The connection is closed explicitly before the using block disposes of the
                    // Connexion, and this only runs when no exception was thrown earlier in the
                    // method.
                    oCommand.Connection.Close();
                    oCommand.Parameters.Clear();

                    return trans;
                }
            }


            /// <summary>
            /// Does the same as GetTransactionParIdLigneTransac, but starts from the id of a
            /// transactions_facture row. The column-to-property mapping is identical, so any change
            /// to the transactions layout must be made in all three loaders.
            /// </summary>
            public Transaction GetTransactionParIdFacture(int idFacture, string database = null, string address = null)
            {

                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand oCommand = conn.MySqlCommande;
                    oCommand.Parameters.Add("@idFact", MySqlDbType.Int32).Value = idFacture;
                    // The invoice row leads to its transaction through f.idtransaction, and only
                    // the transactions columns come back, in the same order as the detail-line
                    // variant.
                    oCommand.CommandText = "select t.* from transactions_facture as f join transactions as t on t.idtransactions = f.idtransaction where f.idtransactions_facture = @idFact;";

                    oCommand.Connection.Open();
                    MySqlDataReader reader = oCommand.ExecuteReader();

                    Transaction trans = null;
                    // When no invoice with this id exists, Read returns false and the method
                    // returns null.
                    if (reader.Read())
                    {
                        trans = new Transaction(
                            reader.GetInt32(0),  //IDTransactions
                            reader.GetInt32(1),  //NoTransaction
                            reader.GetInt32(2),  //IdClient
                            reader.GetInt32(3),  //IdEmploye

                            reader.GetInt32(5),  //IdEmplacement
                            (TypeDeTransaction)reader.GetInt16(6),  //IdTypeTransaction

                            reader.GetDateTime(7) //DateCreation
                        );

                        if (!reader.IsDBNull(4)) //IDTypeVente
                            trans.IdTypeVente = reader.GetInt32(4);

                        if (!reader.IsDBNull(8))
                            trans.DateRequise = reader.GetDateTime(8);

                        if (!reader.IsDBNull(9)) //Facture
                            trans.StrFacture = reader.GetString(9);

                        if (!reader.IsDBNull(10))
                            trans.ExpedieA1 = reader.GetString(10);

                        if (!reader.IsDBNull(11))
                            trans.ExpedieA2 = reader.GetString(11);

                        if (!reader.IsDBNull(12))
                            trans.ExpedieA3 = reader.GetString(12);

                        if (!reader.IsDBNull(13))
                            trans.ExpedieA4 = reader.GetString(13);

                        if (!reader.IsDBNull(14))
                            trans.ExpediePar = reader.GetString(14);

                        if (!reader.IsDBNull(15))
                            trans.CommandeClient = reader.GetString(15);

                        if (!reader.IsDBNull(16))
                            trans.CueilletteImprime = System.Convert.ToBoolean(reader.GetInt16(16));

                        if (!reader.IsDBNull(17))
                            trans.TransportGere = System.Convert.ToBoolean(reader.GetInt16(17));

                        if (!reader.IsDBNull(18))
                            trans.ProfitSurTransport = System.Convert.ToBoolean(reader.GetInt16(18));

                        if (!reader.IsDBNull(19))
                            trans.IdProjetContracteur = reader.GetInt32(19);

                        if (!reader.IsDBNull(20))
                            trans.NbrePorte = reader.GetInt32(20);

                        if (!reader.IsDBNull(21))
                            trans.IdCommandeEnLigne = reader.GetInt64(21);

                        // As in the other loaders, columns 22 and 24 are required and are read
                        // without a null guard.
                        trans.IdRecevable = reader.GetInt32(22);

                        if (!reader.IsDBNull(23))
                            trans.IdTermePaiement = reader.GetInt32(23);

                        trans.IdTaxeGroupe = reader.GetInt32(24);

                        if (!reader.IsDBNull(25))
                            trans.IdDivision = reader.GetInt32(25);

                        if (!reader.IsDBNull(26))
                            trans.Avisera = System.Convert.ToBoolean(reader.GetInt16(26));

                        if (!reader.IsDBNull(27))
                            trans.NumeroAutorisationTelnoTor = reader.GetString(27);

                        trans.BoutiqueDeLaCommandeEnLigne = (ShopifySync.Synchronisation.Boutique)reader.GetInt16(28);

                        trans.CommandeConfirme = reader.GetBoolean(29);

                        if (!reader.IsDBNull(30)) // IdUsagerNotifRedirection
                            trans.IdUsagerNotifRedirection = reader.GetInt32(30);

                        if (!reader.IsDBNull(31)) // IdReferenceClient
                            trans.IdReferenceClient = reader.GetInt32(31);

                        if (!reader.IsDBNull(33)) // IdEntiteImporte
                            trans.IdEntiteImporte = reader.GetInt32(33);
                        if (!reader.IsDBNull(34)) // Doit se poinconner dans la zone gps
                            trans.DoitSePoinconnerDansLaZoneGPS = reader.GetBoolean(34);
                    }

                    oCommand.Connection.Close();
                    oCommand.Parameters.Clear();

                    // The result is null, or a Transaction whose unguarded properties come
                    // straight from the row.
                    return trans;
                }
            }

            /// <summary>
            /// Looks a transaction up by the value in its facture column rather than by an id. It
            /// maps the row with the same column positions as the two loaders above and returns
            /// null when nothing matches.
            /// </summary>
            public Transaction GetTransactionParNoFacture(string facture, string database = null, string address = null)
            {

                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand oCommand = conn.MySqlCommande;
                    oCommand.Parameters.Add("@facture", MySqlDbType.Int32).Value = facture;
                    // The query reads from transactions directly, so the column positions are the
                    // table's own and match those of the t.* joins above.
                    oCommand.CommandText = "select * from transactions where facture = @facture;";

                    oCommand.Connection.Open();
                    MySqlDataReader reader = oCommand.ExecuteReader();

                    Transaction trans = null;
                    // If several transactions share the same facture value, only the first row the
                    // server returns is mapped.
                    if (reader.Read())
                    {
                        trans = new Transaction(
                            reader.GetInt32(0),  //IDTransactions
                            reader.GetInt32(1),  //NoTransaction
                            reader.GetInt32(2),  //IdClient
                            reader.GetInt32(3),  //IdEmploye

                            reader.GetInt32(5),  //IdEmplacement
                            (TypeDeTransaction)reader.GetInt16(6),  //IdTypeTransaction

                            reader.GetDateTime(7) //DateCreation
                        );

                        if (!reader.IsDBNull(4)) //IDTypeVente
                            trans.IdTypeVente = reader.GetInt32(4);

                        if (!reader.IsDBNull(8))
                            trans.DateRequise = reader.GetDateTime(8);

                        if (!reader.IsDBNull(9)) //Facture
                            trans.StrFacture = reader.GetString(9);

                        if (!reader.IsDBNull(10))
                            trans.ExpedieA1 = reader.GetString(10);

                        if (!reader.IsDBNull(11))
                            trans.ExpedieA2 = reader.GetString(11);

                        if (!reader.IsDBNull(12))
                            trans.ExpedieA3 = reader.GetString(12);

                        if (!reader.IsDBNull(13))
                            trans.ExpedieA4 = reader.GetString(13);

                        if (!reader.IsDBNull(14))
                            trans.ExpediePar = reader.GetString(14);

                        if (!reader.IsDBNull(15))
                            trans.CommandeClient = reader.GetString(15);

                        if (!reader.IsDBNull(16))
                            trans.CueilletteImprime = System.Convert.ToBoolean(reader.GetInt16(16));

                        if (!reader.IsDBNull(17))
                            trans.TransportGere = System.Convert.ToBoolean(reader.GetInt16(17));

                        if (!reader.IsDBNull(18))
                            trans.ProfitSurTransport = System.Convert.ToBoolean(reader.GetInt16(18));

                        if (!reader.IsDBNull(19))
                            trans.IdProjetContracteur = reader.GetInt32(19);

                        if (!reader.IsDBNull(20))
                            trans.NbrePorte = reader.GetInt32(20);

                        if (!reader.IsDBNull(21))
                            trans.IdCommandeEnLigne = reader.GetInt64(21);


                        trans.IdRecevable = reader.GetInt32(22);

                        if (!reader.IsDBNull(23))
                            trans.IdTermePaiement = reader.GetInt32(23);

                        trans.IdTaxeGroupe = reader.GetInt32(24);

                        if (!reader.IsDBNull(25))
                            trans.IdDivision = reader.GetInt32(25);

                        if (!reader.IsDBNull(26))
                            trans.Avisera = System.Convert.ToBoolean(reader.GetInt16(26));

                        if (!reader.IsDBNull(27))
                            trans.NumeroAutorisationTelnoTor = reader.GetString(27);

                        trans.BoutiqueDeLaCommandeEnLigne = (ShopifySync.Synchronisation.Boutique)reader.GetInt16(28);

                        trans.CommandeConfirme = reader.GetBoolean(29);

                        if (!reader.IsDBNull(30)) // IdUsagerNotifRedirection
                            trans.IdUsagerNotifRedirection = reader.GetInt32(30);

                        if (!reader.IsDBNull(31)) // IdReferenceClient
                            trans.IdReferenceClient = reader.GetInt32(31);

                        if (!reader.IsDBNull(33)) // IdEntiteImporte
                            trans.IdEntiteImporte = reader.GetInt32(33);
                        if (!reader.IsDBNull(34)) // Doit se poinconner dans la zone gps
                            trans.DoitSePoinconnerDansLaZoneGPS = reader.GetBoolean(34);
                    }

                    oCommand.Connection.Close();
                    oCommand.Parameters.Clear();

                    // Returns null when no transaction has this facture value.
                    return trans;
                }
            }




            /// <summary>
            /// Retourne le numéro de transaction correspondant à l'ID de la transaction
            /// </summary>
            /// <param name="idTransac"></param>
            /// <returns></returns>
            public int GetReferenceParTransac(int idTransac, string database = null, string address = null, bool pooling = true)
            {
                // This is the only lookup here that passes a pooling flag to Connexion. Its
                // default of true is passed on unchanged.
                using (Connexion conn = new Connexion(database, address, pooling))
                {
                    MySqlCommand oCommand = conn.MySqlCommande;
                    oCommand.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // Reads the reference column of a single transaction, which is the number the
                    // summary calls the transaction number.
                    oCommand.CommandText = "select reference from transactions where idtransactions = @idTransac;";
                    oCommand.Connection.Open();
                    MySqlDataReader reader = oCommand.ExecuteReader();
                    // A result of 0 means no transaction had this id. Callers cannot tell that
                    // apart from a stored reference of 0.
                    int result = 0;

                    if (reader.Read())
                        result = reader.GetInt32(0);

                    oCommand.Connection.Close();
                    oCommand.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Retourne l'ID d'une transaction selon son numéro de transaction
            /// </summary>
            /// <param name="reference">Numéro de la transaction</param>
            /// <returns></returns>
            public int GetIdTransacParRef(int reference, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand oCommand = conn.MySqlCommande;
                    oCommand.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                    // This is the reverse of GetReferenceParTransac: it maps a reference back to
                    // the transaction id.
                    oCommand.CommandText = "select idtransactions from transactions where reference = @ref;";
                    oCommand.Connection.Open();
                    MySqlDataReader reader = oCommand.ExecuteReader();
                    // Returns 0 when no row matches. If several transactions shared the same
                    // reference, the first row returned would decide the result.
                    int result = 0;

                    if (reader.Read())
                        result = reader.GetInt32(0);

                    oCommand.Connection.Close();
                    oCommand.Parameters.Clear();

                    return result;
                }
            }


            /// <summary>
            /// Retourne l'ID d'une transaction selon son idLigneTransac
            /// </summary>
            /// <param name="idLigneTransac">Lignetransaction</param>
            /// <returns></returns>
            public int GetIdTransacParIdLigneTransac(int idLigneTransac, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand oCommand = conn.MySqlCommande;
                    oCommand.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // Reads only the parent id from transactions_detail, without joining to
                    // transactions. Use it when the id is enough and a full Transaction is not
                    // needed.
                    oCommand.CommandText = "select idtransaction from transactions_detail where idtransactions_detail = @idLigneTransac;";
                    oCommand.Connection.Open();
                    MySqlDataReader reader = oCommand.ExecuteReader();
                    // A result of 0 means the detail line does not exist.
                    int result = 0;

                    if (reader.Read())
                        result = reader.GetInt32(0);

                    oCommand.Connection.Close();
                    oCommand.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// retourne l'id de la sucursale de la transaction
            /// </summary>
            /// <param name="idTransac"></param>
            /// <returns></returns>
            public int GetIdSuccursaleParTransac(int idTransac)
            {
                // Unlike the other lookups, this one takes no database or address and builds its
                // Connexion with the single argument true.
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand oCommand = conn.MySqlCommande;
                    oCommand.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // Returns the idsuccursale of the transaction, or 0 when the transaction id is
                    // not found.
                    oCommand.CommandText = "select idsuccursale from transactions where idtransactions = @idTransac;";
                    oCommand.Connection.Open();
                    MySqlDataReader reader = oCommand.ExecuteReader();
                    int result = 0;

                    if (reader.Read())
                        result = reader.GetInt32(0);

                    oCommand.Connection.Close();
                    oCommand.Parameters.Clear();

                    return result;
                }
            }


            /// <summary>
            /// Retourne les totaux (sous-total, taxes, nom des taxes) d'une transaction donnée.
            /// </summary>
            /// <param name="idTransac"></param>
            /// <param name="database"></param>
            /// <param name="address"></param>
            /// <returns></returns>
            public StructTotaux GetTotaux(int idTransac, string database = null, string address = null)
            {
                // Computes the totals of a whole transaction in one round trip and returns them as
                // a StructTotaux.
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand oCommand = conn.MySqlCommande;
                    oCommand.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // ST adds up qte_vendue × (prix − prix × escompte) over lines that are not
                    // contractual holdbacks (retenue_contractuelle = 0), with the discounted unit
                    // price cast to decimal(10,2) before it is multiplied. For example, 2 units at
                    // 12.00 with an escompte of 0.25 give (12.00 − 3.00) × 2 = 18.00. STTaxable
                    // adds up the same amount, but only for lines whose product is missing (p.id
                    // is null through the left join) or not flagged non_taxable. Taxe1 and Taxe2
                    // multiply @sttaxable by the rates of the first and second taxes in the group,
                    // ordered by ordre; limit 1 gives the first and limit 1, 1 the second. With a
                    // rate of 0.05 and a taxable amount of 18.00, that gives 0.90. The tax columns
                    // read the user variable set by STTaxable earlier in the same select list, so
                    // that column must stay before them. When the group has fewer than two taxes,
                    // the missing tax comes out as 0 and its label as ''.
                    oCommand.CommandText = "select "
                                         + "@st:= (select ifnull(sum(cast(dtl.qte_vendue * "
                                         + "                        cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) "
                                         + "                             as decimal(10,2)) as decimal(10,2))),0) "
                                         + "                       from transactions_detail as dtl "
                                         + "                       where dtl.idtransaction = t.idtransactions "
                                         + "                         and dtl.retenue_contractuelle = 0) ST,"
                                         + "@sttaxable:= (select ifnull(sum(cast(dtl.qte_vendue * "
                                         + "                               cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) "
                                         + "                                    as decimal(10,2)) as decimal(10,2))),0) "
                                         + "                             from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit "
                                         + "                             where dtl.idtransaction = t.idtransactions "
                                         + "                               and dtl.retenue_contractuelle = 0 "
                                         + "                               and (p.id is null or p.non_taxable = 0)) STTaxable, "
                                         + "@taxe1Argent:= cast(@sttaxable * "
                                         + "                    ifnull((select tx.taux from taxe_s_groupe_detail as dtl join taxe_s as tx "
                                         + "                                                on tx.idtaxe = dtl.idtaxe "
                                         + "                            where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1), 0) "
                                         + "               as decimal(10,2)) Taxe1, "
                                         + "@taxe2Argent:= cast(@sttaxable * "
                                         + "                     ifnull((select tx.taux from taxe_s_groupe_detail as dtl join taxe_s as tx "
                                         + "                                                 on tx.idtaxe = dtl.idtaxe "
                                         + "                                                 where dtl.idtaxe_groupe = t.idtaxe_groupe "
                                         + "                                                 order by dtl.ordre limit 1, 1), 0) "
                                         + "               as decimal(10,2)) Taxe2, "
                                         + "ifnull((select tx.abbreviation from taxe_s_groupe_detail as dtl join taxe_s as tx "
                                         + "                                    on tx.idtaxe = dtl.idtaxe "
                                         + "                                where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1), '') Libelle1, "
                                         + "ifnull((select tx.abbreviation from taxe_s_groupe_detail as dtl join taxe_s as tx "
                                         + "                                    on tx.idtaxe = dtl.idtaxe "
                                         + "                                where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1, 1), '') Libelle2 "
                                         + "from transactions as t "
                                         + " where t.idtransactions = @idTransac;";
                    oCommand.Connection.Open();
                    MySqlDataReader reader = oCommand.ExecuteReader();
                    // The struct is returned as constructed when the transaction id matches no
                    // row.
                    StructTotaux totaux = new StructTotaux();

                    if (reader.Read())
                    {
                        // Column 1, STTaxable, is not copied into the struct. Its only use is to
                        // feed the tax columns through @sttaxable inside the query.
                        totaux.soustotal = reader.GetDecimal(0);
                        totaux.taxe1 = reader.GetDecimal(2);
                        totaux.taxe2 = reader.GetDecimal(3);
                        // The labels cannot be NULL here because the query wraps them in
                        // ifnull(..., ''), so GetString does not throw when a tax is missing.
                        totaux.libelleTaxe1 = reader.GetString(4);
                        totaux.libelleTaxe2 = reader.GetString(5);
                    }

                    oCommand.Connection.Close();
                    oCommand.Parameters.Clear();

                    // The totals hold the rounded decimal(10,2) amounts computed by the server, so
                    // the sub-total and taxes are not recomputed or rounded again on the client.
                    return totaux;
                }
            }

            /// <summary>
            /// Retourne les totaux non facturé (sous-total, taxes, nom des taxes) d'une transaction donnée.
            /// </summary>
            /// <param name="idTransac"></param>
            /// <returns></returns>
            public StructTotaux GetTotauxNonFacture(int idTransac)
            {
                // Connects with Connexion(true), like GetIdSuccursaleParTransac, and computes the
                // same totals as GetTotaux, but only for lines that are not yet invoiced.
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand oCommand = conn.MySqlCommande;
                    oCommand.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    // Both ST and STTaxable keep only detail lines with a NULL idfacture, meaning
                    // lines not yet attached to an invoice. From each sum they subtract the
                    // vendant_facture amounts of detail_forfaitaire rows linked to those same
                    // lines, and the taxable part applies the same product filter on both sides.
                    // For example, uninvoiced lines totalling 100.00 with a linked flat-rate
                    // amount of 30.00 give ST = 70.00. Unlike GetTotaux, this query does not
                    // filter on retenue_contractuelle. The taxes are computed from @sttaxes and
                    // depend on the STTaxable column coming first in the select list.
                    oCommand.CommandText = "select "
                                            + "@st:= (select ifnull(sum(cast(dtl.qte_vendue * "
                                            + "                       cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) "
                                            + "                            as decimal(10,2)) as decimal(10,2))), 0) "
                                            + "                      from transactions_detail as dtl "
                                            + "                      where dtl.idtransaction = t.idtransactions "
                                            + "                        and dtl.idfacture is null) "
                                            + "                - (select ifnull(sum(f.vendant_facture), 0) "
                                            + "                   from transactions_detail as dtl join detail_forfaitaire as f "
                                            + "                       on f.idlignetransaction = dtl.idtransactions_detail "
                                            + "                   where dtl.idtransaction = t.idtransactions and dtl.idfacture is null) ST, "
                                            + "@sttaxes:= (select ifnull(sum(cast(dtl.qte_vendue * "
                                            + "                          cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte, 0)) "
                                            + "                               as decimal(10,2)) as decimal(10,2))), 0) "
                                            + "                           from transactions_detail as dtl left join produit as p on p.id = dtl.idproduit "
                                            + "                           where dtl.idtransaction = t.idtransactions "
                                            + "                           and dtl.idfacture is null and (p.id is null or p.non_taxable = 0)) "
                                            + "                - (select ifnull(sum(f.vendant_facture), 0) "
                                            + "                   from transactions_detail as dtl join detail_forfaitaire as f "
                                            + "                        on f.idlignetransaction = dtl.idtransactions_detail "
                                            + "                   left join produit as p on p.id = dtl.idproduit "
                                            + "                   where dtl.idtransaction = t.idtransactions and dtl.idfacture is null "
                                            + "                         and (p.id is null or p.non_taxable = 0)) STTaxable "
                                            + " "
                                            + ",@taxe1Argent:= cast(@sttaxes * "
                                            + "                    ifnull((select tx.taux from taxe_s_groupe_detail as dtl join taxe_s as tx "
                                            + "                                                on tx.idtaxe = dtl.idtaxe "
                                            + "                            where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1), 0) "
                                            + "               as decimal(10,2)) Taxe1, "
                                            + "@taxe2Argent:= cast(@sttaxes * "
                                            + "                    ifnull((select tx.taux from taxe_s_groupe_detail as dtl join taxe_s as tx "
                                            + "                                                on tx.idtaxe = dtl.idtaxe "
                                            + "                            where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1, 1), 0) "
                                            + "               as decimal(10,2)) Taxe2, "
                                            + "ifnull((select tx.abbreviation from taxe_s_groupe_detail as dtl join taxe_s as tx "
                                            + "                                    on tx.idtaxe = dtl.idtaxe "
                                            + "                                where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1), '') Libelle1, "
                                            + "ifnull((select tx.abbreviation from taxe_s_groupe_detail as dtl join taxe_s as tx "
                                            + "                                    on tx.idtaxe = dtl.idtaxe "
                                            + "                                where dtl.idtaxe_groupe = t.idtaxe_groupe order by dtl.ordre limit 1, 1), '') Libelle2 "
                                            + "from transactions as t "
                                            + " where t.idtransactions = @idTransac;";
                    oCommand.Connection.Open();
                    MySqlDataReader reader = oCommand.ExecuteReader();
                    // Left at its initial values when no transaction has this id.
                    StructTotaux totaux = new StructTotaux();

                    if (reader.Read())
                    {
                        // The struct is filled from the same ordinals as in GetTotaux, so column 1
                        // again stays inside the query, and the two queries must keep the same
                        // column layout.
                        totaux.soustotal = reader.GetDecimal(0);
                        totaux.taxe1 = reader.GetDecimal(2);
                        totaux.taxe2 = reader.GetDecimal(3);
                        totaux.libelleTaxe1 = reader.GetString(4);
                        totaux.libelleTaxe2 = reader.GetString(5);
                    }

                    oCommand.Connection.Close();
                    oCommand.Parameters.Clear();

                    // Returns the invoicing balance still to bill for the transaction, with taxes
                    // computed on what remains taxable after the flat-rate amounts are deducted.
                    return totaux;
                }
            }
        }
    }
}
