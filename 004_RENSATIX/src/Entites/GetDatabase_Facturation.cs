/*
 * Reads invoicing data from a MySQL database: shipped quantities per transaction line within a
 * project, links between deliveries and design submissions, submission rows grouped by
 * transaction, group and subgroup, notes, signatures and attachments of a transaction, client
 * discounts and invoices. Each method creates a Connexion in a using block, takes its
 * MySqlCommand, binds any parameters, sets the SQL, opens the connection, reads rows by column
 * ordinal and closes. No field holds state between calls, so the methods can be called in any
 * order. Enum values are sent as integers and cast back from integer columns, so enum numbering
 * must match the stored values.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {

        public partial class Facturation
        {

            #region RENSATIX

            #region Projets
            public decimal GetQteExpedieParGroupe(int idLigneTransac, int idProjet)
            {
                // The default of 0 is what the caller gets when the query returns no row.
                decimal somme = default;
                using (Connexion c = new Connexion())
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    // The discard only absorbs the result of the chained assignment; the parameter
                    // is still added to the command and receives the value.
                    _ = cmd.Parameters.Add("@idProjet", MySqlDbType.Int32).Value = idProjet;
                    _ = cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                    // Both branches pin IdLigneTransac to one value, so GROUP BY yields at most
                    // one row. With no matching row it yields no row at all, not a NULL sum. Rows
                    // with an empty delivery number are dropped before the sum, and UNION ALL
                    // keeps identical rows from both branches so each is counted.
                    cmd.CommandText = 
                        @"SELECT SUM(dtl_liv.QteExp) Somme
                            FROM (
                                SELECT IdLigneTransac,
                                    Livraison,
                                    QteExp
                                    FROM (
                                        SELECT ll.iddetail_transac IdLigneTransac,
                                                l.numero Livraison,

                                                CAST(ll.qte_livree AS DECIMAL (10 , 4 )) 
                                                QteExp
                                          FROM livraisons AS l
                                               JOIN
                                               livraisons_localisation AS ll ON ll.idlivraison = l.idlivraisons
                                        WHERE ll.iddetail_transac = @idLigneTransac AND 
                                        l.idlivraisons IN
                                             (
                                            SELECT idLivraison
                                            FROM transactions_conception_soumission_livraison
                                            WHERE idProjet = @idProjet
                                        ) 
                                        UNION ALL
                                        SELECT bdt.idlivraisons_bon_de_travail IdLigneTransac,
                                               l.numero Livraison,
                                               bdt.quantite QteExp
                                          FROM livraisons AS l
                                               JOIN
                                               livraisons_bon_de_travail AS bdt ON bdt.idlivraison = l.idlivraisons
                                        WHERE bdt.idlivraisons_bon_de_travail = @idLigneTransac AND 
                                        l.idlivraisons IN
                                             (
                                            SELECT idLivraison
                                            FROM transactions_conception_soumission_livraison
                                            WHERE idProjet = @idProjet
                                        ) 
                                ) as x
                        ) AS dtl_liv
                            WHERE dtl_liv.Livraison != ''
                        GROUP BY dtl_liv.IdLigneTransac";

                    c.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // Only the first row is read; the grouping above allows at most one.
                    if(reader.Read())
                    {
                        somme = reader.GetDecimal(0);
                    }
                    cmd.Parameters.Clear();

                    c.MySqlConnection.Close();

                }
                return somme;
            }

            /// <summary>
            /// Tells whether a delivery appears in the transactions_conception_soumission_livraison
            /// link table. Only the existence of a row matters; the selected column is never read,
            /// and LIMIT 1 stops the lookup at the first match.
            /// </summary>
            public bool LivraisonRelieeAOutilConception(int idlivraison)
            {
                bool relie = false;
                using (Connexion c = new Connexion())
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    _ = cmd.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idlivraison;

                    cmd.CommandText = "select idLivraisonGroupe from transactions_conception_soumission_livraison where idLivraison = @idLiv limit 1;";
                    c.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // Any returned row, whatever its value, makes the result true.
                    if (reader.Read()) relie = true;

                    cmd.Parameters.Clear();
                    c.MySqlConnection.Close();

                }
                return relie;
            }

            #endregion

            #region Produits conception
            /// <summary>
            /// Lists each distinct transaction id found in transactions_conception_soumission.
            /// GROUP BY acts as DISTINCT, and there is no ORDER BY, so the list comes in whatever
            /// order the server returns.
            /// </summary>
            public List<int> GetLstIdTransaction()
            {
                List<int> lst = new List<int>();
                using (Connexion c = new Connexion())
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    cmd.CommandText = "SELECT idtransaction FROM transactions_conception_soumission group by idtransaction;";
                    c.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        lst.Add(reader.GetInt32(0));
                    }
                    c.MySqlConnection.Close();

                }
                return lst;
            }

            /// <summary>
            /// Returns the distinct group ids of group-type rows for one transaction and one
            /// category; an unknown transaction or category gives an empty list.
            /// </summary>
            public List<int> GetLstGroupesParIdTransac(int idtransaction, Entites.Projet.TypeCategorie typeCat)
            {
                List<int> lst = new List<int>();
                using (Connexion c = new Connexion())
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    _ = cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idtransaction;
                    // The category enum is cast to int but bound through a parameter declared
                    // Int16.
                    _ = cmd.Parameters.Add("@typeCat", MySqlDbType.Int16).Value = (int)typeCat;
                    _ = cmd.Parameters.Add("@type_groupe", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.groupe;

                    cmd.CommandText = "SELECT idgroupe FROM transactions_conception_soumission where idtransaction = @idTransac and type_categorie = @typeCat and  type_ligne = @type_groupe group by idgroupe;";
                    c.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        lst.Add(reader.GetInt32(0));
                    }
                    c.MySqlConnection.Close();

                }
                return lst;
            }

            /// <summary>
            /// Loads the product-type rows of one group in one transaction as Projet objects, one
            /// per row, in server order.
            /// </summary>
            public List<Entites.Projet> GetLstProjetsParIdTransactionEtGroupeMat(int idTransac, int idgroupe)
            {
                List<Entites.Projet> lst = new List<Entites.Projet>();
                using (Connexion c = new Connexion())
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    _ = cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    _ = cmd.Parameters.Add("@idgroupe", MySqlDbType.Int32).Value = idgroupe;
                    _ = cmd.Parameters.Add("@produits", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.produits;
                    _ = cmd.Parameters.Add("@groupe", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.groupe;

                    cmd.CommandText = @"SELECT  * from transactions_conception_soumission WHERE  idtransaction = @idTransac AND idgroupe = @idgroupe and type_ligne = @produits;";

                    c.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // The row is read by SELECT * column position, so the table's column order
                        // defines what each argument receives. Columns 8 and 9 are passed in
                        // swapped order, columns 13 and 14 are not read and 0 is passed in their
                        // place, and columns 7 and 12 are read as Int16 and cast to the line-type
                        // and category enums. Inserting or reordering table columns silently
                        // shifts these values.
                        Entites.Projet p = new Entites.Projet(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3), reader.GetDecimal(4), reader.GetInt32(5), reader.GetInt32(6), (Entites.Projet.TypeLigne)reader.GetInt16(7), reader.GetInt32(9),
                            reader.GetInt32(8), reader.GetString(10), reader.GetInt32(11), (Entites.Projet.TypeCategorie)reader.GetInt16(12), 0, 0, reader.GetBoolean(15), reader.GetDecimal(16), reader.GetDecimal(17), reader.GetString(18), reader.GetInt32(20), reader.GetBoolean(21));

                        // Column 19 is not a constructor argument and is applied to the object
                        // after it is built.
                        p.GenererDansLaSoumission = reader.GetBoolean(19);
                        lst.Add(p);

                    }
                    c.MySqlConnection.Close();

                }
                return lst;
            }

            /// <summary>
            /// Returns what sits directly in a group: product rows whose id_sous_groupe is 0, plus
            /// every subgroup row of that group. Products that belong to a subgroup are left out
            /// here; GetLstProjetsParIdTransactionEtGroupeEtIdSousGroupeIns returns them once given
            /// the subgroup id.
            /// </summary>
            public List<Entites.Projet> GetLstProjetsParIdTransactionEtGroupeIns(int idTransac, int idgroupe)
            {
                List<Entites.Projet> lst = new List<Entites.Projet>();
                using (Connexion c = new Connexion())
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    _ = cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    _ = cmd.Parameters.Add("@idgroupe", MySqlDbType.Int32).Value = idgroupe;
                    _ = cmd.Parameters.Add("@produits", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.produits;
                    _ = cmd.Parameters.Add("@sousgroupe", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.sousgroupe;
                    _ = cmd.Parameters.Add("@groupe", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.groupe;

                    // The parentheses keep the id_sous_groupe = 0 test bound to product rows only,
                    // so subgroup rows pass whatever their id_sous_groupe value is.
                    cmd.CommandText = @"SELECT  * from transactions_conception_soumission WHERE  idtransaction = @idTransac AND idgroupe = @idgroupe and ((type_ligne = @produits and id_sous_groupe = 0) 
                                         or type_ligne = @sousgroupe);";

                    c.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // The same positional column mapping as in
                        // GetLstProjetsParIdTransactionEtGroupeMat applies here.
                        Entites.Projet p = new Entites.Projet(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3), reader.GetDecimal(4), reader.GetInt32(5), reader.GetInt32(6), (Entites.Projet.TypeLigne)reader.GetInt16(7), reader.GetInt32(9),
                            reader.GetInt32(8), reader.GetString(10), reader.GetInt32(11), (Entites.Projet.TypeCategorie)reader.GetInt16(12), 0, 0, reader.GetBoolean(15), reader.GetDecimal(16), reader.GetDecimal(17), reader.GetString(18), reader.GetInt32(20), reader.GetBoolean(21));

                        p.GenererDansLaSoumission = reader.GetBoolean(19);
                        lst.Add(p);

                    }
                    c.MySqlConnection.Close();

                }
                return lst;
            }

            /// <summary>
            /// Returns the product rows of one subgroup within a group and transaction. These are
            /// the rows that GetLstProjetsParIdTransactionEtGroupeIns excludes through its
            /// id_sous_groupe = 0 condition.
            /// </summary>
            public List<Entites.Projet> GetLstProjetsParIdTransactionEtGroupeEtIdSousGroupeIns(int idTransac, int idgroupe, int idsousgroupe)
            {
                List<Entites.Projet> lst = new List<Entites.Projet>();
                using (Connexion c = new Connexion())
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    _ = cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    _ = cmd.Parameters.Add("@idgroupe", MySqlDbType.Int32).Value = idgroupe;
                    _ = cmd.Parameters.Add("@idsousgroupe", MySqlDbType.Int32).Value = idsousgroupe;
                    _ = cmd.Parameters.Add("@produits", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.produits;

                    cmd.CommandText = @"SELECT  * from transactions_conception_soumission WHERE  idtransaction = @idTransac AND idgroupe = @idgroupe and id_sous_groupe = @idsousgroupe and type_ligne = @produits;";

                    c.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // The same positional column mapping as in the other Projet loaders
                        // applies here.
                        Entites.Projet p = new Entites.Projet(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3), reader.GetDecimal(4), reader.GetInt32(5), reader.GetInt32(6), (Entites.Projet.TypeLigne)reader.GetInt16(7), reader.GetInt32(9),
                            reader.GetInt32(8), reader.GetString(10), reader.GetInt32(11), (Entites.Projet.TypeCategorie)reader.GetInt16(12), 0, 0, reader.GetBoolean(15), reader.GetDecimal(16), reader.GetDecimal(17), reader.GetString(18), reader.GetInt32(20), reader.GetBoolean(21));

                        p.GenererDansLaSoumission = reader.GetBoolean(19);
                        lst.Add(p);

                    }
                    c.MySqlConnection.Close();

                }
                return lst;
            }

            /// <summary>
            /// Charge la totalité des matériaux dans un objet Projet lié au groupe matériaux de chaque transaction
            /// </summary>
            public List<Entites.Projet> GetLstProjetMateriaux()
            {
                // No transaction or group filter is applied, only category materiaux and line type
                // produits. The list therefore spans every transaction, in server order.
                List<Entites.Projet> lst = new List<Entites.Projet>();
                using (Connexion c = new Connexion())
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    _ = cmd.Parameters.Add("@materiaux", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeCategorie.materiaux;
                    _ = cmd.Parameters.Add("@type_ligne", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.groupe;
                    _ = cmd.Parameters.Add("@produits", MySqlDbType.Int32).Value = (int)Entites.Projet.TypeLigne.produits;

                    cmd.CommandText = @"SELECT cs.* FROM     transactions_conception_soumission AS cs  WHERE type_categorie = @materiaux and type_ligne = @produits;";

                    c.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // Same positional mapping: columns 13 and 14 are replaced by 0, and column
                        // 19 is set afterwards.
                        Entites.Projet p = new Entites.Projet(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3), reader.GetDecimal(4), reader.GetInt32(5), reader.GetInt32(6), (Entites.Projet.TypeLigne)reader.GetInt16(7), reader.GetInt32(9),
                             reader.GetInt32(8), reader.GetString(10), reader.GetInt32(11), (Entites.Projet.TypeCategorie)reader.GetInt16(12), 0, 0, reader.GetBoolean(15), reader.GetDecimal(16), reader.GetDecimal(17), reader.GetString(18), reader.GetInt32(20), reader.GetBoolean(21));

                        p.GenererDansLaSoumission = reader.GetBoolean(19);
                        lst.Add(p);

                    }
                    c.MySqlConnection.Close();

                }
                return lst;
            }

            #endregion
            #endregion

            
            /// <summary>
            /// Builds the combined list of notes and signatures of a transaction from five sources
            /// joined with UNION ALL. The sources are note_pj notes with no attachment path,
            /// delivery signatures, signature_cueillette rows, signature_transaction rows, and
            /// client notes whose activity is of transaction type. Each branch is shaped to twelve
            /// columns so the UNION lines up, which requires n.* to supply exactly ten columns.
            /// </summary>
            public List<Note_PJ> GetNotesPJPourTransaction(int idTransac)
            {
                List<Note_PJ> lst = new List<Note_PJ>();
                using (Connexion c = new Connexion())
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    _ = cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    _ = cmd.Parameters.Add("@typeActivite", MySqlDbType.Int16).Value = (int)Comptabilite.Client.Activite.TypeActivite.transaction;
                    _ = cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)Note_PJ.TypeNote.Transaction;

                    // Column 6 holds a fixed code per branch: 8, 9 and 10 for the three signature
                    // branches, 3 for client notes. Column 11 is 1 only for client notes. A null
                    // delivery signature date falls back to '0001-01-01', and the other two
                    // signature branches always use that date, so GetDateTime meets no NULL there.
                    // The user name becomes an empty string when no usager row matches.
                    cmd.CommandText = "select n.*, ifnull(concat(u.prenom, ' ', u.nom), ''),0 Type " +
                        "from note_pj as n left join usager as u on u.id = n.idusager " +
                        "where n.idnotepj = @idTransac and n.typenote = @type and n.cheminpiecejointe = '' " +
                        "union all " +
                        "select s.idlivraison, 0, 'Signature', '', l.numero, ifnull(s.date,'0001-01-01'), 8, 0, 0, null,'',0 Type " +
                        "from livraisons as l " +
                        "join signature_livraison as s on s.idlivraison = l.idlivraisons where l.idtransaction = @idTransac " +
                        "union all " +
                        "select t.idtransactions, 0, 'Signature', '', t.reference, '0001-01-01', 9, 0, 0, null,'',0 Type " +
                        "from transactions as t join signature_cueillette as s on s.idtransaction = t.idtransactions where t.idtransactions = @idTransac " +
                        "union all " +
                        "select t.idtransactions, 0, 'Signature', '', t.reference, '0001-01-01', 10, 0, 0, null,'',0 Type " +
                        "from transactions as t join signature_transaction as s on s.idtransaction = t.idtransactions where t.idtransactions = @idTransac " +
                        "union all " +
                        "select n.idclient_note,n.idclient_note,n.titre,n.note,'',n.date,3,0,n.idusager,null,ifnull(concat(u.prenom, ' ', u.nom), ''),1 Type " +
                        "from client_s_note as n left join usager as u on u.id = n.idusager " +
                        "join client_s_activite as a on a.idactivite = n.idactivite and a.type_activite = @typeActivite and a.idtransaction = @idTransac; ";

                    c.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // Column 8 is not passed to the constructor. Column 10 is the user name
                        // and is never NULL thanks to the ifnull in the query.
                        Note_PJ n = new Note_PJ(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetDateTime(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetString(10), null);
                        // Only the note_pj branch can put a value in column 9, since every other
                        // branch selects null. That branch's bytes are decompressed before being
                        // stored.
                        if(!reader.IsDBNull(9)) n.PieceJointe = Methodes.DeCompressByteArray((byte[])reader.GetValue(9));
                        n.TypePieceJointe = (Note_PJ.TypePJ)reader.GetInt16(11);//0 = Note //1 = Pièce jointe
                        lst.Add(n);
                    }
                    c.MySqlConnection.Close();

                    cmd.Parameters.Clear();

                }
                return lst;
            }

            /// <summary>
            /// Lists the attachments of a transaction's client notes, one Note_PJ per
            /// client_s_note_pj row. A note with three attachments yields three entries sharing the
            /// note id in column 0, while column 1 holds each attachment id. The database and
            /// address arguments are handed to Connexion.
            /// </summary>
            public List<Note_PJ> GetNotesPJPourTransactionPieceJointe(int idTransac, bool loadAttachment = false, string database = null, string address = null)
            {
                List<Note_PJ> lst = new List<Note_PJ>();
                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    _ = cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    _ = cmd.Parameters.Add("@typeActivite", MySqlDbType.Int16).Value = (int)Comptabilite.Client.Activite.TypeActivite.transaction;
                    _ = cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)Note_PJ.TypeNote.Transaction;

                    cmd.CommandText = "select n.idclient_note,pj.idclient_s_note_pj,pj.nom,n.note,'',n.date,3,0,n.idusager,";
                    // With loadAttachment false, a literal null takes the blob's place so the file
                    // content is not transferred. Either way it must stay at position 9, because
                    // the reader takes the attachment from index 9 and the later columns from 10
                    // to 12.
                    if (!loadAttachment)
                        cmd.CommandText += "null,";
                    else
                        cmd.CommandText += "pj.piece_jointe,";

                    cmd.CommandText += "ifnull(concat(u.prenom, ' ', u.nom), ''),1 Type,pj.extension " +
                        "from client_s_note as n " +
                        "join client_s_note_pj as pj on pj.idnote = n.idclient_note " +
                        "left join usager as u on u.id = n.idusager " +
                        "join client_s_activite as a on a.idactivite = n.idactivite and a.type_activite = @typeActivite and a.idtransaction = @idTransac; ";
                    

                    c.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        Note_PJ n = new Note_PJ(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetDateTime(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetString(10), null);
                        // Unlike GetNotesPJPourTransaction, the bytes are kept exactly as read,
                        // without DeCompressByteArray. When loadAttachment is false this column is
                        // NULL and PieceJointe stays unset.
                        if (!reader.IsDBNull(9)) n.PieceJointe = (byte[])reader.GetValue(9);
                        n.TypePieceJointe = (Note_PJ.TypePJ)reader.GetInt16(11);//0 = Note //1 = Pièce jointe

                        // An empty or whitespace note falls back to the title, so the entry always
                        // has text to show.
                        if (string.IsNullOrWhiteSpace(n.note)) n.note = n.titre;

                        // The extension column may be NULL, in which case Extension keeps its
                        // default.
                        if (!reader.IsDBNull(12)) n.Extension = reader.GetString(12);

                        lst.Add(n);
                    }
                    c.MySqlConnection.Close();

                    cmd.Parameters.Clear();

                }
                return lst;
            }

            /// <summary>
            /// Returns a two-element array holding the discount percentage at index 0 and the price
            /// at index 1 for one client and category. Both stay 0 when the client has no discount
            /// row for that category, and only the first row counts when several match. Example: a
            /// row with pourcent 10 and prix 0 gives {10, 0}.
            /// </summary>
            public decimal[] GetRabaisClient(string numeroClient, int idCat, string database = null, string address = null)
            {
                decimal[] valeurs = new decimal[2];
                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    _ = cmd.Parameters.Add("@numClient", MySqlDbType.VarChar).Value = numeroClient;
                    _ = cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                   
                    cmd.CommandText = "select dtl.pourcent, dtl.prix from rabaisentete as e " +
                        "join rabaisclient as dtl on dtl.idrabais = e.id and dtl.categorie = @idCat where e.client = @numClient;";
                    c.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    // Without a matching row the array keeps its default zeros rather than being
                    // null.
                    if (reader.Read())
                    {
                        valeurs[0] = reader.GetDecimal(0);
                        valeurs[1] = reader.GetDecimal(1);
                    }
                    c.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                }
                return valeurs;
            }

            /// <summary>
            /// Loads every invoice of a transaction by SELECT * column position. Columns 3 and 10
            /// become null strings when NULL, column 12 a nullable bool and column 13 a nullable
            /// decimal. Every other column that is read goes through a typed getter directly and
            /// must hold a value.
            /// </summary>
            public List<Transaction.Facture> GetLstFacturesParTransaction(int idTransac, string database = null, string address = null)
            {
                List<Transaction.Facture> lst = new List<Transaction.Facture>();
                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    _ = cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                    cmd.CommandText = "select * from transactions_facture where idtransaction = @idTransac;";
                    c.MySqlConnection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        string desc = null;
                        if (!reader.IsDBNull(3)) desc = reader.GetString(3);
                        string desc2 = null;
                        if (!reader.IsDBNull(10)) desc2 = reader.GetString(10);

                        bool? anull = null;
                        // The flag is stored as a small integer. Convert.ToBoolean turns 0 into
                        // false and any other value into true, so 1 and 2 both give true.
                        if (!reader.IsDBNull(12)) anull = Convert.ToBoolean(reader.GetInt16(12));

                        decimal? total = null;
                        if (!reader.IsDBNull(13)) total = reader.GetDecimal(13);

                        // Column 11 is read as Int16 and cast to TypeDeFacture by its numeric
                        // value, and column 15 is the last constructor argument. Column 14 is not
                        // read.
                        lst.Add(new Transaction.Facture(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), desc, reader.GetDateTime(4),
                            reader.GetDecimal(5), reader.GetDecimal(6), reader.GetDecimal(7), reader.GetString(8), reader.GetString(9), desc2, (Transaction.Facture.TypeDeFacture) reader.GetInt16(11), anull, total, reader.GetInt32(15)));
                    }
                    c.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                }
                return lst;
            }

        }
    }
}
