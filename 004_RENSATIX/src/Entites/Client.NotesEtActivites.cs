/*
 * Reads client notes, activities, signatures, reminders and leads from MySQL into Note, Activite
 * and related objects. Each method fills the parameters of a MySqlCommand passed in by the caller,
 * sets its CommandText and runs a reader. It then copies the row's columns by position into the
 * object, disposes the reader and clears the parameters so that the same command can be reused for
 * the next query. Because columns are read by index from queries such as "select *" or "n.*", the
 * column order of client_s_note and client_s_activite is a contract that every mapping here
 * depends on. The signature query builds rows in that same layout so it can reuse the Note
 * constructor. Single-row methods return null when no row matches, and list methods return an
 * empty list.
 */
using MySqlConnector;
using static RENSATIX.Comptabilite.Client;
using System;
using System.Collections.Generic;
using System.Data;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Client
        {
            public List<Note> GetLstNotePourActiviteGenerales(MySqlCommand commande,int idclient)
            {
                commande.Parameters.Add("@idClient",MySqlDbType.Int32).Value = idclient;
                // Fixes @type to 0, so only activities with type_activite 0 are joined.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;

                // The rendezvous and modifying-user joins are LEFT joins, so a note without a
                // rendezvous or a modifier is still returned with nulls in those columns. The
                // participants subquery runs only when a rendezvous exists, and it joins the names
                // with ", ".
                commande.CommandText = "select n.*,(select count(pj.idnote)  from client_s_note_pj as pj where pj.idnote = n.idclient_note) PJ,rv.*,u.nomusager,ue.nomusager,if(rv.idnote_rendezvous is null,null,(select group_concat(participant separator ', ') from client_s_note_rendezvous_participants where idnote = rv.idnote_rendezvous)) Participants from client_s_note as n " +
                                        "join client_s_activite as a on a.idactivite = n.idactivite and a.idclient = @idClient and a.idtransaction = 0 and a.type_activite = @type left join client_s_note_rendezvous as rv on rv.idnote_rendezvous = n.idclient_note " +
                                        "join usager as u on u.id = n.idusager left join usager as ue on ue.id = n.idusager_modif order by n.date desc limit 500;";

                MySqlDataReader dr = commande.ExecuteReader();

                List<Note> l = new List<Note>();

                while (dr.Read())
                {
                    // Maps note columns by position; ordinal 8 is not passed to the constructor
                    // and is set on the next line.
                    Note note = new Note(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2),
                                         dr.GetString(3), dr.GetDateTime(4), (Note.Type)dr.GetInt16(5),
                                         Convert.ToBoolean(dr.GetInt16(6)), dr.GetInt32(7), null, (Activite.Status)dr.GetInt16(10),(Activite.Category)dr.GetInt16(13));

                    // Statut is true for any non-zero value in column 8.
                    note.Statut = Convert.ToBoolean(dr.GetInt16(8));

                    if (!dr.IsDBNull(9))
                    {
                        note.DateNote = dr.GetDateTime(9);
                    }

                    // Read without a null check, so column 11 must hold a value on every row.
                    note.IdUsagerModif = dr.GetInt32(11);
                    
                    if (!dr.IsDBNull(12))
                    {
                        note.DateDeModification = dr.GetDateTime(12);
                    }
                    else
                    {
                        note.DateDeModification = null;
                    }

                    note.NoteDuSysteme = (Note.NoteSysteme)dr.GetInt16(14);
                    note.IdLigneCommande = dr.GetInt32(15);

                    note.IdUsagerDestination = dr.GetInt32(16);

                    // Column 17 is the count of client_s_note_pj rows for this note. Any count
                    // above zero sets the flag, for example 3 attachments gives true and 0 gives
                    // false.
                    if (dr.GetInt16(17) > 0)
                    {
                        note.hasPieceJointe = true;
                    }
                    else
                    {
                        note.hasPieceJointe = false;
                    }

                    // A null rendezvous id at ordinal 18 means the LEFT JOIN found no rendezvous,
                    // and rv is then left unset.
                    if (!dr.IsDBNull(18))
                    {
                        note.rv = new Note.RendezVousNote(dr.GetInt32(18), dr.GetInt32(19), dr.GetDateTime(20), (Note.RendezVousNote.StatutRV)dr.GetInt16(21), dr.GetString(22), dr.GetDateTime(23), Convert.ToBoolean(dr.GetInt16(24)),(Note.RendezVousNote.TempsRappel)dr.GetInt32(25));
                        // A null EntryID becomes an empty string, so callers that read it get an
                        // empty string instead of null.
                        if (!dr.IsDBNull(26))
                        {
                            note.rv.EntryID = dr.GetString(26);
                        }
                        else
                        {
                            note.rv.EntryID = string.Empty;
                        }
                        if (!dr.IsDBNull(29))
                            note.rv.Participants = dr.GetString(29);

                        // Set even when column 29 is null, meaning no participant rows were found;
                        // Participants then keeps whatever the constructor gave it.
                        note.rv.requeteParticipantsDone = true;
                    }


                    // The creator name comes from an inner join on usager, so notes whose idusager
                    // has no usager row are dropped from the result.
                    note.NomUsager = dr.GetString(27);
                    // The modifier name comes from a LEFT JOIN and is left unset when the note has
                    // no modifier.
                    if (!dr.IsDBNull(28))
                        note.NomUsagerModification = dr.GetString(28);


                    l.Add(note);
                }

                dr.Dispose();

                // Clearing here lets the next method add @idClient or @type to the shared command
                // again, starting from an empty parameter list.
                commande.Parameters.Clear();

                return l;
            }
            /// <summary>
            /// Returns one open note (statut 0) of the activity, or null. Four candidates are
            /// gathered: the earliest dated today, the earliest dated before today, the earliest
            /// dated after today, and one with no date. The outer LIMIT 1 keeps a single row from
            /// that union, and the outer query has no ORDER BY.
            /// </summary>
            public Note GetProchaineNoteParIdActivite(MySqlCommand commande,int idactivite)
            {
                commande.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = idactivite;

                // Each branch is in parentheses with its own ORDER BY and LIMIT 1, so it yields
                // its single earliest row. UNION DISTINCT drops identical rows. For example, with
                // one note due yesterday and one due tomorrow, both are candidates and one of them
                // is returned.
                commande.CommandText = "SELECT * FROM ((SELECT * FROM client_s_note AS n WHERE n.idactivite = @idActivite AND n.statut = 0 AND date(n.date_note) = DATE(CURDATE()) ORDER BY n.date_note LIMIT 1) " +
                                       "UNION DISTINCT (SELECT * FROM client_s_note AS n WHERE n.idactivite = @idActivite AND n.statut = 0 AND date(n.date_note) < DATE(CURDATE()) ORDER BY n.date_note LIMIT 1) " +
                                       "UNION DISTINCT (SELECT * FROM client_s_note AS n WHERE n.idactivite = @idActivite AND n.statut = 0 AND date(n.date_note) > DATE(CURDATE()) ORDER BY n.date_note LIMIT 1) " +
                                       "UNION DISTINCT (SELECT * FROM client_s_note AS n WHERE n.idactivite = @idActivite AND n.statut = 0 AND n.date_note IS NULL ORDER BY n.date_note LIMIT 1)) AS selection limit 1";

                MySqlDataReader dr = commande.ExecuteReader();

                Note note = null;

                if (dr.Read())
                {
                    // Same positional mapping as the list query; client_s_note's own columns
                    // occupy ordinals 0 to 16.
                    note = new Note(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2),
                                    dr.GetString(3), dr.GetDateTime(4), (Note.Type)dr.GetInt16(5),
                                    Convert.ToBoolean(dr.GetInt16(6)), dr.GetInt32(7), null, (Activite.Status)dr.GetInt16(10),(Activite.Category)dr.GetInt16(13));

                    if (!dr.IsDBNull(9))
                    {
                        note.DateNote = dr.GetDateTime(9);
                    }

                    note.IdUsagerModif = dr.GetInt32(11);

                    if (!dr.IsDBNull(12))
                    {
                        note.DateDeModification = dr.GetDateTime(12);
                    }
                    else
                    {
                        note.DateDeModification = null;
                    }

                    note.NoteDuSysteme = (Note.NoteSysteme)dr.GetInt32(14);
                    note.IdLigneCommande = dr.GetInt32(15);
                    note.IdUsagerDestination = dr.GetInt32(16);

                    
                }   

                dr.Dispose();

                commande.Parameters.Clear();

                return note;
            }
            /// <summary>
            /// Returns the note of the activity with the latest n.date, whatever its statut, with
            /// an attachment flag taken from the PJ count at ordinal 17; returns null when the
            /// activity has no notes.
            /// </summary>
            public Note GetLastNoteParIdActivite(MySqlCommand commande,int idactivite)
            {
                commande.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = idactivite;

                commande.CommandText = "select n.*,(select count(pj.idnote)  from client_s_note_pj as pj where pj.idnote = n.idclient_note) PJ  from client_s_note as n  where n.idactivite = @idActivite order by n.date desc limit 1";

                MySqlDataReader dr = commande.ExecuteReader();

                Note note = null;

                if (dr.Read())
                {
                    note = new Note(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2),
                                    dr.GetString(3), dr.GetDateTime(4), (Note.Type)dr.GetInt16(5),
                                    Convert.ToBoolean(dr.GetInt16(6)), dr.GetInt32(7), null,(Activite.Status)dr.GetInt16(10),(Activite.Category)dr.GetInt16(13));

                    note.Statut = Convert.ToBoolean(dr.GetInt16(8));

                    if (!dr.IsDBNull(9))
                    {
                        note.DateNote = dr.GetDateTime(9);
                    }

                    note.IdUsagerModif = dr.GetInt32(11);

                    if (!dr.IsDBNull(12))
                    {
                        note.DateDeModification = dr.GetDateTime(12);
                    }
                    else
                    {
                        note.DateDeModification = null;
                    }

                    note.IdUsagerDestination = dr.GetInt32(16);

                    // Column 17 is the count of attachment rows for this note; any positive count
                    // means it has attachments.
                    if (dr.GetInt32(17) > 0)
                        note.hasPieceJointe = true;
                    else
                        note.hasPieceJointe = false;

                }

                dr.Dispose();

                commande.Parameters.Clear();

                return note;
            }
            /// <summary>
            /// Returns the signatures tied to a transaction as Note objects. The rows come from
            /// three sources: one per delivery of the transaction that has a signature_livraison
            /// row, plus signature_cueillette and signature_transaction rows for the transaction
            /// itself. Each branch returns constants shaped like client_s_note's columns so the
            /// usual constructor mapping applies.
            /// </summary>
            public List<Note> GetLstNoteSignatureParIdTransaction(MySqlCommand commande,int idtransaction)
            {
                commande.Parameters.Add("@idTransac",MySqlDbType.Int32).Value = idtransaction;

                // ifnull keeps ordinal 4 non-null for GetDateTime. The signature_cueillette branch
                // always uses the constant date '0001-01-01'. Ordinal 12 is NULL in every branch,
                // so DateDeModification ends up null. Ordinals 16, 17 and 18 carry the signature
                // kind, the source id and the base30 text.
                commande.CommandText = "SELECT 0, 1, 'Signature', CONCAT('Signature ', l.numero), ifnull(sl.date, '0001-01-01'), 0, 0, 0, 1, " +
                                       "'0001-01-01', - 1, 1, NULL, 1, 0, 0, 0, sl.idlivraison, sl.base30 FROM livraisons AS l " +
                                       "JOIN signature_livraison AS sl ON sl.idlivraison = l.idlivraisons WHERE l.idtransaction = @idTransac " +
                                       "UNION ALL " +
                                       "SELECT 0, 1, 'Signature', CONCAT('Signature ', t.reference), '0001-01-01', 0, 0, 0, 1, '0001-01-01', - 1, 1, NULL," +
                                       " 1, 0, 0, 1, t.idtransactions, sc.base30 FROM transactions AS t JOIN signature_cueillette AS sc ON sc.idtransaction = t.idtransactions " +
                                       "WHERE t.idtransactions = @idTransac " +
                                       "UNION ALL " +
                                       "SELECT 0, 1, 'Signature', CONCAT('Signature ', t.reference), st.date, 0, 0, 0, 1, '0001-01-01', - 1, 1, NULL," +
                                       " 1, 0, 0, 2, t.idtransactions, st.base30 FROM transactions AS t JOIN signature_transaction AS st ON st.idtransaction = t.idtransactions " +
                                       "WHERE t.idtransactions = @idTransac";

                MySqlDataReader dr = commande.ExecuteReader();

                List<Note> l = new List<Note>();

                while (dr.Read())
                {
                    Note note = new Note(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2),
                                         dr.GetString(3), dr.GetDateTime(4), (Note.Type)dr.GetInt16(5),
                                         Convert.ToBoolean(dr.GetInt16(6)), dr.GetInt32(7), null, (Activite.Status)dr.GetInt16(10),(Activite.Category)dr.GetInt16(13));

                    note.Statut = Convert.ToBoolean(dr.GetInt16(8));

                    if (!dr.IsDBNull(9))
                    {
                        // Ordinal 9 is the non-null constant '0001-01-01' in every branch, so
                        // DateNote is always set to that value here.
                        note.DateNote = dr.GetDateTime(9);
                    }

                    note.IdUsagerModif = dr.GetInt32(11);

                    if (!dr.IsDBNull(12))
                    {
                        note.DateDeModification = dr.GetDateTime(12);
                    }
                    else
                    {
                        note.DateDeModification = null;
                    }

                    note.NoteDuSysteme = (Note.NoteSysteme)dr.GetInt16(14);
                    note.IdLigneCommande = dr.GetInt32(15);

                    // Every signature row is flagged as having an attachment and as a signature,
                    // without any count query.
                    note.hasPieceJointe = true;
                    note.EstSignature = true;
                    // Ordinal 16 is the branch constant: 0 for signature_livraison rows, 1 for
                    // signature_cueillette rows and 2 for signature_transaction rows.
                    note.TypeDeSignature = (Note.TypeSignature)dr.GetInt16(16);
                    // Holds the delivery id for signature_livraison rows and the transaction id
                    // for the other two kinds.
                    note.ReferenceSignature = dr.GetInt32(17);
                    note.SignatureBase30 = dr.GetString(18);

                    l.Add(note);
                }

                dr.Dispose();

                commande.Parameters.Clear();

                return l;
            }
            /// <summary>
            /// Returns the first activity of the client and transaction with the given type whose
            /// categorie is not 0, 1 or 3, or null when none matches. The query has no ORDER BY, so
            /// with several matches the row returned is whichever the server yields first.
            /// </summary>
            public Activite GetActiviteParCtcPourSuivi(MySqlCommand commande,int idclient,int idtransaction,int category,int type)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
                commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idtransaction;
                commande.Parameters.Add("@categorie", MySqlDbType.Int16).Value = category;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = type;

                commande.CommandText = "select a.* from client_s_activite as a where idclient = @idClient and idtransaction = @idTransaction and categorie != 0 and categorie != 1 and categorie != 3 and type_activite = @type; ";

                MySqlDataReader dr = commande.ExecuteReader();

                Activite activite = null;

                if (dr.Read())
                {
                    // Activite columns mapped by position: ordinals 2 and 1 are passed in that
                    // order after the id, column 6 is an optional date, and columns 9 and 10 are
                    // read without null checks.
                    activite = new Activite(dr.GetInt32(0), dr.GetInt32(2), dr.GetInt32(1),
                                            (Activite.Category)dr.GetInt16(3), (Activite.Status)dr.GetInt16(4), (Activite.TypeActivite)dr.GetInt16(7),
                                            dr.GetDateTime(5), dr.GetInt32(8));

                    if (!dr.IsDBNull(6))
                    {
                        activite.DateDu = dr.GetDateTime(6);
                    }

                    activite.Details_note = dr.GetString(9);
                    activite.IdNote = dr.GetInt32(10);
                }

                dr.Dispose();

                commande.Parameters.Clear();

                return activite;
            }

            /// <summary>
            /// Returns the first activity of the transaction with the given type and a matching
            /// category. The client filter is added only when idclient is above 0, so 0 searches
            /// every client of the transaction.
            /// </summary>
            public Activite GetActiviteParCtc(MySqlCommand commande, int idclient, int idtransaction, int category, int type)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
                commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idtransaction;
                commande.Parameters.Add("@categorie", MySqlDbType.Int16).Value = category;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = type;
                // These parameters supply the category values that the IF in the query compares
                // against.
                commande.Parameters.Add("@suivi", MySqlDbType.Int16).Value = 2;
                commande.Parameters.Add("@tache", MySqlDbType.Int16).Value = 7;
                commande.Parameters.Add("@appel", MySqlDbType.Int16).Value = 5;
                commande.Parameters.Add("@projet", MySqlDbType.Int16).Value = 4;
                commande.Parameters.Add("@email", MySqlDbType.Int16).Value = 6;

                // When @categorie equals @suivi (2), any of the categories 2, 7, 5, 4 or 6
                // matches; otherwise only the exact category does. For example, category 2 matches
                // a row with categorie 5, while category 3 matches only rows with categorie 3.
                commande.CommandText = "select a.* from client_s_activite as a where  idtransaction = @idTransaction and if(@categorie = @suivi, categorie = @suivi or categorie = @tache or categorie = @appel or categorie = @projet or categorie = @email,categorie = @categorie) and type_activite = @type ";
                if (idclient > 0)
                    commande.CommandText += "and idclient = @idClient";

                MySqlDataReader dr = commande.ExecuteReader();

                Activite activite = null;

                if (dr.Read())
                {
                    activite = new Activite(dr.GetInt32(0), dr.GetInt32(2), dr.GetInt32(1),
                                            (Activite.Category)dr.GetInt16(3), (Activite.Status)dr.GetInt16(4), (Activite.TypeActivite)dr.GetInt16(7),
                                            dr.GetDateTime(5), dr.GetInt32(8));

                    if (!dr.IsDBNull(6))
                    {
                        activite.DateDu = dr.GetDateTime(6);
                    }

                    activite.Details_note = dr.GetString(9);
                    activite.IdNote = dr.GetInt32(10);

                }

                dr.Dispose();

                commande.Parameters.Clear();

                return activite;
            }

            /// <summary>
            /// Loads one activity by its id with the same positional mapping as the other activity
            /// queries; returns null when the id does not exist.
            /// </summary>
            public Activite GetActiviteParId(MySqlCommand commande,int idactivite)
            {
                commande.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = idactivite;

                commande.CommandText = "select a.* from client_s_activite as a where idactivite = @idActivite ";

                MySqlDataReader dr = commande.ExecuteReader();

                Activite activite = null;

                if (dr.Read())
                {
                    activite = new Activite(dr.GetInt32(0), dr.GetInt32(2), dr.GetInt32(1),
                                            (Activite.Category)dr.GetInt16(3), (Activite.Status)dr.GetInt16(4), (Activite.TypeActivite)dr.GetInt16(7),
                                            dr.GetDateTime(5), dr.GetInt32(8));

                    if (!dr.IsDBNull(6))
                    {
                        activite.DateDu = dr.GetDateTime(6);
                    }

                    activite.Details_note = dr.GetString(9);
                    activite.IdNote = dr.GetInt32(10);
                }

                dr.Dispose();

                commande.Parameters.Clear();

                return activite;
            }
            /// <summary>
            /// Returns an open note (statut 0) linked to the given command line, or null when there
            /// is none. With several matches, the first row the server returns is used.
            /// </summary>
            public Note GetNoteParIdLigneCommande(MySqlCommand commande,int idLigne)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idLigne;

                commande.CommandText = "select * from client_s_note where id_ligne_commande = @id and statut = 0;";

                MySqlDataReader dr = commande.ExecuteReader();

                Note note = null;
                
                if (dr.Read())
                {
                    note = new Note(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2),
                                    dr.GetString(3), dr.GetDateTime(4), (Note.Type)dr.GetInt16(5),
                                    Convert.ToBoolean(dr.GetInt16(6)), dr.GetInt32(7), null, (Activite.Status)dr.GetInt16(10),(Activite.Category)dr.GetInt16(13));

                    if (!dr.IsDBNull(9))
                    {
                        note.DateNote = dr.GetDateTime(9);
                    }

                    // Because the query keeps only statut 0 rows, Statut is always false here.
                    note.Statut = Convert.ToBoolean(dr.GetInt16(8));
                    note.IdUsagerModif = dr.GetInt32(11);

                    if (!dr.IsDBNull(12))
                    {
                        note.DateDeModification = dr.GetDateTime(12);
                    }
                    else
                    {
                        note.DateDeModification = null;
                    }

                    note.NoteDuSysteme = (Note.NoteSysteme)dr.GetInt16(14);
                    note.IdLigneCommande = dr.GetInt32(15);

                    note.IdUsagerDestination = dr.GetInt32(16);
                }

                dr.Dispose();

                commande.Parameters.Clear();

                return note;
            }
            /// <summary>
            /// Loads the reminder rows of a note, with ordinals 0, 1 and 2 passed to Note.Rappel;
            /// returns an empty list when there are no reminders.
            /// </summary>
            public List<Note.Rappel> GetLstUsagersRappel(MySqlCommand commande,int idNote)
            {
                commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = idNote;

                commande.CommandText = "select * from client_s_note_rappel where idnote_rappel = @idNote;";

                MySqlDataReader dr = commande.ExecuteReader();

                List<Note.Rappel> l = new List<Note.Rappel>();

                while (dr.Read())
                    l.Add(new Note.Rappel(dr.GetInt32(0), dr.GetInt32(1), dr.GetDateTime(2)));


                dr.Dispose();

                commande.Parameters.Clear();

                return l;
            }
            /// <summary>
            /// Reports whether the client has any row in transactions. When idtransaction is above
            /// 0 that transaction is excluded, so a client whose only transaction is 42 gives false
            /// for idtransaction 42 and true for 0.
            /// </summary>
            public bool NewLeadExistParIdClient(MySqlCommand commande,int idClient, int idtransaction)
            {
                commande.Parameters.Add("@newLead", MySqlDbType.Int32).Value = 0;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                if (idtransaction > 0)
                {
                    commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idtransaction;
                }

                commande.CommandText = "select * from transactions as t where t.idclient = @idClient ";
                if (idtransaction > 0)
                {
                    commande.CommandText += "and idtransactions != @idTransaction ;";
                }

                MySqlDataReader dr = commande.ExecuteReader();

                bool exist = false;

                // Only HasRows is checked; no row is read.
                if (dr.HasRows)
                    exist = true;

                dr.Dispose();

                commande.Parameters.Clear();

                return exist;
            }
            /// <summary>
            /// Loads the lead of an activity from client_s_activite_lead, or null when none exists.
            /// The message at ordinal 2 may be null, so the constructor gets an empty string, which
            /// is replaced only when a value is present.
            /// </summary>
            public Activite.Lead GetLeadParIdActivite(MySqlCommand commande,int idactivite)
            {
                commande.Parameters.Add("@idActivite", MySqlDbType.Int32).Value = idactivite;

                commande.CommandText = "select * from client_s_activite_lead where idactivite = @idActivite ";

                MySqlDataReader dr = commande.ExecuteReader();

                Activite.Lead lead = null;

                if (dr.Read())
                {
                    lead = new Activite.Lead(dr.GetInt32(0), (Activite.Lead.TypeLead)dr.GetInt16(1),
                                             "", dr.GetInt32(3), dr.GetDateTime(4), dr.GetInt32(5), (Activite.Lead.Provenance)dr.GetInt16(6));
                    
                    if (!dr.IsDBNull(2))
                    {
                        lead.message = dr.GetString(2);
                    }
                }

                dr.Dispose();

                commande.Parameters.Clear();

                return lead;
            }
            
        }

    }
}
