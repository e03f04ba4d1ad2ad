/*
 * Reads and updates supplier-order lines, transfers, direct transfers and routing rows in a MySQL
 * database, turning each result row into an entity object. Every method takes a caller-owned
 * MySqlCommand, attaches its own parameters and SQL text, runs it, maps the rows, then disposes
 * the reader and clears the parameters. That cleanup leaves the same command ready for the next
 * call, so callers can chain several lookups on one command, and on any transaction it carries.
 * Single-row lookups return null when nothing matches, list lookups return an empty list, and sums
 * return 0.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class CommandeFournisseur
        {
            /// <summary>
            /// Retourne les informations du détail de la commande pour le sequence_bv
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idLigneTransaction">La sequence_bv à retourner</param>
            /// <returns></returns>
            public DetailCommande GetDetailCommandeParIdLigneTransaction(MySqlCommand commande, int idLigneTransaction)
            {
                // The parameter is added to the caller's command rather than a new one, so the
                // Parameters.Clear at the end is what lets the next method add its own "@id"
                // without a duplicate-name conflict.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneTransaction;
                // SELECT * is read by ordinal below, so the mapping depends on the column order of
                // detail_commande; adding or reordering columns in the table shifts every index
                // that follows.
                commande.CommandText = "SELECT * FROM detail_commande WHERE sequence_bv=@id";
                MySqlDataReader dr = commande.ExecuteReader();
                // Stays null when no line has this sequence_bv, and callers receive that null as
                // the "not found" result.
                DetailCommande detail = null;

                // Only the first matching row is mapped; any further rows with the same
                // sequence_bv are ignored.
                if (dr.Read())
                {
                    detail = new DetailCommande();
                    // Ordinals 0 to 19 are read without null checks, so these columns are expected
                    // to always hold a value for a row to map.
                    detail.idLigneCommande = dr.GetInt32(0);
                    detail.idCommande = dr.GetInt32(1);
                    detail.idSuccursale = dr.GetInt32(2);
                    detail.idStock = dr.GetInt32(3);
                    detail.idProduit = dr.GetInt32(4);
                    detail.qteCommande = dr.GetDecimal(5);
                    detail.qteRecu = dr.GetDecimal(6);
                    detail.cout = dr.GetDouble(7);
                    detail.etiquette = dr.GetString(8);
                    detail.fraisTransport = dr.GetDouble(9);
                    detail.dateReception = dr.GetDateTime(10);
                    detail.dateLivraisonPrevue = dr.GetDateTime(11);
                    detail.idUMesure = dr.GetInt32(12);
                    detail.SequenceBv = dr.GetInt32(13);
                    // The flag is stored as a small integer and read with GetInt16;
                    // Convert.ToBoolean turns any non-zero value into true, so 1 gives true and 0
                    // gives false.
                    detail.ReceptionFinale = Convert.ToBoolean(dr.GetInt16(14));
                    detail.ACommander = dr.GetDecimal(15);
                    // The stored number is cast straight to the enum, so a value with no matching
                    // member still converts and simply holds that raw number.
                    detail.TypeDeCommande = (DetailCommande.Type)dr.GetInt16(16);
                    detail.Service = Convert.ToBoolean(dr.GetInt16(17));
                    detail.PrixDetail = dr.GetDouble(18);
                    detail.ModeLivraison = dr.GetInt32(19);
                    // Columns 20 to 22 and 24 may be NULL; in that case the property keeps
                    // whatever default the new DetailCommande gives it.
                    if (!dr.IsDBNull(20)) detail.SurchargeAchat = dr.GetDecimal(20);
                    if (!dr.IsDBNull(21)) detail.CoutDeviseEtrangere = dr.GetDecimal(21);
                    if (!dr.IsDBNull(22)) detail.QuantiteMC = dr.GetDecimal(22);
                    detail.ConversionMetreCarre = (Entites.Produit.TypeConversion)dr.GetInt16(23);
                    if (!dr.IsDBNull(24)) detail.IdExterneFournisseur = dr.GetInt32(24);

                    // The description is looked up by column name rather than ordinal, so it is
                    // found wherever that column sits in the table.
                    if (!dr.IsDBNull(dr.GetOrdinal("description")))
                        detail.Description = dr.GetString(dr.GetOrdinal("description"));
                }
                // Disposing the reader before returning is required because a MySQL connection
                // allows only one open reader at a time, and the caller's next command would fail
                // otherwise.
                dr.Dispose();
                commande.Parameters.Clear();

                return detail;
            }

            /// <summary>
            /// Retourne la demande de modification associée à la ligne de la commande
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idLigneCommande">La ligne du détail à retourner</param>
            /// <returns></returns>
            public DetailCommande.DemandeModification GetDetailCommandeDemandeParId(MySqlCommand commande, int idLigneCommande)
            {
                // Looks up by idlignecommande, the order line id, rather than by sequence_bv as
                // the previous method does.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigneCommande;
                commande.CommandText = "SELECT * FROM detail_commande_demande_modification WHERE idlignecommande=@id";
                MySqlDataReader dr = commande.ExecuteReader();
                DetailCommande.DemandeModification demande = null;

                if (dr.Read())
                {
                    // The constructor gets the line id, the status cast from a small integer, and
                    // null for its third argument; only the rejection comment is filled in
                    // afterwards.
                    demande = new DetailCommande.DemandeModification(dr.GetInt32(0), (DetailCommande.DemandeModification.StatutDemande)dr.GetInt16(1), null);

                    // The rejection comment is optional and is left unset when the column is NULL.
                    if (!dr.IsDBNull(2)) demande.CommentaireRejet = dr.GetString(2);
                }
                dr.Dispose();
                commande.Parameters.Clear();

                return demande;
            }

            /// <summary>
            /// Retourne les infos de l'adresse de livraison de la commande
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idCommande">La commande à retourner</param>
            /// <returns></returns>
            public Entites.CommandeFournisseur.AdresseLivraison GetAdresseLivraison(MySqlCommand commande, int idCommande)
            {
                // At most one delivery address is read per order; if several rows exist, only the
                // first one returned is used.
                commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommande;
                commande.CommandText = "select * from commande_adresse_livraison where idcommande = @idComm;";
                MySqlDataReader dr = commande.ExecuteReader();
                Entites.CommandeFournisseur.AdresseLivraison adresse = null;

                if (dr.Read())
                {
                    // The street, apartment and instruction columns may be NULL and are passed on
                    // as null strings in that case, while the two leading id columns are read as
                    // required integers.
                    string adr = null, appart = null, instruction = null;
                    if (!dr.IsDBNull(2))
                        adr = dr.GetString(2);
                    if (!dr.IsDBNull(3))
                        appart = dr.GetString(3);
                    if (!dr.IsDBNull(4))
                        instruction = dr.GetString(4);

                    // Ordinals 0 and 1 are the two id columns; the optional text values gathered
                    // above follow them in the constructor.
                    adresse = new Entites.CommandeFournisseur.AdresseLivraison(dr.GetInt32(0), dr.GetInt32(1), adr, appart, instruction);
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return adresse;
            }

            /// <summary>
            /// Retourne les pièces jointes des lignes de la commande spécifiée
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idCommande">La commande ciblée</param>
            /// <returns></returns>
            public List<Transaction.Detail.PJ> GetLstPJParCommande(MySqlCommand commande, int idCommande)
            {
                // Attachments are linked to order lines through sequence_bv, so one call collects
                // the files of every line of the order at once.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommande;
                // Only the pj.* columns are selected, so the ordinals below refer to
                // transactions_detail_pj alone, not to the joined detail_commande columns.
                commande.CommandText = "select pj.* from detail_commande as dtl join transactions_detail_pj as pj on pj.idtransactions_detail = dtl.sequence_bv where dtl.idcommande = @id;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Transaction.Detail.PJ> lstPJ = new List<Transaction.Detail.PJ>();

                // Every row is kept; an order with no lines or no attachments yields an empty
                // list, never null.
                while (dr.Read())
                {
                    Transaction.Detail.PJ pj = new Transaction.Detail.PJ();
                    pj.IdPJ = dr.GetInt32(0);
                    pj.IdLigneTransaction = dr.GetInt32(1);
                    pj.FileName = dr.GetString(2);
                    // The file content is read as a whole byte array through GetValue, so each
                    // attachment is fully loaded into memory when the list is built.
                    pj.File = (byte[])dr.GetValue(3);
                    pj.MimeType = dr.GetString(4);

                    lstPJ.Add(pj);
                }
                dr.Dispose();
                commande.Parameters.Clear();

                return lstPJ;
            }
        }

        public partial class Transfert
        {
            /// <summary>
            /// Parameterless constructor with no setup; the query methods below keep no state
            /// between calls except what they leave on the command they are given.
            /// </summary>
            public Transfert() : base()
            {
            }

            /// <summary>
            /// Retourne les détails de la demande de transfert non traité pour la ligne de transac spécifiée et pour la succursale cible
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idLigneTransac">La ligne ciblée</param>
            /// <param name="idSuccCible">La succursale ciblée</param>
            public List<Transaction.ProduitATransferer.Detail> GetDemandeNonTraite(MySqlCommand commande, int idLigneTransac, int idSuccCible)
            {
                // Both the line filter and the target branch filter are bound as parameters before
                // the SQL text is set; the names must match those in the query.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@idSuccCible", MySqlDbType.Int32).Value = idSuccCible;
                // The target-branch condition sits in the join, so only detail rows whose parent
                // transfer goes to @idSuccCible are kept, and traite = 0 keeps only requests still
                // untreated.
                commande.CommandText = "select dtl.* from transactions_transfert_detail as dtl join transactions_transfert as t on t.idtransactions_transfert = dtl.idtransactions_transfert and t.idsuccursale_cible = @idSuccCible where dtl.idlignetransaction = @idLigneTransac and dtl.traite = 0;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Transaction.ProduitATransferer.Detail> lstDtl = new List<Transaction.ProduitATransferer.Detail>();

                while (dr.Read())
                {
                    string commentaire = null;
                    // The comment column may be NULL and is passed as null to the constructor in
                    // that case.
                    if (!dr.IsDBNull(4)) commentaire = dr.GetString(4);
                    // Column 5 is read with GetBoolean here, while other flags in this file are
                    // read as small integers and converted.
                    Transaction.ProduitATransferer.Detail dtl = new Transaction.ProduitATransferer.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetDecimal(3), commentaire, dr.GetBoolean(5));
                    
                    lstDtl.Add(dtl);
                }
                dr.Dispose();
                commande.Parameters.Clear();

                return lstDtl;
            }

            /// <summary>
            /// Returns true when at least one untreated transfer request exists for the transaction
            /// line linked to this order line through transactions_priorite.
            /// </summary>
            public bool DemandeExisteParIdLigneCommande(MySqlCommand commande, int idLigneCommande)
            {
                commande.Parameters.Add("@idLigneComm", MySqlDbType.Int32).Value = idLigneCommande;
                // LIMIT 1 is enough because only the existence of a row matters, not how many
                // there are.
                commande.CommandText = "select dtl.idtransactions_transfert_detail from transactions_priorite as p join transactions_transfert_detail as dtl on dtl.idlignetransaction = p.idtransactions_detail and dtl.traite = 0 where p.idlignecommande = @idLigneComm limit 1;";
                MySqlDataReader dr = commande.ExecuteReader();
                // HasRows is checked without calling Read, since the answer depends only on
                // whether the query returned anything.
                bool retour = dr.HasRows;
                dr.Dispose();
                commande.Parameters.Clear();

                return retour;
            }

            /// <summary>
            /// Retourne les items enfant du transfert basé sur l'id de la ligne de transaction. Utiliser pour les besoins reliés à l'affichage
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idLigneTransac">La ligne de la transaction ciblée</param>
            /// <returns></returns>
            public List<Entites.Transfert.Detail> GetLstTransfertPourAffParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                // Builds display rows for each transfer detail that belongs to this transaction
                // line, including transfers that already went through.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // The unit of measure is left-joined, so a line without a unit still appears, with
                // an empty unit code from ifnull; the user name is joined as first name, a space,
                // then last name.
                commande.CommandText = "select t.numero, t.date, depart.nom, dtl.qte_transfere, dtl.qte_recue, cible.nom, ifnull(um.codefr, ''), concat(u.prenom, ' ', u.nom), t.idstatut from transfert_detail as dtl join transfert as t on t.idtransfert = dtl.idtransfert join usager as u on u.id = t.idusager join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction left join unite_vente as um on um.id = dtlTransac.idunite_mesure join succursale as depart on depart.numero = t.idsuccursale_depart join succursale as cible on cible.numero = dtl.idsuccursale_destination where dtl.idlignetransaction = @idLigneTransac;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Entites.Transfert.Detail> lstDtl = new List<Entites.Transfert.Detail>();

                // The ids and the two text slots not needed for display are filled with 0 and
                // empty strings, and every row is marked as a detail line.
                while (dr.Read())
                    lstDtl.Add(new Entites.Transfert.Detail(0, dr.GetString(0), dr.GetDateTime(1), dr.GetString(2), string.Empty, string.Empty, dr.GetFloat(3), dr.GetFloat(4), dr.GetString(5), dr.GetString(6), 0, dr.GetString(7), dr.GetInt32(8), Entites.Transfert.Detail.TypeLigne.detail));

                dr.Dispose();
                commande.Parameters.Clear();

                return lstDtl;
            }

            /// <summary>
            /// Retourne la somme total des quantités présentement en demandes à transférer
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idLigneTransac">La ligne ciblée</param>
            /// <returns></returns>
            public decimal GetQteATransferer(MySqlCommand commande, int idLigneTransac)
            {
                // Adds up the quantities of requests still untreated (traite = 0) for this
                // transaction line.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // SUM returns a single row holding NULL when no request matches, not an empty
                // result.
                commande.CommandText = "select sum(quantite) from transactions_transfert_detail where idlignetransaction = @idLigneTransac and traite = 0;";
                MySqlDataReader dr = commande.ExecuteReader();
                decimal retour = 0;

                // The NULL check turns that "no request" case into 0; for example two open
                // requests of 3 and 4.5 give 7.5, and none gives 0.
                if (dr.Read() && !dr.IsDBNull(0))
                    retour = dr.GetDecimal(0);
                dr.Dispose();
                commande.Parameters.Clear();

                return retour;
            }

            /// <summary>
            /// Sets the status of one transfer; the number of affected rows is not checked, so an
            /// unknown id changes nothing and raises no error.
            /// </summary>
            public void Updatestatut(MySqlCommand commande, int idTransfert, int idStatut)
            {
                commande.Parameters.Add("@idTrans", MySqlDbType.Int32).Value = idTransfert;
                commande.Parameters.Add("@idStatut", MySqlDbType.Int32).Value = idStatut;
                commande.CommandText = "update transfert set idstatut = @idStatut where idtransfert = @idTrans;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Returns true when no line of the transfer is still waiting for goods, meaning every
            /// line was either received in full or marked final.
            /// </summary>
            public bool EstReceptionneEnEntier(MySqlCommand commande, int idTransfert)
            {
                commande.Parameters.Add("@idTrans", MySqlDbType.Int32).Value = idTransfert;
                // A line counts as pending only when it is short and not final: transferred 10,
                // received 8, finale 0 is pending; the same line with finale 1 is treated as done.
                commande.CommandText = "select idtransfert_detail from transfert_detail where idtransfert = @idTrans and qte_recue < qte_transfere and finale = 0;";
                MySqlDataReader dr = commande.ExecuteReader();
                // An empty result means no pending line, so the answer is the negation of HasRows;
                // a transfer with no lines at all also returns true.
                bool retour = !dr.HasRows;
                dr.Dispose();
                commande.Parameters.Clear();

                return retour;
            }

            /// <summary>
            /// Retourne les informations du transfert
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idTransfert">Le transfert à retourner</param>
            /// <returns></returns>
            public Entites.Transfert GetTransfertParId(MySqlCommand commande, int idTransfert)
            {
                // SELECT * is mapped by ordinal, so the indexes below follow the column order of
                // the transfer table.
                commande.Parameters.Add("@idTransfert", MySqlDbType.Int32).Value = idTransfert;
                commande.CommandText = "select * from transfert where idtransfert = @idTransfert;";
                MySqlDataReader dr = commande.ExecuteReader();
                Entites.Transfert t = null;

                if (dr.Read())
                {
                    // The constructor takes ordinals 0, 6, 1, 8 and 10 in that order, so its
                    // arguments do not follow the table's column sequence; the remaining columns
                    // are set as properties.
                    t = new Entites.Transfert(dr.GetInt32(0), dr.GetInt32(6), dr.GetString(1), dr.GetInt32(8), dr.GetInt32(10));
                    t.Date = dr.GetDateTime(2);
                    t.IdFournisseurService = dr.GetInt32(3);
                    t.IdModeLivraison = dr.GetInt32(4);
                    // The comment is read without a null check, so this column is expected to hold
                    // a value, possibly empty.
                    t.Commentaire = dr.GetString(5);
                    // The printed flag is stored as a small integer and becomes true for any
                    // non-zero value.
                    t.Imprime = Convert.ToBoolean(dr.GetInt16(7));
                    t.IdSuccursaleDepart = dr.GetInt32(9);
                }
                dr.Dispose();
                commande.Parameters.Clear();

                return t;
            }

            /// <summary>
            /// Retourne le numero du transfert spécifié
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idTransfert">Le transfert ciblée</param>
            public string GetNumeroParId(MySqlCommand commande, int idTransfert)
            {
                // Only the transfer number is read, avoiding the full mapping of GetTransfertParId
                // when just the number is needed.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idTransfert;
                commande.CommandText = "select numero from transfert where idtransfert = @id;";
                MySqlDataReader dr = commande.ExecuteReader();
                // Starts as an empty string, which is what callers receive when no transfer has
                // this id.
                string retour = string.Empty;

                if (dr.Read())
                    retour = dr.GetString(0);
                dr.Dispose();
                commande.Parameters.Clear();

                return retour;
            }

            /// <summary>
            /// Retourne l'information du détail du transfert demandé
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idDtlTransfert">L'id de l'item du transfert</param>
            /// <returns></returns>
            public Entites.Transfert.Detail GetDetailParId(MySqlCommand commande, int idDtlTransfert)
            {
                // Reads one transfer line by its own id; the result is null when the id is
                // unknown.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idDtlTransfert;
                commande.CommandText = "select * from transfert_detail where idtransfert_detail = @id;";
                MySqlDataReader dr = commande.ExecuteReader();
                Entites.Transfert.Detail dtl = null;

                if (dr.Read())
                {
                    // Ordinals 0 to 3 go to the constructor and ordinals 4 to 10 are set as
                    // properties afterwards.
                    dtl = new Entites.Transfert.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3));
                    dtl.IdLocalisationDepart = dr.GetInt32(4);
                    dtl.IdLocalisationDestination = dr.GetInt32(5);
                    dtl.IdSuccursaleDepart = dr.GetInt32(6);
                    dtl.IdSuccursaleDestination = dr.GetInt32(7);
                    // Quantities are read with GetFloat here, while the sums in this file are read
                    // with GetDecimal.
                    dtl.QteTransfere = dr.GetFloat(8);
                    dtl.QteRecue = dr.GetFloat(9);
                    // The final flag is stored as a small integer; any non-zero value means the
                    // line was closed.
                    dtl.Finale = Convert.ToBoolean(dr.GetInt16(10));
                }
                dr.Dispose();
                commande.Parameters.Clear();

                return dtl;
            }

            /// <summary>
            /// Retourne les items enfant du transfert basé sur l'id du transfert.
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idTransfert">Le transfert ciblé</param>
            /// <returns></returns>
            public List<Entites.Transfert.Detail> GetLstDtlTransfertParIdTransfert(MySqlCommand commande, int idTransfert)
            {
                // Returns every line of the transfer, or an empty list when it has none.
                commande.Parameters.Add("@idTrans", MySqlDbType.Int32).Value = idTransfert;
                commande.CommandText = "select * from transfert_detail where idtransfert = @idTrans;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Entites.Transfert.Detail> lstDtl = new List<Entites.Transfert.Detail>();

                while (dr.Read())
                {
                    // The mapping matches GetDetailParId for ordinals 0 to 10 and also reads the
                    // preparation location at ordinal 11, which GetDetailParId does not.
                    Entites.Transfert.Detail dtl = new Entites.Transfert.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3));
                    dtl.IdLocalisationDepart = dr.GetInt32(4);
                    dtl.IdLocalisationDestination = dr.GetInt32(5);
                    dtl.IdSuccursaleDepart = dr.GetInt32(6);
                    dtl.IdSuccursaleDestination = dr.GetInt32(7);
                    dtl.QteTransfere = dr.GetFloat(8);
                    dtl.QteRecue = dr.GetFloat(9);
                    dtl.Finale = Convert.ToBoolean(dr.GetInt16(10));
                    // The preparation location is optional; when it is NULL the property keeps the
                    // default from the Detail constructor.
                    if (!dr.IsDBNull(11))
                        dtl.IdLocalisationPreparation = dr.GetInt32(11);

                    lstDtl.Add(dtl);
                }
                dr.Dispose();
                commande.Parameters.Clear();

                return lstDtl;
            }

            /// <summary>
            /// Retourne la somme total des quantités transférées pour la ligne de transaction ciblée
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idLigneTransac">La ligne ciblée</param>
            /// <returns></returns>
            public decimal GetTotalTransfereParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                // Adds up qte_transfere across all transfer lines for this transaction line, with
                // no filter on status or finality.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select sum(qte_transfere) from transfert_detail where idlignetransaction = @idLigneTransac;";
                MySqlDataReader dr = commande.ExecuteReader();
                decimal retour = 0;

                // As in GetQteATransferer, a NULL sum from no matching line becomes 0.
                if (dr.Read() && !dr.IsDBNull(0))
                    retour = dr.GetDecimal(0);
                dr.Dispose();
                commande.Parameters.Clear();

                return retour;
            }

            /// <summary>
            /// Retourne l'information du stock à retirer du stock si le transfert est par stock
            /// </summary>
            /// <param name="commande">la commande SQL</param>
            /// <param name="idLigneTransac">La ligne de transaction ciblée</param>
            /// <returns></returns>
            public Entites.Transfert.Stock GetStock(MySqlCommand commande, int idLigneTransac)
            {
                // Reads the first transfer_stock row for this transaction line; the result is null
                // when the transfer does not go through a stock.
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select * from transfert_stock where idlignetransaction = @idLigneTransac;";
                MySqlDataReader dr = commande.ExecuteReader();
                Entites.Transfert.Stock stock = null;

                // The three leading integer columns are passed to the constructor in table order.
                if (dr.Read())
                    stock = new Entites.Transfert.Stock(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));
                dr.Dispose();
                commande.Parameters.Clear();

                return stock;
            }

            #region TransfertDirect

            /// <summary>
            /// Retourne les transferts directs pour les besoins de l'affichage
            /// </summary>
            /// <param name="commande">L commande SQL</param>
            /// <param name="idTransfert">Le transfert ciblée</param>
            /// <returns></returns>
            public List<RENSATIX.VirtualMode.VmTransfert> GetTransfertDirectPourAffichage(MySqlCommand commande, int idTransfert)
            {
                // The same @idTrans parameter is used by both halves of the UNION ALL below.
                commande.Parameters.Add("@idTrans", MySqlDbType.Int32).Value = idTransfert;
                // The first half gives one summary row (TypeLigne 0, detail id 0) per stock,
                // departure branch, destination branch and transaction line, with the summed
                // quantity and branch names. The second half gives one row per transfer line
                // (TypeLigne 1), with shelf names in place of branch names and empty descriptions.
                // Sorting ends on TypeLigne so each summary row comes right before its detail
                // rows. Produit is the stock number when it is above 1, else the product number.
                commande.CommandText = "select IdDtlTransfert, Produit, DescripFr, DescripAn, SActuel, SCible, IdSActuel, IdSCible, QteTrans, TypeLigne, IdProd, IdStck, UM, IdLigneTransac, Ref from (select 0 IdDtlTransfert, if (stck.numero > 1, stck.numero, p.numero) Produit, p.descriptionfr DescripFr, p.descriptionan DescripAn, sA.nom SActuel, sC.nom SCible, sA.numero IdSActuel, sC.numero IdSCible, sum(dtl.qte_transfere) QteTrans, 0 TypeLigne, p.id IdProd, dtl.idstock IdStck, ifnull(um.codefr, '') UM, dtl.idlignetransaction IdLigneTransac, ifnull(tr.reference, 0) Ref from transfert as t join transfert_detail as dtl on dtl.idtransfert = t.idtransfert join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit join succursale as sA on sA.numero = dtl.idsuccursale_depart join succursale as sC on sC.numero = dtl.idsuccursale_destination left join unite_vente as um on um.id = p.UniteMesureProduit left join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction left join transactions as tr on tr.idtransactions = dtlTransac.idtransaction where t.idtransfert = @idTrans group by IdStck, IdSActuel, IdSCible, IdLigneTransac union all select dtl.idtransfert_detail IdDtlTransfert, if (stck.numero > 1, stck.numero, p.numero) Produit, '' DescripFr, '' DescripAn, lDe.nometagere SActuel, lA.nometagere SCible, sA.numero IdSActuel, sC.numero IdSCible, dtl.qte_transfere QteTrans, 1 TypeLigne, p.id IdProd, dtl.idstock IdStck, ifnull(um.codefr, '') UM, dtl.idlignetransaction IdLigneTransac, 0 Ref from transfert as t join transfert_detail as dtl on dtl.idtransfert = t.idtransfert join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit join localisation as lDe on lDe.id = dtl.idlocalisation_depart join succursale as sA on sA.numero = dtl.idsuccursale_depart join localisation as lA on lA.id = dtl.idlocalisation_destination join succursale as sC on sC.numero = dtl.idsuccursale_destination left join unite_vente as um on um.id = p.unitemesureproduit where t.idtransfert = @idTrans) x order by Produit, IdSActuel, IdSCible, IdLigneTransac, TypeLigne;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<RENSATIX.VirtualMode.VmTransfert> lstTransfert = new List<RENSATIX.VirtualMode.VmTransfert>();

                while (dr.Read())
                {
                    // All fifteen columns are read without null checks; the ifnull calls in the
                    // SQL supply '' for a missing unit and 0 for a missing reference so these
                    // reads do not meet NULL.
                    lstTransfert.Add(new RENSATIX.VirtualMode.VmTransfert(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetString(4), dr.GetString(5), dr.GetInt32(6), dr.GetInt32(7), dr.GetDecimal(8), (RENSATIX.VirtualMode.VmTransfert.TypeLigne)dr.GetInt16(9), dr.GetInt32(10), dr.GetInt32(11), dr.GetString(12), dr.GetInt32(13), dr.GetInt32(14)));
                }
                dr.Dispose();
                commande.Parameters.Clear();

                return lstTransfert;
            }

            /// <summary>
            /// Retourne l'information du stockdirect depuis le iddtltransactransfert
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="idDtltrans">Le idtransaction_detail_transfert</param>
            /// <returns></returns>
            public Entites.Transfert.StockDirect GetStockDirect(MySqlCommand commande, int idDtltrans)
            {
                // The lookup key is the transfer line id, not a transaction line id as in
                // GetStock.
                commande.Parameters.Add("@idDtltrans", MySqlDbType.Int32).Value = idDtltrans;
                commande.CommandText = "select * from transfertdirect_stock where idtransfert_detail = @idDtltrans;";
                MySqlDataReader dr = commande.ExecuteReader();
                Entites.Transfert.StockDirect stock = null;

                // Only the first matching row is used, and null means the line has no direct-stock
                // entry.
                if (dr.Read())
                    stock = new Entites.Transfert.StockDirect(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2));
                dr.Dispose();
                commande.Parameters.Clear();

                return stock;
            }

            #endregion

            #region Routage
            /// <summary>
            /// Retourne l'item demandé
            /// </summary>
            /// <param name="commande">La commande SQL</param>
            /// <param name="iddetail_routage">L'id à retourner</param>
            /// <returns></returns>
            public Entites.Transfert.Routage.Detail GetRoutageDetailParId(MySqlCommand commande, int iddetail_routage)
            {
                // The parameter name differs from the method argument name but must match the
                // placeholder in the SQL text.
                commande.Parameters.Add("@idroutage_detail", MySqlDbType.Int32).Value = iddetail_routage;
                commande.CommandText = "select * from transfert_routage_detail where idroutage_detail = @idroutage_detail;";
                MySqlDataReader dr = commande.ExecuteReader();
                Entites.Transfert.Routage.Detail dtl = null;

                // All eight columns are passed to the constructor in table order, with the last
                // one read as a boolean; null is returned when the id is unknown.
                if (dr.Read())
                    dtl = new Entites.Transfert.Routage.Detail(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetInt32(4), dr.GetInt32(5), dr.GetInt32(6), dr.GetBoolean(7));

                // The reader is closed and the parameters cleared as in every other method, so the
                // caller can reuse the command afterwards.
                dr.Dispose();
                commande.Parameters.Clear();

                return dtl;
            }

            #endregion Routage
        }
    }
}
