/*
 * Builds an in-memory table of people who can join an appointment and fills an autocomplete list
 * with their names or e-mail addresses. The people are client contacts, supplier contacts, clients
 * and active users. When a participant row is edited, the lookup methods filter that table with a
 * LIKE expression to fill the other cell: the e-mail from a name, or the name from an e-mail. Both
 * lookups read the shared contacts table, so one of the add_items methods must run first; each
 * call replaces the table. A separate method records an uppercase follow-up note when an
 * appointment changes, creating the follow-up activity first if none is found.
 */
namespace RENSATIX.CRM
{
    using RENSATIX;
    using static RENSATIX.Comptabilite.Client;
    using RENSATIX.CustomCtrl;
    using RENSATIX.Entites;
    using System.Windows.Forms;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using Qios.DevSuite.Components.Ribbon;
    using RENSATIX.Comptabilite;

    public partial class frmModifierRendezvous : QRibbonForm
    {
        /// <summary>
        /// Recreates contacts with columns ID, Description, Type and Courriel, then adds one row
        /// and one autocomplete name per person. The collection is appended to, not cleared, so a
        /// second call with the same collection repeats every name.
        /// </summary>
        private void add_items(AutoCompleteStringCollection column)
        {
            this.contacts = new DataTable();
            this.contacts.Columns.Add("ID");
            this.contacts.Columns.Add("Description");
            this.contacts.Columns.Add("Type");
            this.contacts.Columns.Add("Courriel");
            // All four lists are loaded before any row is added; the order of the loops below sets
            // the row order.
            List<Contact> lstContactsAll = Singleton.GetInstance.GetDatabase.GetClient.GetLstContactsAll();
            List<RENSATIX.Comptabilite.Fournisseur.Contact> lstContactsFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstContactsAll();
            List<Client> lstClientPourRdv = Singleton.GetInstance.GetDatabase.GetClient.GetLstClientPourRdv();
            List<Usager> listeUsagersActifsSansEquipeEtModele = Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersActifsSansEquipeEtModele();
            foreach (Contact contact in lstContactsAll)
            {
                column.Add(contact.Nom);
                // Contacts and clients are both typed "Client", so ID holds an IdContact or an
                // IdClient and Type alone cannot tell them apart.
                this.contacts.Rows.Add(new object[] { contact.IdContact, contact.Nom, "Client", contact.Courriel });
            }
            foreach (RENSATIX.Comptabilite.Fournisseur.Contact contact2 in lstContactsFournisseur)
            {
                // The display name wins when it is not blank; Nom "Dupont" with NomAffichage "  "
                // gives "Dupont". The same choice goes into Description, so a picked suggestion
                // can match its own row.
                column.Add(string.IsNullOrWhiteSpace(contact2.NomAffichage) ? contact2.Nom : contact2.NomAffichage);
                this.contacts.Rows.Add(new object[] { contact2.IdContact, string.IsNullOrWhiteSpace(contact2.NomAffichage) ? contact2.Nom : contact2.NomAffichage, "Fournisseur", contact2.Courriel });
            }
            foreach (Client client in lstClientPourRdv)
            {
                // A blank client name becomes "" in the autocomplete list, while the row keeps the
                // original Nom.
                column.Add(string.IsNullOrWhiteSpace(client.Nom) ? "" : client.Nom);
                this.contacts.Rows.Add(new object[] { client.IdClient, client.Nom, "Client", client.Courriel });
            }
            foreach (Usager usager in listeUsagersActifsSansEquipeEtModele)
            {
                // First name, space, last name; the row gets the same string so the Description
                // filter can find it.
                column.Add(usager.Prenom + " " + usager.Nom);
                this.contacts.Rows.Add(new object[] { usager.Id, usager.Prenom + " " + usager.Nom, "Usager", usager.Courriel });
            }
        }

        /// <summary>
        /// Builds the same table as add_items, but suggests e-mail addresses instead of names, so
        /// either lookup works after either method.
        /// </summary>
        private void add_items1(AutoCompleteStringCollection column)
        {
            this.contacts = new DataTable();
            this.contacts.Columns.Add("ID");
            this.contacts.Columns.Add("Description");
            this.contacts.Columns.Add("Type");
            this.contacts.Columns.Add("Courriel");
            List<Contact> lstContactsAll = Singleton.GetInstance.GetDatabase.GetClient.GetLstContactsAll();
            List<RENSATIX.Comptabilite.Fournisseur.Contact> lstContactsFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstContactsAll();
            List<Client> lstClientPourRdv = Singleton.GetInstance.GetDatabase.GetClient.GetLstClientPourRdv();
            List<Usager> listeUsagersActifsSansEquipeEtModele = Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersActifsSansEquipeEtModele();
            foreach (Contact contact in lstContactsAll)
            {
                column.Add(contact.Courriel);
                this.contacts.Rows.Add(new object[] { contact.IdContact, contact.Nom, "Client", contact.Courriel });
            }
            foreach (RENSATIX.Comptabilite.Fournisseur.Contact contact2 in lstContactsFournisseur)
            {
                column.Add(contact2.Courriel);
                this.contacts.Rows.Add(new object[] { contact2.IdContact, string.IsNullOrWhiteSpace(contact2.NomAffichage) ? contact2.Nom : contact2.NomAffichage, "Fournisseur", contact2.Courriel });
            }
            foreach (Client client in lstClientPourRdv)
            {
                column.Add(client.Courriel);
                this.contacts.Rows.Add(new object[] { client.IdClient, client.Nom, "Client", client.Courriel });
            }
            foreach (Usager usager in listeUsagersActifsSansEquipeEtModele)
            {
                column.Add(usager.Courriel);
                this.contacts.Rows.Add(new object[] { usager.Id, usager.Prenom + " " + usager.Nom, "Usager", usager.Courriel });
            }
        }

