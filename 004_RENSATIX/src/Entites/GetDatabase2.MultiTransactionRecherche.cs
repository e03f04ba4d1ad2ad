/*
 * Builds and runs two search queries over multi-transaction billing data on a MySqlCommand
 * supplied by the caller. Each method first binds parameters for the filters that were filled in,
 * then assembles the SQL text piece by piece. The order of the appends (select, joins, where,
 * having, order by) is what keeps the statement valid. Multi-word inputs are split on spaces,
 * every word must match, and each word gets its own numbered parameter. Rows are read into
 * view-model lists capped at 500, then the reader is disposed and the command's parameters are
 * cleared so the same command can serve the next search.
 */
using MySqlConnector;
using ControlesRensatix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class MultiTransaction
        {

            /// <summary>
            /// Fonction de recherche de transaction en fonction des paramètres
            /// </summary>
            public List<Transaction.MultiTransaction.VMRechercheTransaction> GetTransactionsPourRecherche(MySqlCommand commande, String numero, String numeroFacture, String dateFacture, 
                                                                            String client, String projet, String commentaire, String refRensatix, Int32 type)
            {
                // These stay at 0 unless the invoice date parses. A value of 0 means no filter on
                // that date part, both when binding parameters and when adding SQL conditions
                // below.
                Int32 year = 0, month = 0, day = 0;

                // This is a prefix match: "123" becomes "123%", so it finds references that start
                // with 123.
                if (!String.IsNullOrWhiteSpace(numero))
                    commande.Parameters.Add("@num", DbType.String).Value = numero + "%";

                if (!String.IsNullOrWhiteSpace(numeroFacture))
                    commande.Parameters.Add("@numFact", DbType.String).Value = numeroFacture + "%";

                // Recherche du numéro de projet.
                if (!String.IsNullOrWhiteSpace(projet))
                    commande.Parameters.Add("@proj", DbType.String).Value = projet + "%";

                // Inputs shorter than 4 characters bind no date parameter. The invoice join below
                // still becomes an inner join for them, because that test only checks for blank
                // text.
                if (!String.IsNullOrWhiteSpace(dateFacture) && dateFacture.Length >= 4)
                {
                    // Permet d'utiliser l'année, l'année + mois ou année + mois + jours
                    try
                    {
                        // Only lengths 8, 6 and 4 are read, as yyyyMMdd, yyyyMM and yyyy. For
                        // example, "20240315" gives year 2024, month 3 and day 15. Lengths 5 or 7
                        // leave all three at 0.
                        if (dateFacture.Length == 8)
                        {
                            year = Convert.ToInt32(dateFacture.Substring(0, 4));
                            month = Convert.ToInt32(dateFacture.Substring(4, 2));
                            day = Convert.ToInt32(dateFacture.Substring(6, 2));
                        }
                        else if (dateFacture.Length == 6)
                        {
                            year = Convert.ToInt32(dateFacture.Substring(0, 4));
                            month = Convert.ToInt32(dateFacture.Substring(4, 2));
                        }
                        else if (dateFacture.Length == 4)
                            year = Convert.ToInt32(dateFacture);
                    }
                    catch (FormatException) { }

                    // If a later part fails to parse, the parts already assigned keep their value.
                    // For example, "2024ab" sets year to 2024 and then throws on the month, so
                    // only the year filter applies.
                    if (year > 0)
                        commande.Parameters.Add("@year", MySqlDbType.Int32).Value = year;

                    if (month > 0)
                        commande.Parameters.Add("@month", MySqlDbType.Int32).Value = month;

                    if (day > 0)
                        commande.Parameters.Add("@day", MySqlDbType.Int32).Value = day;
                }

                // Columns 0 to 7 are read by position below, so their order must match the reader
                // loop. Correlated subqueries fold project names and distinct Rensatix references
                // into comma-separated strings. The reference list is named RefSurf for the having
                // filter. The text ends right after the client join, so the client conditions
                // appended next extend its on clause.
                commande.CommandText = "select mt.idmultitransaction, mt.reference, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom,''), ' ', c.nom)), " +
                                            "ifnull((select group_concat(pj.nom separator ', ') from facturation_multitransaction_projet as mtp join projet_contracteur as pj on pj.id = mtp.idprojet " +
                                                        "where mtp.idtransaction = mt.idmultitransaction), ''), " +
                                            "concat(ifnull(mt.commentaire_interne,''), ' ', ifnull(mt.commentaire_facturation, '')), ifnull(f.numero,''), f.date, " +

                                            // Permet d'avoir la référence Rensatix concaténée en ordre croissant et les regrouper par référence Rensatix distincte.
                                            "ifnull((select group_concat(distinct(t.reference) separator ', ') from facturation_multitransaction_detail as mt_dtl " +
                                                    "join transactions_detail as dtl on dtl.idtransactions_detail = mt_dtl.idlignetransaction " +
                                                    "join transactions as t on t.idtransactions = dtl.idtransaction where mt_dtl.idmultitransaction = mt.idmultitransaction),'') RefSurf " +
                                        "from facturation_multitransaction as mt join client_s as c on c.idclient = mt.idclient ";
                
                if (!String.IsNullOrWhiteSpace(client))
                {
                    // Permet de chercher par des mots peu importe l'ordre.
                    String[] splitClient = client.Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    Int32 indexClient = 0;

                    foreach (String motProspect in splitClient)
                    {
                        // Apostrophes are stripped from each word, and the word is wrapped in %
                        // for a contains match. For example, "jean tremblay" binds @motClient0 =
                        // "%jean%" and @motClient1 = "%tremblay%", and each word must appear in
                        // the first or last name.
                        commande.Parameters.Add("@motClient" + indexClient, DbType.String).Value = "%" + motProspect.Replace("'", "") + "%";
                        commande.CommandText += $"and (c.prenom like @motClient{indexClient} or c.nom like @motClient{indexClient}) ";
                        indexClient++;
                    }
                }

                // The inner join keeps only invoiced transactions. It is chosen when an invoice
                // number or date is searched, or when type is 2. Otherwise the left join also
                // keeps uninvoiced transactions with null invoice columns, which the type 1 filter
                // below relies on.
                if (String.IsNullOrWhiteSpace(numeroFacture) && String.IsNullOrWhiteSpace(dateFacture) && type != 2)
                    commande.CommandText += "left join transactions_facture as f on f.idmultitransaction = mt.idmultitransaction ";
                else
                    commande.CommandText += "join transactions_facture as f on f.idmultitransaction = mt.idmultitransaction ";

                // These conditions extend the invoice join's on clause, so they must be appended
                // before the project join.
                if (!String.IsNullOrWhiteSpace(numeroFacture))
                    commande.CommandText += "and f.numero like @numFact ";

                // Permet de faire la recherche par année, mois et jour.
                if (year > 0)
                    commande.CommandText += "and year(f.date) = @year ";

                if (month > 0)
                    commande.CommandText += "and month(f.date) = @month ";

                if (day > 0)
                    commande.CommandText += "and day(f.date) = @day ";

                // Ajout de la jointure sur le projet pour faire la recherche avec le numéro ou le nom.
                if (!String.IsNullOrWhiteSpace(projet))
                {
                    // A project matches when its number starts with the input or its name contains
                    // every word. The "1=1" opens the word group so each word can be added with
                    // "and". The two closing parentheses are appended after the loop.
                    commande.CommandText += "join facturation_multitransaction_projet as mtp2 on mtp2.idtransaction = mt.idmultitransaction join projet_contracteur as pj2 on pj2.id = mtp2.idprojet and (pj2.num like @proj or (1=1 ";

                    String[] splitProjet = projet.Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    Int32 indexProjet = 0;

                    foreach (String motProjet in splitProjet)
                    {
                        commande.Parameters.Add("@motProjet" + indexProjet, DbType.String).Value = "%" + motProjet.Replace("'", "") + "%";
                        commande.CommandText += $"and pj2.nom like @motProjet{indexProjet} ";
                        indexProjet++;
                    }

                    commande.CommandText += ")) ";
                }

                // The where keyword is added only when at least one where condition follows it.
                // The "1 = 1" lets each of those conditions start with "and". This clause must
                // come after every join.
                if (!String.IsNullOrWhiteSpace(numero) || !String.IsNullOrWhiteSpace(commentaire) || type == 1)
                    commande.CommandText += "where 1 = 1 ";

                if (!String.IsNullOrWhiteSpace(numero))
                    commande.CommandText += "and mt.reference like @num ";
                
                // When the left join was chosen above, a null invoice id selects transactions that
                // have no invoice.
                if (type == 1)
                    commande.CommandText += "and f.idtransactions_facture is null ";

                if (!String.IsNullOrWhiteSpace(commentaire))
                {
                    // Permet de chercher par des mots peu importe l'ordre.
                    String[] splitCommentaire = commentaire.Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    Int32 indexCommentaire = 0;

                    foreach (String motCommentaire in splitCommentaire)
                    {
                        commande.Parameters.Add("@motCommentaire" + indexCommentaire, DbType.String).Value = "%" + motCommentaire.Replace("'", "") + "%";
                        // A word matches if it appears in either the internal comment or the
                        // billing comment.
                        commande.CommandText += $"and (mt.commentaire_interne like @motCommentaire{indexCommentaire} or mt.commentaire_facturation like @motCommentaire{indexCommentaire}) ";
                        indexCommentaire++;
                    }
                }

                // Ajoute le filtre de la référence Rensatix seulement si l'utilisateur inscrit quelque chose dans le champ.
                if (!String.IsNullOrWhiteSpace(refRensatix))
                {
                    // Having is used because RefSurf is a select alias, which the where clause
                    // cannot reference. It must follow the where conditions and precede order by.
                    commande.CommandText += "having 1=1 ";

                    String[] splitRefRensatix = refRensatix.Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    Int32 indexRefRensatix = 0;

                    foreach (String motRefRensatix in splitRefRensatix)
                    {
                        commande.Parameters.Add("@motRefSurf" + indexRefRensatix, DbType.String).Value = "%" + motRefRensatix.Replace("'", "") + "%";
                        commande.CommandText += $"and RefSurf like @motRefSurf{indexRefRensatix} ";
                        indexRefRensatix++;
                    }
                }

                // Newest references come first, and at most 500 rows are returned.
                commande.CommandText += "order by mt.reference desc limit 500;";

                MySqlDataReader dbRead = commande.ExecuteReader();
                List<Transaction.MultiTransaction.VMRechercheTransaction> listeTransaction = new List<Transaction.MultiTransaction.VMRechercheTransaction>();

                while (dbRead.Read())
                {
                    // Columns 0 and 1 are read as integers: the multi-transaction id and its
                    // reference.
                    Transaction.MultiTransaction.VMRechercheTransaction rechercheTransaction = new Transaction.MultiTransaction.VMRechercheTransaction(dbRead.GetInt32(0), dbRead.GetInt32(1));
                    rechercheTransaction.Client = dbRead.GetString(2);
                    rechercheTransaction.Projet = dbRead.GetString(3);
                    rechercheTransaction.Commentaire = dbRead.GetString(4);
                    rechercheTransaction.Facture = dbRead.GetString(5);

                    // The invoice date is null for rows kept only by the left join, so DateFacture
                    // is left unset for them. The other text columns are wrapped in ifnull in the
                    // query.
                    if (!dbRead.IsDBNull(6))
                        rechercheTransaction.DateFacture = dbRead.GetDateTime(6);

                    rechercheTransaction.ReferenceRensatix = dbRead.GetString(7);

                    listeTransaction.Add(rechercheTransaction);
                }

                dbRead.Dispose();
                // Clearing the parameters means the next search on the same command starts with
                // none of these names bound.
                commande.Parameters.Clear();

                return listeTransaction;
            }

            /// <summary>
            /// Fonction de recherche des détails d'une transaction.
            /// </summary>
            public List<Transaction.MultiTransaction.VMRechercheDetailTransac> GetDetailsTransactionPourRecherche(MySqlCommand commande, String client, String reference, String commandeClient,
                                                                                                    String projet, Int32 idProjet, String expedieA, Int32 idVendeur)
            {
                // The client number is a prefix match, while the client words below are contains
                // matches.
                if (!String.IsNullOrWhiteSpace(client))
                    commande.Parameters.Add("@client", DbType.String).Value = client + "%";

                if (!String.IsNullOrWhiteSpace(reference))
                    commande.Parameters.Add("@ref", DbType.String).Value = reference + "%";

                if (!String.IsNullOrWhiteSpace(projet))
                    commande.Parameters.Add("@numProj", DbType.String).Value = projet + "%";

                // The customer order is a contains match on both sides, unlike the prefix matches
                // above.
                if (!String.IsNullOrWhiteSpace(commandeClient))
                    commande.Parameters.Add("@commClient", DbType.String).Value = "%" + commandeClient + "%";

                // A positive project id filters by id directly, and the text project search below
                // is then skipped.
                if (idProjet > 0)
                    commande.Parameters.Add("@idProj", DbType.Int32).Value = idProjet;

                if (idVendeur > 0)
                    commande.Parameters.Add("@vendeur", DbType.Int32).Value = idVendeur;


                // Returns one row per transaction line. TotalFacturer sums the quantity already
                // billed for the line over invoices that are not reversed. ModeFacturation takes
                // the mode from one such billing row. A line with no category gets reservation
                // mode 3. Columns 0 to 19 are read by position below.
                commande.CommandText = "select dtl.idtransaction, dtl.idtransactions_detail, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)), " +
                                            "ifnull(concat(pj.num, ' ', pj.nom), ''), ifnull(t.commande_client,''), t.reference, t.date_transaction, dtl.ligne, ifnull(p.numero,''), ifnull(dtl.description, ''), " +
                                            "ifnull(dtl.qte_vendue, 0), ifnull(dtl.qte_expedie, 0), ifnull(dtl.prix, 0), ifnull(dtl.escompte,0), " +
                                            "concat(ifnull(t.expedie_a1,''), ' ', ifnull(t.expedie_a2,''), ' ', ifnull(t.expedie_a3,''), ifnull(t.expedie_a4,'')) ExpedieA, ifnull(p.non_taxable, false), ifnull(dtl.idproduit,0), " +
                                            "ifnull((select sum(multiDtl2.quantite_facturer) from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idlignetransaction = dtl.idtransactions_detail),0) TotalFacturer, " +
                                            "ifnull((select multiDtl2.mode_facturation from facturation_multitransaction_detail as multiDtl2 join transactions_facture as f2 on f2.idmultitransaction = multiDtl2.idmultitransaction and f2.renverse is null where multiDtl2.idlignetransaction = dtl.idtransactions_detail limit 1),0) ModeFacturation, " +
                                            "ifnull(cat.mode_reservation, 3) " +

                                        "from transactions_detail as dtl " +
                                            "left join transactions_facture as f on f.idtransaction = dtl.idtransaction " +
                                            "join transactions as t on t.idtransactions = dtl.idtransaction and t.type_transaction <> 1 and t.type_transaction <> 5 ";

                // These filters extend the on clause of the inner join to transactions, which
                // already drops transaction types 1 and 5. Because that join is inner, they act
                // like where conditions.
                if (!String.IsNullOrWhiteSpace(reference))
                    commande.CommandText += "and t.reference like @ref ";

                if (!String.IsNullOrWhiteSpace(commandeClient))
                    commande.CommandText += "and t.commande_client like @commClient ";

                if (idProjet > 0)
                    commande.CommandText += "and t.idprojet_contracteur = @idProj ";

                if (idVendeur > 0)
                    commande.CommandText += "and t.idusager_vendeur = @vendeur ";


                // The client conditions appended next extend this join's on clause.
                commande.CommandText += "join client_s as c on c.idclient = t.idclient ";

                // A client matches when its number starts with the whole input, or when every word
                // is in the first or last name. For example, "12 dupont" matches a number starting
                // with "12 dupont", or names containing both "12" and "dupont".
                if (!String.IsNullOrWhiteSpace(client))
                {
                    // Permet de chercher par des mots peu importe l'ordre.
                    commande.CommandText += "and (c.numero like @client or (1=1 ";

                    String[] splitClient = client.Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    Int32 indexClient = 0;

                    foreach (String motProspect in splitClient)
                    {
                        commande.Parameters.Add("@motClient" + indexClient, DbType.String).Value = "%" + motProspect.Replace("'", "") + "%";
                        commande.CommandText += $"and (c.prenom like @motClient{indexClient} or c.nom like @motClient{indexClient}) ";
                        indexClient++;
                    }

                    // Closes the two parentheses opened above for the number-or-words group.
                    commande.CommandText += "))";
                }

                // When an id is given, or no project text, a left join keeps lines whose
                // transaction has no project. Their Projet column then becomes an empty string
                // through ifnull.
                if (idProjet == 0 && !String.IsNullOrWhiteSpace(projet))
                {
                    // The project number is a prefix match; otherwise every word must appear in
                    // the project name.
                    commande.CommandText += "join projet_contracteur as pj on pj.id = t.idprojet_contracteur and (pj.num like @numProj or (1=1 ";

                    String[] splitProjet = projet.Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    Int32 indexProjet = 0;

                    foreach (String motProjet in splitProjet)
                    {
                        commande.Parameters.Add("@motProjet" + indexProjet, DbType.String).Value = "%" + motProjet.Replace("'", "") + "%";
                        commande.CommandText += $"and pj.nom like @motProjet{indexProjet} ";
                        indexProjet++;
                    }

                    commande.CommandText += ")) ";
                }
                else
                    commande.CommandText += "left join projet_contracteur as pj on pj.id = t.idprojet_contracteur ";


                // Only lines whose transaction has no invoice and whose description is not empty
                // are returned. This where clause must come after every join.
                commande.CommandText += "left join produit as p on p.id = dtl.idproduit left join categories as cat on cat.idcategories = p.categorieproduit " +
                                        "where f.idtransactions_facture is null and ifnull(dtl.description, '') <> '' ";

                if (!String.IsNullOrWhiteSpace(expedieA))
                {
                    // ExpedieA is a select alias built from the four ship-to fields, so it is
                    // filtered with having. Every word must appear in it.
                    commande.CommandText += "having 1=1 ";

                    String[] splitExpedieA = expedieA.Split(new String[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    Int32 indexExpedieA = 0;

                    foreach (String motExpedA in splitExpedieA)
                    {
                        commande.Parameters.Add("@motExpedieA" + indexExpedieA, DbType.String).Value = "%" + motExpedA.Replace("'", "") + "%";
                        commande.CommandText += $"and ExpedieA like @motExpedieA{indexExpedieA} ";
                        indexExpedieA++;
                    }
                }

                // Newest transactions come first, then by reference and line, with at most 500
                // lines.
                commande.CommandText += "order by t.date_transaction desc, t.reference, dtl.ligne limit 500;";

                MySqlDataReader dbRead = commande.ExecuteReader();
                List<Transaction.MultiTransaction.VMRechercheDetailTransac> listeDetailTransaction = new List<Transaction.MultiTransaction.VMRechercheDetailTransac>();

                while (dbRead.Read())
                {
                    // Only the transaction id and the line id come from the row; the other
                    // constructor arguments are passed as 0.
                    Transaction.MultiTransaction.VMRechercheDetailTransac detailTransaction = new Transaction.MultiTransaction.VMRechercheDetailTransac(0, 0, dbRead.GetInt32(0), dbRead.GetInt32(1), 0, 0);
                    detailTransaction.Client = dbRead.GetString(2);
                    detailTransaction.Projet = dbRead.GetString(3);
                    detailTransaction.CommandeClient = dbRead.GetString(4);
                    detailTransaction.Reference = dbRead.GetInt32(5);
                    detailTransaction.DateTransaction = dbRead.GetDateTime(6);
                    detailTransaction.Ligne = dbRead.GetInt32(7);
                    detailTransaction.CodeProduit = dbRead.GetString(8);
                    detailTransaction.Description = dbRead.GetString(9);
                    detailTransaction.QuantiteVendue = dbRead.GetDecimal(10);
                    detailTransaction.QuantitePreparer = dbRead.GetDecimal(11);
                    detailTransaction.Prix = dbRead.GetDecimal(12);
                    detailTransaction.Escompte = dbRead.GetDecimal(13);
                    detailTransaction.ExpedieA = dbRead.GetString(14);
                    // The value is read as a short and converted, so any non-zero value becomes
                    // true.
                    detailTransaction.NonTaxable = Convert.ToBoolean(dbRead.GetInt16(15));
                    detailTransaction.IdProduit = dbRead.GetInt32(16);

                    detailTransaction.QuantiteTotalFacturer = dbRead.GetDecimal(17);
                    // Columns 18 and 19 are cast straight to enums, with no range check here.
                    detailTransaction.ModeFacturation = (Transaction.Facture.TypeDeFacture)dbRead.GetInt16(18);
                    detailTransaction.ModeReservation = (Categories.ModeReservation)dbRead.GetInt16(19);

                    listeDetailTransaction.Add(detailTransaction);
                }

                dbRead.Dispose();
                // Parameters are cleared so the shared command can be reused for the next query.
                commande.Parameters.Clear();

                return listeDetailTransaction;
            }
        }
    }
}
