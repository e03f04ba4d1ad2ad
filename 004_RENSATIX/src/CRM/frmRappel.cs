/*
 * Shows the current Auth.Usager's reminders of several kinds in one virtual-mode grid and lets the
 * user open, postpone or dismiss them. All state lives in lstRappels, a list of object that can
 * hold transaction Rappel, supplier Note, Attestation, client Activite, client Note and
 * HoraireRappel items; the grid holds only a row count equal to the list size, and
 * dgvRappels_CellValueNeeded reads every cell from the item at the same index. The list comes
 * either from the caller or from the database queries in RemplirTbl, and is kept in reminder-date
 * order until a header click re-sorts it by reading each item again through the per-kind Get
 * methods. Clicking a row opens the linked document, either as an MDI child of menu or, when the
 * form was built with menucomptoir, after a PIN prompt and a permission check. Delete and postpone
 * act on the row stored in indexEnCours and then rebuild the rows.
 */
using System;
using Qios.DevSuite.Components;
using System.Collections.Generic;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Entites.Transaction;
using RENSATIX.Entites;
using System.Windows.Forms;
using System.Linq;
using RENSATIX.VirtualMode;
using static RENSATIX.Comptabilite.Client;
using MySqlConnector;
using System.ComponentModel;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Fournisseur;
using static RENSATIX.Entites.Horaire;
using System.Data;
using Rappel = RENSATIX.Entites.Transaction.Rappel;

namespace RENSATIX.CRM
{
    public partial class frmRappel : QRibbonForm
    {
        /// <summary>
        /// Source for every grid row: row i shows lstRappels[i]. Items are kept as object so the
        /// six reminder kinds can share one list, and every handler branches on the runtime type
        /// with is checks. Adding a kind means adding a branch in each of these chains: the two
        /// date orderings, CellValueNeeded, both click handlers, delete, postpone and the header
        /// sort.
        /// </summary>
        List<object> lstRappels = new List<object>();
        /// <summary>
        /// Index into lstRappels of the row picked by the last single click, or -1 for none. new
        /// int() gives 0, but Chargement sets -1 before any click can happen, and RemplirTbl and
        /// the header sort reset it after each rebuild. btnSupprimer and btnReporter do nothing but
        /// warn while it is below 0 or past the end of the list.
        /// </summary>
        int indexEnCours = new int();

        /// <summary>
        /// Main window. It is set by the first and third constructors and stays null in the second.
        /// When it is not null, linked documents open as MDI children of it with no PIN prompt and
        /// no permission check.
        /// </summary>
        menu menu;
        /// <summary>
        /// Counter window, set only by the second constructor. When menu is null, opening a
        /// document goes through GetUsagerEnCours and a permission check, and the open is queued on
        /// this window with Auth.Usager switched to the PIN user.
        /// </summary>
        menucomptoir menucomptoir;

        /// <summary>
        /// Shows reminders already gathered by the caller, opened from the main window. Chargement
        /// orders them by date into a new list built by OrderBy and ToList, so the caller's list
        /// keeps its own order.
        /// </summary>
        public frmRappel(List<object> lst, menu men)
        {
            // Must run first: every later step uses dgvRappels, dtpDate or the captions that it
            // creates.
            InitializeComponent();

            // Set before Chargement adds rows, because the row template applies only to rows added
            // later. With AutoSizeRowsMode AllCells, rows still grow to fit wrapped details text
            // but never drop below 30 pixels.
            dgvRappels.RowTemplate.MinimumHeight = 30;
            this.menu = men;
            lstRappels = lst;
            // Only captions change here. The French texts set by the designer stay when the
            // language is not English.
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Same steps as the first constructor, for the counter window. Because menu stays null,
        /// every document open from this form goes through the PIN prompt and a permission check
        /// for the kind of document.
        /// </summary>
        public frmRappel(List<object> lst, menucomptoir men)
        {
            InitializeComponent();

            dgvRappels.RowTemplate.MinimumHeight = 30;
            this.menucomptoir = men;
            lstRappels = lst;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Starts with an empty list, so Chargement adds no rows. RemplirTbl(LoadDB: true) then
        /// queries the five reminder kinds for Auth.Usager. The list always comes from that call,
        /// whatever the loadFromDB argument is.
        /// </summary>
        public frmRappel(bool loadFromDB, menu menu)
        {
            InitializeComponent();

            dgvRappels.RowTemplate.MinimumHeight = 30;
            this.lstRappels = new List<object>();
            this.menu = menu;
            ChargerTraduction();
            Chargement();
            RemplirTbl(LoadDB: true);
        }

        /// <summary>
        /// Swaps the captions to English when Langue.IsAnglais() is true. ColType keeps its
        /// designer header "Type" in both languages.
        /// </summary>
        void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Reminders";
                qitmQuitter.Title = "Close";
                this.qitmAjouterRappel.Title = "New reminder";
                this.chxRappelFutur.Text = "Show upcoming reminders";
                ColReference.HeaderText = "Reference";
                ColDetailsClient.HeaderText = "Customer / Supplier";
                ColDetailsRappel.HeaderText = "Details";
                ColDateRappel.HeaderText = "Reminder date";
                this.ColRetard.HeaderText = "Overdue";
                label1.Text = "Postpone to the desired date and time";
                btnReporter.Text = "Postpone";
                btnSupprimerTout.Text = "Dismiss all";
                btnSupprimer.Text = "Dismiss";
            }
        }

        void Chargement()
        {
            // Reset before any rows exist, so Supprimer and Reporter cannot act on an index that
            // belongs to another list.
            indexEnCours = -1;
            // The designer leaves the box unchecked, so this assignment normally changes nothing
            // and raises no CheckedChanged. If it did raise the event, the handler would reload
            // from the database through RemplirTbl(true) and replace the caller's list.
            chxRappelFutur.Checked = false;
            // Orders by reminder time: Date for a transaction Rappel and DateRappel for the other
            // kinds. The chain ends in a cast to Comptabilite.Client.Note, so every item must be
            // one of the six tested types, or the cast throws InvalidCastException. Example: items
            // due at 09:00 and at 08:30 on the same day end up with the 08:30 one first.
            lstRappels = lstRappels.OrderBy(r => r.GetType() == typeof(Rappel) ? ((Rappel)r).Date : r.GetType() == typeof(Comptabilite.Fournisseur.Note) ? ((Comptabilite.Fournisseur.Note)r).DateRappel : r.GetType() == typeof(Attestation) ? ((Attestation)r).DateRappel : r.GetType() == typeof(Comptabilite.Client.Activite) ? ((Comptabilite.Client.Activite)r).DateRappel
                : r.GetType() == typeof(Entites.Horaire.HoraireRappel) ? ((Entites.Horaire.HoraireRappel)r).DateRappel : ((Comptabilite.Client.Note)r).DateRappel).ToList<object>();
            // In virtual mode this adds Count blank rows, whose cells are filled on demand by
            // dgvRappels_CellValueNeeded. The guard is needed because Rows.Add(int) rejects a
            // count below 1 with ArgumentOutOfRangeException.
            if (lstRappels.Count > 0) dgvRappels.Rows.Add(lstRappels.Count);
            // Clears any selection the grid applied to the new rows, so nothing looks selected
            // while indexEnCours is -1.
            dgvRappels.ClearSelection();
            // Default postpone target is 15 minutes from now. Setting it raises
            // dtpDate_ValueChanged, but the value is in the future, so no warning shows.
            dtpDate.Value = DateTime.Now.AddMinutes(15);
        }

        /// <summary>
        /// Rebuilds the grid rows. With LoadDB true, it first replaces lstRappels with fresh
        /// database data for Auth.Usager. With false, it only shows the in-memory list again, which
        /// btnSupprimer relies on after removing one item locally.
        /// </summary>
        void RemplirTbl(bool LoadDB)
        {
            // Rows are cleared first, so the grid does not ask CellValueNeeded for rows of the old
            // list while the list is being replaced.
            dgvRappels.Rows.Clear();
            if (LoadDB)
            {
                // The checkbox decides whether reminders that are not yet due are included, and
                // the same flag goes to all five queries.
                bool futur = chxRappelFutur.Checked;
                List<Rappel> lstRappelTransaction = Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelATraiterParUsager(Auth.Usager.Id, futur, true, null, null);
                List<Comptabilite.Fournisseur.Note> lstRappelfournisseur = Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelFournisseur(Auth.Usager.Id, futur, true, null, null);
                List<Attestation> lstRappelAtt = Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelAttestationFournisseur(Auth.Usager.Id, futur, true, null, null);
                List<HoraireRappel> horaireRappels = Singleton.GetInstance.GetDatabase.GetCrm.GetLstRappelHoraire(Auth.Usager.Id, futur, true, null, null);
                List<Comptabilite.Client.Note> lstNoteRv = Singleton.GetInstance.GetDatabase.GetCrm.GetLstNoteRV(Auth.Usager.Id, futur, true, null, null);
                // Activite items are not fetched here. They appear only when a caller passes them
                // to one of the first two constructors, so a database reload removes them from the
                // grid.
                lstRappels = new List<object>();
                lstRappels.AddRange(lstRappelTransaction);
                lstRappels.AddRange(lstRappelfournisseur);
                lstRappels.AddRange(lstRappelAtt);
                lstRappels.AddRange(lstNoteRv);
                lstRappels.AddRange(horaireRappels);
                // Same date ordering as Chargement, so items from the five queries mix by reminder
                // time instead of staying grouped by kind. Example: a supplier note due at 08:00
                // comes before a transaction reminder due at 10:00, even though transaction
                // reminders were added to the list first.
                lstRappels = lstRappels.OrderBy(r => r.GetType() == typeof(Rappel) ? ((Rappel)r).Date : r.GetType() == typeof(Comptabilite.Fournisseur.Note) ? ((Comptabilite.Fournisseur.Note)r).DateRappel : r.GetType() == typeof(Attestation) ? ((Attestation)r).DateRappel : r.GetType() == typeof(Comptabilite.Client.Activite) ? ((Comptabilite.Client.Activite)r).DateRappel 
                    : r.GetType() == typeof(HoraireRappel) ? ((HoraireRappel)r).DateRappel : ((Comptabilite.Client.Note)r).DateRappel).ToList<object>();
                this.lstRappels = lstRappels;
            }
            // Uses the count of the new list. An empty list adds no rows and leaves the grid
            // blank.
            if (lstRappels.Count > 0) dgvRappels.Rows.Add(this.lstRappels.Count);

            dgvRappels.ClearSelection();
            // Any earlier click index no longer matches the rebuilt list, so a row must be clicked
            // again before Supprimer or Reporter will act.
            indexEnCours = -1;
        }

