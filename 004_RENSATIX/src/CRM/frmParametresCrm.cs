/*
 * Loads the shared CRM settings and the signed-in user's settings into a tabbed form, and lets the
 * user edit them one tab at a time. When Save is pressed, only the fields of the selected tab are
 * copied into the settings object before it is saved. The field module tracks the selected tab by
 * casting the tab index, so the Module enum order must match the tab order. Edits turn Save on
 * through TextChangedEvent. On a tab switch the form either saves, reloads from the database
 * through RefreshParametre, or cancels the switch when a user field fails validation. The user and
 * client validators share the flag validerLesUsagers. The mail tabs feed two virtual-mode grids
 * from in-memory lists, and folder scans run on background tasks that post screen updates back
 * with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using ControlesRensatix;
using Syncfusion.Windows.Forms.Tools;

namespace RENSATIX.CRM
{
    public partial class frmParametresCrm : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        //===================================
        //            Attributs
        //===================================
        private enum Module : int { activite, ase, echantillon, bonretour, bonCommande, courriels, usager }

        /// <summary>
        /// Shared CRM settings, read in the constructor and again by RefreshParametre. The
        /// validators write the chosen user and client ids into this object at once, so a later
        /// Update saves them together with the current tab's numbers.
        /// </summary>
        private ParametreCrm param;
        /// <summary>
        /// Settings of the signed-in user; this form reads and writes only the note sort order from
        /// them.
        /// </summary>
        private ParametreCrm.ParamUsager paramUsager;

        private bool validerTousLesUsagers;

        /// <summary>
        /// Tab whose fields the Save button writes. It starts on the first tab and then follows
        /// customTabParamCrm.SelectedIndex by a direct cast. The enum order must stay the same as
        /// the order the tabs are added in the designer: index 4 is the purchase order tab and
        /// becomes bonCommande, and index 6 is the Users tab and becomes usager.
        /// </summary>
        private Module module = Module.activite;
        /// <summary>
        /// Result of the most recent user or client validation. Each validator sets it, and callers
        /// set it to true before calling a validator and read it right after. While it is false,
        /// leaving the current tab re-runs every user validator first.
        /// </summary>
        private bool validerLesUsagers;

        //Onglet Emails
        List<ParametreCrm.FichierPST> lstFichiersPST;

        /// <summary>
        /// Lock object for threadEnCours. The search task clears the flag when its scan ends, and
        /// Spinner_EnCours reads it once a second to know when to stop.
        /// </summary>
        private object token = new object();
        private bool threadEnCours;

        /// <summary>
        /// Excluded addresses loaded by RemplirTblPermissions. Row i of dgvPermissions shows item
        /// i, so the list and the rows are always rebuilt together after an insert or a delete.
        /// </summary>
        List<ParametreCrm.PermissionCourriel> lstPermissions;
        //======================================

        public frmParametresCrm()
        {
            InitializeComponent();
            // Resizes the picture after the designer layout has set its size.
            pictureBox1.Size = new Size(637, 346);
            // Settings must be read before Chargement, which fills every input from param and
            // paramUsager.
            param = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetParametre();
            paramUsager = new ParametreCrm.ParamUsager(Auth.Usager.Id);
            Chargement();

            // Runs after Chargement so the English captions replace the designer's French ones.
            // The English rows of the sort-order combo are chosen inside Chargement itself.
            ChargerTraduction();
        }

        /// <summary>
        /// Replaces the French captions with English ones when the language is English; in French
        /// nothing changes. Only labels, tab titles, button texts, grid headers and the example
        /// image are touched, and none of these is an input hooked to TextChangedEvent, so the
        /// translation does not turn Save on.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "CRM settings";

                qitmEnregistrer.Title = "Save";
                qitmQuitter.Title = "Close";

                tabActivites.Text = "Activities";
                tabAppelService.Text = "After-sales service";
                tabEchantillon.Text = "Sample";
                tabBonRetour.Text = "Merchandise return";
                tabUsagers.Text = "Users";
                tabBonCommande.Text = "Purchase order";


                label27.Text = "System activity (automatically created by Rensatix)";

                label11.Text = "Notification of incomplete activities";

                // The chained assignment gives the same caption to the three default-date labels
                // of the activities tab.
                label26.Text = label35.Text = labDateRappel.Text = "Default activity date";

                label7.Text = label25.Text = "Default activity status";

                // Shared caption for the two delays that apply when no required date is given.
                label10.Text = label23.Text = "days after the creation date (required date not specified)";

                label29.Text = "days";

                label33.Text = "days before the required date";

                label9.Text = "When creating a quotation or a lead";

                label24.Text = "When creating a purchase agreement";

                label31.Text = "When creating a quotation or a purchase agreement (required date specified)";

                label28.Text = "When consulting a quotation or a purchase agreement";

                label30.Text = "The follow up date will be postponed for";

                label13.Text = "Follow ups manager (will receive notifications)";

                label14.Text = "days once the activity date has passed";

                label15.Text = "All After-sales service will be visible to this user";

                labRepresentant.Text = "After-sales service representative";

                label16.Text = "When creating an After-sales service, if the follow up date is not specified";

                label40.Text = "Notification of untreated After-sales service";

                label3.Text = "Default follow up date";

                label12.Text = "Notification sent after";

                label17.Text = "days after the creation date";

                label37.Text = "Notification sent after";

                label36.Text = "days once the follow up date has passed";

                label18.Text = "days once the picking date has passed";

                label1.Text = "Display unreturned samples in the list of activities after";

                label8.Text = "Display an activity follow ups by order: ";

                label19.Text = "Display merchandise returns in the list of activities (red color)";

                label20.Text = label22.Text = "After";

                label2.Text = "All Merchandise returns will be visible to this user";

                label32.Text = "Merchandise returns representative";

                label39.Text = "After-sales service manager (will receive notifications)";

                label5.Text = "days after the current date";

                label34.Text = "If the current status is in progress and the progress date is not specified";

                label4.Text = "days once the opening date has passed";

                label6.Text = "days once the transit date has passed";

                label21.Text = "Default follow up date";

                tabHistoriqueCourriels.Text = "Email history";

                label38.Text = "1. Scheduled task";

                label41.Text = "This scheduled task is essential to the operation of the email history. It allows you to search for the desired information in your * .pst files (Outlook files) or Thunderbird data files.";

                label42.Text = "Hard disk where your *.pst files or thunderbird data files are";

                label43.Text = "Trigger of the scheduled task (interval)";

                label44.Text = "2. *.pst files";

                label45.Text = "You need to tell the system which *.pst files are included in the email history";

                btnRecherchePST.Text = "Automatic search for *.pst files";

                label46.Text = "Add a *.pst file";

                label48.Text = "1. Thunderbird data files (Sent and Inbox)";

                label49.Text = "You must specify which folder where thunderbird email data are stored to include in the email history. Once specified, please select the user to which the folder is applied.";

                label51.Text = "Add a folder";

                btnRechercheTBfiles.Text = "Automatic search for thunderbird data files";

                //Usager
                ColUsager.HeaderText = "User";

                //Autre
                label50.Text = "User";
                label52.Text = "Email address";
                label47.Text = "Emails from email addresses in the list below will not be displayed in the email history.";
                ColSupprimerCourriel.HeaderText = "Delete";
                ColUsagerCourriel.HeaderText = "User";
                ColAdresseCourriel.HeaderText = "Email address";

                //Panel date courriel
                label55.Text = "Generate emails history from the last";
                label56.Text = "year(s)";

                //Bon commandes
                label61.Text = "Follow-ups for general purchase orders";

                label57.Text = "Customer used for the follow-up";

                label58.Text = "These orders are not linked to a particular customer since they are not attached to a transaction. Since the CRM requires a customer for its operations, the client here will serve as a dumb client in order to follow up on orders that are not linked to a transaction. If you don't have a global customer for your entire store, please create one for purchase orders and attach it here. See the example below.";
                label70.Text = "Number";
                label69.Text = "Name";
                label67.Text = "Address";
                label66.Text = "City";
                label63.Text = "Postal code";

                btnCreerModifierClient.Text = "Create/Modify";

                label65.Text = "Status";
                label60.Text = "Lead source";

                //Message Box
                btnEnregistrer.Text = "Save";

                // Swaps in the English example image for the Users tab; the French one comes from
                // the designer resources.
                pictureBox1.Image = Properties.Resources.activities_crm;
            }
        }

        /// <summary>
        /// Affichade des paramètres selon l'onglet sélectionné
        /// </summary>
        private void RefreshParametre()
        {
            //On récupère les paramètres de l'onglet courant

            //Param CRM
            param = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetParametre();
            //Paramètre usager
            paramUsager = new ParametreCrm.ParamUsager(Auth.Usager.Id);

            //On affiche les informations
            txtUsager.Text = RENSATIX.Entites.Usager.GetNomUsagerParId(param.Idusager_Representant);
            // Re-reads both settings objects and rewrites every input from them. It is used when
            // the user declines to save on a tab switch, so unsaved edits are dropped. The display
            // steps repeat those in Chargement, so a field added to one method has to be added to
            // the other.
            txtResponsableSuivis.Text = RENSATIX.Entites.Usager.GetNomUsagerParId(param.IdUsager_responsableSuivis);
            txtUsagerReq.Text = RENSATIX.Entites.Usager.GetNomUsagerParId(param.Idusager_RepresentantRequisitions);
            txtUsager_ResponsableASE.Text = RENSATIX.Entites.Usager.GetNomUsagerParId(param.Idusager_ResponsableASE);

            Comptabilite.Client client = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(param.IdClientMagasinBC);
            // The client is shown only when the stored id resolves; otherwise txtClient and
            // lblClient keep their current text.
            if (client != null)
            {
                txtClient.Text = client.Numero;
                lblClient.Text = client.Prenom + " " + client.Nom;
            }

            //On indentifie l'usager
            Entites.Usager usager = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(param.Idusager_Representant);
            // labNomUsagerASE shows the representative (Idusager_Representant); the service
            // manager's name goes to labUsagerResponsableASE further down.
            if (usager != null)
                labNomUsagerASE.Text = usager.Prenom + " " + usager.Nom;
            else
                labNomUsagerASE.Text = "";

            //On indentifie l'usager
            Entites.Usager usagerSuivis = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(param.IdUsager_responsableSuivis);
            // Empty label when no follow-up manager is stored or the stored id no longer resolves.
            if (usagerSuivis != null)
                labNomUsagerActivite.Text = usagerSuivis.Prenom + " " + usagerSuivis.Nom;
            else
                labNomUsagerActivite.Text = "";

            //On indentifie l'usager
            usager = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(param.Idusager_ResponsableASE);
            if (usager != null)
                labUsagerResponsableASE.Text = usager.Prenom + " " + usager.Nom;
            else
                labUsagerResponsableASE.Text = "";

            //On indentifie l'usager
            usager = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(param.Idusager_RepresentantRequisitions);
            if (usager != null)
                labUsagerReq.Text = usager.Prenom + " " + usager.Nom;
            else
                labUsagerReq.Text = "";

            // Maps the sort flag to a row: false gives row 0 (descending) and true gives row 1
            // (ascending), the rows Chargement adds.
            cmbNoteCroissant.SelectedIndex = Convert.ToInt16(paramUsager.SortList);

            // The stored status is used as a row index, which relies on row i of the combo holding
            // status value i.
            cmbStatut.SelectedIndex = (int)param.StatutSoumission;
            cmbStatusBV.SelectedIndex = (int)param.StatutBV;

            // Every delay is shown as plain digits; the save code parses them back with
            // parseArgument.
            txtDateReport.Text = param.NbrJoursDateRappelSoumission.ToString();
            txtDateEchantillon.Text = param.NbrJoursDateEchantillon.ToString();
            txtDateAppelService.Text = param.NbrJoursDateRappelAppelService.ToString();
            txtDateEnCours.Text = param.NbrJoursAffEnCoursReq.ToString();
            txtDateOuverture.Text = param.NbrJoursAffOuvertReq.ToString();
            txtDateTransit.Text = param.NbrJoursAffEnTransitReq.ToString();

            txtJoursNotif.Text = param.NbrJoursEnvoyerNotif.ToString();
            txtDateBV.Text = param.NbrJoursDateRappelBV.ToString();
            txtDateReportConsult.Text = param.NbrJoursReporterTransactionConsultation.ToString();
            txtDateRequise.Text = param.NbrJoursAvantDateRequise.ToString();
            txtJoursNotifASE.Text = param.NbrJoursEnvoyerNotifASE.ToString();

            // Reloaded values count as valid. Writing the text boxes above raises TextChangedEvent
            // and turns Save back on, so customTabParamCrm_SelectedIndexChanging turns it off
            // again after calling this method.
            validerLesUsagers = true;
        }

        /// <summary>
        /// Chargement des paramètres CRM
        /// </summary>
        private void Chargement()
        {
            //Valider les entrées pour ouverture des formulaires
            EvenementControle evenementCtrl = new EvenementControle(this);
            // Builds the combo data sources, fills every input from param and paramUsager, hooks
            // the change tracking and finally disables Save. The change handlers are attached only
            // after the inputs are filled, so loading the values does not count as an edit.
            evenementCtrl.ActiverEntree(txtUsager, txtDateReport, txtDateEchantillon, txtDateAppelService, txtDateEnCours, txtDateTransit, txtDateOuverture,
                txtResponsableSuivis, txtJoursNotif, txtDateBV, txtUsagerReq, txtJoursNotifASE, txtDateRequise, txtUsager_ResponsableASE,
                cmbDrives, cmbInterval, txtUsagerCourriel, txtCourriel, nudDerniereAnnee, txtClient);

            // The automatic search for data files on the second mail tab stays hidden; folders are
            // added one at a time with btnAjouterFichierTB.
            btnRechercheTBfiles.Visible = false;
            //Parametre
            Entites.Parametre parametre = new Entites.Parametre();

            // Both mail client sub-tabs are made visible inside the email history tab, whatever
            // the designer set.
            tabOutlook.TabVisible = true;
            tabThunderbird.TabVisible = true;

            panelDateCourriel.Visible = true;

            //On affiche les info de le magasin
            Entites.Parametre.InfoCompagnie infoCompagnie = new Entites.Parametre.InfoCompagnie();

            // The read-only example panel shows the store's own company data, with a placeholder
            // number and N/A for source and status. It illustrates the kind of client to attach on
            // the purchase order tab.
            labNumero.Text = "XXXXXXX";
            labNom.Text = infoCompagnie.Nom;
            labAdresse.Text = infoCompagnie.Adresse;
            labVille.Text = infoCompagnie.Ville;
            labCodePostal.Text = infoCompagnie.CodePostal;
            labProvenance.Text = "N/A";
            labStatut.Text = "N/A";

            // Both flags start true so the first tab switch does not re-run the validators.
            validerTousLesUsagers = true;
            validerLesUsagers = true;
            //On affiche les nom d'usager
            txtUsager.Text = RENSATIX.Entites.Usager.GetNomUsagerParId(param.Idusager_Representant);
            txtResponsableSuivis.Text = RENSATIX.Entites.Usager.GetNomUsagerParId(param.IdUsager_responsableSuivis);
            txtUsagerReq.Text = RENSATIX.Entites.Usager.GetNomUsagerParId(param.Idusager_RepresentantRequisitions);
            txtUsager_ResponsableASE.Text = RENSATIX.Entites.Usager.GetNomUsagerParId(param.Idusager_ResponsableASE);

            Comptabilite.Client client = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(param.IdClientMagasinBC);
            if (client != null)
            {
                txtClient.Text = client.Numero;
                lblClient.Text = client.Prenom + " " + client.Nom;
            }

            //On indentifie l'usager
            Entites.Usager usager = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(param.Idusager_Representant);
            if (usager != null)
                labNomUsagerASE.Text = usager.Prenom + " " + usager.Nom;
            else
                labNomUsagerASE.Text = "";

            //On indentifie l'usager
            Entites.Usager usagerSuivis = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(param.IdUsager_responsableSuivis);
            if (usagerSuivis != null)
                labNomUsagerActivite.Text = usagerSuivis.Prenom + " " + usagerSuivis.Nom;
            else
                labNomUsagerActivite.Text = "";

            //On indentifie l'usager
            usager = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(param.Idusager_ResponsableASE);
            if (usager != null)
                labUsagerResponsableASE.Text = usager.Prenom + " " + usager.Nom;
            else
                labUsagerResponsableASE.Text = "";

            //On indentifie l'usager
            usager = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParId(param.Idusager_RepresentantRequisitions);
            if (usager != null)
                labUsagerReq.Text = usager.Prenom + " " + usager.Nom;
            else
                labUsagerReq.Text = "";

            // Save is disabled here and again at the end, after the combos have been bound.
            qitmEnregistrer.Enabled = false;

            //On cache les onglets réservés aux administrateurs
            if (!Auth.Usager.Permissions.Administrator)
            {
                // Non-administrators keep only the Users tab, which holds their personal sort
                // order; the other six tabs are hidden.
                tabActivites.TabVisible = false;
                tabAppelService.TabVisible = false;
                tabEchantillon.TabVisible = false;
                tabBonRetour.TabVisible = false;
                tabHistoriqueCourriels.TabVisible = false;
                tabBonCommande.TabVisible = false;
            }
            // Each row pairs a numeric status with its display text; ValueMember and DisplayMember
            // select those two columns.
            var dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            // Rows come from the StatusAfficher values, and each value is converted to Status to
            // get its text, so both enums must share the same numbers.
            foreach (Comptabilite.Client.Activite.StatusAfficher t in Enum.GetValues(typeof(Comptabilite.Client.Activite.StatusAfficher)))
            {
                dt.Rows.Add((int)t, Comptabilite.Client.Activite.TypeStatut((Comptabilite.Client.Activite.Status)t)); // Add an item in the combobox for each value of the enum
            }
            cmbStatut.DisplayMember = "Description";
            cmbStatut.ValueMember = "ID";
            cmbStatut.DataSource = dt;

            //On charge les type de status
            dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            foreach (Comptabilite.Client.Activite.StatusAfficher t in Enum.GetValues(typeof(Comptabilite.Client.Activite.StatusAfficher)))
            {
                dt.Rows.Add((int)t, Comptabilite.Client.Activite.TypeStatut((Comptabilite.Client.Activite.Status)t)); // Add an item in the combobox for each value of the enum
            }
            cmbStatusBV.DisplayMember = "Description";
            cmbStatusBV.ValueMember = "ID";
            cmbStatusBV.DataSource = dt;

            //On charge les ordre de tri des notes
            dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            // Row 0 is descending and row 1 ascending in both languages; the bool conversions on
            // load and on save rely on this order.
            if (!Langue.IsAnglais())
            {
                dt.Rows.Add(0, "Décroissant");
                dt.Rows.Add(1, "Croissant");
            }
            else
            {
                dt.Rows.Add(0, "Descending");
                dt.Rows.Add(1, "Increasing");
            }
            cmbNoteCroissant.DisplayMember = "Description";
            cmbNoteCroissant.ValueMember = "ID";
            cmbNoteCroissant.DataSource = dt;

            // The selection is set after DataSource because binding a source resets the selection.
            cmbNoteCroissant.SelectedIndex = Convert.ToInt16(paramUsager.SortList);

            // Same index mapping as in RefreshParametre; the statuses are stored as row indexes.
            cmbStatut.SelectedIndex = (int)param.StatutSoumission;
            cmbStatusBV.SelectedIndex = (int)param.StatutBV;

            txtDateReport.Text = param.NbrJoursDateRappelSoumission.ToString();
            txtDateEchantillon.Text = param.NbrJoursDateEchantillon.ToString();
            txtDateAppelService.Text = param.NbrJoursDateRappelAppelService.ToString();
            txtDateEnCours.Text = param.NbrJoursAffEnCoursReq.ToString();
            txtDateOuverture.Text = param.NbrJoursAffOuvertReq.ToString();
            txtDateTransit.Text = param.NbrJoursAffEnTransitReq.ToString();

            txtJoursNotif.Text = param.NbrJoursEnvoyerNotif.ToString();
            txtDateBV.Text = param.NbrJoursDateRappelBV.ToString();
            txtDateReportConsult.Text = param.NbrJoursReporterTransactionConsultation.ToString();
            txtDateRequise.Text = param.NbrJoursAvantDateRequise.ToString();
            // The service notification delay is loaded with the other delays even though it sits
            // on the service tab.
            txtJoursNotifASE.Text = param.NbrJoursEnvoyerNotifASE.ToString();

            //On afiche le nombre d'année de courriel à générer
            nudDerniereAnnee.Value = param.DateCourriel;

            //On ajoute des messagerie pour savoir si un parametre a été modifié
            txtUsager.TextChanged += TextChangedEvent;
            txtDateReport.TextChanged += TextChangedEvent;
            cmbStatut.SelectedIndexChanged += TextChangedEvent;
            cmbNoteCroissant.SelectedIndexChanged += TextChangedEvent;
            txtDateEchantillon.TextChanged += TextChangedEvent;
            txtDateAppelService.TextChanged += TextChangedEvent;
            txtDateOuverture.TextChanged += TextChangedEvent;
            txtDateTransit.TextChanged += TextChangedEvent;
            txtDateEnCours.TextChanged += TextChangedEvent;

            txtResponsableSuivis.TextChanged += TextChangedEvent;
            txtJoursNotif.TextChanged += TextChangedEvent;
            txtDateBV.TextChanged += TextChangedEvent;
            cmbStatusBV.SelectedIndexChanged += TextChangedEvent;
            txtDateReportConsult.TextChanged += TextChangedEvent;
            txtDateRequise.TextChanged += TextChangedEvent;
            txtUsagerReq.TextChanged += TextChangedEvent;
            txtUsager_ResponsableASE.TextChanged += TextChangedEvent;
            txtJoursNotifASE.TextChanged += TextChangedEvent;
            // The up-down control raises TextChanged when its text changes, so typing in it or
            // spinning it also counts as an edit.
            nudDerniereAnnee.TextChanged += TextChangedEvent;
            // txtClient also has its own TextChanged handler from the designer, and both run on
            // each change.
            txtClient.TextChanged += TextChangedEvent;

            //On charge les lecteurs 
            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                // Drive names come straight from DriveInfo, as roots such as C:\.
                cmbDrives.Items.Add(d.Name);
            }
            cmbDrives.SelectedIndex = -1;

            //On charge les interval possible
            dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            foreach (ParametreCrm.Interval t in Enum.GetValues(typeof(ParametreCrm.Interval)))
            {
                // Each interval value is paired with the text from IntervalToString, so row order
                // follows the enum.
                dt.Rows.Add((int)t, ParametreCrm.IntervalToString(t)); // Add an item in the combobox for each value of the enum
            }
            cmbInterval.ValueMember = "ID";
            cmbInterval.DisplayMember = "Description";
            cmbInterval.DataSource = dt;
            cmbInterval.SelectedIndex = -1;

            // This final disable covers any change event raised while the combos were bound above.
            qitmEnregistrer.Enabled = false;
        }

        /// <summary>
        /// verification de la convertion de l'argument en nombre
        /// </summary>
        /// <param name="parse"></param>
        /// <returns></returns>
        private bool parseArgument(string parse)
        {
            // Accepts any text that int.TryParse reads as an int of 0 or more. For example 12 and
            // 0 pass, while -3 and abc show a message and fail. Callers trim the text before the
            // call and stop saving as soon as this returns false.
            if (!int.TryParse(parse, out int valeur))
            {
                string msg = Langue.IsAnglais() ? "Please, enter a valid number" : "Veuillez entrez un nombre valide";
                MessageBox.Show(msg, "Attention");
                return false;
            }
            else
           if (valeur < 0)
            {
                string msg = Langue.IsAnglais() ? "Please, enter a positive number" : "Veuillez entrez un nombre entier positif";
                MessageBox.Show(msg, "Attention");
                return false;
            }
            return true;
        }

        /// <summary>
        /// mise à jour de l'apparence du textbox suite à la modification
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            // Any edit on a tracked control clears the error highlight a validator may have set
            // and enables Save. An enabled Save is how the form knows the current tab has unsaved
            // changes.
            qitmEnregistrer.Enabled = true;
        }

        //Emails

        private void WalkDirectoryTree(DirectoryInfo root)
        {
            // Runs on a background task, so every screen update is posted to the UI thread with
            // BeginInvoke and the scan does not wait for it. First it shows the folder being
            // scanned.
            lblConsole.BeginInvoke(new Action(() =>
            {
                lblConsole.Text = root.FullName;
                lblConsole.Refresh();
            }));
            FileInfo[] fileInfo = null;
            DirectoryInfo[] subDirs = null;
            // If the files of a folder cannot be listed, the error is shown and fileInfo stays
            // null, so that folder's files and subfolders are both skipped.
            try
            {
                fileInfo = root.GetFiles("*.pst");
            }
            catch (Exception e)
            {
                lblConsole.BeginInvoke(new Action(() =>
                {
                    lblConsole.Text = e.Message;
                    lblConsole.Refresh();
                }));
            }

            //First, process all the files directly under this folder
            if (fileInfo != null)
            {
                foreach (FileInfo file in fileInfo)
                {
                    ParametreCrm.FichierPST fichier = new ParametreCrm.FichierPST(0, file.Name, file.FullName);
                    // Files that Exist reports as already recorded are skipped. Each new file is
                    // inserted, and then the whole table is reloaded.
                    if (fichier.Exist())
                        continue;

                    fichier.Insert();
                    // The reload is queued on the UI thread because RemplirTblFichiersPST replaces
                    // lstFichiersPST and the grid rows, which CellValueNeeded reads on that
                    // thread.
                    dgvFichiersPST.BeginInvoke(new Action(() =>
                    {
                        RemplirTblFichiersPST();
                    }
                    ));
                }

                // Now find all the subdirectories under this directory.
                subDirs = root.GetDirectories();

                // Depth-first walk: this folder's files are handled before the method recurses
                // into each subfolder.
                foreach (DirectoryInfo dirInfo in subDirs)
                {
                    // Resursive call for each subdirectory.
                    WalkDirectoryTree(dirInfo);
                }
            }
        }

        /// <summary>
        /// Same walk as WalkDirectoryTree, but it looks for *.eml files and detects duplicates with
        /// ExistChemin instead of Exist.
        /// </summary>
        private void WalkDirectoryTreeTB(DirectoryInfo root)
        {
            lblConsoleTB.BeginInvoke(new Action(() =>
            {
                lblConsoleTB.Text = root.FullName;
                lblConsoleTB.Refresh();
            }));
            FileInfo[] fileInfo = null;
            DirectoryInfo[] subDirs = null;
            try
            {
                fileInfo = root.GetFiles("*.eml");
            }
            catch (Exception e)
            {
                lblConsoleTB.BeginInvoke(new Action(() =>
                {
                    lblConsoleTB.Text = e.Message;
                    lblConsoleTB.Refresh();
                }));
            }

            //First, process all the files directly under this folder
            if (fileInfo != null)
            {
                foreach (FileInfo file in fileInfo)
                {
                    ParametreCrm.FichierPST fichier = new ParametreCrm.FichierPST(0, file.Name, file.FullName);
                    if (fichier.ExistChemin())
                        continue;

                    fichier.Insert();
                    dgvFichiersPST.BeginInvoke(new Action(() =>
                    {
                        RemplirTblFichiersPST();
                    }
                    ));
                }

                // Now find all the subdirectories under this directory.
                subDirs = root.GetDirectories();

                foreach (DirectoryInfo dirInfo in subDirs)
                {
                    // Resursive call for each subdirectory.
                    WalkDirectoryTreeTB(dirInfo);
                }
            }
        }

        /// <summary>
        /// Reloads the data-file list from the database and gives the virtual grid the same number
        /// of rows. Rows are created only here, and dgvFichiersPST_CellValueNeeded fills each cell
        /// from lstFichiersPST by row index. With 3 files, 3 empty rows are added, and rows 0 to 2
        /// show items 0 to 2.
        /// </summary>
        private void RemplirTblFichiersPST()
        {
            // A busy cursor is shown during the reload and the normal cursor is restored at the
            // end.
            Cursor = Cursors.AppStarting;
            //On affiche les usagers dans la table
            dgvFichiersPST.Rows.Clear();
            lstFichiersPST = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstFichiersPST();
            // Rows.Add is skipped for an empty list, because adding a count of zero rows is not
            // accepted.
            if (lstFichiersPST.Count > 0)
            {
                dgvFichiersPST.Rows.Add(lstFichiersPST.Count);
                for (int ctr = 0; ctr < dgvFichiersPST.RowCount; ctr++)
                {
                    // The icon and name columns both show the full path as a tooltip, since the
                    // name column shows only the file name.
                    dgvFichiersPST.Rows[ctr].Cells[0].ToolTipText = lstFichiersPST[ctr].CheminFichier;
                    dgvFichiersPST.Rows[ctr].Cells[1].ToolTipText = lstFichiersPST[ctr].CheminFichier;
                }

                dgvFichiersPST.ClearSelection();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Animates the search button text once a second until the search task clears
        /// threadEnCours. It shows Searching with one dot, then two, then three. When lbl reaches
        /// four dots it is reset to one before being shown, so one to three dots repeat. The flag
        /// is checked after each one-second sleep, so the loop ends within about a second of the
        /// scan.
        /// </summary>
        private void Spinner_EnCours()
        {
            var lbl = ".";
            var encours = Langue.IsAnglais() ? "Searching" : "Recherche en cours";

            while (true)
            {
                if (lbl == "....") lbl = ".";
                btnRecherchePST.BeginInvoke(new Action(() =>
                {
                    btnRecherchePST.Text = $@"{encours} {lbl}";
                    btnRecherchePST.Refresh();
                }));
                Thread.Sleep(1000);
                // Reads the flag under the same lock the search task uses to clear it.
                lock (token)
                    if (!threadEnCours) return;
                lbl += ".";
            }
        }

        /// <summary>
        /// Reloads the excluded-address list and gives dgvPermissions the same number of rows;
        /// dgvPermissions_CellValueNeeded supplies the values. An empty list leaves the grid with
        /// no rows.
        /// </summary>
        private void RemplirTblPermissions()
        {
            //On affiche les usagers dans la table
            dgvPermissions.Rows.Clear();
            lstPermissions = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetLstPermissions();
            if (lstPermissions.Count > 0) dgvPermissions.Rows.Add(lstPermissions.Count);

            dgvPermissions.ClearSelection();
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Resolves the service representative field. Blank input is set back to the stored user's
        /// name, and it counts as valid only when no representative is stored (id 0). Other input
        /// is looked up as a user name or id. A match rewrites the text to the user name and stores
        /// the id in param. The result is left in validerLesUsagers. The search button and the save
        /// and tab-switch code call this with null arguments.
        /// </summary>
        private void txtUsager_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtUsager.Text))
            {
                txtUsager.Text = RENSATIX.Entites.Usager.GetNomUsagerParId(param.Idusager_Representant);
                if (param.Idusager_Representant == 0)
                    validerLesUsagers = true;
                else
                {
                    string msg = Langue.IsAnglais() ? "The user or ID entered is invalid" : "Le nom d'usager ou ID saisi n'est pas valide";
                    MessageBox.Show(msg, "Attention");
                    validerLesUsagers = false;
                }
            }
            else
            {
                var usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager.Text.Trim());
                if (usager != null)
                {
                    txtUsager.Text = usager.NomUsager;
                    labNomUsagerASE.Text = usager.Prenom + " " + usager.Nom;
                    // The id is written to param now, but it reaches the database only when the
                    // save code calls param.Update.
                    param.Idusager_Representant = usager.Id;
                    validerLesUsagers = true;
                }
                else
                {
                    string msg = Langue.IsAnglais() ? "The user or ID entered is invalid" : "Le nom d'usager ou ID saisi n'est pas valide";
                    MessageBox.Show(msg, "Attention");
                    labNomUsagerASE.Text = "";
                    validerLesUsagers = false;
                }
            }
        }

        /// <summary>
        /// Opens the user picker as a modal dialog. When a user is chosen, the name is written and
        /// validated at once, because setting Text from code does not raise Validating.
        /// </summary>
        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            var form = new frmRechercheUsagers();
            form.ShowDialog();
            if (form.usagerSelectionne != null)
            {
                txtUsager.Text = form.usagerSelectionne.NomUsager;
                txtUsager_Validating(null, null);
            }
        }

        /// <summary>
        /// Saves the tab recorded in module. Each branch validates its inputs and stops at the
        /// first failure, leaving Save enabled so the user can retry. Otherwise it copies that
        /// tab's fields into param or paramUsager and calls Update. Save is disabled only when a
        /// branch runs to its end.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            //On enregistre les paramètres des usagers
            if (module == Module.activite)
            {
                //On valide les saisies
                if (!parseArgument(txtDateReport.Text.Trim())) return;
                if (!parseArgument(txtDateRequise.Text.Trim())) return;
                if (!parseArgument(txtDateBV.Text.Trim())) return;
                if (!parseArgument(txtDateReportConsult.Text.Trim())) return;
                if (!parseArgument(txtJoursNotif.Text.Trim())) return;

                // The default status and the delay must agree: status row 0 goes with 0 days, and
                // any other status needs a positive number of days. With row 0 and 5 days, or with
                // row 2 and 0 days, the save is refused.
                if ((cmbStatut.SelectedIndex == 0 && Convert.ToInt32(txtDateReport.Text.Trim()) > 0) ||
                    (cmbStatut.SelectedIndex != 0 && Convert.ToInt32(txtDateReport.Text.Trim()) == 0))
                {
                    string msg;
                    if (Langue.IsAnglais()) msg = "You should specify another status or set the activity date to 0 for the creation of a quotation or a lead";
                    else msg = "Vous devez spécifier un autre statut ou mettre la date d'activité à 0 pour la création d'une soumission ou d'un lead";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                // Same pairing rule for the purchase agreement defaults.
                if ((cmbStatusBV.SelectedIndex == 0 && Convert.ToInt32(txtDateBV.Text.Trim()) > 0) ||
                (cmbStatusBV.SelectedIndex != 0 && Convert.ToInt32(txtDateBV.Text.Trim()) == 0))
                {
                    string msg;
                    if (Langue.IsAnglais()) msg = "You should specify another status or set the activity date to 0 for the creation of a purchase agreement ";
                    else msg = "Vous devez spécifier un autre statut ou mettre la date d'activité à 0 pour la création d'un bon de vente";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                //On valide les usagers
                validerLesUsagers = true;
                // Only the follow-up manager is validated here. The flag is set to true first
                // because that validator leaves it unchanged when the field is blank.
                txtResponsableSuivis_Validating(null, null);
                if (!validerLesUsagers) return;

                //On sauvegarde les paramètres
                param.NbrJoursDateRappelBV = Convert.ToInt16(txtDateBV.Text.Trim());
                // The selected row index is stored as the status value, the reverse of the mapping
                // used on load.
                param.StatutBV = (Comptabilite.Client.Activite.Status)cmbStatusBV.SelectedIndex;
                param.NbrJoursDateRappelSoumission = Convert.ToInt16(txtDateReport.Text.Trim());
                param.StatutSoumission = (Comptabilite.Client.Activite.Status)cmbStatut.SelectedIndex;
                param.NbrJoursEnvoyerNotif = Convert.ToInt16(txtJoursNotif.Text.Trim());
                param.NbrJoursReporterTransactionConsultation = Convert.ToInt16(txtDateReportConsult.Text.Trim());
                param.NbrJoursAvantDateRequise = Convert.ToInt16(txtDateRequise.Text.Trim());
                param.Update();
            }
            else if (module == Module.ase)
            {
                //On valide les saisies
                if (!parseArgument(txtDateAppelService.Text.Trim())) return;
                if (!parseArgument(txtJoursNotifASE.Text.Trim())) return;

                //On valide les usagers
                validerLesUsagers = true;
                // The representative is validated first and the service manager second; the second
                // check runs only if the first one passed.
                txtUsager_Validating(null, null);
                if (!validerLesUsagers) return;
                txtUsager_Responsable_Validating(null, null);
                if (!validerLesUsagers) return;

                //On sauvegarde les paramètres
                param.NbrJoursDateRappelAppelService = Convert.ToInt16(txtDateAppelService.Text.Trim());
                param.NbrJoursEnvoyerNotifASE = Convert.ToInt16(txtJoursNotifASE.Text.Trim());
                param.Update();
            }
            else if (module == Module.echantillon)
            {
                //On valide les saisies
                if (!parseArgument(txtDateEchantillon.Text.Trim())) return;

                //On sauvegarde les paramètres
                param.NbrJoursDateEchantillon = Convert.ToInt16(txtDateEchantillon.Text.Trim());
                param.Update();
            }
            else if (module == Module.bonretour)
            {
                //On valide les saisies
                if (!parseArgument(txtDateOuverture.Text.Trim())) return;
                if (!parseArgument(txtDateTransit.Text.Trim())) return;
                if (!parseArgument(txtDateEnCours.Text.Trim())) return;

                //On valide les usagers
                validerLesUsagers = true;
                // Only the return representative needs checking on this tab.
                txtUsagerReq_Validating(null, null);
                if (!validerLesUsagers) return;

                //On sauvegarde les paramètres
                param.NbrJoursAffEnCoursReq = Convert.ToInt16(txtDateEnCours.Text.Trim());
                param.NbrJoursAffEnTransitReq = Convert.ToInt16(txtDateTransit.Text.Trim());
                param.NbrJoursAffOuvertReq = Convert.ToInt16(txtDateOuverture.Text.Trim());
                param.Update();
            }

            else if (module == Module.usager)
            {
                // Row 1 (ascending) becomes true and row 0 becomes false.
                paramUsager.SortList = Convert.ToBoolean(cmbNoteCroissant.SelectedIndex);

                paramUsager.Update();
            }
            else if (module == Module.courriels)
            {
                //On valide les saisies
                if (!parseArgument(nudDerniereAnnee.Text.Trim())) return;

                // Saves the numeric value of the up-down control after its text has passed
                // parseArgument.
                param.DateCourriel = Convert.ToInt16(nudDerniereAnnee.Value);
                param.Update();
            }
            else if (module == Module.bonCommande)
            {
                // Forces the client validator to run even when the field was not edited, so the
                // number currently in the field is looked up again before Update writes
                // IdClientMagasinBC.
                txtClient.Modified = true;
                validerLesUsagers = true;
                txtClient_Validating(null, null);

                if (!validerLesUsagers) return;
                param.Update();
            }
            // Reached only when the branch finished without an early return.
            qitmEnregistrer.Enabled = false;
        }

        /// <summary>
        /// Same picker flow as btnRechercherUsager, for the follow-up manager field.
        /// </summary>
        private void btnRechercheUsagers_Click(object sender, EventArgs e)
        {
            var form = new frmRechercheUsagers();
            form.ShowDialog();
            if (form.usagerSelectionne != null)
            {
                txtResponsableSuivis.Text = form.usagerSelectionne.NomUsager;
                txtResponsableSuivis_Validating(null, null);
            }
        }

        /// <summary>
        /// Unlike the other user fields, this one may be emptied. Blank input sets the manager id
        /// to 0 and clears the name label without touching validerLesUsagers. Other input is
        /// resolved the same way as in txtUsager_Validating.
        /// </summary>
        private void txtResponsableSuivis_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtResponsableSuivis.Text))
            {
                param.IdUsager_responsableSuivis = 0;
                labNomUsagerActivite.ResetText();
            }
            else
            {
                var usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtResponsableSuivis.Text.Trim());
                if (usager != null)
                {
                    txtResponsableSuivis.Text = usager.NomUsager;
                    labNomUsagerActivite.Text = usager.Prenom + " " + usager.Nom;
                    param.IdUsager_responsableSuivis = usager.Id;
                    validerLesUsagers = true;
                }
                else
                {
                    string msg = Langue.IsAnglais() ? "The user or ID entered is invalid" : "Le nom d'usager ou ID saisi n'est pas valide";
                    MessageBox.Show(msg, "Attention");
                    validerLesUsagers = false;
                    labNomUsagerActivite.Text = "";
                }
            }
        }

        /// <summary>
        /// Same picker flow, for the return representative field.
        /// </summary>
        private void btnRechercherUsagerReq_Click(object sender, EventArgs e)
        {
            var form = new frmRechercheUsagers();
            form.ShowDialog();
            if (form.usagerSelectionne != null)
            {
                txtUsagerReq.Text = form.usagerSelectionne.NomUsager;
                txtUsagerReq_Validating(null, null);
            }
        }

        /// <summary>
        /// Same rules as txtUsager_Validating, applied to Idusager_RepresentantRequisitions and
        /// labUsagerReq.
        /// </summary>
        private void txtUsagerReq_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtUsagerReq.Text))
            {
                txtUsagerReq.Text = RENSATIX.Entites.Usager.GetNomUsagerParId(param.Idusager_RepresentantRequisitions);
                if (param.Idusager_RepresentantRequisitions == 0)
                    validerLesUsagers = true;
                else
                {
                    string msg = Langue.IsAnglais() ? "The user or ID entered is invalid" : "Le nom d'usager ou ID saisi n'est pas valide";
                    MessageBox.Show(msg, "Attention");
                    validerLesUsagers = false;
                }
            }
            else
            {
                var usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerReq.Text.Trim());
                if (usager != null)
                {
                    txtUsagerReq.Text = usager.NomUsager;
                    labUsagerReq.Text = usager.Prenom + " " + usager.Nom;
                    param.Idusager_RepresentantRequisitions = usager.Id;
                    validerLesUsagers = true;
                }
                else
                {
                    string msg = Langue.IsAnglais() ? "The user or ID entered is invalid" : "Le nom d'usager ou ID saisi n'est pas valide";
                    MessageBox.Show(msg, "Attention");
                    validerLesUsagers = false;
                    labUsagerReq.Text = "";
                }
            }
        }

        /// <summary>
        /// Same rules for the service manager field, writing Idusager_ResponsableASE and
        /// labUsagerResponsableASE.
        /// </summary>
        private void txtUsager_Responsable_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtUsager_ResponsableASE.Text))
            {
                txtUsager_ResponsableASE.Text = RENSATIX.Entites.Usager.GetNomUsagerParId(param.Idusager_ResponsableASE);
                if (param.Idusager_ResponsableASE == 0)
                    validerLesUsagers = true;
                else
                {
                    string msg = Langue.IsAnglais() ? "The user or ID entered is invalid" : "Le nom d'usager ou ID saisi n'est pas valide";
                    MessageBox.Show(msg, "Attention");
                    validerLesUsagers = false;
                }
            }
            else
            {
                var usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsager_ResponsableASE.Text.Trim());
                if (usager != null)
                {
                    txtUsager_ResponsableASE.Text = usager.NomUsager;
                    labUsagerResponsableASE.Text = usager.Prenom + " " + usager.Nom;
                    param.Idusager_ResponsableASE = usager.Id;
                    validerLesUsagers = true;
                }
                else
                {
                    string msg = Langue.IsAnglais() ? "The user or ID entered is invalid" : "Le nom d'usager ou ID saisi n'est pas valide";
                    MessageBox.Show(msg, "Attention");
                    validerLesUsagers = false;
                    labUsagerResponsableASE.Text = "";
                }
            }
        }

        /// <summary>
        /// Same picker flow, for the service manager field.
        /// </summary>
        private void btnRechercher_UsagerASE_Click(object sender, EventArgs e)
        {
            var form = new frmRechercheUsagers();
            form.ShowDialog();
            if (form.usagerSelectionne != null)
            {
                txtUsager_ResponsableASE.Text = form.usagerSelectionne.NomUsager;
                txtUsager_Responsable_Validating(null, null);
            }
        }

        /// <summary>
        /// Runs after the switch is complete; the cast relies on the Module enum matching the tab
        /// order.
        /// </summary>
        private void customTabParamCrm_SelectedIndexChanged(object sender, EventArgs e)
        {
            module = (Module)customTabParamCrm.SelectedIndex;
        }

        /// <summary>
        /// Runs before the tab changes and may cancel the change. If the last validation failed,
        /// all four user fields are validated again in turn, and the first failure keeps the user
        /// on the current tab. Unsaved changes, shown by an enabled Save, are then either saved or
        /// dropped by reloading everything from the database. When the user chooses to save, the
        /// switch is cancelled so the user stays on the tab.
        /// </summary>
        private void customTabParamCrm_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs args)
        {
            if (!validerLesUsagers)
            {
                txtUsager_Responsable_Validating(null, null);
                if (!validerLesUsagers)
                {
                    args.Cancel = true;
                    return;
                }

                txtUsager_Validating(null, null);
                if (!validerLesUsagers)
                {
                    args.Cancel = true;
                    return;
                }

                txtUsagerReq_Validating(null, null);
                if (!validerLesUsagers)
                {
                    args.Cancel = true;
                    return;
                }
                txtResponsableSuivis_Validating(null, null);
                if (!validerLesUsagers)
                {
                    args.Cancel = true;
                    return;
                }
            }

            if (qitmEnregistrer.Enabled)
            {
                string msg = "";
                if (Langue.IsAnglais()) msg = "Some changes have been made on the current tab, would you like to save";
                else msg = "Des modifications ont été apportées à l'onglet en cours, désirez-vous enregistrer?";
                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // Cancelling keeps the current tab selected, and the save that follows needs
                    // module to point at that tab to pick its fields.
                    args.Cancel = true;
                    qitmEnregistrer_MenuItemActivated(null, null);
                }
                else
                {
                    //On ramene les info
                    RefreshParametre();
                }
            }

            // On a cancelled switch, SelectedIndex still points at the current tab, so module is
            // set back to it.
            if (args.Cancel)
            {
                //On sauvegarde l'endroit de sélection
                module = (Module)customTabParamCrm.SelectedIndex;
            }
            // Save is reset for the next tab; this also undoes the enabling caused by the text
            // writes in RefreshParametre.
            qitmEnregistrer.Enabled = false;
        }

        /// <summary>
        /// Opens a help page in the default browser, in English or French; if the browser cannot be
        /// started, the error is shown as a message.
        /// </summary>
        private void btnInfoPstFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (Langue.IsAnglais()) Process.Start("https://support.office.com/en-us/article/introduction-to-outlook-data-files-pst-and-ost-222eaf92-a995-45d9-bde2-f331f60e2790");
                else
                    Process.Start("https://support.office.com/fr-fr/article/pr%c3%a9sentation-des-fichiers-de-donn%c3%a9es-outlook-pst-et-ost-222eaf92-a995-45d9-bde2-f331f60e2790?ui=fr-FR&rs=fr-FR&ad=FR");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Lets the user pick one or more .pst files to include. The local param hides the field
        /// and is read fresh from the database to get the drive setting.
        /// </summary>
        private void btnAjouterFichierPst_Click(object sender, EventArgs e)
        {
            var param = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetParametre();
            // With no stored drive, the import is refused, and the message links that setting to
            // the scheduled task.
            if (string.IsNullOrWhiteSpace(param.DisqueDurPstFile))
            {
                string msg = Langue.IsAnglais() ? "You must first install the scheduled task" : "Vous devez d'abord installer la tâche planifiée";
                MessageBox.Show(msg, "Attention");
                return;
            }
            var openFileDialog = new OpenFileDialog
            {
                Filter = @"PST Files (*.pst) | *.pst",
                InitialDirectory = param.DisqueDurPstFile,
                Multiselect = true
            };
            if (openFileDialog.ShowDialog().Equals(DialogResult.Cancel)) return;

            for (var i = 0; i < openFileDialog.FileNames.Length; i++)
            {
                // Each file must be on the stored drive: the first three characters of its path
                // must equal DisqueDurPstFile exactly. For example, C:\Mail\a.pst gives C:\. A
                // file that fails this check, or is already recorded, gets a message and the loop
                // moves on to the next file; the others are inserted.
                if (openFileDialog.FileNames[i].Substring(0, 3) != param.DisqueDurPstFile)
                {
                    string msg;
                    if (Langue.IsAnglais()) msg = "Your *.pst file must come from your disk " + param.DisqueDurPstFile + "\nFile : " + openFileDialog.FileNames[i];
                    else msg = "Votre fichier *.pst doit provenir de votre disque " + param.DisqueDurPstFile + "\nFichier : " + openFileDialog.FileNames[i];
                    MessageBox.Show(msg, "Attention");
                }
                else
                {
                    // SafeFileNames[i] is the bare name that goes with the full path FileNames[i].
                    var fichier = new ParametreCrm.FichierPST(0, openFileDialog.SafeFileNames[i], openFileDialog.FileNames[i]);
                    if (fichier.Exist())
                    {
                        string msg;
                        if (Langue.IsAnglais()) msg = "This file " + openFileDialog.SafeFileNames[i] + " is already included in the email history";
                        else msg = "Ce fichier " + openFileDialog.SafeFileNames[i] + " est déjà inclus dans l'historique des courriels";
                        MessageBox.Show(msg, "Attention");
                    }
                    else fichier.Insert();
                }
            }
            // The table is reloaded once after the loop rather than after each file.
            RemplirTblFichiersPST();
        }

        /// <summary>
        /// Supplies the virtual-mode cells of the data-file grid from lstFichiersPST by row index.
        /// Rows outside the list, such as during a reload, are left empty. The image and delete
        /// columns are not handled here, so they show their column images.
        /// </summary>
        private void dgvFichiersPST_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstFichiersPST.Count)) return;
            var fichier = lstFichiersPST[e.RowIndex];
            switch (dgvFichiersPST.Columns[e.ColumnIndex].Name)
            {
                case "ColFichier":
                    e.Value = fichier.NomFichier;
                    break;
                case "ColModification":
                    // The modification date is read from the file on disk each time the cell needs
                    // a value; if reading fails, the cell stays empty.
                    var fileInfo = new FileInfo(fichier.CheminFichier);
                    try
                    {
                        e.Value = fileInfo.LastWriteTime.ToShortDateString();
                    }
                    catch (Exception) { }
                    break;
                case "ColUsager":
                    e.Value = fichier.NomUsager;
                    break;
            }
        }

        /// <summary>
        /// Both grids are filled once the form is visible. Refresh paints the form first so it does
        /// not stay blank while the lists load.
        /// </summary>
        private void frmParametresCrm_Shown(object sender, EventArgs e)
        {
            Refresh();
            RemplirTblPermissions();
            RemplirTblFichiersPST();
        }

        /// <summary>
        /// Only a click on the delete column of a listed row asks for confirmation. After the
        /// delete, the list and grid are reloaded so row indexes stay in step with lstFichiersPST.
        /// </summary>
        private void dgvFichiersPST_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!(e.RowIndex > -1 && e.RowIndex < lstFichiersPST.Count) || dgvFichiersPST.Columns[e.ColumnIndex].Name != "ColSupprimer") return;
            string msg;
            if (Langue.IsAnglais()) msg = "Do you want to remove this file " + lstFichiersPST[e.RowIndex].NomFichier + " from the email history?";
            else msg = "Désirez-vous retirer ce fichier " + lstFichiersPST[e.RowIndex].NomFichier + " de l'historique des courriels ?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            lstFichiersPST[e.RowIndex].Delete();
            RemplirTblFichiersPST();
        }

        /// <summary>
        /// Starts two tasks: one animates the button and the other walks the whole stored drive for
        /// .pst files. The button is disabled during the scan and re-enabled by the scan task
        /// through BeginInvoke, so it cannot start a second scan while one is running.
        /// </summary>
        private void btnRechercherPSTFile_Click(object sender, EventArgs e)
        {
            var param = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetParametre();
            if (string.IsNullOrWhiteSpace(param.DisqueDurPstFile))
            {
                string msg = Langue.IsAnglais() ? "You must first install the scheduled task" : "Vous devez d'abord installer la tâche planifiée";
                MessageBox.Show(msg, "Attention");
                return;
            }
            btnRecherchePST.Text = Langue.IsAnglais() ? "Searching" : "Recherche en cours";
            btnRecherchePST.Enabled = false;
            btnRecherchePST.Refresh();
            // The flag is set before the spinner task starts so that its first check does not see
            // false.
            threadEnCours = true;
            Task.Run(() => Spinner_EnCours());

            Task.Run(() =>
            {
                //Lancement de la procedure de recherche
                WalkDirectoryTree(new DirectoryInfo(param.DisqueDurPstFile));
                btnRecherchePST.BeginInvoke(new Action(() =>
                {
                    btnRecherchePST.Text = Langue.IsAnglais() ? "Automatic search for * .pst files" : "Recherche automatique des fichiers *.pst";
                    btnRecherchePST.Enabled = true;
                }));
                // The progress label is cleared once the walk has returned from every folder.
                lblConsole.BeginInvoke(new Action(() => { lblConsole.ResetText(); }));
                // Clearing the flag under the lock lets Spinner_EnCours stop after its current
                // sleep.
                lock (token)
                {
                    threadEnCours = false;
                }


            });
        }

        /// <summary>
        /// Same as btnInfoPstFile, with the help pages for the second mail client.
        /// </summary>
        private void btnInfoTBfiles_Click(object sender, EventArgs e)
        {
            try
            {
                if (Langue.IsAnglais()) Process.Start("https://support.mozilla.org/en-US/kb/profiles-where-thunderbird-stores-user-data");
                else
                    Process.Start("https://support.mozilla.org/fr/kb/profils-dans-thunderbird");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as btnRechercherPSTFile for .eml files under the stored drive, with progress
        /// shown in lblConsoleTB and this button disabled until the scan ends.
        /// </summary>
        private void btnRechercheTBfiles_Click(object sender, EventArgs e)
        {
            var param = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetParametre();
            if (string.IsNullOrWhiteSpace(param.DisqueDurPstFile))
            {
                string msg = Langue.IsAnglais() ? "You must first install the scheduled task" : "Vous devez d'abord installer la tâche planifiée";
                MessageBox.Show(msg, "Attention");
                return;
            }
            btnRechercheTBfiles.Text = Langue.IsAnglais() ? "Searching" : "Recherche en cours";
            btnRechercheTBfiles.Enabled = false;
            btnRechercheTBfiles.Refresh();
            threadEnCours = true;
            Task.Run(() => Spinner_EnCours());

            Task.Run(() =>
            {
                //Lancement de la procedure de recherche
                WalkDirectoryTreeTB(new DirectoryInfo(param.DisqueDurPstFile));
                btnRechercheTBfiles.BeginInvoke(new Action(() =>
                {
                    btnRechercheTBfiles.Text = Langue.IsAnglais() ? "Automatic search for thunderbird data files" : "Recherche automatique des fichiers de données thunderbird";
                    btnRechercheTBfiles.Enabled = true;
                }));
                lblConsoleTB.BeginInvoke(new Action(() => { lblConsoleTB.ResetText(); }));
                lock (token)
                {
                    threadEnCours = false;
                }
            });
        }

        /// <summary>
        /// Adds one mail folder for a chosen user. After a folder is picked, the user picker opens,
        /// and without a user nothing is added. The record stores the folder's last path segment as
        /// its name, the full path and the user id. A path already recorded (ExistChemin) is
        /// refused. The grid is reloaded after an insert and also when the folder dialog is
        /// cancelled.
        /// </summary>
        private void btnAjouterFichierTB_Click(object sender, EventArgs e)
        {
            var param = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCrm.GetParametre();

            var dlg = new FolderBrowserDialog
            {
                Description = Langue.IsAnglais() ? "Select the folder profile where mails are stored" : "Sélectionner le dossier où se trouve les fichiers thunderbird",
                ShowNewFolderButton = false,
            };

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var frm = new frmRechercheUsagers();
                frm.ShowDialog();

                // Closing the picker without a choice stops here, and the folder is not recorded.
                if (frm.usagerSelectionne == null)
                {
                    string msg = string.Empty;

                    if (Langue.IsAnglais()) msg = "You must specify the user to which the selected folder applies";
                    else msg = "Vous devez spécifier l'usager auquel s'applique le dossier sélectionné";
                    MessageBox.Show(msg, "Attention");
                    return;
                }

                var path = dlg.SelectedPath;
                // Path.GetFileName on a folder path gives its last segment; for example,
                // D:\Data\Mail gives Mail.
                var fichier = new ParametreCrm.FichierPST(0, Path.GetFileName(path), path, frm.usagerSelectionne.Id);
                if (fichier.ExistChemin())
                {
                    string msg;
                    if (Langue.IsAnglais()) msg = "This folder " + Path.GetFileName(path) + " is already included in the email history";
                    else msg = "Ce dossier " + Path.GetFileName(path) + " est déjà inclus dans l'historique des courriels";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
                fichier.Insert();
            }
            RemplirTblFichiersPST();
        }

        /// <summary>
        /// Looks up the user only when the field is not blank and was edited (Modified). A match
        /// replaces the text with the user name and shows the full name. It also fills the address
        /// with the user's email when there is one, then clears Modified so leaving the field again
        /// does not repeat the lookup. A miss shows a message and refocuses and highlights the
        /// field. Blank input is allowed because an excluded address may have no user.
        /// </summary>
        private void txtUsagerCourriel_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtUsagerCourriel.Text) || !txtUsagerCourriel.Modified) return;

            var usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerCourriel.Text.Trim());
            if (usager != null)
            {
                // The previous address is cleared first, so a user without an email does not keep
                // the last user's address.
                txtCourriel.ResetText();
                txtUsagerCourriel.Text = usager.NomUsager;
                lblUsagerCourriel.Text = usager.Prenom + " " + usager.Nom;

                if (!string.IsNullOrWhiteSpace(usager.Courriel)) txtCourriel.Text = usager.Courriel;
                txtUsagerCourriel.Modified = false;
            }
            else
            {
                string msg = Langue.IsAnglais() ? "The user or ID entered is invalid" : "Le nom d'usager ou ID saisi n'est pas valide";
                MessageBox.Show(msg, "Attention");
                txtUsagerCourriel.Focus();
                txtUsagerCourriel.BackColor = Util.GetCouleurTextbox;
                lblUsagerCourriel.ResetText();
            }
        }

        private void txtCourriel_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCourriel.Text)) return;
            var presMotif = "^[\\w!#$%&'*+\\-/=?\\^_`{|}~]+(\\.[\\w!#$%&'*+\\-/=?\\^_`{|}~]+)*@((([\\-\\w]+\\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\\.){3}[0-9]{1,3}))\\z";
            if (!Regex.IsMatch(txtCourriel.Text, presMotif))
            {
                string msg;
                if (Langue.IsAnglais()) msg = "The email address " + txtCourriel.Text + " is invalid";
                else msg = "L'adresse courriel " + txtCourriel.Text + " est invalide";
                MessageBox.Show(msg, "Attention");
                txtCourriel.Focus();
                txtCourriel.BackColor = Util.GetCouleurTextbox;
            }
        }

        private void txtUsagerCourriel_TextChanged(object sender, EventArgs e)
        {
            // Typing clears the highlight set by a failed validation.
            txtUsagerCourriel.BackColor = SystemColors.Window;
        }

        private void txtCourriel_TextChanged(object sender, EventArgs e)
        {
            txtCourriel.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Modified is forced to true because the validator skips text the user did not edit, and a
        /// name written from code would otherwise not be looked up.
        /// </summary>
        private void btnRechercheUsager_Click(object sender, EventArgs e)
        {
            var form = new frmRechercheUsagers();
            form.ShowDialog();
            if (form.usagerSelectionne != null)
            {
                txtUsagerCourriel.Text = form.usagerSelectionne.NomUsager;
                txtUsagerCourriel.Modified = true;
                txtUsagerCourriel_Validating(null, null);
            }
        }

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCourriel.Text.Trim()))
            {
                string msg;
                if (Langue.IsAnglais()) msg = "The email address field cannot be empty";
                else msg = "Le courriel de l'usager est obligatoire";
                MessageBox.Show(msg, "Attention");
                txtCourriel.Focus();
                txtCourriel.BackColor = Util.GetCouleurTextbox;
                return;
            }

            // The user is resolved again here because the field may have been typed without
            // leaving it, so its Validating may not have run.
            Entites.Usager usager = null;
            if (!string.IsNullOrWhiteSpace(txtUsagerCourriel.Text.Trim()))
                usager = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerCourriel.Text.Trim());

            if (usager == null && !string.IsNullOrWhiteSpace(txtUsagerCourriel.Text.Trim()))
            {
                string msg;
                if (Langue.IsAnglais()) msg = "The username or ID entered is invalid";
                else msg = "Le nom d'usager ou ID saisi n'est pas valide";
                MessageBox.Show(msg, "Attention");
                txtUsagerCourriel.Focus();
                txtUsagerCourriel.BackColor = Util.GetCouleurTextbox;
                return;
            }

            //On valide que le courriel n'existe pas déjà dans la liste
            if (lstPermissions.Find(p => txtCourriel.Text.Trim().ToUpper() == p.Courriel.ToUpper()) != null)
            {
                string msg;
                if (Langue.IsAnglais()) msg = "The email address entered already exist";
                else msg = "L'adresse courriel saisie existe déjà";
                MessageBox.Show(msg, "Attention");
                return;
            }

            Cursor = Cursors.AppStarting;

            var usagerID = 0;
            var usagername = string.Empty;

            if (usager != null)
            {
                usagerID = usager.Id;
                usagername = usager.NomUsager;
            }

            //On insert le courriel dans la BD
            var permission = new ParametreCrm.PermissionCourriel(0, usagerID, usagername, txtCourriel.Text.Trim());
            // Insert comes before DeleteCourriels, the same order used when an address is edited
            // in the grid.
            permission.Insert();
            permission.DeleteCourriels(txtCourriel.Text.Trim());

            txtUsagerCourriel.ResetText();
            txtCourriel.ResetText();
            lblUsagerCourriel.ResetText();
            // Focus goes back to the user field for the next entry, and RemplirTblPermissions
            // rebuilds the list used by the duplicate check.
            txtUsagerCourriel.Focus();
            RemplirTblPermissions();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same delete flow as the data-file grid: only the delete column of a listed row acts,
        /// after a yes/no confirmation, and then the list and rows are rebuilt.
        /// </summary>
        private void dgvPermissions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!(e.RowIndex > -1 && e.RowIndex < lstPermissions.Count) || dgvPermissions.Columns[e.ColumnIndex].Name != ColSupprimerCourriel.Name) return;
            string msg;
            if (Langue.IsAnglais()) msg = "Would you like to remove this user from the list?";
            else msg = "Désirez-vous retirer cet usager de la liste?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            lstPermissions[e.RowIndex].Delete();
            RemplirTblPermissions();
        }

        /// <summary>
        /// Feeds the user and address columns from lstPermissions by row index; the delete column
        /// shows its column image.
        /// </summary>
        private void dgvPermissions_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || !(e.RowIndex < lstPermissions.Count)) return;
            switch (dgvPermissions.Columns[e.ColumnIndex].Name)
            {
                case "ColUsagerCourriel":
                    e.Value = lstPermissions[e.RowIndex].NomUsager;
                    break;
                case "ColAdresseCourriel":
                    e.Value = lstPermissions[e.RowIndex].Courriel;
                    break;
            }
        }

        /// <summary>
        /// Runs when an edited cell is committed. Only the address column can be edited, because
        /// the other two columns are read-only. An empty or invalid value shows a message and is
        /// not stored, so the next CellValueNeeded shows the old address again. A valid value is
        /// trimmed, written to the list item and to the database, and then passed to
        /// DeleteCourriels.
        /// </summary>
        private void dgvPermissions_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (!(e.RowIndex > -1 && e.RowIndex < lstPermissions.Count)) return;
            if (dgvPermissions.Columns[e.ColumnIndex].Name != ColAdresseCourriel.Name) return;
            var news = Convert.ToString(e.Value);
            if (string.IsNullOrWhiteSpace(news))
            {
                string msg;
                if (Langue.IsAnglais()) msg = "The email address field cannot be empty";
                else msg = "L'adresse courriel est obligatoire";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // Same address pattern as txtCourriel_Validating.
            var presMotif = "^[\\w!#$%&'*+\\-/=?\\^_`{|}~]+(\\.[\\w!#$%&'*+\\-/=?\\^_`{|}~]+)*@((([\\-\\w]+\\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\\.){3}[0-9]{1,3}))\\z";
            if (!Regex.IsMatch(news, presMotif))
            {
                string msg;
                if (Langue.IsAnglais()) msg = "The email address " + news + " is invalid";
                else msg = "L'adresse courriel " + news + " est invalide";
                MessageBox.Show(msg, "Attention");
                return;
            }

            Cursor = Cursors.AppStarting;

            //On modifie l'usager et l'adresse courriel
            lstPermissions[e.RowIndex].Courriel = news.Trim();
            lstPermissions[e.RowIndex].Update();

            //On retire toutes les adresses courriels répertoriée pour éviter des doublons dans la liste
            lstPermissions[e.RowIndex].DeleteCourriels(news.Trim());
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows which mail folders the email history reads, with a title in the current language.
        /// </summary>
        private void btnMessageInfo_Click(object sender, EventArgs e)
        {
            string msg;
            if (Langue.IsAnglais()) msg = "Only emails in the inbox and sent items folders as well as their subfolders will be available in the email history.";
            else msg = "Seulement les courriels dans la boîte de réception et les éléments envoyés ainsi que dans leurs sous-dossiers seront disponibles dans l'historique des courriels.";
            MessageBox.Show(msg, Langue.IsAnglais() ? "Email history" : "Historique des courriels");
        }

        private void nudDerniereAnnee_Validating(object sender, CancelEventArgs e)
        {
            // Blank text is set to 0 so the save check parses a number instead of refusing empty
            // text.
            if (string.IsNullOrWhiteSpace(nudDerniereAnnee.Text)) nudDerniereAnnee.Value = 0;
        }

        /// <summary>
        /// Looks up the store client used for purchase order follow-up by number, but only when the
        /// text changed since the last check. Blank input clears IdClientMagasinBC to 0 and counts
        /// as valid. A match shows the company name alone for company clients, or first and last
        /// name otherwise, and stores the client id in param. A miss marks the result invalid,
        /// clears the field and label, highlights and refocuses the field, and shows a message.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (!txtClient.Modified) return;

            if (string.IsNullOrWhiteSpace(txtClient.Text))
            {
                validerLesUsagers = true;
                param.IdClientMagasinBC = 0;
                lblClient.ResetText();
                txtClient.Modified = false;
                return;
            }

            // The lookup is by client number only, matching what the search and create buttons
            // write into the field.
            var clientIndeterminer = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
            if (clientIndeterminer != null)
            {
                if (clientIndeterminer.TypeDeClient == Comptabilite.Client.TypeClient.compagnie)
                    lblClient.Text = clientIndeterminer.Nom;
                else
                    lblClient.Text = clientIndeterminer.Prenom + " " + clientIndeterminer.Nom;

                txtClient.Modified = false;
                validerLesUsagers = true;
                param.IdClientMagasinBC = clientIndeterminer.IdClient;
            }
            else
            {
                validerLesUsagers = false;
                txtClient.Modified = false;
                lblClient.ResetText();
                txtClient.ResetText();
                string msg;
                if (Langue.IsAnglais()) msg = "The customer name or ID entered is invalid";
                else msg = "Le nom du client ou ID saisi n'est pas valide";
                // Clearing the text above raises txtClient_TextChanged, which sets Modified back
                // to true and resets the colour, so the highlight has to be applied after it.
                txtClient.BackColor = Util.GetCouleurTextbox;
                txtClient.Focus();
                MessageBox.Show(msg, "Attention");
            }
        }

        private void txtClient_TextChanged(object sender, EventArgs e)
        {
            // Every text change, whether typed or set from code, marks the field for the next
            // validation.
            txtClient.BackColor = SystemColors.Window;
            txtClient.Modified = true;
        }

        /// <summary>
        /// Opens the client search dialog; a chosen client's number is written and validated at
        /// once.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            var frm = new Comptabilite.frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne != null)
            {
                txtClient.Text = frm.ClientSelectionne.Numero;
                txtClient.Modified = true;
                txtClient_Validating(null, null);
            }
        }

        /// <summary>
        /// Opens the client form for the number in the field, which may be blank, set to close
        /// after saving. When the form returns a client number, that number replaces the field and
        /// is validated, so a client created there is attached at once.
        /// </summary>
        private void btnCreerModifierClient_Click(object sender, EventArgs e)
        {
            var frmClient = new Comptabilite.frmClient(Comptabilite.frmClient.Module.client, txtClient.Text.Trim(), Comptabilite.frmClient.ActionApresEnregistrement.fermer);
            frmClient.ShowDialog();

            // Closing the client form without a client number leaves the field as it was.
            if (string.IsNullOrWhiteSpace(frmClient.NumeroClientSelectionne)) return;

            txtClient.Text = frmClient.NumeroClientSelectionne;
            txtClient.Modified = true;

            txtClient_Validating(null, null);
        }
    }
}
