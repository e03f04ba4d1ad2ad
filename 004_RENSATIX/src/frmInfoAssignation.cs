/*
 * Shows the details of one installation occurrence, identified by idOcc, in a fixed dialog. The
 * caller sets idOcc, and optionally Database, before the form is shown, because loading happens in
 * the VisibleChanged handler rather than in the constructor. That handler sends a blank Database
 * to ChargerInfo, which reads the local data, and any other value to ChargerInfoAutreCompagnie,
 * which opens a Connexion on that database. ChargerInfo then chooses between the appointment
 * panel, filled from CRM note objects, and the non-appointment panel, filled from one SQL row.
 * Both panels share the client banner and the comment label that sit outside them.
 */
using RENSATIX.Entites;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmInfoAssignation : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        public int idOcc;
        /// <summary>
        /// Database name. Null, empty or whitespace selects the local loader; any other value is
        /// handed to the Connexion constructor so the same query runs against that database.
        /// </summary>
        public string Database;

        public frmInfoAssignation()
        {
            // Traduction must run after InitializeComponent, because it overwrites the French
            // captions the designer assigned.
            InitializeComponent();

            Traduction();

            // In the designer, panelRDV sits at x 476, beyond the 466-pixel client width. Moving
            // both panels to the same point stacks them, so only their Visible flags decide which
            // one appears.
            this.panelRDV.Location = new Point(0, 58);
            this.panelNotRDV.Location = new Point(0, 58);

            // Both panels start hidden; a loader reveals one of them when the form becomes
            // visible.
            this.panelRDV.Visible = false;
            this.panelNotRDV.Visible = false;
        }

        /// <summary>
        /// Fills the form from local data. A CRM appointment fills panelRDV from note objects;
        /// anything else fills panelNotRDV from a single SQL query. Both paths set lblCommentaire
        /// and lblClient.
        /// </summary>
        private void ChargerInfo()
        {
            // The && short-circuits, so OccurenceEstUnRv is queried only when the CRM is active;
            // with the CRM off, every occurrence takes the SQL branch.
            if (Singleton.GetInstance.GetCrmActif && Singleton.GetInstance.GetDatabase.GetCrm.OccurenceEstUnRv(this.idOcc))
            {
                this.panelNotRDV.Visible = false;
                this.panelRDV.Visible = true;
                // The data is resolved as a chain: the appointment note for the occurrence, then
                // the general note through IdNote_RV, then the user through note.IdUsager, then
                // the client through the note's activity.
                InstallationOccurence installationOccurence = InstallationOccurence.GetOccurenceParId(this.idOcc);
                Comptabilite.Client.Note.RendezVousNote rvNote = Singleton.GetInstance.GetDatabase.GetCrm.GetRendezVousParOccurenceID(this.idOcc);
                Comptabilite.Client.Note note = Singleton.GetInstance.GetDatabase.GetClient.GetNoteParIdNote(rvNote.IdNote_RV);

                // ToLongDateString formats with the current thread culture, so the wording of the
                // date follows the machine settings rather than Langue.
                this.labelDateRDV.Text = rvNote.DateHeure.ToLongDateString();
                Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(note.IdUsager);
                this.labelUsager.Text = usager.Prenom + " " + usager.Nom;
                // This branch shows the occurrence's stored StrTempsReserve text as is, unlike the
                // SQL branch, which translates the InstallationTemps value.
                this.labelTempsReserve.Text = installationOccurence.StrTempsReserve;

                // Only the avenir and complete statuses are mapped. Any other status leaves
                // labelStatut with its earlier text, which is the designer's "Avant-midi" the
                // first time.
                if (rvNote.Statut == Comptabilite.Client.Note.RendezVousNote.StatutRV.avenir)
                {
                    if (Langue.IsAnglais())
                        this.labelStatut.Text = "To come";
                    else
                        this.labelStatut.Text = "À venir";
                } else if(rvNote.Statut == Comptabilite.Client.Note.RendezVousNote.StatutRV.complete)
                {
                    if (Langue.IsAnglais())
                        this.labelStatut.Text = "Completed";
                    else
                        this.labelStatut.Text = "Complété";
                }

                this.labelLieu.Text = rvNote.Lieu;
                // Participants come as one preformatted string built by the CRM from the
                // appointment note id; the label is 64 pixels tall so several lines fit.
                this.labelParticipants.Text = Singleton.GetInstance.GetDatabase.GetCrm.getParticipant(rvNote.IdNote_RV);

                // lblCommentaire sits outside both panels, so it shows the note body here and the
                // occurrence comment in the other branches.
                this.lblCommentaire.Text = note.Corps;
                // The client is found in two steps: the note's activity gives IdClient, which is
                // then looked up. The banner changes only when a client is found; otherwise it
                // keeps its previous text.
                Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParId(note.IdActivite).IdClient);

                if (client != null)
                {
                    this.lblClient.Text = Comptabilite.MethodesComptabilite.GetNomClient(client);
                }
            }
            else
            {
                // Non-appointment path: every label in panelNotRDV comes from one row read by
                // ordinal, so the column order of the query below must stay in step with the
                // GetXxx indexes.
                this.panelNotRDV.Visible = true;
                this.panelRDV.Visible = false;
                using (Connexion Connect = new Connexion())
                {
                    Connect.MySqlCommande.Parameters.Add("@idOcc", MySqlConnector.MySqlDbType.Int32).Value = this.idOcc;
                    // Columns: 0 date, 1 tempsreserve, 2 and 3 French and English status
                    // descriptions, 4 modelivraison, 5 comment, 6 free-text reserved time, 7
                    // providers joined with ';' (nom_affichage preferred over nom), 8 noreference,
                    // 9 seller's full name, 10 assignment type, 11 client name (nom alone when
                    // type_client is 1, otherwise first and last name), 12 delivery numbers joined
                    // with ', '. Providers use left joins, so an occurrence without providers
                    // still returns one row with ''. The other tables use inner joins, so a
                    // missing related row returns no row at all.
                    Connect.MySqlCommande.CommandText = "select occ.date, occ.tempsreserve, ty.descriptionfr, ty.descriptionan, occ.modelivraison, occ.commentaire, occ.strtemps_reserve, ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), ''), ass.noreference, concat(u.prenom, ' ', u.nom), ass.type, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), ifnull((select group_concat(l.numero separator ', ') from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id),'') from installationoccurence as occ left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur join typeentite as ty on ty.id = occ.statut join installationassignation as ass on ass.id = occ.idassignation join usager as u on u.id = ass.idusagervendeur join client_s as c on c.numero = ass.noclient where occ.id = @idOcc group by occ.id;";
                    Connect.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader rdr = Connect.MySqlCommande.ExecuteReader();
                    // At most one row is expected because of group by occ.id. With no row, every
                    // label keeps its previous or designer text.
                    if (rdr.Read())
                    {
                        this.lblDate.Text = rdr.GetDateTime(0).ToLongDateString();
                        // The stored value is read as Int16 and cast to the enum. For Aucun,
                        // non-blank free text from column 6 is shown verbatim, and blank text
                        // clears the label. Other values are translated, and a value outside the
                        // four listed cases leaves the label unchanged.
                        InstallationTemps ift = (InstallationTemps)rdr.GetInt16(1);
                        if (ift == InstallationTemps.Aucun && !String.IsNullOrWhiteSpace(rdr.GetString(6)))
                            this.lblTempsReserve.Text = rdr.GetString(6);
                        else if (ift == InstallationTemps.Aucun)
                            this.lblTempsReserve.ResetText();
                        else
                        {
                            if (Langue.IsAnglais())
                            {
                                switch (ift)
                                {
                                    case InstallationTemps.ApresMidi:
                                        this.lblTempsReserve.Text = "Afternoon";
                                        break;
                                    case InstallationTemps.AvantMidi:
                                        this.lblTempsReserve.Text = "Before noon";
                                        break;
                                    case InstallationTemps.JourneeComplete:
                                        this.lblTempsReserve.Text = "Full day";
                                        break;
                                    case InstallationTemps.DansLaJournee:
                                        this.lblTempsReserve.Text = "During the day";
                                        break;
                                }
                            }
                            else
                            {
                                switch (ift)
                                {
                                    case InstallationTemps.ApresMidi:
                                        this.lblTempsReserve.Text = "Après-midi";
                                        break;
                                    case InstallationTemps.AvantMidi:
                                        this.lblTempsReserve.Text = "Avant-midi";
                                        break;
                                    case InstallationTemps.JourneeComplete:
                                        this.lblTempsReserve.Text = "Journée complète";
                                        break;
                                    case InstallationTemps.DansLaJournee:
                                        this.lblTempsReserve.Text = "Durant la journée";
                                        break;
                                }
                            }
                        }
                        // The status wording is taken straight from typeentite in the chosen
                        // language, so no client-side mapping is needed.
                        if (Langue.IsAnglais())
                            this.lblStatut.Text = rdr.GetString(3);
                        else
                            this.lblStatut.Text = rdr.GetString(2);
                        // The delivery mode id is matched against the in-memory list held by the
                        // Singleton. If nothing matches, lblModeLivraison keeps its previous text.
                        ModeLivraison test = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == rdr.GetInt32(4));
                        if (test != null)
                        {
                            if (Langue.IsAnglais())
                                this.lblModeLivraison.Text = test.Anglais;
                            else
                                this.lblModeLivraison.Text = test.Francais;
                        }
                        this.lblCommentaire.Text = rdr.GetString(5);
                        this.lblFS.Text = rdr.GetString(7);
                        // Only positive references are shown: 72223 displays as "72223", while 0
                        // clears the label.
                        int noref = rdr.GetInt32(8);
                        if (noref > 0)
                            this.lblReference.Text = noref.ToString();
                        else
                            this.lblReference.ResetText();
                        this.lblVendeur.Text = rdr.GetString(9);
                        // Column 10 is cast to the assignment type. "Installation" and
                        // "Rendez-vous" read the same in both languages; any unlisted value leaves
                        // lblType unchanged.
                        InstallationAssignation.Type ica = (InstallationAssignation.Type)rdr.GetInt16(10);
                        if (Langue.IsAnglais())
                        {
                            switch (ica)
                            {
                                case InstallationAssignation.Type.cueillette:
                                    this.lblType.Text = "Pick up";
                                    break;
                                case InstallationAssignation.Type.installation:
                                    this.lblType.Text = "Installation";
                                    break;
                                case InstallationAssignation.Type.livraison:
                                    this.lblType.Text = "Delivery";
                                    break;
                                case InstallationAssignation.Type.rendezvous:
                                    this.lblType.Text = "Rendez-vous";
                                    break;
                            }
                        }
                        else
                        {
                            switch (ica)
                            {
                                case InstallationAssignation.Type.cueillette:
                                    this.lblType.Text = "Cueillette";
                                    break;
                                case InstallationAssignation.Type.installation:
                                    this.lblType.Text = "Installation";
                                    break;
                                case InstallationAssignation.Type.livraison:
                                    this.lblType.Text = "Livraison";
                                    break;
                                case InstallationAssignation.Type.rendezvous:
                                    this.lblType.Text = "Rendez-vous";
                                    break;
                            }
                        }

                        this.lblClient.Text = rdr.GetString(11);
                        // Column 12 lists the numbers of deliveries linked to this occurrence
                        // through either idoccurence or idoccurence_livraison, or '' when there
                        // are none.
                        this.lblBonPreparation.Text = rdr.GetString(12);
                    }
                    // Closing the connection and clearing the parameters happen before the using
                    // block disposes of the Connexion.
                    Connect.MySqlCommande.Connection.Close();
                    Connect.MySqlCommande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Runs the non-appointment query against the database named by Database, without the CRM
        /// check and without column 12. It fills the same labels with the same rules as the SQL
        /// branch of ChargerInfo, but leaves lblBonPreparation and the panels' Visible flags
        /// unchanged.
        /// </summary>
        private void ChargerInfoAutreCompagnie()
        {
            using (Connexion Connect = new Connexion(this.Database))
            {
                Connect.MySqlCommande.Parameters.Add("@idOcc", MySqlConnector.MySqlDbType.Int32).Value = this.idOcc;
                Connect.MySqlCommande.CommandText = "select occ.date, occ.tempsreserve, ty.descriptionfr, ty.descriptionan, occ.modelivraison, occ.commentaire, occ.strtemps_reserve, ifnull(group_concat(ifnull(fs.nom_affichage, fs.nom) separator ';'), ''), ass.noreference, concat(u.prenom, ' ', u.nom), ass.type, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) from installationoccurence as occ left join installationoccurence_fs as occFs on occFs.idoccurence = occ.id left join fournisseur_s as fs on fs.idfournisseur = occFs.idfournisseur join typeentite as ty on ty.id = occ.statut join installationassignation as ass on ass.id = occ.idassignation join usager as u on u.id = ass.idusagervendeur join client_s as c on c.numero = ass.noclient where occ.id = @idOcc group by occ.id;";
    
                Connect.MySqlCommande.Connection.Open();
                MySqlConnector.MySqlDataReader rdr = Connect.MySqlCommande.ExecuteReader();
                // With no matching row in that database, the labels keep whatever text they
                // already had.
                if (rdr.Read())
                {
                    this.lblDate.Text = rdr.GetDateTime(0).ToLongDateString();
                    InstallationTemps ift = (InstallationTemps)rdr.GetInt16(1);
                    if (ift == InstallationTemps.Aucun && !String.IsNullOrWhiteSpace(rdr.GetString(6)))
                        this.lblTempsReserve.Text = rdr.GetString(6);
                    else if (ift == InstallationTemps.Aucun)
                        this.lblTempsReserve.ResetText();
                    else
                    {
                        if (Langue.IsAnglais())
                        {
                            switch (ift)
                            {
                                case InstallationTemps.ApresMidi:
                                    this.lblTempsReserve.Text = "Afternoon";
                                    break;
                                case InstallationTemps.AvantMidi:
                                    this.lblTempsReserve.Text = "Before noon";
                                    break;
                                case InstallationTemps.JourneeComplete:
                                    this.lblTempsReserve.Text = "Full day";
                                    break;
                                case InstallationTemps.DansLaJournee:
                                    this.lblTempsReserve.Text = "During the day";
                                    break;
                            }
                        }
                        else
                        {
                            switch (ift)
                            {
                                case InstallationTemps.ApresMidi:
                                    this.lblTempsReserve.Text = "Après-midi";
                                    break;
                                case InstallationTemps.AvantMidi:
                                    this.lblTempsReserve.Text = "Avant-midi";
                                    break;
                                case InstallationTemps.JourneeComplete:
                                    this.lblTempsReserve.Text = "Journée complète";
                                    break;
                                case InstallationTemps.DansLaJournee:
                                    this.lblTempsReserve.Text = "Durant la journée";
                                    break;
                            }
                        }
                    }
                    if (Langue.IsAnglais())
                        this.lblStatut.Text = rdr.GetString(3);
                    else
                        this.lblStatut.Text = rdr.GetString(2);
                    ModeLivraison test = Singleton.GetInstance.LstModeLivraison.Find(m => m.IdModeLivraison == rdr.GetInt32(4));
                    if (test != null)
                    {
                        if (Langue.IsAnglais())
                            this.lblModeLivraison.Text = test.Anglais;
                        else
                            this.lblModeLivraison.Text = test.Francais;
                    }
                    this.lblCommentaire.Text = rdr.GetString(5);
                    this.lblFS.Text = rdr.GetString(7);
                    // As in the local branch, a reference of zero or less clears the label instead
                    // of showing the number.
                    int noref = rdr.GetInt32(8);
                    if (noref > 0)
                        this.lblReference.Text = noref.ToString();
                    else
                        this.lblReference.ResetText();
                    this.lblVendeur.Text = rdr.GetString(9);
                    InstallationAssignation.Type ica = (InstallationAssignation.Type)rdr.GetInt16(10);
                    if (Langue.IsAnglais())
                    {
                        switch (ica)
                        {
                            case InstallationAssignation.Type.cueillette:
                                this.lblType.Text = "Pick up";
                                break;
                            case InstallationAssignation.Type.installation:
                                this.lblType.Text = "Installation";
                                break;
                            case InstallationAssignation.Type.livraison:
                                this.lblType.Text = "Delivery";
                                break;
                            case InstallationAssignation.Type.rendezvous:
                                this.lblType.Text = "Rendez-vous";
                                break;
                        }
                    }
                    else
                    {
                        switch (ica)
                        {
                            case InstallationAssignation.Type.cueillette:
                                this.lblType.Text = "Cueillette";
                                break;
                            case InstallationAssignation.Type.installation:
                                this.lblType.Text = "Installation";
                                break;
                            case InstallationAssignation.Type.livraison:
                                this.lblType.Text = "Livraison";
                                break;
                            case InstallationAssignation.Type.rendezvous:
                                this.lblType.Text = "Rendez-vous";
                                break;
                        }
                    }

                    // Column 11 is the last column here, so the ordinals 0 to 11 match the local
                    // query exactly.
                    this.lblClient.Text = rdr.GetString(11);
                }
                Connect.MySqlCommande.Connection.Close();
                Connect.MySqlCommande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Only the English case is handled, because the designer texts are already French. The
        /// value labels are filled at load time instead, already in the chosen language.
        /// </summary>
        private void Traduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Details";

                this.label1.Text = "Service provider";
                this.label2.Text = "Salesperson";
                this.label3.Text = "Reference";
                this.label9.Text = "Status";
                this.label8.Text = "Reserved time";
                this.label5.Text = "Mode of delivery";

                this.lblLieuTxt.Text = "Location";
                this.lblParticipantsTxt.Text = "Attendees";
                this.lblTempsReserverTxt.Text = "Reserved time";
                this.lblUsagerTxt.Text = "User";
                this.lblStatutTxt.Text = "Status";
                this.labelRDVtxt.Text = "Appointment";

                // label4 captions the delivery numbers shown in lblBonPreparation.
                this.label4.Text = "Preparation slip";
            }
        }

        /// <summary>
        /// Runs every time Visible changes, in either direction, and each run reloads from the
        /// database; the blank-or-not test on Database picks the loader.
        /// </summary>
        private void frmInfoAssignation_VisibleChanged(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(this.Database))
                this.ChargerInfo();
            else
                this.ChargerInfoAutreCompagnie();
        }
    }
}