        /// <summary>
        /// Reads one transaction reminder again, for the header sort. It returns null when no row
        /// matches, which includes a reminder not yet due while futur is false. Otherwise it fills
        /// the display fields the grid reads: reference, client details and Retard.
        /// </summary>
        Rappel getTransactionRappel(int idUser, int id, bool futur)
        {
            using (Connexion cnx = new Connexion(false))
            {
                MySqlCommand cmd = cnx.MySqlCommande;
                cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUser;
                cmd.Parameters.Add("@idRappel", MySqlDbType.Int32).Value = id;
                cmd.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;

                // The trailing space in the base text lets the optional date clause be appended
                // directly. With futur true the clause is left out, so a reminder due later still
                // matches.
                cmd.CommandText = @"select * from transactions_rappel where idusager = @idUser and idtransactions_rappel = @idRappel ";
                if (!futur) cmd.CommandText += "and date <= @date; ";
                cmd.Connection.Open();

                var r = cmd.ExecuteReader();
                Rappel rappel = null;
                // Only the first row is read; the filter on the reminder id and user is expected
                // to match at most one row.
                if (r.Read())
                {
                    int? idLigneTransaction;
                    // Column 5 holds the optional transaction line id. A database NULL becomes a
                    // null int? instead of reaching GetInt32, which cannot read NULL.
                    if (!r.IsDBNull(5)) idLigneTransaction = r.GetInt32(5); else idLigneTransaction = null;
                    // Columns are read by position: 0 to 4 and 6 go to the constructor. The select
                    // * column order of transactions_rappel must therefore match these indexes.
                    rappel = new Transaction.Rappel(r.GetInt32(0), r.GetInt32(1), r.GetInt32(2), r.GetDateTime(3),
                        r.GetString(4).Trim(), idLigneTransaction,r.GetInt32(6));
                    // A reminder with no transaction (IdTransaction 0 or less) gets an empty
                    // reference. That empty text also keeps a Reference click from opening
                    // anything for it.
                    if (rappel.IdTransaction > 0) rappel.ReferenceTransaction = Singleton.GetInstance.GetDatabase.GetFacturation.
                            GetReferenceParTransac(rappel.IdTransaction, null, null, false).ToString();
                    else rappel.ReferenceTransaction = "";
                    if (rappel.IdTransaction > 0)
                    {
                        // The transaction and then its client are loaded only to build the text of
                        // the client column.
                        Entites.Transaction tempTrans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(rappel.IdTransaction, null, null, false);
                        Comptabilite.Client tempClient = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(tempTrans.IdClient, null, null, false);
                        string ret = string.Empty;
                        // Builds the client text: the transaction reference, then the company name
                        // for a compagnie client or first name and last name for a person. The
                        // four ship-to lines follow, the first after a newline and the others
                        // separated by tabs. Trim then drops whitespace at either end, such as the
                        // final tab when the last ship-to line is empty.
                        ret = string.Format("{0} - {1} - ", tempTrans.Reference,
                            tempClient.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? tempClient.Nom : tempClient.Prenom + " " + tempClient.Nom);
                        ret += string.Format("\n{0}", tempTrans.ExpedieA1); ret += string.Format("\t{0}", tempTrans.ExpedieA2); ret += string.Format("\t{0}", tempTrans.ExpedieA3);
                        ret += string.Format("\t{0}", tempTrans.ExpedieA4);
                        rappel.DetailsClient = ret.Trim();
                    }
                    else rappel.DetailsClient = "";
                    // Whole days since the reminder time. Example: due three days and five hours
                    // ago gives 3. A reminder due later gives a negative span, so Retard is not
                    // assigned, and the grid shows a blank cell for a zero delay.
                    int retard = (DateTime.Now - rappel.Date).Days;
                    if (retard >= 0)
                        rappel.Retard = retard;
                }
                // Closes the connection and removes the three parameters from the command before
                // the using block disposes the Connexion.
                cnx.MySqlCommande.Connection.Close();
                cnx.MySqlCommande.Parameters.Clear();

                return rappel;
            }
        }

        /// <summary>
        /// Reads one supplier attestation reminder again, for the header sort. Only reminders still
        /// open (rappel_traiter = 0) and assigned to idUser match, and null comes back when none
        /// does.
        /// </summary>
        Attestation GetRappelAttestationFournisseur(int idUser, int id, bool futur)
        {
            using (Connexion cnx = new Connexion(false))
            {
                MySqlCommand cmd = cnx.MySqlCommande;
                cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUser;
                cmd.Parameters.Add("@idAttestation", MySqlDbType.Int32).Value = id;
                cmd.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;
                cmd.Parameters.Add("@type", MySqlDbType.Int32).Value = 0;

                // The last selected column is the supplier label: the plain name when
                // nom_affichage is empty or NULL, otherwise "name - display name". It comes after
                // att.*, at position 12.
                cmd.CommandText = @"select att.*, if (f.nom_affichage = '' or f.nom_affichage is null, f.nom, concat(f.nom, ' - ', f.nom_affichage)) 
                from fournisseur_s_attestation as att join fournisseur_s as f on f.idfournisseur = att.idfournisseur 
                where att.idusager_rappel = @idUser and att.rappel_traiter = 0 and att.idfournisseur_attestation = @idAttestation ";
                if (!futur) cmd.CommandText += "and att.date_rappel <= @date; ";
                cmd.Connection.Open();

                var r = cmd.ExecuteReader();
                Attestation att = null;
                if (r.Read())
                {
                    // Positions 0 to 11 follow the column order of fournisseur_s_attestation. The
                    // nullable columns 4, 5, 7, 10 and 11 are tested with IsDBNull before they are
                    // read.
                    att = new Attestation(r.GetInt32(0), r.GetInt32(1));
                    att.DateRecu = r.GetDateTime(2);
                    att.DateEcheance = r.GetDateTime(3);
                    if (!r.IsDBNull(4)) att.DateValidation = r.GetDateTime(4);
                    if (!r.IsDBNull(5)) att.Note = r.GetString(5);
                    att.StatutAttestation = (Attestation.Statut)r.GetInt16(6);
                    if (!r.IsDBNull(7)) att.PieceJointe = r.GetString(7);
                    att.IdUsagerRappel = r.GetInt32(8);
                    att.RappelTraiter = Convert.ToBoolean(r.GetInt16(9));
                    if (!r.IsDBNull(10)) att.DateRappel = r.GetDateTime(10);
                    // The attachment is stored compressed and is expanded with
                    // Methodes.DeCompressByteArray when it is read.
                    if (!r.IsDBNull(11)) att.FichierPieceJointe = Methodes.DeCompressByteArray((byte[])r.GetValue(11));
                    att.Fournisseur = r.GetString(12);
                    // Text for the Details column: the due-date label in the current language, the
                    // long date, then the attestation note after a blank line.
                    att.DetailsRappel = string.Format("{0} : {1}\n\n{2}",
                        Langue.IsAnglais() ? "Due date" : "Date d'échéance", att.DateEcheance.ToLongDateString(), att.Note);
                    // Counted from the full reminder time. Supplier and client notes instead count
                    // from midnight of the reminder day. Example: a reminder set for yesterday at
                    // 23:00, checked at 08:00, is 9 hours old, so this gives 0 days.
                    int retard = (DateTime.Now - att.DateRappel).Days;
                    if (retard >= 0)
                        att.Retard = retard;
                }
                cnx.MySqlCommande.Connection.Close();
                cnx.MySqlCommande.Parameters.Clear();
                return att;
            }
        }

        /// <summary>
        /// Reads one supplier note reminder again, for the header sort. Only notes of type 0 that
        /// have a reminder date and are assigned to idUser match.
        /// </summary>
        Comptabilite.Fournisseur.Note GetRappelFournisseur(int idUser, int id, bool futur)
        {
            using (Connexion cnx = new Connexion(false))
            {
                MySqlCommand cmd = cnx.MySqlCommande;
                cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUser;
                cmd.Parameters.Add("@idFnote", MySqlDbType.Int32).Value = id;
                cmd.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;
                cmd.Parameters.Add("@type", MySqlDbType.Int32).Value = 0;

                // @type is fixed to 0 above, so this query never returns supplier notes of any
                // other type.
                cmd.CommandText = @"select n.*, f.nom from fournisseur_s_note as n 
                                                            join fournisseur_s as f on f.idfournisseur = n.idfournisseur 
                                                            where n.type = @type and n.date_rappel is not null and n.idusager_rappel = @idUser and n.idfournisseur_note = @idFnote ";
                if (!futur) cmd.CommandText += "and n.date_rappel <= @date; ";
                cmd.Connection.Open();

                var r = cmd.ExecuteReader();
                Comptabilite.Fournisseur.Note note = null;
                // If several rows matched, each read would overwrite note and the last row would
                // win. The filter on the note id normally returns a single row.
                while (r.Read())
                {
                    // Positions 0 to 7 feed the constructor. Positions 8 to 10 are the reminder
                    // date, the reminder user and the compressed attachment, and 11 is the
                    // supplier name from the join.
                    note = new Comptabilite.Fournisseur.Note(r.GetInt32(0), r.GetInt32(1), r.GetInt32(2), r.GetString(3), r.GetString(4), r.GetDateTime(5), (Comptabilite.Fournisseur.Note.Type)r.GetInt16(6), Convert.ToBoolean(r.GetInt16(7)), null);
                    if (!r.IsDBNull(8)) note.DateRappel = r.GetDateTime(8);
                    note.IdUsagerRappel = r.GetInt32(9); 
                    if (!r.IsDBNull(10)) note.PieceJointe = Methodes.DeCompressByteArray((byte[])r.GetValue(10));
                    note.Fournisseur = r.GetString(11);
                    // Text for the client column: "supplier - title".
                    note.DetailsClient = string.Format("{0} - {1}", note.Fournisseur, note.Titre);
                    // Counted from midnight of the reminder day. Example: a reminder yesterday at
                    // 23:00, checked at 08:00, is measured from yesterday 00:00; that gives 1 day
                    // and 8 hours, so Retard is 1.
                    int retard = (DateTime.Now - note.DateRappel.Value.Date).Days;
                    if (retard >= 0)
                        note.Retard = retard;
                }
                cnx.MySqlCommande.Connection.Close();
                cnx.MySqlCommande.Parameters.Clear();
                return note;
            }
        }

