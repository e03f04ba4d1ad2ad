/*
 * Reads and updates a client's notes, activities, attachments, appointments, transport agreements
 * and contacts in MySQL through a MySqlCommand supplied by the caller. Each method adds its
 * parameters, sets CommandText, runs one statement and maps the row columns by position into
 * domain objects. Most methods then dispose the reader and clear the parameters, so the same
 * command can be passed straight to the next call. Single-row lookups return null, or
 * DateTime.MinValue for the appointment date, when nothing matches, and list lookups return an
 * empty list. Several mappings read select * results by index, so they depend on the table's
 * column order.
 */
using MySqlConnector;
using MySqlConnector.Logging;
using static RENSATIX.Comptabilite.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static RENSATIX.Comptabilite.Client.EntenteTransport;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Client
        {
            #region note et activite

            /// <summary>
            /// Closes the open system notes on the activities tied to a transaction by setting
            /// statut to 1 and statut_note to 5. Only activities of type 1 for that transaction are
            /// touched, and notes written by a user (system = 0) are left as they are.
            /// </summary>
            public void CompleterNotesSystemeSurTransactionAnnule(MySqlCommand commande, int idtransaction)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int16).Value = idtransaction;
                commande.Parameters.Add("@noteUsager", MySqlDbType.Int16).Value = 0;
                commande.Parameters.Add("@statutComplete", MySqlDbType.Int16).Value = 5;
                commande.Parameters.Add("@typeAct", MySqlDbType.Int16).Value = 1;
                // The join limits the update to notes whose activity belongs to this transaction
                // and has type 1. The where clause skips notes already closed (statut other than
                // 0) and user notes, so running the method a second time changes no rows.
                commande.CommandText = @"update client_s_note as n join client_s_activite as a on n.idactivite = a.idactivite and a.idtransaction = @idTransac and a.type_activite = @typeAct set n.statut = 1, n.statut_note = @statutComplete where n.statut = 0 and n.system != @noteUsager;";
                _ = commande.ExecuteNonQuery();
                // Clearing the parameters lets the caller reuse the command; otherwise the next
                // method would add its own parameters next to these.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Returns true when the client has at least one open user note (statut 0, system 0) on
            /// an activity with the given transaction and activity type. limit 1 is enough because
            /// only whether a row exists is used.
            /// </summary>
            public bool ExisteNoteNonSystemeNonCompletePourTransac(MySqlCommand commande, int idclient, int idtransaction, int type)
            {
                commande.Parameters.Add("@idClient",MySqlDbType.Int32).Value = idclient;
                commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idtransaction;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = type;
                commande.CommandText = @"select n.idclient_note from client_s_activite as a join client_s_note as n on n.idactivite = a.idactivite where a.idclient = @idClient and a.idtransaction = @idTransaction and a.type_activite = @type and n.statut = 0 and n.system = 0 limit 1; ";
                // A single Read is the whole test: one row gives true, no row gives false.
                var reader = commande.ExecuteReader();
                bool retour = false;
                if (reader.Read())
                {
                    retour = true;
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Finds the client's activity with category 0, no transaction (idtransaction = 0) and
            /// type 0. The parameter named newLead carries that 0 category. Only the first matching
            /// row is mapped, and the result is null when there is none.
            /// </summary>
            public Activite ActiviteTransactionIsNullParIdClient(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@newLead", MySqlDbType.Int32).Value = 0;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.CommandText = @"select * from client_s_activite where categorie = @newLead and idclient = @idClient and  idtransaction = 0 and type_activite = 0 ;";
                var reader = commande.ExecuteReader();
                Activite retour = null;
                if (reader.Read())
                {
                    // Column 2 is passed before column 1, so the constructor's argument order
                    // differs from the table's column order. Columns 3, 4 and 7 are cast from
                    // small integers to the Activite enums.
                    retour = new Activite(reader.GetInt32(0), reader.GetInt32(2), reader.GetInt32(1), (Activite.Category)reader.GetInt16(3), (Activite.Status)reader.GetInt16(4), (Activite.TypeActivite)reader.GetInt16(7), reader.GetDateTime(5), reader.GetInt32(8));
                    // Column 6 may be NULL; in that case DateDu keeps whatever the constructor
                    // gave it.
                    if(!reader.IsDBNull(6))
                    {
                        retour.DateDu = reader.GetDateTime(6);
                    }
                    // Columns 9 and 10 are read without a NULL check, so a NULL in either makes
                    // the read throw.
                    retour.Details_note = reader.GetString(9);
                    retour.IdNote = reader.GetInt32(10);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Loads one attachment by its own id, including its content bytes from column 3 and
            /// its extension from column 4; returns null when the id is unknown.
            /// </summary>
            public Note.PieceJointe GetPieceJointeParIdPJ(MySqlCommand commande, int idPJ)
            {
                commande.Parameters.Add("@idPJ", MySqlDbType.Int32).Value = idPJ;
                commande.CommandText = "select * from client_s_note_pj where idclient_s_note_pj = @idPJ;";
                MySqlDataReader reader = commande.ExecuteReader();
                Note.PieceJointe retour = null;
                if (reader.Read()) retour = new Note.PieceJointe(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), (byte[])reader.GetValue(3), reader.GetString(4));
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Returns the lead linked to any activity of the client. The query has no ORDER BY, so
            /// when the client has several leads the server decides which row is read first.
            /// </summary>
            public Activite.Lead GetLeadParIdClient(MySqlCommand commande, int idclient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idclient;
                commande.CommandText = "select al.* from client_s_activite_lead as al join client_s_activite as a on a.idactivite = al.idactivite where a.idclient =  @idClient ";
                MySqlDataReader reader = commande.ExecuteReader();
                Activite.Lead retour = null;
                if (reader.Read())
                {
                    // The message starts as an empty string and is replaced only when column 2 is
                    // not NULL, so Lead.message is never null.
                    retour = new Activite.Lead(reader.GetInt32(0), (Activite.Lead.TypeLead)reader.GetInt16(1), "", reader.GetInt32(3), reader.GetDateTime(4), reader.GetInt32(5), (Activite.Lead.Provenance)reader.GetInt16(6));
                    if(!reader.IsDBNull(2))
                    {
                        retour.message = reader.GetString(2);
                    }
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Loads one note by id. Columns 6 and 8 are stored as small integers and become
            /// booleans, where any nonzero value gives true; the ninth constructor argument is
            /// passed as null.
            /// </summary>
            public Note GetNoteParIdNote(MySqlCommand commande, int idNote)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idNote;
                commande.CommandText = "select * from client_s_note where idclient_note = @id;";
                MySqlDataReader reader = commande.ExecuteReader();
                Note retour = null;
                if (reader.Read())
                {
                    retour = new Note(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetDateTime(4), (Note.Type)reader.GetInt16(5), Convert.ToBoolean(reader.GetInt16(6)), reader.GetInt32(7), null, (Activite.Status)reader.GetInt16(10), (Activite.Category)reader.GetInt16(13));
                  
                    // When column 9 is NULL, DateNote keeps the constructor's value.
                    if(!reader.IsDBNull(9))
                    {
                        retour.DateNote = reader.GetDateTime(9);
                    }
                    retour.Statut = Convert.ToBoolean(reader.GetInt16(8));
                    retour.IdUsagerModif = reader.GetInt32(11);
                    // Unlike DateNote, DateDeModification is set to null explicitly when column 12
                    // is NULL.
                    if (!reader.IsDBNull(12)) {
                        retour.DateDeModification = reader.GetDateTime(12);
                    }
                    else
                    {
                        retour.DateDeModification = null;
                    }
                    retour.NoteDuSysteme = (Note.NoteSysteme)reader.GetInt16(14);
                    retour.IdLigneCommande = reader.GetInt32(15);
                    retour.IdUsagerDestination = reader.GetInt32(16);


                }
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Lists a note's attachments. With inclurePieceJointe false, the content column is
            /// left out of the query. For example, false gives "select
            /// idclient_s_note_pj,idnote,nom,extension  from ...", which returns four columns, so
            /// index 4 must not be read.
            /// </summary>
            public List<Note.PieceJointe> GetLstPieceJointe(MySqlCommand commande, int idNote, bool inclurePieceJointe = true)
            {
                commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = idNote;
                commande.CommandText = "select idclient_s_note_pj,idnote,nom,extension ";
                if(inclurePieceJointe)
                    commande.CommandText += ", piece_jointe ";
                commande.CommandText += " from client_s_note_pj where idnote = @idNote;";
                var reader = commande.ExecuteReader();
                List<Note.PieceJointe> retour = new List<Note.PieceJointe>();
                while (reader.Read())
                {
                    byte[] pj = null;
                    // This uses the same flag that shaped the query. When the content was not
                    // selected, pj stays null and each PieceJointe holds only its metadata.
                    if(inclurePieceJointe)
                        pj = (byte[])reader.GetValue(4);

                    var PJ = new Note.PieceJointe(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), pj, reader.GetString(3));
                    retour.Add(PJ);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Lists the appointments attached to a note; idnote_rendezvous holds the note's id.
            /// Column 7 is read as Int32 before the cast to TempsRappel, while the other enum
            /// columns are read as Int16.
            /// </summary>
            public List<Note.RendezVousNote> GetlstRendezVousParIdnote(MySqlCommand commande, int idNote)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idNote;
                commande.CommandText = "select * from client_s_note_rendezvous where idnote_rendezvous = @id;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Note.RendezVousNote> retour = new List<Note.RendezVousNote>();
                while (reader.Read())
                {
                    var rv = new Note.RendezVousNote(reader.GetInt32(0), reader.GetInt32(1), 
                        reader.GetDateTime(2), (Note.RendezVousNote.StatutRV)reader.GetInt16(3), 
                        reader.GetString(4), reader.GetDateTime(5), 
                        Convert.ToBoolean(reader.GetInt16(6)), (Note.RendezVousNote.TempsRappel)reader.GetInt32(7));
                    // A NULL EntryID becomes an empty string, so callers never get null in that
                    // property.
                    if (!reader.IsDBNull(8))
                    {
                        rv.EntryID = reader.GetString(8);
                    }
                    else
                    {
                        rv.EntryID = string.Empty;
                    }
                    retour.Add(rv);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Lists the reminders of one appointment; each row gives two ids and a date.
            /// </summary>
            public List<Note.RendezVousNote.Rappel> getLstUsagersRappelParIdRendezvous(MySqlCommand commande, int idnoteRv)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idnoteRv;
                commande.CommandText = "select * from client_s_note_rendezvous_rappel where idrendezvous = @id;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Note.RendezVousNote.Rappel> retour = new List<Note.RendezVousNote.Rappel>();
                while (reader.Read())
                {
                    Note.RendezVousNote.Rappel rv = new Note.RendezVousNote.Rappel(reader.GetInt32(0),reader.GetInt32(1), reader.GetDateTime(2));
                    retour.Add(rv);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Lists the participants of a note's appointments. The constructor takes column 2
            /// first, then column 0, then the two text columns 1 and 3.
            /// </summary>
            public List<Note.RendezVousNote.Participant> getLstParticipantParIdNote(MySqlCommand commande, int idNote)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idNote;
                commande.CommandText = "select * from client_s_note_rendezvous_participants where idnote = @id;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<Note.RendezVousNote.Participant> retour = new List<Note.RendezVousNote.Participant>();
                while (reader.Read())
                {
                    var rv = new Note.RendezVousNote.Participant(reader.GetInt32(2), reader.GetInt32(0), 
                        reader.GetString(1), reader.GetString(3));
                    retour.Add(rv);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Returns the date of the earliest appointment with statut 0 for the activity's notes
            /// whose date_rv is today or later. curdate() is the server's current date at midnight,
            /// so any appointment today still counts. DateTime.MinValue is returned when no such
            /// appointment exists, and callers must test for that value.
            /// </summary>
            public DateTime getProchainDatePourRDV(MySqlCommand commande, int idactivite)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idactivite;
                commande.CommandText = @"SELECT r.date_rv FROM client_s_note as n join client_s_note_rendezvous as r on r.idnote_rendezvous = n.idclient_note where n.idactivite = @id and r.statut = 0 and r.date_rv >= curdate() order by date_RV limit 1; ";
                MySqlDataReader reader = commande.ExecuteReader();
                DateTime retour = DateTime.MinValue;
                if (reader.Read())
                {
                    retour = reader.GetDateTime(0);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Same mapping as GetPieceJointeParIdPJ but filtered by note. Without ORDER BY, a note
            /// with several attachments yields whichever row the server returns first.
            /// </summary>
            public Note.PieceJointe GetPieceJointeParIdNote(MySqlCommand commande, int idNote)
            {
                commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = idNote;
                commande.CommandText = "select * from client_s_note_pj where idnote = @idNote;";
                MySqlDataReader reader = commande.ExecuteReader();
                Note.PieceJointe retour = null;
                if (reader.Read()) retour = new Note.PieceJointe(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), (byte[])reader.GetValue(3), reader.GetString(4));
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            #endregion

            #region entente de transports
            /// <summary>
            /// Lists a client's transport agreements. Columns 2 to 5 may be NULL and then keep the
            /// constructor's defaults; the pickup and default flags in columns 6 and 7 must be
            /// present.
            /// </summary>
            public List<EntenteTransport> GetEntentesTransport(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.CommandText = "select * from client_s_entente_transport where idclient = @idClient;";
                var reader = commande.ExecuteReader();
                List<EntenteTransport> retour = new List<EntenteTransport>();

                while (reader.Read())
                {
                    EntenteTransport ent = new EntenteTransport(reader.GetInt32(0), reader.GetInt32(1));
                    if (!reader.IsDBNull(2)) ent.IdFournisseur = reader.GetInt32(2);
                    if (!reader.IsDBNull(3)) ent.IdFrequence = reader.GetInt32(3);
                    if (!reader.IsDBNull(4)) ent.ModePaiement = (EntenteTransport.ModeDePaiement)reader.GetInt16(4);
                    if (!reader.IsDBNull(5)) ent.ChargeTransport = reader.GetDecimal(5);
                    ent.Cueillette = Convert.ToBoolean(reader.GetInt16(6));
                    ent.Defaut = Convert.ToBoolean(reader.GetInt16(7));
                   
                    retour.Add(ent);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Display version of the agreements, with the carrier name and the French and English
            /// frequency descriptions. The left joins keep agreements whose supplier or frequency
            /// has no match, and ifnull turns those missing names into empty strings, so the
            /// GetString calls on columns 2 to 4 do not meet NULL.
            /// </summary>
            public List<EntenteTransport.VM> GetEntentesTransportPourAffichage(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.CommandText = "select ent.idclient_entente_transport, ent.idclient, ifnull(f.nom,''), ifnull(ty.DescriptionFr,''), ifnull(ty.DescriptionAn,''), ent.mode_paiement, ent.charge_transport, ent.cueillette, ent.defaut, ent.idfournisseur, ent.idfrequence from client_s_entente_transport as ent left join fournisseur_s as f on f.idfournisseur = ent.idfournisseur left join typeentite as ty on ty.id = ent.idfrequence where idclient = @idClient;";
                var reader = commande.ExecuteReader();
                List<EntenteTransport.VM> retour = new List<EntenteTransport.VM>();

                while (reader.Read())
                {
                    // The column order here is not the one in GetEntentesTransport: the supplier
                    // and frequency ids are read last, at indexes 9 and 10.
                    EntenteTransport.VM ent = new EntenteTransport.VM(reader.GetInt32(0), reader.GetInt32(1));
                    ent.Transporteur = reader.GetString(2);
                    ent.EntenteFr = reader.GetString(3);
                    ent.EntenteAn = reader.GetString(4);
                    if (!reader.IsDBNull(5)) ent.ModePaiement = (EntenteTransport.ModeDePaiement)reader.GetInt16(5);
                    if (!reader.IsDBNull(6)) ent.ChargeTransport = reader.GetDecimal(6);
                    ent.Cueillette = Convert.ToBoolean(reader.GetInt16(7));
                    ent.Defaut = Convert.ToBoolean(reader.GetInt16(8));
                    if (!reader.IsDBNull(9)) ent.IdFournisseur = reader.GetInt32(9);
                    if (!reader.IsDBNull(10)) ent.IdFrequence = reader.GetInt32(10);

                    retour.Add(ent);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Obtenir la liste des ententes de transport qui ne sont pas de la cueillette
            /// </summary>
            /// <param name="commande"></param>
            /// <returns></returns>
            public List<EntenteTransport.VM> GetEntentesTransportPourAffichageLivraisonSeulement(MySqlCommand commande)
            {
                // Parameters are cleared first because this query uses none and the command may
                // still hold some from an earlier call. Since nothing is added here, nothing is
                // cleared at the end.
                commande.Parameters.Clear();
                // Covers every client. Pickup agreements are excluded, and so are rows with
                // neither a supplier nor a frequency. The group by merges agreements that share
                // supplier, frequency, payment mode, charge and pickup flag, so each distinct
                // combination appears once. The id and client columns of such a row come from one
                // of the merged rows, with no rule in the query saying which. Rows are sorted by
                // supplier name.
                commande.CommandText = "select ent.idclient_entente_transport, ent.idclient, ifnull(f.nom,''), ifnull(ty.DescriptionFr,''), ifnull(ty.DescriptionAn,''), ent.mode_paiement, ent.charge_transport, ent.cueillette, ent.defaut, ent.idfournisseur, ent.idfrequence from client_s_entente_transport as ent left join fournisseur_s as f on f.idfournisseur = ent.idfournisseur left join typeentite as ty on ty.id = ent.idfrequence where cueillette = 0 and (ent.idfournisseur > 0 or ent.idfrequence > 0) group by ent.idfournisseur, ent.idfrequence, ent.mode_paiement, ent.charge_transport, ent.cueillette order by f.nom;";
                List<EntenteTransport.VM> retour = new List<EntenteTransport.VM>();

                // The using block disposes the reader when the block ends, including when a
                // mapping step throws.
                using (var reader = commande.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        EntenteTransport.VM ent = new EntenteTransport.VM(reader.GetInt32(0), reader.GetInt32(1));
                        ent.Transporteur = reader.GetString(2);
                        ent.EntenteFr = reader.GetString(3);
                        ent.EntenteAn = reader.GetString(4);
                        if (!reader.IsDBNull(5)) ent.ModePaiement = (EntenteTransport.ModeDePaiement)reader.GetInt16(5);
                        if (!reader.IsDBNull(6)) ent.ChargeTransport = reader.GetDecimal(6);
                        ent.Cueillette = Convert.ToBoolean(reader.GetInt16(7));
                        ent.Defaut = Convert.ToBoolean(reader.GetInt16(8));
                        if (!reader.IsDBNull(9)) ent.IdFournisseur = reader.GetInt32(9);
                        if (!reader.IsDBNull(10)) ent.IdFrequence = reader.GetInt32(10);

                        retour.Add(ent);
                    }
                }
                
                return retour;
            }
            #endregion

            #region Contact

            /// <summary>
            /// Lists a client's contacts. Columns 3 to 5 may be NULL and are passed on as null
            /// strings. Column 2 is required, and column 6 is cast to Parametre.TypeContact.
            /// </summary>
            public List<Contact> GetLstContactsParClient(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.CommandText = "select * from client_s_contact where idclient = @idClient;";
                var reader = commande.ExecuteReader();
                // Contact here is Comptabilite.Client.Contact, reached through the using static
                // directive for RENSATIX.Comptabilite.Client.
                List<Comptabilite.Client.Contact> lstRetour = new List<Contact>();

                while(reader.Read())
                {
                    string numI = null;
                    if (!reader.IsDBNull(3)) numI = reader.GetString(3);
                    string numP = null;
                    if (!reader.IsDBNull(4)) numP = reader.GetString(4);
                    string numC = null;
                    if (!reader.IsDBNull(5)) numC = reader.GetString(5);


                    lstRetour.Add(new Contact(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), numI, numP, numC, (Parametre.TypeContact)reader.GetInt16(6)));

                }

                reader.Dispose();

                commande.Parameters.Clear();

                return lstRetour;
            }

            #endregion

        }



    }
}
