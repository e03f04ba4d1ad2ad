/*
 * Builds a settings editor with one tab per banner record and saves each tab back as a Banniere.
 * Loading waits for the Shown event: Chargement reads the banners and their saved EDI settings,
 * then builds each tab's controls at runtime. Each input gets a Propriete value in its Tag, and
 * Enregistrer later walks the controls and uses that Tag to decide which Banniere property to
 * fill. The isModify flag connects the three paths. Any handled edit sets it, a save clears it,
 * and closing the form checks it to offer a save.
 */
using Qios.DevSuite.Components;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmFacturationEDIParametre : QRibbonForm
    {
        #region Variable(s)
        /// <summary>
        /// Set by TextChangedEvent on any user edit and cleared by Enregistrer. FormClosing reads
        /// it to decide whether to ask about saving.
        /// </summary>
        private bool isModify;
        #endregion Variable(s)

        #region Énumérations
        /// <summary>
        /// Tag values that mark each runtime input so Enregistrer can find it again. They are only
        /// compared in memory, never stored. A new input needs both a member here and a matching
        /// case in Enregistrer, or its value is silently dropped on save.
        /// </summary>
        public enum Propriete
        {
            norme810,
            formatPersonnalise,
            formatPersonnaliseUtiliser,
            senderID,
            receiverID,
            inclureFactureDirecte,
            url,
            port,
            repertoire,
            username,
            password,
            activer
        }
        #endregion Énumérations

        #region Méthode(s)
        /// <summary>
        /// Translation must run after InitializeComponent, because it overwrites the French texts
        /// that the designer assigns.
        /// </summary>
        public frmFacturationEDIParametre()
        {
            InitializeComponent();
            ChargerTraduction();
        }

        /// <summary>
        /// Only the English case changes anything. Otherwise the French designer texts stay in
        /// place.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Settings";
                qitmQuitter.Title = "Close";
                qitmEnregistrer.Title = "Save";
                label1.Text = "There is no buying group set in your system. You must first associate your customers with the desired buying group from the customer record.";
            }
        }

        /// <summary>
        /// Builds one TabPageAdv per banner, sorted by French description. For a banner with no
        /// saved settings, parametreEDI is null and every control keeps its default: EDI unchecked,
        /// panel disabled, 810 selected, combo disabled, port 21 and empty text boxes. In every
        /// control, the saved value is assigned before the change handler is attached, so loading
        /// does not set isModify.
        /// </summary>
        private void Chargement()
        {
            Cursor = Cursors.AppStarting;

            // One EvenementControle instance is shared by every text and numeric input across all
            // tabs.
            var evenementControle = new EvenementControle(this);

            using (var connexion = new Connexion(true))
            {
                var MySqlCommande = connexion.MySqlCommande;

                MySqlCommande.Connection.Open();

                // A single open command serves the banner list and every per-banner settings query
                // inside the loop. It is closed only after all tabs are built.
                var typeEntiteList = Singleton.GetInstance.GetDatabase2.GetTypeEntite.GetListeType(MySqlCommande, TypesEntite.banniere).OrderBy(b => b.DescriptionFr).ToList();
                foreach (var typeEntite in typeEntiteList)
                {
                    var parametreEDI = Singleton.GetInstance.GetDatabase2.GetFacturationEDI.GetParametreBanniere(MySqlCommande, typeEntite.Id);

                    var tabPageAdv = new TabPageAdv(typeEntite.DescriptionFr);
                    // Enregistrer casts this Tag back to int to build the Banniere, so each tab
                    // page must carry its banner Id here.
                    tabPageAdv.Tag = typeEntite.Id;

                    #region Activer EDI
                    // Sits directly on the tab page, outside the panel. This is why Enregistrer
                    // looks for it at the top level rather than inside the Panel.
                    var chkActiverEDI = new CheckBox();
                    chkActiverEDI.Tag = Propriete.activer;
                    chkActiverEDI.AutoSize = true;
                    chkActiverEDI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
                    chkActiverEDI.Text = Langue.IsAnglais() ? "Activate EDI billing" : "Activer la facturation EDI";
                    chkActiverEDI.Location = new System.Drawing.Point(5, 20);
                    if (parametreEDI != null)
                        chkActiverEDI.Checked = parametreEDI.Activer;
                    // Both handlers run on each toggle: the first marks the form modified, and the
                    // second enables or disables the panel to match.
                    chkActiverEDI.CheckedChanged += TextChangedEvent;
                    chkActiverEDI.CheckedChanged += ActiverEDICheckChanged;

                    tabPageAdv.Controls.Add(chkActiverEDI);
                    #endregion Activer EDI

                    #region Information
                    // Holds every other input, so turning off the EDI checkbox greys out the whole
                    // group at once. The panel starts at y=25, just below the checkbox at y=20,
                    // and child locations are relative to the panel.
                    var pnlInformation = new Panel();
                    pnlInformation.AutoSize = true;
                    pnlInformation.Location = new System.Drawing.Point(0, 25);
                    if (parametreEDI != null)
                        pnlInformation.Enabled = parametreEDI.Activer;
                    else
                        pnlInformation.Enabled = false;

                    #region Format du fichier envoyé
                    var lblFormatFichier = new Label();
                    lblFormatFichier.AutoSize = true;
                    lblFormatFichier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
                    lblFormatFichier.Text = Langue.IsAnglais() ? "Format of the file sent" : "Format du fichier envoyé";
                    lblFormatFichier.Location = new System.Drawing.Point(27, 27);
                    pnlInformation.Controls.Add(lblFormatFichier);
                    #endregion Format du fichier envoyé

                    #region Norme 810
                    // The two radio buttons share pnlInformation as their parent, so WinForms
                    // treats them as one group. Selecting one clears the other, and both raise
                    // CheckedChanged.
                    var rdbFormatNorme810 = new RadioButton();
                    rdbFormatNorme810.Tag = Propriete.norme810;
                    // The 810 format is the default whenever no settings exist or a format other
                    // than personnalise is saved.
                    if (parametreEDI != null && parametreEDI.FormatUtiliser == Banniere.Format.personnalise)
                        rdbFormatNorme810.Checked = false;
                    else
                        rdbFormatNorme810.Checked = true;
                    rdbFormatNorme810.AutoSize = true;
                    rdbFormatNorme810.Text = "EDI 810 Invoice Transaction";
                    rdbFormatNorme810.Location = new System.Drawing.Point(39, 51);
                    // Only this radio marks the form modified. Either switch direction still
                    // triggers it, because this button changes state each time. For example,
                    // choosing custom unchecks this one, and choosing 810 checks it again.
                    rdbFormatNorme810.CheckedChanged += TextChangedEvent;
                    pnlInformation.Controls.Add(rdbFormatNorme810);
                    #endregion Norme 810

                    #region Format personnalisé
                    var rdbFormatPersonnalise = new RadioButton();
                    rdbFormatPersonnalise.Tag = Propriete.formatPersonnalise;
                    if (parametreEDI != null && parametreEDI.FormatUtiliser == Banniere.Format.personnalise)
                        rdbFormatPersonnalise.Checked = true;
                    rdbFormatPersonnalise.AutoSize = true;
                    rdbFormatPersonnalise.Text = Langue.IsAnglais() ? "Custom format" : "Format personnalisé";
                    rdbFormatPersonnalise.Location = new System.Drawing.Point(39, 72);
                    // This radio does not attach TextChangedEvent. Its handler shows a notice and
                    // toggles the combo, while the modified flag comes from the paired 810 button.
                    rdbFormatPersonnalise.CheckedChanged += MsgFormatPersonnaliseCheckChangedEvent;
                    pnlInformation.Controls.Add(rdbFormatPersonnalise);
                    #endregion Format personnalisé

                    #region Format personnalisé utiliser
                    // Enabled only while the custom format is selected. Its selected value is
                    // still loaded and saved whatever format is chosen.
                    var cboFormatPersonnaliseUtiliser = new ComboBox();
                    cboFormatPersonnaliseUtiliser.Tag = Propriete.formatPersonnaliseUtiliser;
                    if (parametreEDI != null && parametreEDI.FormatUtiliser == Banniere.Format.personnalise)
                        cboFormatPersonnaliseUtiliser.Enabled = true;
                    else
                        cboFormatPersonnaliseUtiliser.Enabled = false;
                    cboFormatPersonnaliseUtiliser.Location = new System.Drawing.Point(240, 70);
                    cboFormatPersonnaliseUtiliser.DropDownStyle = ComboBoxStyle.DropDownList;
                    cboFormatPersonnaliseUtiliser.Size = new System.Drawing.Size(130, 21);
                    // Builds a two-column table from every FormatPersonnaliser value. The combo
                    // then shows the description text and stores the integer enum value, which is
                    // what Enregistrer converts back.
                    System.Data.DataTable dt = new System.Data.DataTable();
                    dt.Columns.Add("ID", typeof(int));
                    dt.Columns.Add("Description");
                    foreach (Banniere.FormatPersonnaliser item in Enum.GetValues(typeof(Banniere.FormatPersonnaliser)).Cast<Banniere.FormatPersonnaliser>())
                    {
                        dt.Rows.Add((int)item, Banniere.FormatPersonnaliserToString(item));
                    }
                    cboFormatPersonnaliseUtiliser.ValueMember = "ID";
                    cboFormatPersonnaliseUtiliser.DisplayMember = "Description";
                    cboFormatPersonnaliseUtiliser.DataSource = dt;
                    // The value is assigned after DataSource is bound so that it matches an
                    // existing ID row. With no saved settings, the binding's default first row
                    // stays selected.
                    if (parametreEDI != null)
                        cboFormatPersonnaliseUtiliser.SelectedValue = (int)parametreEDI.FormatPersonnaliserUtiliser;
                    // SelectionChangeCommitted fires only for user selections. The programmatic
                    // assignment above therefore does not mark the form modified.
                    cboFormatPersonnaliseUtiliser.SelectionChangeCommitted += TextChangedEvent;
                    pnlInformation.Controls.Add(cboFormatPersonnaliseUtiliser);
                    #endregion Format personnalisé

                    #region Id Expediteur et Destinateur
                    // The same variable is reused for each caption label. Each assignment creates
                    // a separate Label added to the panel.
                    lblFormatFichier = new Label();
                    lblFormatFichier.AutoSize = true;
                    lblFormatFichier.Text = Langue.IsAnglais() ? "Sender ID (your ID)" : "Identifiant de l'expéditeur (votre identifiant)";
                    lblFormatFichier.Location = new System.Drawing.Point(27, 116);
                    pnlInformation.Controls.Add(lblFormatFichier);

                    var txtSenderID = new TextBox();
                    txtSenderID.Tag = Propriete.senderID;
                    if (parametreEDI != null)
                        txtSenderID.Text = parametreEDI.SenderID;
                    txtSenderID.MaxLength = 255;
                    txtSenderID.Location = new System.Drawing.Point(270, 115);
                    txtSenderID.TextChanged += TextChangedEvent;
                    // Each editable input is registered with the shared EvenementControle,
                    // alongside its own TextChanged hookup.
                    evenementControle.ActiverEntree(txtSenderID);
                    pnlInformation.Controls.Add(txtSenderID);

                    lblFormatFichier = new Label();
                    lblFormatFichier.AutoSize = true;
                    lblFormatFichier.Text = Langue.IsAnglais() ? "Receiver ID (the banner)" : "Identifiant du destinataire (la bannière)";
                    lblFormatFichier.Location = new System.Drawing.Point(27, 143);
                    pnlInformation.Controls.Add(lblFormatFichier);

                    var txtReceiverID = new TextBox();
                    txtReceiverID.Tag = Propriete.receiverID;
                    if (parametreEDI != null)
                        txtReceiverID.Text = parametreEDI.ReceiverID;
                    txtReceiverID.MaxLength = 255;
                    txtReceiverID.Location = new System.Drawing.Point(270, 142);
                    txtReceiverID.TextChanged += TextChangedEvent;
                    evenementControle.ActiverEntree(txtReceiverID);
                    pnlInformation.Controls.Add(txtReceiverID);
                    #endregion Id Expediteur et Destinateur

                    #region Informaton -> info de connexion
                    lblFormatFichier = new Label();
                    lblFormatFichier.AutoSize = true;
                    lblFormatFichier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
                    lblFormatFichier.Text = Langue.IsAnglais() ? "FTP server information" : "Information du serveur FTP";
                    lblFormatFichier.Location = new System.Drawing.Point(27, 194);
                    pnlInformation.Controls.Add(lblFormatFichier);

                    lblFormatFichier = new Label();
                    lblFormatFichier.AutoSize = true;
                    lblFormatFichier.Text = "URL";
                    lblFormatFichier.Location = new System.Drawing.Point(36, 229);
                    pnlInformation.Controls.Add(lblFormatFichier);

                    var txtURL = new TextBox();
                    txtURL.Tag = Propriete.url;
                    if (parametreEDI != null)
                        txtURL.Text = parametreEDI.URL;
                    txtURL.MaxLength = 255;
                    txtURL.Location = new System.Drawing.Point(142, 226);
                    txtURL.Size = new System.Drawing.Size(228, 21);
                    txtURL.TextChanged += TextChangedEvent;
                    evenementControle.ActiverEntree(txtURL);
                    pnlInformation.Controls.Add(txtURL);

                    lblFormatFichier = new Label();
                    lblFormatFichier.AutoSize = true;
                    lblFormatFichier.Text = Langue.IsAnglais() ? "Directory" : "Répertoire";
                    lblFormatFichier.Location = new System.Drawing.Point(36, 256);
                    pnlInformation.Controls.Add(lblFormatFichier);

                    var txtRepertoire = new TextBox();
                    txtRepertoire.Tag = Propriete.repertoire;
                    if (parametreEDI != null)
                        txtRepertoire.Text = parametreEDI.Repertoire;
                    txtRepertoire.MaxLength = 255;
                    txtRepertoire.Location = new System.Drawing.Point(142, 253);
                    txtRepertoire.Size = new System.Drawing.Size(228, 21);
                    txtRepertoire.TextChanged += TextChangedEvent;
                    evenementControle.ActiverEntree(txtRepertoire);
                    pnlInformation.Controls.Add(txtRepertoire);

                    lblFormatFichier = new Label();
                    lblFormatFichier.AutoSize = true;
                    lblFormatFichier.Text = "Port";
                    lblFormatFichier.Location = new System.Drawing.Point(36, 282);
                    pnlInformation.Controls.Add(lblFormatFichier);

                    var numPort = new NumericUpDown();
                    numPort.Tag = Propriete.port;
                    // Port is assigned before ValueChanged is hooked, so loading does not mark the
                    // form as modified. Maximum is raised to the highest TCP port before Value is
                    // assigned, so any valid saved port can be loaded.
                    numPort.Maximum = 65535;
                    if (parametreEDI != null)
                        numPort.Value = parametreEDI.Port;
                    else
                        numPort.Value = 21;
                    numPort.Location = new System.Drawing.Point(142, 280);
                    numPort.Size = new System.Drawing.Size(60, 21);
                    numPort.TextAlign = HorizontalAlignment.Right;
                    numPort.ValueChanged += TextChangedEvent;
                    evenementControle.ActiverEntree(numPort);
                    pnlInformation.Controls.Add(numPort);

                    lblFormatFichier = new Label();
                    lblFormatFichier.AutoSize = true;
                    lblFormatFichier.Text = Langue.IsAnglais() ? "Username" : "Nom d'utilisateur";
                    lblFormatFichier.Location = new System.Drawing.Point(36, 324);
                    pnlInformation.Controls.Add(lblFormatFichier);

                    var txtUsername = new TextBox();
                    txtUsername.Tag = Propriete.username;
                    if (parametreEDI != null)
                        txtUsername.Text = parametreEDI.Username;
                    txtUsername.MaxLength = 255;
                    txtUsername.Location = new System.Drawing.Point(142, 321);
                    txtUsername.Size = new System.Drawing.Size(228, 21);
                    txtUsername.TextChanged += TextChangedEvent;
                    evenementControle.ActiverEntree(txtUsername);
                    pnlInformation.Controls.Add(txtUsername);

                    lblFormatFichier = new Label();
                    lblFormatFichier.AutoSize = true;
                    lblFormatFichier.Text = Langue.IsAnglais() ? "Password" : "Mot de passe";
                    lblFormatFichier.Location = new System.Drawing.Point(36, 351);
                    pnlInformation.Controls.Add(lblFormatFichier);

                    var txtPassword = new TextBox();
                    txtPassword.Tag = Propriete.password;
                    if (parametreEDI != null)
                        txtPassword.Text = parametreEDI.Password;
                    txtPassword.MaxLength = 255;
                    txtPassword.Location = new System.Drawing.Point(142, 348);
                    txtPassword.Size = new System.Drawing.Size(228, 21);
                    txtPassword.TextChanged += TextChangedEvent;
                    evenementControle.ActiverEntree(txtPassword);
                    pnlInformation.Controls.Add(txtPassword);
                    #endregion Informaton -> info de connexion

                    // Tagged and placed inside the panel, so Enregistrer reads it in the Panel
                    // branch. That keeps it separate from the top-level activation checkbox, which
                    // is also a CheckBox.
                    var chkInclureFactureDirecte = new System.Windows.Forms.CheckBox();
                    chkInclureFactureDirecte.Tag = Propriete.inclureFactureDirecte;
                    if (parametreEDI != null)
                        chkInclureFactureDirecte.Checked = parametreEDI.InclureFactureDirecte;
                    chkInclureFactureDirecte.AutoSize = true;
                    chkInclureFactureDirecte.Text = Langue.IsAnglais() ? "Include direct invoices" : "Inclure les factures directes";
                    chkInclureFactureDirecte.Location = new System.Drawing.Point(429, 51);
                    chkInclureFactureDirecte.CheckedChanged += TextChangedEvent;
                    pnlInformation.Controls.Add(chkInclureFactureDirecte);

                    // Has no Tag, so Enregistrer skips it. It only opens the help text for direct
                    // invoices.
                    var btnFactureDirecte = new Button();
                    btnFactureDirecte.Cursor = System.Windows.Forms.Cursors.Hand;
                    btnFactureDirecte.FlatAppearance.BorderSize = 0;
                    btnFactureDirecte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    btnFactureDirecte.Image = Properties.Resources.help16x16;
                    btnFactureDirecte.Location = new System.Drawing.Point(609, 49);
                    btnFactureDirecte.Size = new System.Drawing.Size(23, 23);
                    btnFactureDirecte.TabStop = false;
                    btnFactureDirecte.UseVisualStyleBackColor = true;
                    btnFactureDirecte.Click += FactureDirecteHelpClickEvent;
                    pnlInformation.Controls.Add(btnFactureDirecte);

                    tabPageAdv.Controls.Add(pnlInformation);
                    #endregion Information

                    // A tab is added for each banner even when that banner has no saved EDI
                    // settings.
                    customTabCtrl1.TabPages.Add(tabPageAdv);
                }

                MySqlCommande.Connection.Close();

                // With no banners there are no tabs, so the designer's hidden notice is shown to
                // explain the empty form.
                if (!(typeEntiteList.Count > 0))
                    label1.Visible = true;
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Help for the direct-invoice option. It is shown in the interface language with a
        /// question icon and has no effect on saved data.
        /// </summary>
        private void FactureDirecteHelpClickEvent(object sender, EventArgs e)
        {
            var message = Langue.IsAnglais() ? "Central billing means that the invoice is sent to the head office who will pay the supplier. Direct billing means that the invoice is sent directly to the member. Direct invoices included in the file will not be paid by the head office. They will only be used to accumulate purchase volumes for rebate calculations. The supplier must continue to send direct billing invoices to the member for payment." : "La facturation centrale signifie que la facture est envoyée au siège social qui paiera le fournisseur. La facturation directe signifie que la facture est envoyée directement au membre. Les factures directes incluses dans le fichier ne seront pas payées par le siège social. Elles ne serviront qu’à cumuler les volumes d’achat pour le calcul des ristournes. Le fournisseur doit continuer à envoyer les factures de facturation directe au membre pour le paiement.";
            var messageTitre = Langue.IsAnglais() ? "Include direct invoices" : "Inclure les factures directes";
            MessageBox.Show(message, messageTitre, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Shows the support notice only when the custom radio becomes checked, not when it is
        /// unchecked. In both cases, the combo's Enabled state follows this radio's Checked state.
        /// </summary>
        private void MsgFormatPersonnaliseCheckChangedEvent(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                var message = Langue.IsAnglais() ? "Please contact Rensatix support if you wish to include a custom format file from the buying group's headquarters." : "Svp, communiquer avec le support Rensatix si vous désirez inclure un fichier au format personnalisé provenant du siège social de la bannière.";
                var messageTitre = Langue.IsAnglais() ? "Customized format" : "Format personnalisé";
                MessageBox.Show(message, messageTitre);
            }

            // Finds the first control whose exact type is ComboBox in the radio's parent panel.
            // That panel holds only cboFormatPersonnaliseUtiliser, so the loop stops there.
            foreach (Control control in ((RadioButton)sender).Parent.Controls)
            {
                if (control.GetType() == typeof(ComboBox))
                {
                    control.Enabled = ((RadioButton)sender).Checked;
                    break;
                }
            }
        }

        /// <summary>
        /// Enables or disables the information panel to follow the checkbox, so disabled EDI
        /// settings cannot be edited.
        /// </summary>
        private void ActiverEDICheckChanged(object sender, EventArgs e)
        {
            var checkBox = sender as CheckBox;
            // Searches the tab page for the first control whose exact type is Panel.
            // pnlInformation is the only one added, so it is the one toggled.
            foreach (Control control in checkBox.Parent.Controls)
            {
                if (control.GetType() == typeof(Panel))
                {
                    control.Enabled = checkBox.Checked;
                    break;
                }
            }
        }

        /// <summary>
        /// Shared by every editable control on every tab. It restores the normal window background
        /// on the edited control, sets isModify and enables the Save item.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Rebuilds a Banniere for every tab from its controls and writes it, whether or not that
        /// tab was edited. For example, with three banners and one edited tab, there are three
        /// writes. Properties whose control is not found keep whatever value the Banniere
        /// constructor gave them.
        /// </summary>
        private bool Enregistrer()
        {
            Cursor = Cursors.AppStarting;

            using (var connexion = new Connexion(true))
            {
                var MySqlCommande = connexion.MySqlCommande;

                MySqlCommande.Connection.Open();

                // The cast to TabPageAdv relies on Chargement adding only TabPageAdv pages.
                foreach (TabPageAdv tabPageAdv in customTabCtrl1.TabPages)
                {
                    var banniere = new Banniere((int)tabPageAdv.Tag);

                    foreach (var control in tabPageAdv.Controls)
                    {
                        // The exact-type test comes first, so the Tag cast runs only on a
                        // CheckBox. At the top level of a tab, that is only chkActiverEDI.
                        if (control.GetType() == typeof(CheckBox) && (Propriete?)((Control)control).Tag == Propriete.activer)
                            banniere.Activer = ((CheckBox)control).Checked;
                        else if (control.GetType() == typeof(Panel))
                        {
                            foreach (var control2 in ((Panel)control).Controls)
                            {
                                object Tag = ((Control)control2).Tag;
                                // Labels and the help button have no Propriete Tag, so they are
                                // skipped here.
                                if (Tag is Propriete)
                                {
                                    switch ((Propriete)Tag)
                                    {
                                        case Propriete.norme810:
                                            // Only the checked radio assigns FormatUtiliser. The
                                            // unchecked one leaves the value alone, so the two
                                            // cases never overwrite each other.
                                            if (((RadioButton)control2).Checked)
                                                banniere.FormatUtiliser = Banniere.Format.norme810;
                                            break;
                                        case Propriete.formatPersonnalise:
                                            if (((RadioButton)control2).Checked)
                                                banniere.FormatUtiliser = Banniere.Format.personnalise;
                                            break;
                                        case Propriete.formatPersonnaliseUtiliser:
                                            // SelectedValue holds the integer ID column from the
                                            // bound DataTable, which is converted back to the
                                            // enum.
                                            banniere.FormatPersonnaliserUtiliser = (Banniere.FormatPersonnaliser)Convert.ToInt32(((ComboBox)control2).SelectedValue);
                                            break;
                                        case Propriete.senderID:
                                            // Text fields are trimmed before saving. A value
                                            // entered as " ABC " is stored as "ABC".
                                            banniere.SenderID = ((Control)control2).Text.Trim();
                                            break;
                                        case Propriete.receiverID:
                                            banniere.ReceiverID = ((Control)control2).Text.Trim();
                                            break;
                                        case Propriete.url:
                                            banniere.URL = ((Control)control2).Text.Trim();
                                            break;
                                        case Propriete.repertoire:
                                            banniere.Repertoire = ((Control)control2).Text.Trim();
                                            break;
                                        case Propriete.port:
                                            // Port comes from the NumericUpDown decimal. Its range
                                            // was set to at most 65535 during loading.
                                            banniere.Port = Convert.ToInt32(((NumericUpDown)control2).Value);
                                            break;
                                        case Propriete.username:
                                            banniere.Username = ((Control)control2).Text.Trim();
                                            break;
                                        case Propriete.password:
                                            banniere.Password = ((Control)control2).Text.Trim();
                                            break;
                                        case Propriete.inclureFactureDirecte:
                                            banniere.InclureFactureDirecte = ((CheckBox)control2).Checked;
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    // Updates the banner when Exist reports a record; otherwise it inserts a new
                    // one. Saving twice therefore updates the record rather than adding a second
                    // one.
                    if (banniere.Exist(MySqlCommande))
                        banniere.Update(MySqlCommande);
                    else
                        banniere.Insert(MySqlCommande);
                }

                MySqlCommande.Connection.Close();
            }

            // Cleared only after every tab has been written, so closing afterwards no longer asks
            // to save.
            isModify = false;
            qitmEnregistrer.Enabled = false;            
            Cursor = Cursors.Default;
            return true;
        }
        
        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Close raises FormClosing, which handles any unsaved changes.
            Close();
        }

        /// <summary>
        /// Asks only when isModify is set. Answering No closes without saving. Answering Yes saves,
        /// and the form stays open only if Enregistrer reports failure.
        /// </summary>
        private void frmFacturationEDIParametre_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                var message = Langue.IsAnglais() ? "Some changes have been made to the settings. Do you want to save?" : "Certaines modifications ont été apporté aux paramètres. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer()) e.Cancel = true;
                }
            }
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The result is ignored here. Success shows up through the disabled Save item and the
            // cleared isModify flag.
            Enregistrer();
        }

        private void frmFacturationEDIParametre_Shown(object sender, EventArgs e)
        {
            // Repaints the empty form first, so it is visible before the database work in
            // Chargement blocks the UI thread.
            Refresh();
            Chargement();
        }
        #endregion Méthode(s)
    }
}
