/*
 * Handlers for part of the Rensatix control form. Checkboxes show, hide or reset the controls that
 * depend on them, and one loads the companies tied to the typed client number into a combo. The
 * history grid holds no values of its own: `CellValueNeeded` reads each cell from the
 * `historiques` list by row index, and a header click re-sorts that list and rebuilds the empty
 * rows so the cells are fetched again in the new order. Other handlers show help messages, compose
 * a subcontractor-access email in the client's language, or open a billing dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmControleRensatix : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Checking this box unchecks `chkShopifyCentraliserSuccAdd` and fills
        /// `cmbDBShopifyCentraliserBF` with the companies of the client in `txtClient`. Unchecking
        /// it resets and hides the dependent controls instead.
        /// </summary>
        private void chkShopifyCentraliserBureauChef_CheckedChanged(object sender, EventArgs e)
        {
            // The "facturer au BF" option exists only under head-office centralisation, so its
            // visibility follows this box in both branches.
            chkShopifyCentraliserFacturerAuBF.Visible = chkShopifyCentraliserBureauChef.Checked;
            if (!chkShopifyCentraliserBureauChef.Checked)
            {
                // Unchecking before hiding means no hidden option stays checked. Setting
                // `DataSource` to null also unbinds the company list that the checked branch
                // loaded.
                chkShopifyCentraliserFacturerAuBF.Checked = false;
                cmbDBShopifyCentraliserBF.Visible = false;
                cmbDBShopifyCentraliserBF.DataSource = null;
            }
            else
            {
                // Vérifie les BF connectés à ce client
                chkShopifyCentraliserSuccAdd.Checked = false;
                // The connection is opened by hand and closed on each exit path inside the `using`
                // block, the early return included.
                using (var connexion = new Connexion(true))
                {
                    var mySqlCommande = connexion.MySqlCommande;
                    mySqlCommande.Connection.Open();
                    // The client number is trimmed before lookup. If no client matches, the
                    // handler returns with the box checked but the combo neither loaded nor shown
                    // by this call.
                    var client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(mySqlCommande, txtClient.Text.Trim());
                    if (client == null)
                    {
                        mySqlCommande.Connection.Close();
                        return;
                    }
                    var lstCompagnie = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetLstCompagnieParClient(mySqlCommande, client.IdClient);
                    // `ValueMember` and `DisplayMember` are set before `DataSource`, so the combo
                    // shows `NomCompagnie` and its selected value is the company's `BaseDonnee`.
                    cmbDBShopifyCentraliserBF.ValueMember = "BaseDonnee";
                    cmbDBShopifyCentraliserBF.DisplayMember = "NomCompagnie";
                    cmbDBShopifyCentraliserBF.DataSource = lstCompagnie;
                    cmbDBShopifyCentraliserBF.Visible = true;
                    // With one company, the combo keeps the item binding selected, so no prompt is
                    // needed. With two or more, the selection is cleared to -1, a message is shown
                    // and the list is dropped open so the user must choose a database. With zero,
                    // the combo is shown empty and no prompt appears.
                    if (lstCompagnie.Count > 1)
                    {
                        cmbDBShopifyCentraliserBF.SelectedIndex = -1;
                        var msg = "Veuillez sélectionner la base de données utilisée pour la synchronisation vers Shopify";
                        MessageBox.Show(msg, "Attention");
                        cmbDBShopifyCentraliserBF.Focus();
                        cmbDBShopifyCentraliserBF.DroppedDown = true;
                    }
                    mySqlCommande.Connection.Close();
                }
            }
        }

        private void chkShopifyCentraliserSuccAdd_CheckedChanged(object sender, EventArgs e)
        {
            // Together with the `SuccAdd` reset in the handler above, this keeps the two
            // centralisation modes exclusive. Checking here unchecks
            // `chkShopifyCentraliserBureauChef`, which runs that handler's unchecked branch and
            // hides the BF controls.
            if (chkShopifyCentraliserSuccAdd.Checked) chkShopifyCentraliserBureauChef.Checked = false;
        }

        /// <summary>
        /// Shows static help text only and changes no state.
        /// </summary>
        private void btnMsgHelpForcerFactAnn_Click(object sender, EventArgs e)
        {
            var msg = "Générer une facture annuelle même si le client n'est pas live avec le système (s'applique principalement aux clients qui ont reportés leur go live)";
            MessageBox.Show(msg, "Forcer la facturation annuelle");
        }

        /// <summary>
        /// Catalogue consultation only applies when the catalogue is shared between companies. It
        /// is unchecked before being hidden so that no hidden checked state is kept.
        /// </summary>
        private void chkPartageCatalogueInterCie_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkPartageCatalogueInterCie.Checked) chkCatalogueEnConsultation.Checked = false;
            chkCatalogueEnConsultation.Visible = chkPartageCatalogueInterCie.Checked;
        }

        /// <summary>
        /// Row index N maps straight to `historiques[N]`, so the list's order is the display order.
        /// The bounds check skips rows the list cannot back, such as leftover rows after the list
        /// shrinks. Column names not in the switch leave `e.Value` unset.
        /// </summary>
        private void dgvHistorique_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < historiques.Count)
            {
                var hist = historiques[e.RowIndex];

                switch (dgvHistorique.Columns[e.ColumnIndex].Name)
                {
                    case "ColTimestamp":
                        // The date is formatted with the current culture's default `ToString`.
                        // Sorting uses the `DateTime` itself, not this text.
                        e.Value = hist.Date.ToString();
                        break;

                    case "ColChangement":
                        e.Value = hist.GetChangement;
                        break;

                    case "ColUsager":
                        // Only the displayed text is recased here; `historiques` keeps the raw
                        // `Usager`.
                        e.Value = Methodes.ToLowerFirstLetterCapitalize(hist.Usager);
                        break;
                }
            }
        }

        /// <summary>
        /// Only left clicks on sortable columns react. Any glyph other than Ascending (None or
        /// Descending) becomes Ascending, and Ascending becomes Descending. Example: the first
        /// click on `ColUsager` sorts ascending, the second descending, and the third ascending
        /// again.
        /// </summary>
        private void dgvHistorique_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && dgvHistorique.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                var isAscending = false;
                if (dgvHistorique.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    isAscending = true;
                    dgvHistorique.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvHistorique.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clears the glyph on every other column, so at most one header shows a sort
                // direction.
                foreach (DataGridViewColumn col in dgvHistorique.Columns)
                {
                    if (col.Index == e.ColumnIndex)
                        continue;
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // Each case replaces `historiques` with a newly sorted list. A sortable column
                // with another name still flips its glyph but leaves the order unchanged.
                switch (dgvHistorique.Columns[e.ColumnIndex].Name)
                {
                    case "ColTimestamp":
                        if (isAscending) historiques = historiques.OrderBy(r => r.Date).ToList(); else historiques = historiques.OrderByDescending(r => r.Date).ToList();
                        break;

                    case "ColChangement":
                        // Sorts on the same `GetChangement` value that the grid displays for this
                        // column.
                        if (isAscending) historiques = historiques.OrderBy(r => r.GetChangement).ToList(); else historiques = historiques.OrderByDescending(r => r.GetChangement).ToList();
                        break;

                    case "ColUsager":
                        // Sorts on the raw `Usager`, while the cells show a recased form, so
                        // letter case in the stored value can affect the order the user sees.
                        if (isAscending) historiques = historiques.OrderBy(r => r.Usager).ToList(); else historiques = historiques.OrderByDescending(r => r.Usager).ToList();
                        break;
                }

                // Rows are cleared and the same number of empty rows is added back, so
                // `CellValueNeeded` is asked again and reads the newly ordered list.
                // `ClearSelection` stops a row from staying selected at a position that now shows
                // a different entry.
                dgvHistorique.Rows.Clear();
                if(historiques.Count > 0)
                {
                    dgvHistorique.Rows.Add(historiques.Count);
                    dgvHistorique.ClearSelection();
                }
            }
        }

        private void btnMsgHelpFactMensuelRegroupement_Click(object sender, EventArgs e)
        {
            var msg = "Générer une facture par mois pour tous les modules regroupement inclus dans le forfait du regroupement. Les frais des licences et modules standard sont facturés dans une deuxième facture apart.";
            MessageBox.Show(msg, "Facturer mensuellement les modules regroupement");
        }

        /// <summary>
        /// Builds and opens an email giving a client access to the Rensatix application. It needs
        /// at least one subcontractor license and an email address, and it may prompt for the
        /// address. The guide link, user-creation link, subject and HTML body depend on the
        /// client's language and on `chkClientBeta`.
        /// </summary>
        private void qitmCourrielAccessRensatixSousTraitant_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            var client = GetClient();
            if (client == null) return;
            Comptabilite.Client.ControleRensatix controle = null;
            using(var connexion = new Connexion(true))
            {
                connexion.MySqlCommande.Connection.Open();
                // The control settings are read from the pelvinia database rather than the
                // connection's default one.
                connexion.MySqlCommande.Connection.ChangeDatabase("pelvinia");
                controle = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetControleRensatix(connexion.MySqlCommande, client.IdClient);
                connexion.MySqlCommande.Connection.Close();
            }

            // A missing control record and a license count of zero both end here with a warning,
            // and no email is composed.
            if (controle == null || controle.LicenceSousTraitant == 0)
            {
                var msg = "Ce client ne possède aucune licence sous-traitant. Vous devez lui attribuer au moins une licence sous-traitant avant de lui envoyer les informations pour avoir accès à l'application Rensatix";
                MessageBox.Show(msg, "Attention");
            }
            else
            {
                // Il n'y a pas de Courriel pour ce client, l'usager veut essayer d'en ajouter un
                if (string.IsNullOrWhiteSpace(client.Courriel))
                {
                    string msg;
                    // The prompt text follows the application's language (`Langue.IsAnglais`), not
                    // the client's `LangueDuClient`.
                    if (Langue.IsAnglais()) msg = "This customer doesn't have an email. Please enter a valid email address."; else msg = "Ce client ne possède pas de courriel. Veuillez saisir une adresse de courriel valide.";
                    var courriel = Microsoft.VisualBasic.Interaction.InputBox(msg, "Attention", "");
                    // Cancelling or entering only spaces aborts the whole email. Any other
                    // non-blank text is accepted as the address.
                    if (string.IsNullOrWhiteSpace(courriel)) { return; }
                    // The entered address is stored on the client and `UpdateCourriel` is called
                    // before composing, so the same address becomes the recipient below.
                    client.Courriel = courriel;
                    client.UpdateCourriel(null, null);
                }

                // Only `anglais` picks an English guide; any other language picks a French one.
                // `chkClientBeta` then chooses the beta or the regular page.
                var basePageRensatixGuideClient = string.Empty;
                if (client.LangueDuClient == Parametre.Langue.anglais)
                {
                    if (chkClientBeta.Checked)
                    {
                        basePageRensatixGuideClient = "https://docs.example/guide-en-beta";
                    }
                    else
                    {
                        basePageRensatixGuideClient = "https://docs.example/guide-en";
                    }
                }
                else
                {
                    if (chkClientBeta.Checked)
                    {
                        basePageRensatixGuideClient = "https://docs.example/guide-fr-beta";
                    }
                    else
                    {
                        basePageRensatixGuideClient = "https://docs.example/guide-fr";
                    }
                }

                // The user-creation link is built from the control record's `IdClient` and the
                // beta flag.
                var basePageRensatixCreationUtilisateurSous = Methodes.GetUrlPourCourrielSousTraitant(controle.IdClient, chkClientBeta.Checked);
                var objetCourriel = "Connexion application Rensatix";
                // The subject is French unless the client's language is `anglais`.
                if(client.LangueDuClient == Parametre.Langue.anglais) objetCourriel = "Access to Rensatix application";
                var corpsCourriel = string.Empty;
                // Here only `francais` selects the French template; every other language,
                // `anglais` included, falls to the English one. A client whose language is neither
                // therefore gets the French guide link but the English subject and body.
                if (client.LangueDuClient == Parametre.Langue.francais)
                {
                    // The template holds three placeholders, `{{lien_guide}}`,
                    // `{{lien_utilisateurs}}` and `{{nombredelicences}}`, which are filled by the
                    // `Replace` chain right after it.
                    var zoneTxtHTML = @"<!DOCTYPE html>
<html lang=""fr"">
<head>
    <meta charset=""UTF-8"">
    <meta name=""viewport"" content=""width=device-width, initial-scale=1.0"">
    <style>
        body {
            font-family: Arial, sans-serif;
            line-height: 1.6;
            margin: 0;
            padding: 0;
            background-color: #ffffff;
        }
        .email-container {
            background: #ffffff;
            padding: 5px;
        }
        p {
            font-size: 16px;
            color: #333333;
        }
        .btn {
            display: inline-block;
            padding: 12px 24px;
            background-color: #3B8CC6;
            color: #ffffff !important;
            text-decoration: none;
            border-radius: 5px;
            margin: 15px 0;
            font-size: 16px;
        }
        .btn:hover {
            background-color: #297a9d;
        }
        .section-title {
            font-size: 18px;
            font-weight: bold;
            margin-top: 25px;
            margin-bottom: 10px;
            color: #3B8CC6;
        }
    </style>
</head>
<body>
    <div class=""email-container"">
        <p>Bonjour,</p>

        <p>
            Nous vous souhaitons la bienvenue dans <strong>Rensatix</strong> et vous remercions de votre confiance.
        </p>

        <p>
            Afin de vous aider à prendre en main l’application et démarrer rapidement, nous avons préparé pour vous
            un document regroupant <strong>les instructions pour accéder à Rensatix</strong>
            ainsi que <strong>des vidéos de formation</strong>.
        </p>

        <a href=""{{lien_guide}}"" class=""btn"">Accéder au guide et vidéos</a>

        <div class=""section-title"">👥 Gestion des utilisateurs</div>

        <p>
            Vous pouvez dès maintenant <strong> créer un maximum de {{nombredelicences}} utilisateur(s) </strong> qui pourront se connecter à l'application :
        </p>

        <a href=""{{lien_utilisateurs}}"" class=""btn"">Création d'utilisateur(s)</a>

        <p>
            Une fois le(s) utilisateur(s) créé(s), veuillez fournir les adresses e-mail aux entreprises avec lesquelles vous travaillez
            afin qu'elles puissent vous accorder l'accès à leurs compagnies.
        </p>

        <p>
            Notez que c'est seulement lorsqu'une compagnie vous donnera accès que vous recevrez un courriel de confirmation de leur part
            et que vous serez en mesure de vous connecter dans leur compagnie.
        </p>

        <p>
            N’hésitez pas à communiquer avec nous si vous avez des questions ou besoin d’assistance.
        </p>

        <p>Cordialement,</p>
    </div>
</body>
</html>";
                    // Each placeholder is replaced everywhere it appears. Example: with
                    // `LicenceSousTraitant` = 3, the text reads "créer un maximum de 3
                    // utilisateur(s)".
                    corpsCourriel = zoneTxtHTML.Replace("{{lien_guide}}", basePageRensatixGuideClient).Replace("{{lien_utilisateurs}}", basePageRensatixCreationUtilisateurSous).Replace("{{nombredelicences}}", controle.LicenceSousTraitant.ToString());
                }
                else
                {
                    // The English template has the same placeholders and structure, so the same
                    // `Replace` chain fills it.
                    var zoneTxtHTML = @"<!DOCTYPE html>
<html lang=""en"">
<head>
    <meta charset=""UTF-8"">
    <meta name=""viewport"" content=""width=device-width, initial-scale=1.0"">
    <style>
        body {
            font-family: Arial, sans-serif;
            line-height: 1.6;
            margin: 0;
            padding: 0;
            background-color: #ffffff;
        }
        .email-container {
            background: #ffffff;
            padding: 5px;
        }
        p {
            font-size: 16px;
            color: #333333;
        }
        .btn {
            display: inline-block;
            padding: 12px 24px;
            background-color: #3B8CC6;
            color: #ffffff !important;
            text-decoration: none;
            border-radius: 5px;
            margin: 15px 0;
            font-size: 16px;
        }
        .btn:hover {
            background-color: #297a9d;
        }
        .section-title {
            font-size: 18px;
            font-weight: bold;
            margin-top: 25px;
            margin-bottom: 10px;
            color: #3B8CC6;
        }
    </style>
</head>
<body>
    <div class=""email-container"">
        <p>Hello,</p>

        <p>
            Welcome to <strong>Rensatix</strong> and thank you for your trust.
        </p>

        <p>
            To help you get started quickly, we have prepared a document containing
            <strong>instructions to access Rensatix</strong> as well as <strong>training videos</strong>.
        </p>

        <a href=""{{lien_guide}}"" class=""btn"">Open the guide and videos</a>

        <div class=""section-title"">👥 User Management</div>

        <p>
            You can now <strong> create up to {{nombredelicences}} user(s) </strong> who will be able to log in to the application:
        </p>

        <a href=""{{lien_utilisateurs}}"" class=""btn"">Create users</a>

        <p>
            Once the user(s) have been created, please provide the email addresses to the companies you work with so they can grant you access to their companies.
        </p>

        <p>
            Please note that it is only when a company grants you access that you will receive a confirmation email from them and be able to log in to their company.
        </p>

        <p>
            Do not hesitate to contact us if you have any questions or need assistance.
        </p>

        <p>Best regards,</p>
    </div>
</body>
</html>";
                    corpsCourriel = zoneTxtHTML.Replace("{{lien_guide}}", basePageRensatixGuideClient).Replace("{{lien_utilisateurs}}", basePageRensatixCreationUtilisateurSous).Replace("{{nombredelicences}}", controle.LicenceSousTraitant.ToString());
                }
                // The single recipient is the client's email. The HTML body is handed over
                // unchanged, and the other arguments are passed exactly as shown.
                Methodes.OuvrirClientDeMessagerieAvecPJs(new List<string> { client.Courriel }, objetCourriel, corpsCourriel, null, null, null, true);
            }
        }

        /// <summary>
        /// Opens the one-time nomad-license billing dialog for the client number in `txtClient`. It
        /// returns silently if the box is blank, the client is unknown or no control record exists.
        /// </summary>
        private void label66_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtClient.Text)) return;
            Comptabilite.Client.ControleRensatix controleRensatix;
            using (var connexion = new Connexion(true))
            {
                var mySqlCommande = connexion.MySqlCommande;
                mySqlCommande.Connection.Open();
                // Unlike the email handler, this lookup does not switch databases, so it reads
                // from the connection's own database.
                var client = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParNumero(mySqlCommande, txtClient.Text.Trim());
                if (client == null)
                {
                    mySqlCommande.Connection.Close();
                    return;
                }
                controleRensatix = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetControleRensatix(mySqlCommande, client.IdClient);
                mySqlCommande.Connection.Close();
            }
            if (controleRensatix == null) return;

            // The dialog receives the client id and both nomad license counts taken from the
            // control record read above.
            var frm = new frmFacturationLicencesNomadesPonctuelles(controleRensatix.IdClient, controleRensatix.LicenceNomade, controleRensatix.LicenceNomadePonctuelle);
            // `ShowDialog` blocks this form until the billing dialog closes.
            frm.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // `components` is disposed only on an explicit dispose (`disposing` true) and when it
            // exists. `base.Dispose` then runs in every case so the form's own resources are
            // released.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
