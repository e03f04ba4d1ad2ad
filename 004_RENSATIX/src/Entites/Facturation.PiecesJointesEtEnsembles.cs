/*
 * Reads invoicing data from a MySQL database through MySqlConnector: attachments of transaction
 * detail lines, supplier store settings, product sets, client orders, per-delivery quantities and
 * transport details. Each method opens a Connexion in a using block and takes its MySqlCommande.
 * It binds typed parameters, opens the connection and maps rows into entity objects by column
 * ordinal. It then closes the connection and clears the parameters before returning. Because many
 * queries use select *, the mappings depend on the tables' column order. A missing row yields
 * null, an empty list, a default enum, zero or false, depending on the method.
 * GetProchainNumeroFormulaireStore derives the next numbered store form label from the latest
 * numbered attachment of a transaction.
 */
using static RENSATIX.Comptabilite.Client;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Facturation
        {
            /// <summary>
            /// Returns every attachment row of one transaction detail line, or an empty list when
            /// the line has none. Column 3 holds the file content and is read whole into memory, so
            /// the list's size grows with the stored files.
            /// </summary>
            public List<Transaction.Detail.PJ> GetLstPJParDetail(int idLigneTransaction)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    // The id is bound as a typed Int32 parameter rather than joined into the SQL
                    // text, so the query text stays the same for every call.
                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
                    cmd.CommandText = "select * from transactions_detail_pj where idtransactions_detail = @idLigneTransac;";
                    // The connection is opened only after the parameters and text are set, and it
                    // stays open while the reader is being read.
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var retour = new List<Transaction.Detail.PJ>();
                    while (reader.Read())
                    {
                        var PJ = new Transaction.Detail.PJ();
                        PJ.IdPJ = reader.GetInt32(0);
                        PJ.IdLigneTransaction = reader.GetInt32(1);
                        PJ.FileName = reader.GetString(2);
                        // GetValue returns the stored binary value, which is cast to a byte array;
                        // a NULL here would come back as DBNull and the cast would throw
                        // InvalidCastException.
                        PJ.File = (byte[])reader.GetValue(3);
                        PJ.MimeType = reader.GetString(4);
                        // Numero is optional, so PJ.Numero is left unset when column 5 is NULL.
                        // GetProchainNumeroFormulaireStore reads these numbers from the same
                        // column.
                        if (!reader.IsDBNull(5)) PJ.Numero = reader.GetString(5);
                        
                        retour.Add(PJ);
                    }
                    // Closing the connection and clearing the parameters leaves the command with
                    // no bound values before the using block disposes the Connexion.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Collects the attachments of all detail lines of one transaction through a join on
            /// the detail id. The same column positions are read as in GetLstPJParDetail, since the
            /// query selects only pj.*.
            /// </summary>
            public List<Transaction.Detail.PJ> GetLstPJParTransaction(int idTransaction)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idTransaction;
                    cmd.CommandText = "select pj.* from transactions_detail as dtl join transactions_detail_pj as pj on pj.idtransactions_detail = dtl.idtransactions_detail where dtl.idtransaction = @id;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var retour = new List<Transaction.Detail.PJ>();
                    while (reader.Read())
                    {
                        var PJ = new Transaction.Detail.PJ();
                        PJ.IdPJ = reader.GetInt32(0);
                        PJ.IdLigneTransaction = reader.GetInt32(1);
                        PJ.FileName = reader.GetString(2);
                        PJ.File = (byte[])reader.GetValue(3);
                        // Unlike GetLstPJParDetail, this method does not read column 5, so Numero
                        // keeps whatever value a new PJ starts with.
                        PJ.MimeType = reader.GetString(4);
                        retour.Add(PJ);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Loads every supplier store setting row with no filter. Each row becomes a
            /// StoreFournisseur built from a small-integer option cast to the Option enum and an
            /// integer read from column 1.
            /// </summary>
            public List<Parametre.StoreFournisseur> GetParametreStoreFournisseur()
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.CommandText = "select * from parametre_store_fournisseur;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var retour = new List<Parametre.StoreFournisseur>();
                    while (reader.Read()) retour.Add(new Parametre.StoreFournisseur((Parametre.StoreFournisseur.Option)reader.GetInt16(0), reader.GetInt32(1)));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Returns the setting row for one option, or null when no row has that option_store.
            /// When several rows match, only the first row the reader returns is used.
            /// </summary>
            public Parametre.StoreFournisseur GetParametreStoreFournisseurParOption(Parametre.StoreFournisseur.Option option)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    // The parameter is declared Int16, while the value assigned is the enum
                    // converted to int.
                    cmd.Parameters.Add("@option", MySqlConnector.MySqlDbType.Int16).Value = (int)option;
                    cmd.CommandText = "select * from parametre_store_fournisseur where option_store = @option;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    Parametre.StoreFournisseur retour = null;
                    if (reader.Read()) retour = new Parametre.StoreFournisseur((Parametre.StoreFournisseur.Option)reader.GetInt16(0), reader.GetInt32(1));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Looks up the store option of one supplier. When the supplier has no row, the method
            /// returns Option.general instead of failing.
            /// </summary>
            public Parametre.StoreFournisseur.Option GetOptionStoreFournParFournisseur(int idFournisseur)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idFourn", MySqlConnector.MySqlDbType.Int32).Value = idFournisseur;
                    cmd.CommandText = "select option_store from parametre_store_fournisseur where idfournisseur = @idFourn;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    Parametre.StoreFournisseur.Option retour = Parametre.StoreFournisseur.Option.general;
                    // Only the first matching row is read. If a supplier appears in several rows,
                    // the result depends on the order the database returns them in.
                    if (reader.Read()) retour = (Parametre.StoreFournisseur.Option)reader.GetInt16(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Builds the next store form number from the numero of the transaction's most recent
            /// numbered attachment, where the highest attachment id counts as most recent. The part before
            /// the first dash is kept and the part after it is incremented. For example, "4512-3"
            /// gives "4512-4".
            /// </summary>
            public string GetProchainNumeroFormulaireStore(int idTransaction, int reference)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransaction;
                    // Ordering by attachment id descending with limit 1 picks the latest
                    // numbered attachment across all detail lines of the transaction.
                    cmd.CommandText = "select numero from transactions_detail as dtl join transactions_detail_pj as pj on pj.idtransactions_detail = dtl.idtransactions_detail where dtl.idtransaction = @idTransac and pj.numero is not null order by pj.idtransactions_detail_pj desc limit 1;";
                    // Opens the connection only after the query and the transaction id are set.
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    string prochainNumero;
                    // When there is no numbered attachment, the sequence
                    // starts at 1. For example, reference 4512 gives "4512-1".
                    if (!reader.Read() || reader.IsDBNull(0)) prochainNumero = reference.ToString() + "-1";
                    else
                    {
                        // When a numbered attachment exists, the reference argument is not used at
                        // all. The new number keeps the prefix of the stored numero.
                        prochainNumero = reader.GetString(0);
                        // IndexOf finds the first dash. For "4512-3" it returns 4, so the numeric
                        // part starts at index 5.
                        var indexSeparation = prochainNumero.IndexOf("-");
                        // The text after the first dash must parse entirely as an integer. For
                        // "4512-3" this gives 3. If the numero has no dash, IndexOf returns -1 and
                        // the whole string is parsed. A second dash, as in "A-12-3", leaves
                        // "12-3", and Convert.ToInt32 throws FormatException.
                        var nPlusOne = Convert.ToInt32(prochainNumero.Substring(indexSeparation + 1));
                        nPlusOne++;
                        // Remove drops everything from the first dash onward, so "4512-3" becomes
                        // "4512". With no dash, the index is -1 and Remove throws
                        // ArgumentOutOfRangeException.
                        prochainNumero = prochainNumero.Remove(indexSeparation);
                        // The prefix, a dash and the incremented counter are joined, so "4512" and
                        // 4 give "4512-4". The counter has no padding, so "4512-9" gives
                        // "4512-10".
                        prochainNumero = prochainNumero + "-" + nPlusOne.ToString();
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return prochainNumero;
                }
            }

            /// <summary>
            /// Loads one product set by its id, or returns null when none matches. The optional
            /// database and address are passed straight to Connexion, whereas methods that take no
            /// such arguments use Connexion(true).
            /// </summary>
            public Transaction.EnsembleProduit GetTransactionEnsembleProduitParIdTransactionEnsemble(int idtransacEnsemble, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransacEnsemble", MySqlConnector.MySqlDbType.Int32).Value = idtransacEnsemble;
                    cmd.CommandText = "select * from transactions_ensemble_produit where idtransactions_ensemble = @idTransacEnsemble;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    Transaction.EnsembleProduit retour = null;

                    if (reader.Read())
                    {
                        // The first four integer columns are required and go to the constructor,
                        // with null for the four optional fields. Those fields are then filled
                        // only from columns 4 to 7 that are not NULL.
                        retour = new Transaction.EnsembleProduit(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), null, null, null, null);
                        if (!reader.IsDBNull(4)) retour.Description = reader.GetString(4);
                        if (!reader.IsDBNull(5)) retour.Note = reader.GetString(5);
                        if (!reader.IsDBNull(6)) retour.Piece = reader.GetString(6);
                        // Prix stays null when the price column is NULL.
                        // EnsembleProduitGeleParIdTransactionEnsemble tests this same column.
                        if (!reader.IsDBNull(7)) retour.Prix = reader.GetDecimal(7);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Returns true only when the product set exists and its prix column is not NULL. A
            /// missing set or a set with a NULL price both give false.
            /// </summary>
            public bool EnsembleProduitGeleParIdTransactionEnsemble(int idtransacEnsemble, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransacEnsemble", MySqlConnector.MySqlDbType.Int32).Value = idtransacEnsemble;
                    cmd.CommandText = "select idtransactions_ensemble from transactions_ensemble_produit as tep where idtransactions_ensemble = @idTransacEnsemble and prix is not null limit 1";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var retour = false;
                    // HasRows is enough here because the query returns at most one row, thanks to
                    // limit 1, and no column value is needed.
                    if (reader.HasRows) retour = true;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Counts the detail lines that belong to one product set.
            /// </summary>
            public int GetNbrLigneDetailDansEnsemble(int idtransacEnsemble, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransacEnsemble", MySqlConnector.MySqlDbType.Int32).Value = idtransacEnsemble;
                    // An aggregate count without group by always returns exactly one row, which
                    // holds 0 when the set has no lines. The default of 0 below is then
                    // overwritten by that same value.
                    cmd.CommandText = "select count(idtransactions_detail) from transactions_detail where idtransactions_ensemble = @idTransacEnsemble";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var retour = 0;
                    if (reader.Read()) retour = reader.GetInt32(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Returns every product set of a transaction, or an empty list when there are none.
            /// Each row is mapped exactly as in
            /// GetTransactionEnsembleProduitParIdTransactionEnsemble.
            /// </summary>
            public List<Transaction.EnsembleProduit> GetLstTransactionEnsembleProduitParIdTransaction(int idTransaction, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransaction;
                    cmd.CommandText = "select * from transactions_ensemble_produit where idtransaction = @idTransac;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var retour = new List<Transaction.EnsembleProduit>();
                    while (reader.Read())
                    {
                        var ensembleProduit = new Transaction.EnsembleProduit(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), null, null, null, null);
                        if (!reader.IsDBNull(4)) ensembleProduit.Description = reader.GetString(4);
                        if (!reader.IsDBNull(5)) ensembleProduit.Note = reader.GetString(5);
                        if (!reader.IsDBNull(6)) ensembleProduit.Piece = reader.GetString(6);
                        if (!reader.IsDBNull(7)) ensembleProduit.Prix = reader.GetDecimal(7);
                        retour.Add(ensembleProduit);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Sums the amounts paid on service supplier invoice lines that are tied to any detail
            /// line of the transaction.
            /// </summary>
            public decimal MontantFacturerAuxFournisseursDeService(int idTransac)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                    // Without ifnull, a transaction with no matching supplier invoice lines would
                    // make sum return NULL and GetDecimal would fail. With it, such a transaction
                    // yields 0.
                    cmd.CommandText = "select ifnull(sum(f.montant_paye),0) from transactions_detail as dtl join fournisseur_s_facture_detail as f on f.idtransaction_detail = dtl.idtransactions_detail where dtl.idtransaction = @idTransac;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var total = 0M;
                    if (reader.Read()) total = reader.GetDecimal(0);
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return total;
                }
            }

            /// <summary>
            /// Loads the client order header of a transaction, or null when none exists. Only the
            /// first row is mapped if several share the transaction id.
            /// </summary>
            public Transaction.CommandeClientRecu GetCommandeClientParIdTransaction(int idtransaction, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idtransaction;
                    cmd.CommandText = "select * from transactions_commande_client where idtransaction = @idTransac;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    Transaction.CommandeClientRecu retour = null;
                    if (reader.Read())
                    {
                        // Columns 0 to 7 are read without NULL checks, so each must hold a value.
                        // The six modification and approval fields start as null and are filled
                        // from columns 8 to 13 only when present.
                        retour = new Transaction.CommandeClientRecu(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetInt32(5), reader.GetString(6), reader.GetDateTime(7), null, null, null, null, null, null);
                        if (!reader.IsDBNull(8)) retour.IdUsagerModification = reader.GetInt32(8);
                        if (!reader.IsDBNull(9)) retour.NomUsagerModification = reader.GetString(9);
                        if (!reader.IsDBNull(10)) retour.CourrielUsagerModification = reader.GetString(10);
                        if (!reader.IsDBNull(11)) retour.DateUsagerModification = reader.GetDateTime(11);
                        if (!reader.IsDBNull(12)) retour.IdUsagerApprobation = reader.GetInt32(12);
                        if (!reader.IsDBNull(13)) retour.DateApprobation = reader.GetDateTime(13);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Loads the client order detail of one transaction line, or null when there is none.
            /// </summary>
            public Transaction.Detail.CommandeClient GetDetailCommandeClientParIdLigneTransaction(int idlignetransaction, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idlignetransaction;
                    cmd.CommandText = "select * from transactions_detail_commande_client where idlignetransaction = @idLigneTransac;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    Transaction.Detail.CommandeClient retour = null;
                    if (reader.Read())
                    {
                        // Required values are read directly from columns 0 to 5, 11, 13, 14, 17
                        // and 18, and each of these must be non-NULL. The null arguments stand for
                        // the optional columns 6 to 10, 12, 15 and 16, which are assigned just
                        // below when they hold a value.
                        retour = new Transaction.Detail.CommandeClient(reader.GetInt32(0), reader.GetInt32(1), reader.GetDecimal(2), reader.GetBoolean(3), reader.GetDateTime(4), reader.GetBoolean(5), null, null, null, null, null, reader.GetBoolean(11), null, reader.GetBoolean(13), reader.GetBoolean(14), null, null, reader.GetInt32(17), reader.GetString(18));
                        if (!reader.IsDBNull(6)) retour.IdUsagerClient = reader.GetInt32(6);
                        if (!reader.IsDBNull(7)) retour.NomUsagerClient = reader.GetString(7);
                        if (!reader.IsDBNull(8)) retour.Courriel = reader.GetString(8);
                        if (!reader.IsDBNull(9)) retour.ModeLivraison = reader.GetString(9);
                        if (!reader.IsDBNull(10)) retour.DateDemandeAjustement = reader.GetDateTime(10);
                        if (!reader.IsDBNull(12)) retour.CommentaireDetaillant = reader.GetString(12);
                        if (!reader.IsDBNull(15)) retour.IdUsagerApprouve = reader.GetInt32(15);
                        if (!reader.IsDBNull(16)) retour.DateApprouve = reader.GetDateTime(16);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Despite the line-based name, this method filters on tdcc.idtransaction and returns
            /// the client order details of every line of the transaction. Each row is mapped the
            /// same way as in GetDetailCommandeClientParIdLigneTransaction.
            /// </summary>
            public List<Transaction.Detail.CommandeClient> GetLstDetailCommandeClientParIdLigneTransaction(int idtransaction, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idtransaction;
                    cmd.CommandText = "select tdcc.* from transactions_detail_commande_client as tdcc where tdcc.idtransaction = @idTransac;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var retour = new List<Transaction.Detail.CommandeClient>();
                    while (reader.Read())
                    {
                        var commande = new Transaction.Detail.CommandeClient(reader.GetInt32(0), reader.GetInt32(1), reader.GetDecimal(2), reader.GetBoolean(3), reader.GetDateTime(4), reader.GetBoolean(5), null, null, null, null, null, reader.GetBoolean(11), null, reader.GetBoolean(13), reader.GetBoolean(14), null, null, reader.GetInt32(17), reader.GetString(18));

                        if (!reader.IsDBNull(6)) commande.IdUsagerClient = reader.GetInt32(6);
                        if (!reader.IsDBNull(7)) commande.NomUsagerClient = reader.GetString(7);
                        if (!reader.IsDBNull(8)) commande.Courriel = reader.GetString(8);
                        if (!reader.IsDBNull(9)) commande.ModeLivraison = reader.GetString(9);
                        if (!reader.IsDBNull(10)) commande.DateDemandeAjustement = reader.GetDateTime(10);
                        if (!reader.IsDBNull(12)) commande.CommentaireDetaillant = reader.GetString(12);
                        if (!reader.IsDBNull(15)) commande.IdUsagerApprouve = reader.GetInt32(15);
                        if (!reader.IsDBNull(16)) commande.DateApprouve = reader.GetDateTime(16);
                        retour.Add(commande);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Lists one entry per delivery for a transaction line, giving the quantity delivered
            /// on that line with the delivery's number, date, type, comment, status texts and unit
            /// code.
            /// </summary>
            public List<Entites.LivraisonsLocalisation.DiviserLigne> GetLivraisonsPourAffichage(int idLigneTransaction)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransaction;
                    // Rows are grouped by delivery, and qte_livree is summed across the line's
                    // stock locations. For example, 2 units from one location and 3 from another
                    // in the same delivery give a single entry with 5. The non-aggregated columns,
                    // such as idlocalisation_stock, come from one row of the group. The unit join
                    // is a left join, and ifnull turns a missing unit into an empty string.
                    cmd.CommandText = "select ll.idlivraison, ll.iddetail_transac, ll.idlocalisation_stock, sum(ll.qte_livree), l.numero, l.date, l.type, l.commentaire, ty.descriptionfr, ty.descriptionan, ifnull(um.codefr, '') from livraisons_localisation as ll join livraisons as l on l.idlivraisons = ll.idlivraison join typeentite as ty on ty.id = l.statut join transactions_detail as dtl on dtl.idtransactions_detail = ll.iddetail_transac left join unite_vente as um on um.id = dtl.idunite_mesure where ll.iddetail_transac = @idLigneTransac group by ll.idlivraison;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var retour = new List<Entites.LivraisonsLocalisation.DiviserLigne>();
                    while (reader.Read())
                    {
                        var division = new Entites.LivraisonsLocalisation.DiviserLigne();
                        division.IdLivraison = reader.GetInt32(0);
                        division.IdLigneTransaction = reader.GetInt32(1);
                        division.IdLocalisationStock = reader.GetInt32(2);
                        division.Quantite = reader.GetDecimal(3);
                        division.Numero = reader.GetString(4);
                        division.Date = reader.GetDateTime(5);
                        // The stored small integer is cast directly to Livraisons.TypeLivraison.
                        division.Type = (Entites.Livraisons.TypeLivraison)reader.GetInt16(6);
                        division.Commentaire = reader.GetString(7);
                        division.StatutFr = reader.GetString(8);
                        division.StatutAn = reader.GetString(9);
                        // UM is never null here because the query already replaced a missing unit
                        // code with an empty string.
                        division.UM = reader.GetString(10);
                        retour.Add(division);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Loads the transport details of a transaction together with the supplier name and the
            /// frequency descriptions, or returns null when the transaction has no transport row.
            /// </summary>
            public Transaction.Transport GetTransportPourAffichage(int idTransac)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
                    // Both joins are left joins, so a transport with no supplier or frequency
                    // still returns a row, and ifnull turns the missing texts into empty strings.
                    cmd.CommandText = "select t.*, ifnull(f.nom,''), ifnull(ty.descriptionfr, ''), ifnull(ty.descriptionan, '') from transactions_transport as t left join fournisseur_s as f on f.idfournisseur = t.idfournisseur left join typeentite as ty on ty.id = t.idfrequence where t.idtransaction = @idTransac;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    Transaction.Transport retour = null;
                    if (reader.Read())
                    {
                        // The appended supplier and frequency columns are read at positions 7 to
                        // 9. This holds only while transactions_transport has exactly seven
                        // columns selected by t.*.
                        retour = new Transaction.Transport(reader.GetInt32(0), reader.GetInt32(1));
                        if (!reader.IsDBNull(2)) retour.IdFournisseur = reader.GetInt32(2);
                        if (!reader.IsDBNull(3)) retour.IdFrequence = reader.GetInt32(3);
                        // The payment mode is stored as a small integer and cast to
                        // EntenteTransport.ModeDePaiement. It is left unset when the column is
                        // NULL.
                        if (!reader.IsDBNull(4)) retour.ModePaiement = (EntenteTransport.ModeDePaiement)reader.GetInt16(4);
                        if (!reader.IsDBNull(5)) retour.Charge = reader.GetDecimal(5);
                        // Cueillette is stored as a small integer and read without a NULL check,
                        // so a value of 0 gives false and any other value gives true.
                        retour.Cueillette = Convert.ToBoolean(reader.GetInt16(6));
                        retour.Fournisseur = reader.GetString(7);
                        retour.FrequenceFr = reader.GetString(8);
                        retour.FrequenceAn = reader.GetString(9);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }
        }
    }
}