        /// <summary>
        /// Reads one client note reminder again, for the header sort. A note can carry an
        /// appointment reminder or a plain note reminder. The query unions both sources and tags
        /// each row with TypeNote: 1 for an appointment, 0 for a plain note.
        /// </summary>
        Comptabilite.Client.Note GetNoteRV(int idUser, int id, bool futur)
        {
            using (Connexion cnx = new Connexion(false))
            {
                MySqlCommand cmd = cnx.MySqlCommande;
                cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUser;
                cmd.Parameters.Add("@idNote", MySqlDbType.Int32).Value = id;
                cmd.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;

                // Both halves select n.* plus the same three extra columns, so positions line up
                // across the union. client_s_note fills positions 0 to 16, then date_rappel is at
                // 17, idusager_rappel at 18 and TypeNote at 19. The outer WHERE applies to rows
                // from both halves.
                cmd.CommandText = @"select * from (SELECT n.*,r.date_rappel,r.idusager_rappel,1 TypeNote from client_s_note as n join client_s_note_rendezvous_rappel as r on r.idrendezvous = n.idclient_note 
                                                    UNION ALL SELECT n.*,r.date_rappel,r.idusager_rappel,0 TypeNote from client_s_note as n join client_s_note_rappel as r on r.idnote_rappel = n.idclient_note ) as sel where idusager_rappel = @idUser and idclient_note = @idNote ";
                if (!futur) cmd.CommandText += "and date_rappel <= @date; ";
                cmd.Connection.Open();

                var r = cmd.ExecuteReader();
                Comptabilite.Client.Note note = null;
                // If a note has both an appointment reminder and a note reminder for this user,
                // two rows match. The later row overwrites the earlier one, so EstRV then depends
                // on which half the server returns last.
                while (r.Read())
                {
                    Comptabilite.Client.Activite act;
                    Comptabilite.Client note2;
                    int retard;
                    // Positions up to 13 feed the note. The status at 10 and the category at 13
                    // are cast to their enums.
                    note = new Comptabilite.Client.Note(r.GetInt32(0), r.GetInt32(1), r.GetString(2), r.GetString(3).Trim(),
                        r.GetDateTime(4), (Comptabilite.Client.Note.Type)r.GetInt16(5), Convert.ToBoolean(r.GetInt16(6)), r.GetInt32(7), null, (Comptabilite.Client.Activite.Status)r.GetInt16(10),
                        (Comptabilite.Client.Activite.Category)r.GetInt16(13));
                    if (!r.IsDBNull(9)) note.DateNote = r.GetDateTime(9);
                    note.IdUsagerModif = r.GetInt32(11);
                    if (!r.IsDBNull(12)) note.DateDeModification = r.GetDateTime(12);
                    else note.DateDeModification = null;
                    // Read without an IsDBNull check, so a NULL reminder date here would throw
                    // instead of leaving DateRappel empty.
                    note.DateRappel = r.GetDateTime(17);

                    // TypeNote sets EstRV. Delete and postpone later use it to choose
                    // DeleteReminderRV or PostPoneRv over the plain note versions.
                    note.EstRV = r.GetBoolean(19);

                    // The note's activity decides where the reference comes from: a transaction
                    // reference, a requisition or supplier requisition number, a service call
                    // number, a sample id or an order number. Any other activity type leaves the
                    // reference empty, and the Reference click then opens nothing.
                    act = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(note.IdActivite, null, null, false);
                    if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction) note.ReferenceTransaction = Convert.ToString(Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(act.IdTypeActivite, null, null, false));
                    else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetour)
                    {
                        note.ReferenceTransaction = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(act.IdTypeActivite, null, null, false).Numero.ToString();
                    }
                    else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
                    {
                        note.ReferenceTransaction = Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(act.IdTypeActivite, null, null, false).Numero.ToString();
                    }
                    else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
                    {
                        note.ReferenceTransaction = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(act.IdTypeActivite, null, null, false).numero.ToString();
                    }
                    else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.echantillon)
                    {
                        note.ReferenceTransaction = Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(act.IdTypeActivite, null, null, false).IdEchantillon.ToString();
                    }
                    else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
                    {
                        note.ReferenceTransaction = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(act.IdTypeActivite, null, null, false).NoCommande;
                    }
                    else note.ReferenceTransaction = "";