        /// <summary>
        /// Escapes text for a DataTable LIKE filter: [, ], * and % are wrapped in brackets and a
        /// single quote is doubled. For example, "O'Neil 50%" becomes "O''Neil 50[%]". Null returns
        /// null, which string.Format renders as empty, giving '%%' and matching every row with a
        /// non-null value.
        /// </summary>
        private static string echapperFiltreLike(string valeur)
        {
            if (valeur == null)
                return null;
            StringBuilder sb = new StringBuilder();
            foreach (char ch in valeur)
            {
                if (ch == '[' || ch == ']' || ch == '*' || ch == '%')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Searches for Description containing the text. The e-mail at index 3 is written to cell 1
        /// only if exactly one row matches and its e-mail is not blank. "Jean" matching "Jean Roy"
        /// and "Jean Tremblay" gives two rows and leaves the cell unchanged, as does one person
        /// loaded from two lists.
        /// </summary>
        private void addStringToDgvEmail(int rowindex, string search)
        {
            DataRow[] rowArray = this.contacts.Select(string.Format("{0} LIKE '%{1}%'", "Description", echapperFiltreLike(search)));
            if ((rowArray.Length == 1) && !string.IsNullOrWhiteSpace(rowArray[0].ItemArray[3].ToString()))
            {
                // The flag is true only while the cell is written, then reset.
                this.ignoreAjoutCourriel = true;
                this.dgvParticipants.Rows[rowindex].Cells[1].Value = rowArray[0].ItemArray[3];
                this.ignoreAjoutCourriel = false;
            }
        }

        /// <summary>
        /// Mirror of the e-mail lookup: matches on Courriel and writes Description (index 1) into
        /// cell 0 under ignoreAjoutNom.
        /// </summary>
        private void addStringToDgvNom(int rowindex, string search)
        {
            DataRow[] rowArray = this.contacts.Select(string.Format("{0} LIKE '%{1}%'", "Courriel", echapperFiltreLike(search)));
            if ((rowArray.Length == 1) && !string.IsNullOrWhiteSpace(rowArray[0].ItemArray[1].ToString()))
            {
                this.ignoreAjoutNom = true;
                this.dgvParticipants.Rows[rowindex].Cells[0].Value = rowArray[0].ItemArray[1];
                this.ignoreAjoutNom = false;
            }
        }
        private void creerSuiviSurRDVModifieParAutreUsager(string mess, int vendeur)
        {
            //creer suivi
            //vendeur prend le vendeur du rdv et non pas le vendeur de l'usager connecté
            RENSATIX.Comptabilite.Client.Activite actCrea = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(ActiviteEnCours.IdClient, ActiviteEnCours.IdTypeActivite, 2, (int)ActiviteEnCours.TypeAct, null, null);
            // With no activity found, a follow-up is created in status actionRequise, assigned to
            // vendeur and due now.
            if (actCrea == null)//pas de suivi avant, faire la face complete
            {
                RENSATIX.Comptabilite.Client.Activite suivi = new RENSATIX.Comptabilite.Client.Activite(0, ActiviteEnCours.IdTypeActivite, ActiviteEnCours.IdClient, RENSATIX.Comptabilite.Client.Activite.Category.suivi, RENSATIX.Comptabilite.Client.Activite.Status.actionRequise, ActiviteEnCours.TypeAct, DateTime.Now, vendeur);
                suivi.Details_note = string.Empty;
                suivi.IdNote = 0;
                suivi.DateDu = DateTime.Now;//si on veut comparer entre creation et dateDu

                // Inserted before the note is built, since the note is given suivi.IdActivite.
                suivi.Insert(null, null);
                Note note = new Note(0, Auth.Usager.Id, "", mess.ToUpper(), DateTime.Now, Note.Type.note, false,
                                        suivi.IdActivite, suivi.DateDu, suivi.Statut, RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                note.NoteDuSysteme = Note.NoteSysteme.usager;
                // For general activities the note's IdUsager becomes vendeur; IdUsagerModif is
                // always the logged-in user.
                if (ActiviteEnCours.TypeAct == RENSATIX.Comptabilite.Client.Activite.TypeActivite.activiteGenerales)//c'est le vendeur qui a diné/event/etc
                    note.IdUsager = vendeur;
                note.Statut = false;
                note.IdUsagerModif = Auth.Usager.Id;
                note.DateDeModification = DateTime.Now;
                note.Insert(null, null);
                // IdNote, read after the note's Insert, links the activity to the note; Update
                // then saves that link and the uppercase text.
                suivi.IdNote = note.IdNote;
                suivi.Details_note = mess.ToUpper();
                suivi.Update(null, null, true);
            }
            else
            {
                // With an existing activity, only a new note is inserted against its IdActivite;
                // the activity object itself is passed unchanged to Methodes.updateActivite.
                Note note = new Note(0, Auth.Usager.Id, "", mess.ToUpper(), DateTime.Now, Note.Type.note, false,
                                        actCrea.IdActivite, DateTime.Now, RENSATIX.Comptabilite.Client.Activite.Status.actionRequise, RENSATIX.Comptabilite.Client.Activite.Category.suivi);
                note.NoteDuSysteme = Note.NoteSysteme.usager;
                if (ActiviteEnCours.TypeAct == RENSATIX.Comptabilite.Client.Activite.TypeActivite.activiteGenerales)//c'est le vendeur qui a diné/event/etc
                    note.IdUsager = vendeur;
                note.Statut = false;
                note.IdUsagerModif = Auth.Usager.Id;
                note.DateDeModification = DateTime.Now;
                note.Insert(null, null);
                Methodes.updateActivite(actCrea, null, null);
            }
        }
    }
}
