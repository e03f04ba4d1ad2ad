/*
 * Loads lists of CRM records from MySQL: each method runs one fixed query and turns every row into
 * an entity object by column position. Each method creates a Connexion, takes its MySqlCommand,
 * adds any parameters, sets the SQL, opens the connection, reads all rows, then closes the
 * connection and clears the parameters before returning. Five queries pair a left join with an
 * is-null test to keep only records with no linked client activity or note. The rest select notes,
 * reminders and activities by type or category. Most use select *, so the C# ordinals depend on
 * table column order. No match yields an empty list.
 */
using Microsoft.Identity.Client;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Crm

        public partial class Crm
        {
            /// <summary>
            /// Returns service calls whose Statut is not 2 and that no client_s_activite row of
            /// type_activite 2 refers to through idtransaction. An empty table or no match yields
            /// an empty list, not null.
            /// </summary>
            public List<Entites.AppelService> GetLstAppelServicePourUpdate()
            {
                // The using block disposes the Connexion when control leaves it, and the return
                // inside the inner block also triggers that. Every method below follows the same
                // pattern.
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    {
                        // The left join keeps every appelservice row and fills the activity
                        // columns with NULL when no activity matches both conditions. The where
                        // test on a.idactivite then keeps only those unmatched rows. Example: call
                        // 7 with an activity of idtransaction 7 and type_activite 2 is dropped,
                        // but if its only activity has type_activite 3 the join finds nothing and
                        // call 7 is returned.
                        cmd.CommandText = "select * from appelservice as ase left join client_s_activite as a on a.idtransaction = ase.id and a.type_activite = 2 where a.idactivite is null and ase.Statut != 2 ; ";

                        cmd.Connection.Open();
                        MySqlDataReader Reader = cmd.ExecuteReader();
                        List<Entites.AppelService> lst = new List<Entites.AppelService>();
                        while (Reader.Read())
                        {
                            // Ordinals 0 to 25 go to the constructor in table column order, so
                            // inserting or reordering a column in appelservice shifts every value
                            // after it. GetString, GetInt32 and GetDateTime throw on a NULL value,
                            // so these columns must hold values in every returned row.
                            Entites.AppelService appelService = new Entites.AppelService(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetString(2), Reader.GetInt32(3), Reader.GetString(4), Reader.GetInt32(5), Reader.GetInt32(6), Reader.GetDateTime(7), Reader.GetDateTime(8), Reader.GetInt32(9), Reader.GetDateTime(10), Reader.GetDateTime(11), Reader.GetInt32(12), Reader.GetString(13), Reader.GetString(14), Reader.GetDouble(15), Reader.GetDouble(16), Reader.GetString(17), Reader.GetString(18), Reader.GetString(19), Reader.GetString(20), Reader.GetString(21), Reader.GetString(22), Reader.GetString(23), Reader.GetInt32(24), Reader.GetInt32(25));
                            // Column 26 is the only one tested for NULL. When it is NULL, dateDu
                            // keeps whatever value the constructor gave it.
                            if (!Reader.IsDBNull(26)) appelService.dateDu = Reader.GetDateTime(26);

                            lst.Add(appelService);
                        }
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        return lst;
                    }
                }
            }
            /// <summary>
            /// Returns sample loans taken out in the last 30 days that still have an unreturned
            /// detail line and no client_s_activite row of type_activite 3.
            /// </summary>
            public List<Echantillons> GetLstEchantillonPourUpdate()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    {
                        // The inner join to echantillons_detail gives one row per detail line, and
                        // group by e.idechantillons folds them back to one row per sample.
                        // Example: a sample taken out 10 days ago with two detail lines whose
                        // retour is still the minimum date produces one row. The same sample taken
                        // out 40 days ago fails the between test and produces none. MySQL computes
                        // the 30-day window from now() at run time.
                        cmd.CommandText = "select * from echantillons as e join echantillons_detail as ed on e.idechantillons = ed.idechantillons left join client_s_activite as a on a.idtransaction = e.idechantillons and a.type_activite = 3 where a.idactivite is null and ed.retour = '0001-01-01' and e.sortie between date_sub(now(), interval 30 day) and now() group by e.idechantillons; ";

                        cmd.Connection.Open();
                        MySqlDataReader Reader = cmd.ExecuteReader();
                        List<Echantillons> lst = new List<Echantillons>();
                        while (Reader.Read())
                        {
                            // The constructor takes ordinals 0, 3, 2 and 9 in that argument order,
                            // which is not column order. The remaining properties are read from
                            // ordinals 1 and 4 to 8. Any change to the echantillons column layout
                            // or to the join order shifts these positions.
                            Echantillons echant = new Echantillons(Reader.GetInt32(0), Reader.GetInt32(3), Reader.GetDateTime(2), Reader.GetInt32(9));
                            echant.IdClient = Reader.GetInt32(1);
                            echant.Pieces = Reader.GetString(4);
                            echant.Depot = Reader.GetDecimal(5);
                            echant.ModePaiement = Reader.GetInt32(6);
                            echant.MtnRemis = Reader.GetInt32(7);
                            // Convert.ToBoolean turns the short into false for 0 and true for any
                            // other value, so a stored 2 also reads as true.
                            echant.Appele = Convert.ToBoolean(Reader.GetInt16(8));

                            lst.Add(echant);
                        }
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        return lst;
                    }
                }
            }
            /// <summary>
            /// Returns requisitions whose statut is not 2 and that have no client_s_activite row of
            /// type_activite 4, using the same left-join and is-null filter as the service-call
            /// query.
            /// </summary>
            public List<Requisitions> GetLstRequisitionPourUpdate()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    {
                        cmd.CommandText = "select * from requisitions as r left join client_s_activite as a on a.idtransaction = r.idrequisitions and a.type_activite = 4 where a.idactivite is null  and r.statut != 2 ";

                        cmd.Connection.Open();
                        MySqlDataReader Reader = cmd.ExecuteReader();
                        List<Requisitions> lst = new List<Requisitions>();
                        while (Reader.Read())
                        {
                            // Only the two leading ordinals go through the constructor. The rest,
                            // up to ordinal 27, are assigned one property at a time in column
                            // order, and none of them is checked for NULL.
                            Requisitions req = new Requisitions(Reader.GetInt32(0), Reader.GetInt32(1));
                            req.IdFournisseur = Reader.GetInt32(2);
                            req.IdTransaction = Reader.GetInt32(3);
                            req.IdAppelService = Reader.GetInt32(4);
                            req.IdCommande = Reader.GetInt32(5);
                            req.IdVendeur = Reader.GetInt32(6);
                            req.DateOuverture = Reader.GetDateTime(7);
                            req.DateFermeture = Reader.GetDateTime(8);
                            // Casting the short to the enum never fails: a stored value with no
                            // named member still becomes an enum value with that number. The same
                            // holds for the mode cast at ordinal 11.
                            req.StatutDeLaRequisition = (Requisitions.Statut)Reader.GetInt16(9);
                            req.NoCredit = Reader.GetString(10);
                            req.ModeDeRetourDeLaRequisition = (Requisitions.ModeDeRetour)Reader.GetInt16(11);
                            req.NoRetour = Reader.GetString(12);
                            req.FraisRetour = Reader.GetDecimal(13);
                            req.FraisTransport = Reader.GetDecimal(14);
                            req.TauxTaxe1 = Reader.GetDecimal(15);
                            req.TauxTaxe2 = Reader.GetDecimal(16);
                            // Any nonzero value sets the flag to true and 0 sets it to false, for
                            // both tax columns.
                            req.Taxe1Exempter = Convert.ToBoolean(Reader.GetInt16(17));
                            req.Taxe2Exempter = Convert.ToBoolean(Reader.GetInt16(18));
                            req.Expedie1 = Reader.GetString(19);
                            req.Expedie2 = Reader.GetString(20);
                            req.Expedie3 = Reader.GetString(21);
                            req.Expedie4 = Reader.GetString(22);
                            req.Description = Reader.GetString(23);
                            req.TransportPaye = Reader.GetDecimal(24);
                            req.Transporteur = Reader.GetString(25);
                            req.DateEnCours = Reader.GetDateTime(26);
                            req.DateEnTransit = Reader.GetDateTime(27);

                            lst.Add(req);
                        }
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        return lst;
                    }
                }
            }
            /// <summary>
            /// Returns open order lines of the three bound types whose quantity is not fully
            /// received and that have no client note yet. Each line also carries its reminder
            /// comment and the order's NoCommande, ReferenceRensatix, Vendeur and Usager columns.
            /// </summary>
            public List<DetailCommande> GetLstDetailCommandePourUpdate()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    {
                        // The enum members are bound as Int32 parameters, so the SQL compares
                        // est_backorder with their numeric values. Parameters only need to exist
                        // before ExecuteReader, so adding them before setting CommandText works.
                        cmd.Parameters.Add("@backorder", MySqlDbType.Int32).Value = (int)DetailCommande.Type.backorder;
                        cmd.Parameters.Add("@avisera", MySqlDbType.Int32).Value = (int)DetailCommande.Type.avisera;
                        cmd.Parameters.Add("@reserveFourn", MySqlDbType.Int32).Value = (int)DetailCommande.Type.reserveChezFourn;

                        // Rows are kept when no client_s_note points at the line, the type is one
                        // of the three bound values, receptionFinale is 0 and the planned delivery
                        // date is not the minimum date. The having clause then drops lines with
                        // nothing outstanding: ordered 10 and received 4 gives 6 and is kept,
                        // while ordered 5 and received 5 gives 0 and is dropped. ifnull turns a
                        // missing reminder comment into an empty string for the GetString below. A
                        // line joined to several rappel rows comes back once per rappel.
                        cmd.CommandText = "select dc.*,ifnull(r.commentaire,''),c.NoCommande,c.ReferenceRensatix,c.Vendeur,c.Usager from detail_commande as dc left join client_s_note  as n on n.id_ligne_commande = dc.IdLigneCommande left join rappel as r on dc.IdLigneCommande = r.iddetail_commande join commande as c on c.Id = dc.IdCommande where n.idclient_note is null and (dc.est_backorder = @backorder or dc.est_backorder = @avisera or dc.est_backorder = @reserveFourn) and dc.receptionFinale = 0 and dc.DateLivraisonPrevue != '0001-01-01' having dc.QteCommande - dc.QteRecu <> 0;";
                        cmd.Connection.Open();
                        MySqlDataReader Reader = cmd.ExecuteReader();
                        List<DetailCommande> lst = new List<DetailCommande>();
                        while (Reader.Read())
                        {
                            // Ordinals 0 to 24 follow the detail_commande column order from dc.*.
                            // Ordinal 26 onward are the extra columns named after dc.* in the
                            // select.
                            DetailCommande detailCommande = new DetailCommande();
                            detailCommande.idLigneCommande = Reader.GetInt32(0);
                            detailCommande.idCommande = Reader.GetInt32(1);
                            detailCommande.idSuccursale = Reader.GetInt32(2);
                            detailCommande.idStock = Reader.GetInt32(3);
                            detailCommande.idProduit = Reader.GetInt32(4);
                            detailCommande.qteCommande = Reader.GetDecimal(5);
                            detailCommande.qteRecu = Reader.GetDecimal(6);
                            detailCommande.cout = Reader.GetDouble(7);
                            detailCommande.etiquette = Reader.GetString(8);
                            detailCommande.fraisTransport = Reader.GetDouble(9);
                            detailCommande.dateReception = Reader.GetDateTime(10);
                            detailCommande.dateLivraisonPrevue = Reader.GetDateTime(11);
                            detailCommande.idUMesure = Reader.GetInt32(12);
                            detailCommande.SequenceBv = Reader.GetInt32(13);
                            detailCommande.ReceptionFinale = Convert.ToBoolean(Reader.GetInt16(14));
                            detailCommande.ACommander = Reader.GetDecimal(15);
                            detailCommande.TypeDeCommande = (DetailCommande.Type)Reader.GetInt16(16);
                            detailCommande.Service = Convert.ToBoolean(Reader.GetInt16(17));
                            detailCommande.PrixDetail = Reader.GetDouble(18);
                            detailCommande.ModeLivraison = Reader.GetInt32(19);
                            // Ordinals 20, 21, 22 and 24 may be NULL, and a NULL leaves the
                            // property at its default.
                            if (!Reader.IsDBNull(20)) detailCommande.SurchargeAchat = Reader.GetDecimal(20);
                            if (!Reader.IsDBNull(21)) detailCommande.CoutDeviseEtrangere = Reader.GetDecimal(21);
                            if (!Reader.IsDBNull(22)) detailCommande.QuantiteMC = Reader.GetDecimal(22);
                            detailCommande.ConversionMetreCarre = (Entites.Produit.TypeConversion)Reader.GetInt16(23);
                            if (!Reader.IsDBNull(24)) detailCommande.IdExterneFournisseur = Reader.GetInt32(24);
                            // Description is looked up by column name rather than position, so it
                            // is found wherever it sits in dc.*. A NULL leaves Description unset.
                            if (!Reader.IsDBNull(Reader.GetOrdinal("description")))
                                detailCommande.Description = Reader.GetString(Reader.GetOrdinal("description"));
                            // Ordinals 26 to 30 are, in select-list order, the ifnull comment,
                            // then c.NoCommande, c.ReferenceRensatix, c.Vendeur and c.Usager. They
                            // line up only while dc.* yields exactly 26 columns.
                            detailCommande.CommentaireRappel = Reader.GetString(26);
                            detailCommande.NoCommande = Reader.GetString(27);
                            detailCommande.Reference = Reader.GetInt32(28);
                            detailCommande.IdVendeur = Reader.GetInt32(29);
                            detailCommande.IdUsagerCommande = Reader.GetInt32(30);

                            lst.Add(detailCommande);
                        }
                        cmd.Connection.Close();
                        // Clearing the three bound parameters after use leaves the connexion's
                        // command without them.
                        cmd.Parameters.Clear();
                        return lst;
                    }
                }
            }
            /// <summary>
            /// Returns supplier requisitions whose statut differs from the ferme status and that
            /// have no client_s_activite row of type_activite 6.
            /// </summary>
            public List<RequisitionFournisseur> GetLstRequisitionFournisseurPourUpdate()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    {
                        // The enum value is bound as Int16, so the comparison with r.statut uses
                        // its numeric value.
                        cmd.Parameters.Add("@ferme", MySqlDbType.Int16).Value = RequisitionFournisseur.Status.ferme;

                        // Selecting only r.* keeps the activity columns out of the result, so the
                        // ordinals read below all come from requisition_fournisseur.
                        cmd.CommandText = "select r.* from requisition_fournisseur as r left join client_s_activite as a on a.idtransaction = r.idrequisition_fournisseur and a.type_activite = 6 where a.idactivite is null and r.statut != @ferme ";

                        cmd.Connection.Open();
                        MySqlDataReader Reader = cmd.ExecuteReader();
                        List<RequisitionFournisseur> lst = new List<RequisitionFournisseur>();
                        while (Reader.Read())
                        {
                            // Nullable columns are passed as null to the constructor and filled
                            // afterward only when the row has a value. Ordinals 0 to 3, 7, 8 and
                            // 15 are read directly and must not be NULL. The (string)null cast
                            // gives that argument a static type, so the call binds to the overload
                            // with a string parameter in that position.
                            RequisitionFournisseur RF = new RequisitionFournisseur(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetInt32(2), Reader.GetDateTime(3), null, null, null, (RequisitionFournisseur.Status)Reader.GetInt16(7), (RequisitionFournisseur.ModeDeRetour)Reader.GetInt16(8), null, null, null, null, null, (string)null, Reader.GetInt32(15));

                            // Each optional column, ordinals 4 to 6 and 9 to 14, is copied only
                            // when not NULL. Otherwise the property is left as the constructor set
                            // it.
                            if (!Reader.IsDBNull(4)) RF.DateFermeture = Reader.GetDateTime(4);
                            if (!Reader.IsDBNull(5)) RF.DateEnCours = Reader.GetDateTime(5);
                            if (!Reader.IsDBNull(6)) RF.DateEnTransit = Reader.GetDateTime(6);
                            if (!Reader.IsDBNull(9)) RF.Transporteur = Reader.GetString(9);
                            if (!Reader.IsDBNull(10)) RF.ExpedieA1 = Reader.GetString(10);
                            if (!Reader.IsDBNull(11)) RF.ExpedieA2 = Reader.GetString(11);
                            if (!Reader.IsDBNull(12)) RF.ExpedieA3 = Reader.GetString(12);
                            if (!Reader.IsDBNull(13)) RF.ExpedieA4 = Reader.GetString(13);
                            if (!Reader.IsDBNull(14)) RF.Description = Reader.GetString(14);

                            lst.Add(RF);
                        }
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        return lst;
                    }
                }
            }
            /// <summary>
            /// Returns notes of TypeNote 3, 4 or 6 without their attachment contents.
            /// </summary>
            public List<Note_PJ> GetLstNotesPJPourUpdate()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    {
                        cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)Note_PJ.TypeNote.Transaction;

                        // The explicit column list fixes ordinals 0 to 8 even if columns are added
                        // to note_pj. It also leaves out the stored attachment bytes, so the
                        // constructor's last argument is null.
                        cmd.CommandText = "select n.IdNotePJ,n.Id,n.Titre,n.Note,n.CheminPieceJointe,n.DateNote, n.TypeNote, n.Afficher, n.idusager from note_pj as n where n.TypeNote = 3 or n.TypeNote = 4 or n.TypeNote = 6 ;";

                        cmd.Connection.Open();
                        MySqlDataReader Reader = cmd.ExecuteReader();
                        List<Note_PJ> lst = new List<Note_PJ>();
                        while (Reader.Read())
                        {
                            lst.Add(new Note_PJ(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetString(2), Reader.GetString(3), Reader.GetString(4), Reader.GetDateTime(5), Reader.GetInt32(6), Reader.GetInt32(7), Reader.GetInt32(8), null));
                        }
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        return lst;
                    }
                }
            }
            /// <summary>
            /// Returns notes of the Transaction type that have a non-empty CheminPieceJointe, each
            /// with its stored attachment decompressed into memory.
            /// </summary>
            public List<Note_PJ> GetLstNotesPJTransactionPourScriptCloud()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    {
                        cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)Note_PJ.TypeNote.Transaction;

                        // With n.*, ordinal 9 is read as the compressed attachment. Ordinals 0 to
                        // 8 feed the same constructor positions as in GetLstNotesPJPourUpdate.
                        cmd.CommandText = "select n.* from note_pj as n where n.TypeNote = @type and n.CheminPieceJointe != '';";

                        cmd.Connection.Open();
                        MySqlDataReader Reader = cmd.ExecuteReader();
                        List<Note_PJ> lst = new List<Note_PJ>();
                        while (Reader.Read())
                        {
                            byte[] pdf1 = null;

                            // A NULL attachment leaves pdf1 null. Otherwise the byte array from
                            // the reader is passed to Methodes.DeCompressByteArray and its result
                            // is stored on the note.
                            if (!Reader.IsDBNull(9))
                                pdf1 = Methodes.DeCompressByteArray((byte[])Reader.GetValue(9));

                            lst.Add(new Note_PJ(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetString(2), Reader.GetString(3), Reader.GetString(4), Reader.GetDateTime(5), Reader.GetInt32(6), Reader.GetInt32(7), Reader.GetInt32(8), pdf1));
                        }
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        return lst;
                    }
                }
            }
            /// <summary>
            /// Returns every transaction reminder with a positive idtransaction, together with the
            /// idclient of its transaction.
            /// </summary>
            public List<Transaction.Rappel> GetLstRappelPourUpdate()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    {
                        // The inner join drops reminders whose idtransaction has no transactions
                        // row. t.idclient is appended after r.*, and the constructor reads ordinal
                        // 8, which is that column only while transactions_rappel has eight
                        // columns.
                        cmd.CommandText = "select r.*,t.idclient from transactions_rappel as r join transactions as t on t.idtransactions = r.idtransaction where r.idtransaction > 0 ";

                        cmd.Connection.Open();
                        MySqlDataReader Reader = cmd.ExecuteReader();
                        List<Transaction.Rappel> lst = new List<Transaction.Rappel>();
                        while (Reader.Read())
                        {
                            // Ordinal 5 may be NULL, so it is carried as int? and passed through.
                            // A row with no value gives the reminder a null idusager argument.
                            int? idusager = null;
                            if (!Reader.IsDBNull(5)) idusager = Reader.GetInt32(5);
                            lst.Add(new Transaction.Rappel(Reader.GetInt32(0), Reader.GetInt32(1), Reader.GetInt32(2), Reader.GetDateTime(3), Reader.GetString(4), idusager, Reader.GetInt32(6), Reader.GetDateTime(7), Reader.GetInt32(8)));
                        }
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        return lst;
                    }
                }
            }
            /// <summary>
            /// Returns activities of type_activite 1 on transactions of type_transaction 2 whose
            /// category is not 0, 1 or 3. Their transaction must have no category 0 activity at
            /// all, and date_modification must fall before the cutoff written in the query. Each
            /// activity comes with a count of its notes.
            /// </summary>
            public List<Comptabilite.Client.Activite> GetlstActivitesPourLannefenErreur()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    {
                        // The not in subquery looks at all activities, not only type 1. Example:
                        // transaction 12 with activities of categories 2 and 0 is excluded
                        // entirely, while transaction 13 with categories 2 and 4 returns both. The
                        // correlated count gives 0, not NULL, for an activity with no
                        // client_s_note rows.
                        cmd.CommandText = "SELECT a.*,(select count(note.idclient_note) from client_s_note as note where note.idactivite = a.idactivite) Note " +
                                            " FROM client_s_activite as a join transactions as t on t.idtransactions = a.idtransaction " +
                                            " where a.type_activite = 1 and t.type_transaction = 2 and a.categorie != 0 and a.categorie != 1 and a.categorie != 3  and a.idtransaction not in " +
                                            "  (SELECT a.idtransaction FROM client_s_activite as a  where a.categorie = 0 ) and a.date_modification < '2019-08-22';";

                        cmd.Connection.Open();
                        MySqlDataReader Reader = cmd.ExecuteReader();
                        List<Comptabilite.Client.Activite> lst = new List<Comptabilite.Client.Activite>();
                        while (Reader.Read())
                        {
                            // The constructor receives ordinal 2 before ordinal 1 and ordinal 7
                            // before ordinal 5, so argument order differs from column order.
                            // Changing either side requires matching the other.
                            Comptabilite.Client.Activite activite = new Comptabilite.Client.Activite(Reader.GetInt32(0), Reader.GetInt32(2), Reader.GetInt32(1), (Comptabilite.Client.Activite.Category)Reader.GetInt16(3), (Comptabilite.Client.Activite.Status)Reader.GetInt16(4), (Comptabilite.Client.Activite.TypeActivite)Reader.GetInt16(7), Reader.GetDateTime(5), Reader.GetInt32(8));

                            // Ordinal 6 is the only optional activity column here. When it is
                            // NULL, DateDu is left as the constructor set it.
                            if (!Reader.IsDBNull(6))
                            {
                                activite.DateDu = Reader.GetDateTime(6);
                            }
                            // Ordinal 9 must hold a non-NULL string. Ordinal 10 is read as an
                            // integer into IdNote, and the appended note count lands there only
                            // when a.* spans ordinals 0 to 9.
                            activite.Details_note = Reader.GetString(9);
                            activite.IdNote = Reader.GetInt32(10);

                            lst.Add(activite);
                        }
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        return lst;
                    }
                }
            }
            /// <summary>
            /// Returns the same activity filter as GetlstActivitesPourLannefenErreur without the
            /// category 0 exclusion, the modification cutoff or the note count. Rows are mapped the
            /// same way, except that IdNote is not read.
            /// </summary>
            public List<Comptabilite.Client.Activite> GetlstActivitesPourLannefenErreurBV()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    {
                        cmd.CommandText = "SELECT a.* FROM client_s_activite as a join transactions as t on t.idtransactions = a.idtransaction  where a.type_activite = 1 and t.type_transaction = 2 and a.categorie != 0 and a.categorie != 1 and a.categorie != 3   ;";

                        cmd.Connection.Open();
                        MySqlDataReader Reader = cmd.ExecuteReader();
                        List<Comptabilite.Client.Activite> lst = new List<Comptabilite.Client.Activite>();
                        while (Reader.Read())
                        {
                            Comptabilite.Client.Activite activite = new Comptabilite.Client.Activite(Reader.GetInt32(0), Reader.GetInt32(2), Reader.GetInt32(1), (Comptabilite.Client.Activite.Category)Reader.GetInt16(3), (Comptabilite.Client.Activite.Status)Reader.GetInt16(4), (Comptabilite.Client.Activite.TypeActivite)Reader.GetInt16(7), Reader.GetDateTime(5), Reader.GetInt32(8));

                            if (!Reader.IsDBNull(6))
                            {
                                activite.DateDu = Reader.GetDateTime(6);
                            }
                            activite.Details_note = Reader.GetString(9);
                            lst.Add(activite);
                        }
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        return lst;
                    }
                }
            }
            /// <summary>
            /// Returns every client note attached to an activity of category 0, mapped from
            /// ordinals 0 to 16 of n.*.
            /// </summary>
            public List<Comptabilite.Client.Note> GetLstNoteLeadPourErreur()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    {
                        cmd.CommandText = "SELECT n.* FROM client_s_note as n join client_s_activite as a on a.idactivite = n.idactivite where a.categorie = 0;";

                        cmd.Connection.Open();
                        MySqlDataReader Reader = cmd.ExecuteReader();
                        List<Comptabilite.Client.Note> lst = new List<Comptabilite.Client.Note>();
                        while (Reader.Read())
                        {
                            // Ordinals 0 to 7 go to the constructor in column order and a null
                            // fills the ninth argument. Ordinals 10 and 13 are cast to the
                            // activity Status and Category enums as the last two arguments.
                            Comptabilite.Client.Note note = new Comptabilite.Client.Note(Reader.GetInt32(0),
                                Reader.GetInt32(1),
                                Reader.GetString(2),
                                Reader.GetString(3),
                                Reader.GetDateTime(4),
                                (Comptabilite.Client.Note.Type)Reader.GetInt16(5),
                                Convert.ToBoolean(Reader.GetInt16(6)),
                                Reader.GetInt32(7), null,
                                (Comptabilite.Client.Activite.Status)Reader.GetInt16(10),
                                (Comptabilite.Client.Activite.Category)Reader.GetInt16(13));
                            // Ordinals 8, 11 and 14 to 16 are read without a NULL check and throw
                            // if a row holds NULL there. Ordinals 9 and 12 are the optional ones.
                            note.Statut = Convert.ToBoolean(Reader.GetInt16(8));
                            if (!Reader.IsDBNull(9))
                            {
                                note.DateNote = Reader.GetDateTime(9);
                            }
                            note.IdUsagerModif = Reader.GetInt32(11);
                            // Both branches assign DateDeModification, so after this step it holds
                            // the row's date, or null when ordinal 12 is NULL.
                            if (!Reader.IsDBNull(12))
                            {
                                note.DateDeModification = Reader.GetDateTime(12);

                            }
                            else
                            {
                                note.DateDeModification = null;
                            }
                            note.NoteDuSysteme = (Comptabilite.Client.Note.NoteSysteme)Reader.GetInt16(14);
                            note.IdLigneCommande = Reader.GetInt32(15);
                            note.IdUsagerDestination = Reader.GetInt32(16);


                            lst.Add(note);
                        }
                        cmd.Connection.Close();
                        cmd.Parameters.Clear();

                        return lst;
                    }
                }
            }

        }
        #endregion

    }
}