                    // The client is found from the note's activity id, using one lookup for the
                    // client id and a second one for the client record.
                    note2 = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(Singleton.GetInstance.GetDatabase.GetClient.getIdClientParIdActivite(note.IdActivite, null, null, false), null, null, false);
                    // Trim removes the leading space when Prenom is empty, as for a company.
                    // Example: Prenom "" and Nom "X" give "X".
                    note.NomClient = (note2.Prenom + " " + note2.Nom).Trim();
                    // Counted from midnight of the reminder day, as for the supplier note.
                    retard = (DateTime.Now - note.DateRappel.Value.Date).Days;
                    if (retard >= 0)
                        note.Retard = retard;
                }
                cnx.MySqlCommande.Connection.Close();
                cnx.MySqlCommande.Parameters.Clear();
                return note;
            }
        }

        /// <summary>
        /// Reads one schedule reminder again, for the header sort. A single query brings the
        /// schedule and its client, plus an optional detail comment and linked transaction
        /// reference through outer joins.
        /// </summary>
        HoraireRappel GetRappelHoraire(int idUser, int id, bool futur)
        {
            using (Connexion cnx = new Connexion(false))
            {
                MySqlCommand cmd = cnx.MySqlCommande;
                cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = idUser;
                cmd.Parameters.Add("@idHoraire", MySqlDbType.Int32).Value = id;
                cmd.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now;

                // NomClient is built in SQL: the company name, or an empty string, when
                // type_client is 1, and otherwise first name and last name. The detail and
                // transaction use LEFT JOIN, so a schedule without them still returns a row with
                // NULLs. The client join is an inner join, so the client row must exist.
                cmd.CommandText = @"SELECT hr.idhoraire, hr.idusager, hr.date_rappel,   hd.commentaire, t.reference, IF(c.type_client = 1, IFNULL(c.nom, ''), CONCAT(c.prenom, ' ', c.nom)) AS NomClient, h.idtransaction FROM horaire_rappel AS hr JOIN horaire AS h ON hr.idhoraire = h.idhoraire LEFT JOIN horaire_detail AS hd ON h.idhoraire = hd.idhoraire LEFT JOIN transactions AS t ON h.idtransaction = t.idtransactions JOIN client_s AS c ON h.idclient = c.idclient  WHERE hr.idusager = @idUser  AND hr.idhoraire = @idHoraire ";
                if (!futur) cmd.CommandText += "AND hr.date_rappel <= @date ";
                cmd.Connection.Open();

                var r = cmd.ExecuteReader();
                HoraireRappel rappel = null;
                // If horaire_detail holds several rows for the schedule, each one produces a
                // result row and the last one read wins.
                while (r.Read())
                {
                    // NULL columns become null values instead of being read, so Reference and
                    // IdTransaction stay null for a schedule with no transaction.
                    rappel = new HoraireRappel(r.GetInt32(0), r.GetInt32(1), r.GetDateTime(2))
                    {
                        Commentaire = r.IsDBNull(3) ? null : r.GetString(3),
                        Reference = r.IsDBNull(4) ? (int?)null : r.GetInt32(4),
                        NomClient = r.IsDBNull(5) ? null : r.GetString(5),
                        IdTransaction = r.IsDBNull(6) ? (int?)null : r.GetInt32(6)
                    };

                    // Counted from midnight of the reminder day.
                    int retard = (DateTime.Now - rappel.DateRappel.Date).Days;
                    if (retard >= 0)
                        rappel.Retard = retard;
                }
                cnx.MySqlCommande.Connection.Close();
                cnx.MySqlCommande.Parameters.Clear();
                return rappel;
            }
        }

        /// <summary>
        /// Shows a modal frmSaisirNip and returns the user it selected. Every caller stops when the
        /// result is null.
        /// </summary>
        Usager GetUsagerEnCours()
        {
            var f = new frmSaisirNip("");
            f.ShowDialog();
            return f.UsagerSelectionne;
        }

        /// <summary>
        /// A single click records the selection, and a click on the Reference column opens the
        /// linked document. In counter mode the queued open runs under the PIN user, and
        /// Auth.Usager goes back to the counter user once the opened form is closed.
        /// </summary>
        private void dgvRappels_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header row gives RowIndex -1. That click and any index past the list
            // end are ignored, and indexEnCours keeps its value.
            if (e.RowIndex > -1 && this.lstRappels != null && e.RowIndex < this.lstRappels.Count)
            {
                // Stored before any column test, so a click anywhere on a row picks that row for
                // Supprimer and Reporter.
                indexEnCours = e.RowIndex;
                object item = this.lstRappels[indexEnCours];

                #region Activité
                if (item is Comptabilite.Client.Activite)
                {
                    // Only the Reference cell opens a document, and only when the item has a
                    // reference. For Activite items, CellValueNeeded leaves that cell blank.
                    if (dgvRappels.Columns[e.ColumnIndex].Name == "ColReference" && !string.IsNullOrWhiteSpace(((Comptabilite.Client.Activite)item).ReferenceTransaction)) 
                    {
                        Comptabilite.Client.Activite act = (Comptabilite.Client.Activite)item;
                        if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction)
                        {
                            // Main-window path: no PIN prompt and no permission check, and the
                            // form becomes an MDI child of menu.
                            if (menu != null)
                            {
                                // BeginInvoke queues the open, so it runs only after this click
                                // handler has returned.
                                menu.BeginInvoke(new Action(() =>
                                {
                                    var frm = new frmTransaction2(act.IdTypeActivite);
                                    frm.MdiParent = menu;
                                    frm.Show();
                                }));
                            }
                            else
                            {
                                // Counter path: the user who enters the PIN, not the counter user,
                                // must hold the permission for this kind of document, which is
                                // Facturation for a transaction.
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.Facturation)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                }
                                else
                                {
                                    // Auth.Usager is restored just after BeginInvoke returns,
                                    // which is before the queued action runs. The queued action
                                    // therefore sets the PIN user itself and restores
                                    // Auth.UsagerComptoir once the form is closed.
                                    Auth.Usager = us;
                                    menucomptoir.BeginInvoke(new Action(() =>
                                    {
                                        Auth.Usager = us;
                                        var frm = new frmTransaction2(act.IdTypeActivite);
                                        frm.ShowDialog();
                                        Auth.Usager = Auth.UsagerComptoir;
                                    }));
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                        else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetour)
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    // frmRequisition2 takes the requisition number, so the
                                    // requisition is loaded by id to get Numero inside the queued
                                    // action.
                                    var frm = new frmRequisition2(Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(act.IdTypeActivite, null, null, false).Numero, false);
                                    frm.MdiParent = menu;
                                    frm.Show();
                                }));
                            }
                            else
                            {
                                // Return requisitions need the BonRequisition permission on the
                                // PIN user.
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.BonRequisition)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                }
                                else
                                {
                                    Auth.Usager = us;
                                    menucomptoir.BeginInvoke(new Action(() =>
                                    {
                                        Auth.Usager = us;
                                        var frm = new frmRequisition2(Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(act.IdTypeActivite, null, null, false).Numero, false);
                                        frm.ShowDialog();
                                        Auth.Usager = Auth.UsagerComptoir;
                                    }));
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                        else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    // frmRequisitionFournisseur receives the loaded supplier
                                    // requisition object itself, not an id.
                                    var frm = new frmRequisitionFournisseur(Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(act.IdTypeActivite, null, null, false));
                                    frm.MdiParent = menu;
                                    frm.Show();
                                }));
                            }
                            else
                            {
                                // Customer returns need the BonRetourClient permission on the PIN
                                // user.
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.BonRetourClient)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                }
                                else
                                {
                                    Auth.Usager = us;
                                    menucomptoir.BeginInvoke(new Action(() =>
                                    {
                                        Auth.Usager = us;
                                        var frm = new frmRequisitionFournisseur(Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(act.IdTypeActivite, null, null, false));
                                        frm.ShowDialog();
                                        Auth.Usager = Auth.UsagerComptoir;
                                    }));
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                        else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
                        {
                            if (menu != null)
                            {
                                // A rencontre activity opens frmAppelService through the
                                // three-argument constructor (true, false). Every other category
                                // uses the two-argument constructor with false.
                                if (act.Categorie == Comptabilite.Client.Activite.Category.rencontre)
                                {
                                    menu.BeginInvoke(new Action(() =>
                                    {
                                        var frm = new frmAppelService(act.IdTypeActivite, true, false);
                                        frm.MdiParent = menu;
                                        frm.Show();
                                    }));
                                }
                                else
                                {
                                    menu.BeginInvoke(new Action(() =>
                                    {
                                        var frm = new frmAppelService(act.IdTypeActivite, false);
                                        frm.MdiParent = menu;
                                        frm.Show();
                                    }));
                                }
                            }
                            else
                            {
                                // Service calls need the AppelDeService permission. The category
                                // choice is made inside the permitted branch, so both constructors
                                // run under the PIN user.
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.AppelDeService)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                }
                                else
                                {
                                    Auth.Usager = us;
                                    if (act.Categorie == Comptabilite.Client.Activite.Category.rencontre)
                                    {
                                        menucomptoir.BeginInvoke(new Action(() =>
                                        {
                                            Auth.Usager = us;
                                            var frm = new frmAppelService(act.IdTypeActivite, true, false);
                                            frm.ShowDialog();
                                            Auth.Usager = Auth.UsagerComptoir;
                                        }));
                                    }
                                    else
                                    {
                                        menucomptoir.BeginInvoke(new Action(() =>
                                        {
                                            Auth.Usager = us;
                                            var frm = new frmAppelService(act.IdTypeActivite, false);
                                            frm.ShowDialog();
                                            Auth.Usager = Auth.UsagerComptoir;
                                        }));
                                    }
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                        else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.echantillon)
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    // frmEchantillons is given the sample id as text.
                                    var frm = new frmEchantillons(act.IdTypeActivite.ToString());
                                    frm.MdiParent = menu;
                                    frm.Show();
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.Echantillons)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                }
                                else
                                {
                                    Auth.Usager = us;
                                    menucomptoir.BeginInvoke(new Action(() =>
                                    {
                                        Auth.Usager = us;
                                        var frm = new frmEchantillons(act.IdTypeActivite.ToString());
                                        frm.ShowDialog();
                                        Auth.Usager = Auth.UsagerComptoir;
                                    }));
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                        else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    var boncmd = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(act.IdTypeActivite, null, null, false);
                                    // The order form opens modally even from the main window. Its
                                    // third argument is true when Auth.Usager lacks
                                    // CommandeDirecte. On the counter path, Auth.Usager inside the
                                    // queued action is the PIN user, who passed that check, so the
                                    // argument is false there.
                                    var frm = new frmBonDeCommande(boncmd, frmBonDeCommande.Provenance.historique, !Auth.Usager.Permissions.CommandeDirecte);
                                    frm.ShowDialog();
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.CommandeDirecte)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                }
                                else
                                {
                                    Auth.Usager = us;
                                    menucomptoir.BeginInvoke(new Action(() =>
                                    {
                                        Auth.Usager = us;
                                        var boncmd = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(act.IdTypeActivite, null, null, false);
                                        var frm = new frmBonDeCommande(boncmd, frmBonDeCommande.Provenance.historique, !Auth.Usager.Permissions.CommandeDirecte);
                                        frm.ShowDialog();
                                        Auth.Usager = Auth.UsagerComptoir;
                                    }));
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                    }
                }
                #endregion
                #region Note
                else if (item is Comptabilite.Client.Note)
                {
                    if (dgvRappels.Columns[e.ColumnIndex].Name == "ColReference" && !string.IsNullOrWhiteSpace(((Comptabilite.Client.Note)item).ReferenceTransaction))
                    {
                        // A note holds only its activity id, so the activity is fetched here to
                        // learn the document type and id. The branches below follow the same rules
                        // as the Activite region.
                        var act = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(((Comptabilite.Client.Note)item).IdActivite, null, null, false);
                        if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.transaction)
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    var frm = new frmTransaction2(act.IdTypeActivite);
                                    frm.MdiParent = menu;
                                    frm.Show();
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.Facturation)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                }
                                else
                                {
                                    Auth.Usager = us;
                                    menucomptoir.BeginInvoke(new Action(() =>
                                    {
                                        Auth.Usager = us;
                                        var frm = new frmTransaction2(act.IdTypeActivite);
                                        frm.ShowDialog();
                                        Auth.Usager = Auth.UsagerComptoir;
                                    }));
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                        else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetour)
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    var frm = new frmRequisition2(Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(act.IdTypeActivite, null, null, false).Numero, false);
                                    frm.MdiParent = menu;
                                    frm.Show();
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.BonRequisition)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                }
                                else
                                {
                                    Auth.Usager = us;
                                    menucomptoir.BeginInvoke(new Action(() =>
                                    {
                                        Auth.Usager = us;
                                        var frm = new frmRequisition2(Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(act.IdTypeActivite, null, null, false).Numero, false);
                                        frm.ShowDialog();
                                        Auth.Usager = Auth.UsagerComptoir;
                                    }));
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                        else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.bonRetourClient)
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    var frm = new frmRequisitionFournisseur(Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(act.IdTypeActivite, null, null, false));
                                    frm.MdiParent = menu;
                                    frm.Show();
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.BonRetourClient)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                }
                                else
                                {
                                    Auth.Usager = us;
                                    menucomptoir.BeginInvoke(new Action(() =>
                                    {
                                        Auth.Usager = us;
                                        var frm = new frmRequisitionFournisseur(Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(act.IdTypeActivite, null, null, false));
                                        frm.ShowDialog();
                                        Auth.Usager = Auth.UsagerComptoir;
                                    }));
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                        else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
                        {
                            if (menu != null)
                            {
                                if (act.Categorie == Comptabilite.Client.Activite.Category.rencontre)
                                {
                                    menu.BeginInvoke(new Action(() =>
                                    {
                                        var frm = new frmAppelService(act.IdTypeActivite, true, false);
                                        frm.MdiParent = menu;
                                        frm.Show();
                                    }));
                                }
                                else
                                {
                                    menu.BeginInvoke(new Action(() =>
                                    {
                                        var frm = new frmAppelService(act.IdTypeActivite, false);
                                        frm.MdiParent = menu;
                                        frm.Show();
                                    }));
                                }
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.AppelDeService)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                }
                                else
                                {
                                    Auth.Usager = us;
                                    if (act.Categorie == Comptabilite.Client.Activite.Category.rencontre)
                                    {
                                        menucomptoir.BeginInvoke(new Action(() =>
                                        {
                                            Auth.Usager = us;
                                            var frm = new frmAppelService(act.IdTypeActivite, true, false);
                                            frm.ShowDialog();
                                            Auth.Usager = Auth.UsagerComptoir;
                                        }));
                                    }
                                    else
                                    {
                                        menucomptoir.BeginInvoke(new Action(() =>
                                        {
                                            Auth.Usager = us;
                                            var frm = new frmAppelService(act.IdTypeActivite, false);
                                            frm.ShowDialog();
                                            Auth.Usager = Auth.UsagerComptoir;
                                        }));
                                    }
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                        else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.echantillon)
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    var frm = new frmEchantillons(act.IdTypeActivite.ToString());
                                    frm.MdiParent = menu;
                                    frm.Show();
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.Echantillons)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                }
                                else
                                {
                                    Auth.Usager = us;
                                    menucomptoir.BeginInvoke(new Action(() =>
                                    {
                                        Auth.Usager = us;
                                        var frm = new frmEchantillons(act.IdTypeActivite.ToString());
                                        frm.ShowDialog();
                                        Auth.Usager = Auth.UsagerComptoir;
                                    }));
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                        else if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.boncommande)
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    var boncmd = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(act.IdTypeActivite, null, null, false);
                                    var frm = new frmBonDeCommande(boncmd, frmBonDeCommande.Provenance.historique, !Auth.Usager.Permissions.CommandeDirecte);
                                    frm.ShowDialog();
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.CommandeDirecte)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                }
                                else
                                {
                                    Auth.Usager = us;
                                    menucomptoir.BeginInvoke(new Action(() =>
                                    {
                                        Auth.Usager = us;
                                        var boncmd = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(act.IdTypeActivite, null, null, false);
                                        var frm = new frmBonDeCommande(boncmd, frmBonDeCommande.Provenance.historique, !Auth.Usager.Permissions.CommandeDirecte);
                                        frm.ShowDialog();
                                        Auth.Usager = Auth.UsagerComptoir;
                                    }));
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                    }
                }
                #endregion
                #region Rappel
                else if (item is Rappel)
                {
                    // A transaction Rappel built by getTransactionRappel has a reference only when
                    // IdTransaction is above 0, so this test also keeps reminders without a
                    // transaction from opening a form.
                    if (dgvRappels.Columns[e.ColumnIndex].Name == "ColReference" && !string.IsNullOrWhiteSpace(((Rappel)item).ReferenceTransaction))
                    {
                        if (menu != null)
                        {
                            menu.BeginInvoke(new Action(() =>
                            {
                                frmTransaction2 frm = new frmTransaction2(((Rappel)item).IdTransaction);
                                frm.MdiParent = menu;
                                frm.Show();
                            }));
                        }
                        else
                        {
                            Usager us = GetUsagerEnCours();
                            if (us == null) return;
                            if (!us.Permissions.Facturation)
                            {
                                string mes;
                                if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                MessageBox.Show(mes, "Attention");
                            }
                            else
                            {
                                Auth.Usager = us;
                                menucomptoir.BeginInvoke(new Action(() =>
                                {
                                    Auth.Usager = us;
                                    frmTransaction2 frm = new frmTransaction2(((Rappel)item).IdTransaction);
                                    frm.ShowDialog();
                                    Auth.Usager = Auth.UsagerComptoir;
                                }));
                                Auth.Usager = Auth.UsagerComptoir;
                            }
                        }
                    }
                }
                else if (item is HoraireRappel)
                {
                    if (dgvRappels.Columns[e.ColumnIndex].Name == "ColReference")
                    {
                        var rappelHoraire = item as HoraireRappel;
                        // A form opens only when the schedule has a transaction reference and a
                        // positive transaction id. Example: a null IdTransaction becomes 0 through
                        // ?? and nothing opens.
                        if (rappelHoraire.Reference.HasValue && (rappelHoraire.IdTransaction ?? 0) > 0)
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    if (((HoraireRappel)item).IdTransaction.HasValue)
                                    {
                                        frmTransaction2 frm = new frmTransaction2(rappelHoraire.IdTransaction.Value);
                                        frm.MdiParent = menu;
                                        frm.Show();
                                    }
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.Facturation)
                                {
                                    string mes = Langue.IsAnglais() ? "Access denied" : "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                    // The refusal ends the handler before Auth.Usager is changed.
                                    return;
                                }
                                Auth.Usager = us;
                                menucomptoir.BeginInvoke(new Action(() =>
                                {
                                    Auth.Usager = us;
                                    if (((HoraireRappel)item).IdTransaction.HasValue)
                                    {
                                        frmTransaction2 frm = new frmTransaction2(rappelHoraire.IdTransaction.Value);
                                        frm.ShowDialog();
                                    }
                                    Auth.Usager = Auth.UsagerComptoir;
                                }));
                                Auth.Usager = Auth.UsagerComptoir;
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Virtual-mode source of every cell. The grid stores no values, so this runs whenever a
        /// cell must be shown. It takes the item at the row's index and picks a field by column
        /// name and runtime type; a kind with no branch in a column leaves that cell blank.
        /// </summary>
        private void dgvRappels_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Stops the grid from reading a row outside the list, for example while the rows and
            // the list are being rebuilt.
            if (e.RowIndex > -1 && lstRappels != null && e.RowIndex < lstRappels.Count)
            {
                switch (dgvRappels.Columns[e.ColumnIndex].Name)
                {
                    case "ColReference":
                        {
                            // Activite items show no reference: e.Value stays null, so the cell is
                            // blank.
                            if (lstRappels[e.RowIndex] is Comptabilite.Client.Activite)
                            {
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Client.Note)
                            {
                                // For client notes the reference is the text GetNoteRV picked from
                                // the note's activity, and may be empty.
                                e.Value = ((Comptabilite.Client.Note)lstRappels[e.RowIndex]).ReferenceTransaction;
                            }
                            else if (lstRappels[e.RowIndex] is Rappel)
                            {
                                if (((Rappel)lstRappels[e.RowIndex]).IdTransaction > 0)
                                    e.Value = ((Rappel)lstRappels[e.RowIndex]).ReferenceTransaction;
                                else e.Value = "";
                            }
                            else if (lstRappels[e.RowIndex] is HoraireRappel rappelHoraire)
                            {
                                // Reference is an int? here, and null is shown as an empty string.
                                e.Value = rappelHoraire.Reference == null ? "" : rappelHoraire.Reference.ToString();
                            }
                        }
                        break;
                    case "ColDetailsClient":
                        {
                            if (lstRappels[e.RowIndex] is Rappel)
                            {
                                // A Rappel without a transaction leaves the client cell blank.
                                if (((Rappel)lstRappels[e.RowIndex]).IdTransaction > 0) e.Value = ((Rappel)lstRappels[e.RowIndex]).DetailsClient;
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Fournisseur.Note)
                            {
                                e.Value = ((Comptabilite.Fournisseur.Note)lstRappels[e.RowIndex]).DetailsClient;
                            }
                            else if (lstRappels[e.RowIndex] is Attestation)
                            {
                                // Attestations show the supplier label built in SQL: the name, or
                                // "name - display name".
                                e.Value = ((Attestation)lstRappels[e.RowIndex]).Fournisseur;
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Client.Activite)
                            {
                                // Activite items carry no client name, so each time this cell is
                                // needed it runs two database lookups: the client id from the
                                // activity, then the client.
                                Comptabilite.Client tempClient = Singleton.GetInstance.GetDatabase.GetClient.
                                    GetClientParId(Singleton.GetInstance.GetDatabase.GetClient.
                                        getIdClientParIdActivite(((Comptabilite.Client.Activite)lstRappels[e.RowIndex]).IdActivite, null, null, false),
                                        null, null, false);
                                Comptabilite.Client.Note tempNote = Singleton.GetInstance.GetDatabase.GetClient.
                                    GetLastNoteParIdActivite(((Comptabilite.Client.Activite)lstRappels[e.RowIndex]).IdActivite, null, null, false);
                                // Shows first name and last name only, with no company handling.
                                // The note loaded just above does not affect the shown value.
                                e.Value = tempClient.Prenom + " " + tempClient.Nom;
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Client.Note)
                            {
                                e.Value = ((Comptabilite.Client.Note)lstRappels[e.RowIndex]).NomClient;
                            }
                            else if (lstRappels[e.RowIndex] is HoraireRappel rappelHoraire)
                            {
                                e.Value = rappelHoraire.NomClient;
                            }
                        }
                        break;
                    case "ColDetailsRappel":
                        {
                            if (lstRappels[e.RowIndex] is Rappel)
                            {
                                // Trim is called on the comment, so a transaction reminder must
                                // carry a non-null Commentaire here.
                                e.Value = ((Rappel)lstRappels[e.RowIndex]).Commentaire.Trim();
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Fournisseur.Note)
                            {
                                e.Value = ((Comptabilite.Fournisseur.Note)lstRappels[e.RowIndex]).Corps;
                            }
                            else if (lstRappels[e.RowIndex] is Attestation)
                            {
                                // Attestations show the text built in
                                // GetRappelAttestationFournisseur, with the due date followed by
                                // the note.
                                e.Value = ((Attestation)lstRappels[e.RowIndex]).DetailsRappel;
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Client.Note)
                            {
                                // Client notes show the note body, trimmed. Wrapping in
                                // ColDetailsRappel lets long bodies span several lines.
                                e.Value = ((Comptabilite.Client.Note)lstRappels[e.RowIndex]).Corps.Trim();
                            }
                            else if (lstRappels[e.RowIndex] is HoraireRappel rappelHoraire)
                            {
                                e.Value = rappelHoraire.Commentaire;
                            }
                        }
                        break;
                    case "ColDateRappel":
                        {
                            if (lstRappels[e.RowIndex] is Rappel)
                            {
                                // Every kind uses the same "yyyy-MM-dd HH:mm" pattern, so the
                                // dates line up whatever the culture.
                                e.Value = ((Rappel)lstRappels[e.RowIndex]).Date.ToString("yyyy-MM-dd HH:mm");
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Fournisseur.Note)
                            {
                                // Supplier notes show midnight of their reminder day, because
                                // .Date drops the time: a reminder set for 14:30 shows 00:00.
                                e.Value = (((Comptabilite.Fournisseur.Note)lstRappels[e.RowIndex]).DateRappel.Value).Date.ToString("yyyy-MM-dd HH:mm");
                            }
                            else if (lstRappels[e.RowIndex] is Attestation)
                            {
                                e.Value = ((Attestation)lstRappels[e.RowIndex]).DateRappel.ToString("yyyy-MM-dd HH:mm");
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Client.Activite)
                            {
                                // DateRappel is a nullable value here and is read through Value,
                                // so Activite items handed to this form must have a reminder date.
                                e.Value = ((Comptabilite.Client.Activite)lstRappels[e.RowIndex]).DateRappel.Value.ToString("yyyy-MM-dd HH:mm");
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Client.Note)
                            {
                                e.Value = ((Comptabilite.Client.Note)lstRappels[e.RowIndex]).DateRappel.Value.ToString("yyyy-MM-dd HH:mm");
                            }
                            else if (lstRappels[e.RowIndex] is HoraireRappel rappelHoraire)
                            {
                                e.Value = rappelHoraire.DateRappel.ToString("yyyy-MM-dd HH:mm");
                            }
                        }
                        break;
                    case "ColType":
                        {
                            if (lstRappels[e.RowIndex] is Rappel)
                            {
                                // Besides filling the cell, the label is stored on the item in
                                // TypeRappel. An item therefore carries it only after its Type
                                // cell has been shown at least once.
                                if (Langue.IsAnglais()) e.Value = "Reminder";
                                else e.Value = "Rappel";
                                ((Rappel)lstRappels[e.RowIndex]).TypeRappel = e.Value.ToString();
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Fournisseur.Note)
                            {
                                if (Langue.IsAnglais()) e.Value = "Supplier note";
                                else e.Value = "Note Fournisseur";
                            }
                            else if (lstRappels[e.RowIndex] is Attestation)
                            {
                                if (Langue.IsAnglais()) e.Value = "Supplier attestation";
                                else e.Value = "Attestation du fournisseur";
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Client.Activite)
                            {
                                if (Langue.IsAnglais()) e.Value = "Activity";
                                else e.Value = "Activité";
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Client.Note)
                            {
                                // EstRV tells appointments from plain notes, and the label chosen
                                // is stored in TypeRappel the same way as for transaction
                                // reminders.
                                if (((Comptabilite.Client.Note)lstRappels[e.RowIndex]).EstRV) //RV
                                {
                                    if (Langue.IsAnglais()) e.Value = "Appointment";
                                    else e.Value = "Rendez-vous";
                                    ((Comptabilite.Client.Note)lstRappels[e.RowIndex]).TypeRappel = e.Value.ToString();
                                }
                                else // Note
                                {
                                    // The label is "Note" in both languages.
                                    if (Langue.IsAnglais()) e.Value = "Note";
                                    else e.Value = "Note";
                                    ((Comptabilite.Client.Note)lstRappels[e.RowIndex]).TypeRappel = e.Value.ToString();
                                }
                            }
                            else if (lstRappels[e.RowIndex] is HoraireRappel rappelHoraire)
                            {
                                // Schedule reminders get a fixed label and store nothing on the
                                // item.
                                e.Value = Langue.IsAnglais() ? "Schedule reminder" : "Rappel horaire";
                            }
                        }
                        break;
                    case "ColRetard":
                        {
                            // Suffix in the current language, added after the day count.
                            string ajdrhui;
                            if (Langue.IsAnglais()) ajdrhui = " Day(s)"; else ajdrhui = " Jour(s)";
                            if (lstRappels[e.RowIndex] is Rappel)
                            {
                                // A zero delay leaves the cell blank instead of showing "0
                                // Day(s)". The same rule applies to every kind below.
                                if (((Rappel)lstRappels[e.RowIndex]).Retard != 0)
                                    e.Value = ((Rappel)lstRappels[e.RowIndex]).Retard.ToString() + ajdrhui;
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Fournisseur.Note)
                            {
                                if (((Comptabilite.Fournisseur.Note)lstRappels[e.RowIndex]).Retard != 0)
                                    e.Value = ((Comptabilite.Fournisseur.Note)lstRappels[e.RowIndex]).Retard.ToString() + ajdrhui;
                            }
                            else if (lstRappels[e.RowIndex] is Attestation)
                            {
                                if (((Attestation)lstRappels[e.RowIndex]).Retard != 0)
                                    e.Value = ((Attestation)lstRappels[e.RowIndex]).Retard.ToString() + ajdrhui;
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Client.Activite)
                            {
                                // Activite items store no delay, so it is computed here from
                                // midnight of the reminder day. Example at 10:00: a reminder due
                                // today gives 10 hours and 0 days, so the cell is blank. One due
                                // at midnight two days ahead gives minus 38 hours, so Days is -1
                                // and the cell shows "-1 Day(s)".
                                int retard = (DateTime.Now - ((Comptabilite.Client.Activite)lstRappels[e.RowIndex]).DateRappel.Value.Date).Days;
                                if (retard != 0)
                                    e.Value = retard.ToString() + ajdrhui;
                            }
                            else if (lstRappels[e.RowIndex] is Comptabilite.Client.Note)
                            {
                                if (((Comptabilite.Client.Note)lstRappels[e.RowIndex]).Retard != 0)
                                    e.Value = ((Comptabilite.Client.Note)lstRappels[e.RowIndex]).Retard.ToString() + ajdrhui;
                            }
                            else if (lstRappels[e.RowIndex] is HoraireRappel rappelHoraire)
                            {
                                // The stored Retard was set by the getter, or by the list query,
                                // when the item was loaded. It is not recomputed while the form
                                // stays open.
                                if (rappelHoraire.Retard != 0)
                                {
                                    e.Value = rappelHoraire.Retard.ToString() + ajdrhui;
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the record behind a reminder: the transaction, the service call or the client file
        /// on its notes module. Double clicks on the Reference column do nothing here, because the
        /// single-click handler already opens the linked document for that column.
        /// </summary>
        private void dgvRappels_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstRappels != null && e.RowIndex < lstRappels.Count)
            {
                // Uses indexEnCours, which dgvRappels_CellClick sets from the first click of the
                // same double click, so it points at the double-clicked row.
                object item = lstRappels[indexEnCours];

                if (dgvRappels.Columns[e.ColumnIndex].Name != "ColReference")
                {

                    if (item is Rappel)
                    {

                        // Reminders without a transaction open nothing on double click.
                        if (((Rappel)item).IdTransaction > 0)
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    frmTransaction2 frm = new frmTransaction2(((Rappel)item).IdTransaction);
                                    // A positive line id is handed to the form, so that line of
                                    // the transaction is preselected when it opens.
                                    if (((Rappel)item).IdLigneTransaction.HasValue && ((Rappel)item).IdLigneTransaction.Value > 0)
                                        frm.IdLigneTransactionSelectionne = ((Rappel)item).IdLigneTransaction.Value;
                                    frm.MdiParent = menu;
                                    frm.Show();
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.Facturation)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                    return;
                                }
                                Auth.Usager = us;
                                menucomptoir.BeginInvoke(new Action(() =>
                                {
                                    Auth.Usager = us;
                                    frmTransaction2 frm = new frmTransaction2(((Rappel)item).IdTransaction);
                                    if (((Rappel)item).IdLigneTransaction.HasValue && ((Rappel)item).IdLigneTransaction.Value > 0)
                                        frm.IdLigneTransactionSelectionne = ((Rappel)item).IdLigneTransaction.Value;
                                    frm.ShowDialog();
                                    Auth.Usager = Auth.UsagerComptoir;
                                }));
                                Auth.Usager = Auth.UsagerComptoir;
                            }
                        }
                    }
                    else if (item is Comptabilite.Client.Activite)
                    {
                        Comptabilite.Client.Activite act = (Comptabilite.Client.Activite)item;
                        // A service-call activity opens frmAppelService, using the rencontre
                        // category to choose the constructor. Any other activity opens the client
                        // file on its notes module.
                        if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
                        {
                            if (act.Categorie == Comptabilite.Client.Activite.Category.rencontre)
                            {
                                if (menu != null)
                                {
                                    menu.BeginInvoke(new Action(() =>
                                    {
                                        var frm = new frmAppelService(act.IdTypeActivite, true, false);
                                        frm.MdiParent = menu;
                                        frm.Show();
                                    }));
                                }
                                else
                                {
                                    Usager us = GetUsagerEnCours();
                                    if (us == null) return;
                                    if (!us.Permissions.AppelDeService)
                                    {
                                        string mes;
                                        if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                        MessageBox.Show(mes, "Attention");
                                        return;
                                    }
                                    Auth.Usager = us;
                                    menucomptoir.BeginInvoke(new Action(() =>
                                    {
                                        Auth.Usager = us;
                                        var frm = new frmAppelService(act.IdTypeActivite, true, false);
                                        frm.ShowDialog();
                                        Auth.Usager = Auth.UsagerComptoir;
                                    }));
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                            else
                            {
                                if (menu != null)
                                {
                                    menu.BeginInvoke(new Action(() =>
                                    {
                                        var frm = new frmAppelService(act.IdTypeActivite, false);
                                        frm.MdiParent = menu;
                                        frm.Show();
                                    }));
                                }
                                else
                                {
                                    Usager us = GetUsagerEnCours();
                                    if (us == null) return;
                                    if (!us.Permissions.AppelDeService)
                                    {
                                        string mes;
                                        if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                        MessageBox.Show(mes, "Attention");
                                        return;
                                    }
                                    Auth.Usager = us;
                                    menucomptoir.BeginInvoke(new Action(() =>
                                    {
                                        Auth.Usager = us;
                                        var frm = new frmAppelService(act.IdTypeActivite, false);
                                        frm.ShowDialog();
                                        Auth.Usager = Auth.UsagerComptoir;
                                    }));
                                    Auth.Usager = Auth.UsagerComptoir;
                                }
                            }
                        }
                        else
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    // The client number is found from the activity's client id.
                                    // The activity itself is passed as well, so the client form
                                    // can show it, and no action runs after saving.
                                    var frm = new RENSATIX.Comptabilite.frmClient(RENSATIX.Comptabilite.frmClient.Module.notesEtSuivis, Singleton.GetInstance.GetDatabase.GetClient.
                                        GetNumeroClient(Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(((Comptabilite.Client.Activite)item).IdActivite, null, null, false).IdClient, null, null, false),
                                        (Comptabilite.Client.Activite)item, Comptabilite.frmClient.ActionApresEnregistrement.aucun);
                                    frm.MdiParent = menu;
                                    frm.Show();
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                // Opening the client file needs the FicheClient permission, unlike
                                // the document forms, which check their own permissions.
                                if (!us.Permissions.FicheClient)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                    return;
                                }
                                Auth.Usager = us;
                                menucomptoir.BeginInvoke(new Action(() =>
                                {
                                    Auth.Usager = us;
                                    var frm = new RENSATIX.Comptabilite.frmClient(RENSATIX.Comptabilite.frmClient.Module.notesEtSuivis, Singleton.GetInstance.GetDatabase.GetClient.
                                        GetNumeroClient(Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(((Comptabilite.Client.Activite)item).IdActivite, null, null, false).IdClient, null, null, false),
                                        (Comptabilite.Client.Activite)item, Comptabilite.frmClient.ActionApresEnregistrement.aucun);
                                    frm.ShowDialog();
                                    Auth.Usager = Auth.UsagerComptoir;
                                }));
                                Auth.Usager = Auth.UsagerComptoir;
                            }
                        }
                    }
                    else if (item is Comptabilite.Client.Note)
                    {
                        // The note's activity is fetched to choose between the service-call form
                        // and the client file.
                        Comptabilite.Client.Activite act = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(((Comptabilite.Client.Note)item).IdActivite, null, null, false);
                        if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.appelService)
                        {
                            if (menu != null)
                            {
                                // The outer queued action only queues a second one, so this form
                                // opens one pass of the message loop later than in the other
                                // branches.
                                menu.BeginInvoke(new Action(delegate ()
                                {
                                    menu.BeginInvoke(new Action(() =>
                                    {
                                        // Same category rule as the Activite branch: rencontre
                                        // uses the three-argument constructor.
                                        var frm = act.Categorie == Comptabilite.Client.Activite.Category.rencontre ? new frmAppelService(act.IdTypeActivite, true, false) : new frmAppelService(act.IdTypeActivite, false);
                                        frm.MdiParent = menu;
                                        frm.Show();
                                    }));
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.AppelDeService)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                    return;
                                }
                                Auth.Usager = us;
                                menucomptoir.BeginInvoke(new Action(() =>
                                {
                                    Auth.Usager = us;
                                    var frm = act.Categorie == Comptabilite.Client.Activite.Category.rencontre ? new frmAppelService(act.IdTypeActivite, true, false) : new frmAppelService(act.IdTypeActivite, false);
                                    frm.ShowDialog();
                                    Auth.Usager = Auth.UsagerComptoir;
                                }));
                                Auth.Usager = Auth.UsagerComptoir;
                            }
                        }
                        else
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    var frm = new RENSATIX.Comptabilite.frmClient(RENSATIX.Comptabilite.frmClient.Module.notesEtSuivis, Singleton.GetInstance.GetDatabase.GetClient.
                                        GetNumeroClient(act.IdClient, null, null, false),
                                        act, Comptabilite.frmClient.ActionApresEnregistrement.aucun);
                                    frm.MdiParent = menu;
                                    frm.Show();
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.FicheClient)
                                {
                                    string mes;
                                    if (Langue.IsAnglais()) mes = "Access denied"; else mes = "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                    return;
                                }
                                Auth.Usager = us;
                                menucomptoir.BeginInvoke(new Action(() =>
                                {
                                    Auth.Usager = us;
                                    var frm = new RENSATIX.Comptabilite.frmClient(RENSATIX.Comptabilite.frmClient.Module.notesEtSuivis,
                                        Singleton.GetInstance.GetDatabase.GetClient.
                                        GetNumeroClient(act.IdClient, null, null, false),
                                        act, Comptabilite.frmClient.ActionApresEnregistrement.aucun);
                                    frm.ShowDialog();
                                    Auth.Usager = Auth.UsagerComptoir;
                                }));
                                Auth.Usager = Auth.UsagerComptoir;
                            }
                        }
                    }
                    else if (item is HoraireRappel)
                    {
                        // Only schedules linked to a positive transaction id open anything, and
                        // the id is checked again inside the queued action.
                        if ((((HoraireRappel)item).IdTransaction ?? 0) > 0)
                        {
                            if (menu != null)
                            {
                                menu.BeginInvoke(new Action(() =>
                                {
                                    if (((HoraireRappel)item).IdTransaction.HasValue)
                                    {
                                        frmTransaction2 frm = new frmTransaction2(((HoraireRappel)item).IdTransaction.Value);
                                        frm.MdiParent = menu;
                                        frm.Show();
                                    }
                                }));
                            }
                            else
                            {
                                Usager us = GetUsagerEnCours();
                                if (us == null) return;
                                if (!us.Permissions.Facturation)
                                {
                                    string mes = Langue.IsAnglais() ? "Access denied" : "Accès refusé";
                                    MessageBox.Show(mes, "Attention");
                                    return;
                                }
                                Auth.Usager = us;
                                menucomptoir.BeginInvoke(new Action(() =>
                                {
                                    Auth.Usager = us;
                                    if (((HoraireRappel)item).IdTransaction.HasValue)
                                    {
                                        frmTransaction2 frm = new frmTransaction2(((HoraireRappel)item).IdTransaction.Value);
                                        frm.ShowDialog();
                                    }
                                    Auth.Usager = Auth.UsagerComptoir;
                                }));
                                Auth.Usager = Auth.UsagerComptoir;
                            }
                        }
                    }
                }
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // Rejects a past postpone time as soon as it is picked and resets the picker to 15
            // minutes ahead, with seconds set to zero. The reset raises ValueChanged again, but
            // the new value is in the future, so the warning does not repeat.
            if (dtpDate.Value < DateTime.Now)
            {
                string mes;
                if (Langue.IsAnglais()) mes = "You can not select a reminder date that is less than the current date"; else mes = "Vous ne pouvez pas sélectionner une date de rappel inférieure à la date du jour";
                MessageBox.Show(mes, "Attention");
                DateTime dt = DateTime.Now.AddMinutes(15);
                // Built from dt's date and time, so near midnight it moves to the next day: at
                // 23:50 it gives tomorrow 00:05.
                dtpDate.Value = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0);
            }
        }

        /// <summary>
        /// Dismisses every reminder in the list, calling the delete method that matches each item's
        /// kind. It then empties the list and the grid.
        /// </summary>
        private void btnSupprimerTout_Click(object sender, EventArgs e)
        {
            string mes;
            if (Langue.IsAnglais()) mes = "Would you like to delete all reminders?"; else mes = "Désirez-vous supprimer tous les rappels?";

            // Answering No leaves the reminders and the grid untouched.
            if (MessageBox.Show(mes, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            foreach (var item in lstRappels)
            {
                if (item is Rappel)
                {
                    ((Rappel)item).Delete();
                }
                else if (item is Comptabilite.Fournisseur.Note)
                {
                    ((Comptabilite.Fournisseur.Note)item).DeleteReminder();
                }
                else if (item is Attestation)
                {
                    ((Attestation)item).DeleteReminder();
                }
                else if (item is Comptabilite.Client.Activite)
                {
                    // An Activite has no reminder method of its own, so the reminder is removed
                    // from the activity's last note, fetched by the activity id.
                    Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(((Comptabilite.Client.Activite)item).IdActivite, null, null, false).DeleteReminder(null, null);
                }
                else if (item is Comptabilite.Client.Note)
                {
                    // Appointment reminders and plain note reminders come from separate tables
                    // (see GetNoteRV), so EstRV chooses DeleteReminderRV or DeleteReminder.
                    if (((Comptabilite.Client.Note)item).EstRV) //RV
                    {
                        ((Comptabilite.Client.Note)item).DeleteReminderRV(null, null);
                    }
                    else // Note
                    {
                        ((Comptabilite.Client.Note)item).DeleteReminder(null, null);
                    }
                }
                else if (item is HoraireRappel)
                {
                    var hr = item as HoraireRappel;
                    // The schedule reminder is found by schedule id and by the user stored on the
                    // reminder.
                    HoraireRappel.DeleteReminderHoraire(hr.IdHoraire, hr.IdUsager, null, null);
                }
            }
            // The list is replaced by an empty one instead of being reloaded. The grid stays empty
            // until something calls RemplirTbl(true), such as the future checkbox or the
            // new-reminder item.
            this.lstRappels = new List<object>();
            dgvRappels.Rows.Clear();
        }

        /// <summary>
        /// Dismisses the reminder on the row picked by the last single click, after a Yes/No
        /// prompt.
        /// </summary>
        private void btnSupprimer_Click(object sender, EventArgs e)
        {
            // indexEnCours is -1 after every rebuild, so a row must be clicked first. The upper
            // bound also refuses an index left over after the list has shrunk.
            if (indexEnCours <= -1 || !(indexEnCours < lstRappels.Count))
            {
                string message;
                if (Langue.IsAnglais()) message = "Please select the reminder to delete in the reminder list"; else message = "Veuillez sélectionner le rappel à supprimer dans la liste des rappels.";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                string mes;
                if (Langue.IsAnglais()) mes = "Would you like to delete this reminder?"; else mes = "Désirez-vous supprimer ce rappel?";
                if (MessageBox.Show(mes, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                // Same per-kind dispatch as btnSupprimerTout, applied to one item.
                object item = lstRappels[indexEnCours];
                if (item is Rappel)
                {
                    ((Rappel)item).Delete();
                }
                else if (item is Comptabilite.Fournisseur.Note)
                {
                    ((Comptabilite.Fournisseur.Note)item).DeleteReminder();
                }
                else if (item is Attestation)
                {
                    ((Attestation)item).DeleteReminder();
                }
                else if (item is Comptabilite.Client.Activite)
                {
                    Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(((Comptabilite.Client.Activite)item).IdActivite, null, null, false).DeleteReminder(null, null);
                }
                else if (item is Comptabilite.Client.Note)
                {
                    if (((Comptabilite.Client.Note)item).EstRV) //RV
                    {
                        ((Comptabilite.Client.Note)item).DeleteReminderRV(null, null);
                    }
                    else // Note
                    {
                        ((Comptabilite.Client.Note)item).DeleteReminder(null, null);
                    }
                }else if (item is HoraireRappel)
                {
                    var hr = item as HoraireRappel;
                    HoraireRappel.DeleteReminderHoraire(hr.IdHoraire, hr.IdUsager, null, null);
                }
                // RemplirTbl resets indexEnCours, so nothing stays selected after the removal.
                lstRappels.RemoveAt(indexEnCours);
                // Rows are rebuilt from the in-memory list with no database query, so the
                // remaining items keep the values they were loaded with.
                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Moves the picked reminder to the time in dtpDate through the postpone method of its
        /// kind, then reloads the list from the database.
        /// </summary>
        private void btnReporter_Click(object sender, EventArgs e)
        {
            // Same selection rule as btnSupprimer: a row must be clicked after the last rebuild.
            if (indexEnCours <= -1 || !(indexEnCours < lstRappels.Count))
            {
                string message;
                if (Langue.IsAnglais()) message = "Please select the reminder to postpone in the reminder list"; else message = "Veuillez sélectionner le rappel à reporter dans la liste des rappels.";
                MessageBox.Show(message, "Attention");
            }
            else
            {
                object item = lstRappels[indexEnCours];
                if (item is Rappel)
                {
                    ((Rappel)item).PostPone(dtpDate.Value);
                }
                else if (item is Comptabilite.Fournisseur.Note)
                {
                    ((Comptabilite.Fournisseur.Note)item).PostPone(dtpDate.Value);
                }
                else if (item is Attestation)
                {
                    ((Attestation)item).PostPone(dtpDate.Value);
                }
                else if (item is Comptabilite.Client.Activite)
                {
                    // As with deletion, an Activite is postponed through its last note.
                    Singleton.GetInstance.GetDatabase.GetClient.GetLastNoteParIdActivite(((Comptabilite.Client.Activite)item).IdActivite, null, null, false).PostPone(dtpDate.Value, null, null);
                }
                else if (item is Comptabilite.Client.Note)
                {
                    // EstRV chooses PostPoneRv for appointments and PostPone for plain notes.
                    if (((Comptabilite.Client.Note)item).EstRV) //RV
                    {
                        ((Comptabilite.Client.Note)item).PostPoneRv(dtpDate.Value, null, null);
                    }
                    else // Note
                    {
                        ((Comptabilite.Client.Note)item).PostPone(dtpDate.Value, null, null);
                    }
                }
                // A separate if instead of part of the chain. The kinds are distinct types, so at
                // most one branch runs for an item.
                if (item is HoraireRappel)
                {
                    var h = item as HoraireRappel;
                    // The schedule reminder is moved by schedule id and by the user stored on the
                    // reminder.
                    HoraireRappel.PostPoneHoraireRappel(h.IdHoraire, dtpDate.Value, h.IdUsager, null, null);
                }
                // The full reload that follows replaces the list anyway. Whether the postponed
                // item shows again depends on the futur flag passed to the list queries.
                lstRappels.RemoveAt(indexEnCours);
                RemplirTbl(true);
            }
        }

        private void dgvRappels_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        /// <summary>
        /// Toggling adds or removes reminders that are not yet due. The list is reloaded from the
        /// database with the new flag, and the selection is reset.
        /// </summary>
        private void chxRappelFutur_CheckedChanged(object sender, EventArgs e)
        {
            dgvRappels.ClearSelection();
            RemplirTbl(true);
        }

        /// <summary>
        /// Sorts by the clicked column. Each item becomes a VmRappel holding the shown values, the
        /// VmRappel list is ordered, and lstRappels is rebuilt by reading each item again from the
        /// database by kind and id. Values such as Retard are therefore recomputed at the moment of
        /// the click.
        /// </summary>
        private void dgvRappels_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left click on a sortable column sorts. The row rebuild at the end of the
            // method runs for every header click.
            if (e.Button == MouseButtons.Left && dgvRappels.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                // Toggles the direction: a column that is not already ascending becomes ascending,
                // and an ascending one becomes descending. Example: the first click on Date Rappel
                // sets Ascending with asc true, and a second click sets Descending with asc false.
                bool asc = false;
                if (dgvRappels.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvRappels.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else dgvRappels.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;

                // Clears the arrow on every other column, so only the sorted column shows one.
                foreach (DataGridViewColumn item in dgvRappels.Columns)
                {
                    if (item.Index == e.ColumnIndex) continue;
                    item.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                List<VmRappel> lst = new List<VmRappel>();

                foreach (var item in lstRappels)
                {
                    if (item is Rappel)
                    {
                        var rapp = (Rappel)item;
                        // DetailsClient and Commentaire are trimmed here, so both must be non-null
                        // for every transaction reminder in the list.
                        var vmr = new VmRappel(rapp.IdRappel, rapp.ReferenceTransaction, rapp.DetailsClient.Trim(),
                            rapp.Commentaire.Trim(), rapp.Date, rapp.Retard.ToString(), VmRappel.TypeRappel.transaction);
                        lst.Add(vmr);
                    }
                    else if (item is Comptabilite.Fournisseur.Note)
                    {
                        var rapp = (Comptabilite.Fournisseur.Note)item;
                        // Supplier notes and attestations are given an empty reference, and the
                        // supplier note date is cut to midnight.
                        var vmr = new VmRappel(rapp.IdNote, "", rapp.DetailsClient.Trim(), rapp.Corps.Trim(), rapp.DateRappel.Value.Date, rapp.Retard.ToString(), VmRappel.TypeRappel.fournisseurnote);
                        lst.Add(vmr);
                    }
                    else if (item is Attestation)
                    {
                        var rapp = (Attestation)item;
                        var vmr = new VmRappel(rapp.IdAttestation, "", rapp.Fournisseur, rapp.DetailsRappel, rapp.DateRappel, rapp.Retard.ToString(), VmRappel.TypeRappel.fournisseuratt);
                        lst.Add(vmr);
                    }
                    else if (item is Comptabilite.Client.Note)
                    {
                        var rapp = (Comptabilite.Client.Note)item;
                        var vmr = new VmRappel(rapp.IdNote, rapp.ReferenceTransaction, rapp.NomClient.Trim(), rapp.Corps.Trim(), rapp.DateRappel.Value.Date, rapp.Retard.ToString(), VmRappel.TypeRappel.note);
                        lst.Add(vmr);
                    }
                    else if (item is HoraireRappel rappelHoraire)
                    {
                        // A schedule without a transaction gets a null reference through
                        // ?.ToString().
                        var vmr = new VmRappel(
                            rappelHoraire.IdHoraire,
                            rappelHoraire.Reference?.ToString(),
                            rappelHoraire.NomClient,
                            rappelHoraire.Commentaire,
                            rappelHoraire.DateRappel,
                            rappelHoraire.Retard.ToString(),
                            VmRappel.TypeRappel.horaire
                        );
                        lst.Add(vmr);
                    }
                }

                switch (dgvRappels.Columns[e.ColumnIndex].Name)
                {
                    case "ColReference":
                        // OrderBy is stable, so items with equal references keep their order from
                        // the current list before the reload.
                        lst = lst.OrderBy(r => r.Reference).ToList<VmRappel>();
                        lstRappels = new List<object>();
                        foreach (var item in lst)
                            if (item.Type == VmRappel.TypeRappel.transaction)
                            {

                                // Each item is read again with the current futur flag. A getter
                                // returns null when its row no longer matches, for example an
                                // attestation already marked as handled.
                                lstRappels.Add(getTransactionRappel(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.fournisseurnote)
                            {
                                lstRappels.Add(GetRappelFournisseur(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.fournisseuratt)
                            {
                                lstRappels.Add(GetRappelAttestationFournisseur(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.note)
                            {
                                lstRappels.Add(GetNoteRV(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.horaire)
                            {
                                lstRappels.Add(GetRappelHoraire(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }

                        // A descending sort reverses the ascending result, so items that tie also
                        // come out in reverse order.
                        if (!asc)
                        {
                            lstRappels.Reverse();
                        }

                        break;
                    case "ColDetailsClient":
                        // Orders by the client text held in the VmRappel: client details, supplier
                        // label, client name or schedule client name.
                        lst = lst.OrderBy(r => r.Client).ToList<VmRappel>();
                        lstRappels = new List<object>();
                        foreach (var item in lst)
                        {
                            if (item.Type == VmRappel.TypeRappel.transaction)
                            {
                                lstRappels.Add(getTransactionRappel(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.fournisseurnote)
                            {
                                lstRappels.Add(GetRappelFournisseur(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.fournisseuratt)
                            {
                                lstRappels.Add(GetRappelAttestationFournisseur(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.note)
                            {
                                lstRappels.Add(GetNoteRV(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.horaire)
                            {
                                lstRappels.Add(GetRappelHoraire(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                        }

                        if (!asc)
                        {
                            lstRappels.Reverse();
                        }

                        break;
                    case "ColDetailsRappel":
                        // Orders by the details text held in the VmRappel: comment, note body,
                        // attestation text or schedule comment.
                        lst = lst.OrderBy(r => r.DetailsRappel).ToList<VmRappel>();
                        lstRappels = new List<object>();
                        foreach (var item in lst)
                        {
                            if (item.Type == VmRappel.TypeRappel.transaction)
                            {
                                lstRappels.Add(getTransactionRappel(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.fournisseurnote)
                            {
                                lstRappels.Add(GetRappelFournisseur(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.fournisseuratt)
                            {
                                lstRappels.Add(GetRappelAttestationFournisseur(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.note)
                            {
                                lstRappels.Add(GetNoteRV(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.horaire)
                            {
                                lstRappels.Add(GetRappelHoraire(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                        }

                        if (!asc)
                        {
                            lstRappels.Reverse();
                        }

                        break;
                    // No ordering by type is applied. An ascending click keeps the current order,
                    // and a descending click reverses it.
                    case "ColType":
                        if (!asc)
                        {
                            lstRappels.Reverse();
                        }
                        break;
                    case "ColDateRappel":
                        // Orders by the stored reminder time. Supplier and client notes use their
                        // date cut to midnight, so they sort ahead of other kinds due later on the
                        // same day.
                        lst = lst.OrderBy(r => r.DateRappel).ToList<VmRappel>();
                        lstRappels = new List<object>();
                        foreach (var item in lst)
                        {
                            if (item.Type == VmRappel.TypeRappel.transaction)
                            {
                                lstRappels.Add(getTransactionRappel(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.fournisseurnote)
                            {
                                lstRappels.Add(GetRappelFournisseur(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.fournisseuratt)
                            {
                                lstRappels.Add(GetRappelAttestationFournisseur(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.note)
                            {
                                lstRappels.Add(GetNoteRV(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.horaire)
                            {
                                lstRappels.Add(GetRappelHoraire(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                        }

                        if (!asc)
                        {
                            lstRappels.Reverse();
                        }

                        break;
                    case "ColRetard":
                        // Orders by the delay as handed to VmRappel, which is the text form of
                        // each item's Retard.
                        lst = lst.OrderBy(r => r.Retard).ToList<VmRappel>();
                        lstRappels = new List<object>();
                        foreach (var item in lst)
                        {
                            if (item.Type == VmRappel.TypeRappel.transaction)
                            {
                                lstRappels.Add(getTransactionRappel(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.fournisseurnote)
                            {
                                lstRappels.Add(GetRappelFournisseur(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.fournisseuratt)
                            {
                                lstRappels.Add(GetRappelAttestationFournisseur(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.note)
                            {
                                lstRappels.Add(GetNoteRV(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                            else if (item.Type == VmRappel.TypeRappel.horaire)
                            {
                                lstRappels.Add(GetRappelHoraire(Auth.Usager.Id, item.Id, chxRappelFutur.Checked));
                            }
                        }

                        if (!asc)
                        {
                            lstRappels.Reverse();
                        }

                        break;
                    // Column names with no case leave lstRappels unchanged.
                    default:
                        break;
                }

            }

            // The rows are rebuilt for the new order, and the grid fills the cells again through
            // CellValueNeeded.
            this.dgvRappels.Rows.Clear();
            if (lstRappels.Count > 0) dgvRappels.Rows.Add(this.lstRappels.Count);
            dgvRappels.ClearSelection();
            // After a sort no row is picked, so Supprimer and Reporter need a new click.
            indexEnCours = -1;
        }

        /// <summary>
        /// Opens frmRappelTransaction modally with 0 and null. Afterwards it reloads from the
        /// database whatever the dialog returned, so a reminder created there shows if it passes
        /// the futur filter.
        /// </summary>
        private void qitmAjouterRappel_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmRappelTransaction frm = new frmRappelTransaction(0, null);
            frm.ShowDialog();
            RemplirTbl(LoadDB: true);
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }
    }
}
