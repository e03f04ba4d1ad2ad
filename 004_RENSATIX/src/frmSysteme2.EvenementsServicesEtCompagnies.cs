/*
 * Event handlers for a system settings form, grouped by the tab they serve: bilingual help boxes,
 * virtual-mode grids for other-company schedules, installable events, update files and companies,
 * a restart of the WebSvcHost service, and lookup of the OSR sales representative. Each virtual
 * grid reads its rows by index from a form-level list (lstHoraireAutresCompagnies, lstEvents,
 * lstUpdates, compagnies), so every handler bounds-checks the row against that list first. Header
 * clicks re-sort the list in place and then call the matching Remplir method to redraw. Edits to
 * the schedule grid set isModify and enable the Annuler and Enregistrer ribbon items. Update files
 * are stored as binary blobs that are deserialized into product lists and shown in a history
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmSysteme2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Events

        /// <summary>
        /// Picks the English or French title and body through Langue.IsAnglais and shows them in a
        /// plain message box with no icon or custom buttons.
        /// </summary>
        private void btnFacturationParDivisionHelp_Click(object sender, EventArgs e)
        {
            string titreMessage;
            string message;
            if (Langue.IsAnglais())
            {
                titreMessage = "Sales module controlled by division";
                message = "This function allows you to give your users permission to only consult transactions that are part of the divisions to which they are entitled. You must create your divisions from this window. Subsequently, please assign one or more divisions to your users from the \"Users\" window of the \"Settings\" menu. Finally, all you have to do is assign a division to your customers from the \"Customer\" window of the \"Customer\" menu. This last step is optional. In the end, the division must be saved in each transaction.";
            }
            else
            {
                titreMessage = "Module des ventes contrôlé par division";
                message = "Cette fonction permet de donner la permission à vos usagers de consulter seulement les transactions qui font parties des divisions auxquelles ils ont droit. Vous devez créer vos divisions à partir de cette fenêtre. Par la suite, veuillez attribuer une ou plusieurs divisions à vos usagers à partir de la fenêtre « Usager » du menu « Paramètres ». Finalement, il ne vous reste plus qu'à attribuer une division à vos clients à partir de la fenêtre « Client » du menu « Client ». Cette dernière étape est optionnelle. Au final, la division doit être enregistrée dans chaque transaction.";
            }
            MessageBox.Show(message, titreMessage);
        }

        private void btnConsulterHoraireAutresCompagnies_Click(object sender, EventArgs e)
        {
            // The InfoCompagnie instance is built only to read Nom, which fills the {0}
            // placeholder in either language's message.
            Entites.Parametre.InfoCompagnie infoCompagnie = new Entites.Parametre.InfoCompagnie(null, null, true);
            string titreMessage;
            string message;
            if (Langue.IsAnglais())
            {
                titreMessage = "Consult the schedule of your other companies";
                message = string.Format("This function allows you, within the company {0}, to consult the Rensatix schedules of your other companies. It is not possible to change the schedule of another company. This function only allows consultation of schedules.", infoCompagnie.Nom);
            }
            else
            {
                titreMessage = "Consulter l'horaire de vos autres compagnies";
                message = string.Format("Cette fonction vous permet, à même la compagnie {0}, de consulter les horaires Rensatix de vos autres compagnies. Il n'est pas possible de modifier l'horaire d'une autre compagnie. Cette fonction permet seulement la consultation de l'horaire.", infoCompagnie.Nom);
            }

            MessageBox.Show(message, titreMessage);
        }

        /// <summary>
        /// The grid pulls each cell from lstHoraireAutresCompagnies on demand, so the list is the
        /// only store of the displayed values. Row -1 is the header row, and a row at or past Count
        /// gets no value and shows empty.
        /// </summary>
        private void dgvHoraireAutresCompagnies_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstHoraireAutresCompagnies.Count)
            {
                Entites.Parametre.ConsulterHoraire horaire = lstHoraireAutresCompagnies[e.RowIndex];

                // Columns are matched by their Name string, so renaming a column in the designer
                // makes its cells go blank without any error.
                switch (dgvHoraireAutresCompagnies.Columns[e.ColumnIndex].Name)
                {
                    case "ColCompagnieHoraire":
                        e.Value = horaire.CompanyName;
                        break;
                    case "ColConsulterHoraire":
                        e.Value = horaire.Consulter;
                        break;
                }
            }
        }

        /// <summary>
        /// Calling EndEdit on a click in the check box column commits the new check state at once.
        /// CellValuePushed then fires immediately, instead of waiting until the cell loses focus.
        /// </summary>
        private void dgvHoraireAutresCompagnies_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex > -1 && e.RowIndex < lstHoraireAutresCompagnies.Count)
            {
                if(dgvHoraireAutresCompagnies.Columns[e.ColumnIndex].Name == ColConsulterHoraire.Name)
                    dgvHoraireAutresCompagnies.EndEdit();
            }
        }

        /// <summary>
        /// Writes a committed check box value back into the list item for that row. It then enables
        /// Annuler and Enregistrer and sets isModify, so the form knows there are unsaved changes.
        /// </summary>
        private void dgvHoraireAutresCompagnies_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstHoraireAutresCompagnies.Count)
            {
                switch (dgvHoraireAutresCompagnies.Columns[e.ColumnIndex].Name)
                {
                    case "ColConsulterHoraire":
                        // Convert.ToBoolean returns false for a null value, so a cleared cell is
                        // stored as not consulted.
                        lstHoraireAutresCompagnies[e.RowIndex].Consulter = Convert.ToBoolean(e.Value);
                        this.qitmAnnuler.Enabled = true;
                        this.qitmEnregistrer.Enabled = true;
                        isModify = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the busy cursor, passes "WebSvcHost" and 5000 as given to RestartService, and then
        /// refreshes the services list. This runs on the UI thread, so the form stays unresponsive
        /// until it finishes.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            RestartService("WebSvcHost", 5000);
            // Pauses one second before RemplirWindowsServices re-reads the services, while still
            // blocking the UI thread.
            System.Threading.Thread.Sleep(1000);
            RemplirWindowsServices();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs the same restart, pause and refresh sequence as the start button.
        /// </summary>
        private void btnRestart_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            RestartService("WebSvcHost", 5000);
            System.Threading.Thread.Sleep(1000);
            RemplirWindowsServices();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// lstEvents can be null before the events are loaded, so it is checked along with the row
        /// range.
        /// </summary>
        private void dgvEvents_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstEvents != null && e.RowIndex < lstEvents.Count)
            {
                VmEvent evenement = lstEvents[e.RowIndex];

                switch (dgvEvents.Columns[e.ColumnIndex].Name)
                {
                    case "ColNom":
                        e.Value = evenement.Name;
                        break;
                    case "ColActif":
                        // Status text appears only for installed events. For an event that is not
                        // installed, e.Value is left unset and the cell stays blank.
                        if (evenement.Installe)
                            e.Value = evenement.Actif ? (Langue.IsAnglais() ? "Enabled" : "Actif") : (Langue.IsAnglais() ? "Disabled" : "Inactif");
                        break;
                    case "ColInstalle":
                        // The nested conditional reads as Installe ? "" : (IsAnglais ? "Install" :
                        // "Installer"), so the link text appears only on rows that still need
                        // installing.
                        e.Value = evenement.Installe ? "" : Langue.IsAnglais() ? "Install" : "Installer";
                        break;
                }
            }
        }

        /// <summary>
        /// Toggles the sort on a left click. If the clicked column's glyph is anything other than
        /// Ascending, it becomes Ascending and trier is true; otherwise it becomes Descending. For
        /// example, the first click on an unsorted column sorts ascending, the second descending
        /// and the third ascending again.
        /// </summary>
        private void dgvEvents_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool trier = false;

                if (dgvEvents.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    trier = true;
                    dgvEvents.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvEvents.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Clears the glyph on every other column, so only the clicked column shows a sort
                // direction.
                foreach (DataGridViewColumn column in dgvEvents.Columns)
                {
                    if (column.Index == e.ColumnIndex) { }
                    else
                        column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // The boolean columns sort false before true in ascending order, so inactive or
                // uninstalled events come first. OrderBy is stable, so rows with equal keys keep
                // their previous relative order.
                switch (dgvEvents.Columns[e.ColumnIndex].Name)
                {
                    case "ColNom":
                        if (trier)
                            lstEvents = lstEvents.OrderBy(n => n.Name).ToList();
                        else
                            lstEvents = lstEvents.OrderByDescending(n => n.Name).ToList();
                        break;
                    case "ColActif":
                        if (trier)
                            lstEvents = lstEvents.OrderBy(n => n.Actif).ToList();
                        else
                            lstEvents = lstEvents.OrderByDescending(n => n.Actif).ToList();
                        break;
                    case "ColInstalle":
                        if (trier)
                            lstEvents = lstEvents.OrderBy(n => n.Installe).ToList();
                        else
                            lstEvents = lstEvents.OrderByDescending(n => n.Installe).ToList();
                        break;
                }

                // The sorted list replaces lstEvents before RemplirEvents redraws, so row indexes
                // in the other handlers match the new order.
                RemplirEvents(false);
            }
        }

        /// <summary>
        /// EndEdit runs first so that any pending cell edit is committed before the click is acted
        /// on.
        /// </summary>
        private void dgvEvents_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstEvents != null && e.RowIndex < lstEvents.Count)
            {
                dgvEvents.EndEdit();
                VmEvent evenement = lstEvents[e.RowIndex];

                // A click in the status column can only turn an inactive event on; a click on an
                // active one does nothing. After the flip, Actif is true, so EnableStatut is
                // called for that event.
                if (dgvEvents.Columns[e.ColumnIndex].Name == ColActif.Name)
                {
                    if (!evenement.Actif)
                    {
                        evenement.Actif = !evenement.Actif;

                        if (evenement.Actif)
                        {
                            evenement.EnableStatut();
                        }

                    }

                }
                else if (dgvEvents.Columns[e.ColumnIndex].Name == ColInstalle.Name)
                {
                    // Installs a missing event by name through createEvent and marks it installed
                    // in the list. The Refresh makes the grid re-query CellValueNeeded, so the
                    // status text appears and the install link disappears.
                    if (!evenement.Installe)
                    {
                        this.Cursor = Cursors.AppStarting;
                        createEvent(evenement.Name);
                        evenement.Installe = true;
                        this.Cursor = Cursors.Default;
                        dgvEvents.Refresh();
                    }
                }
            }
        }

        private void dgvEvents_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
        }

        /// <summary>
        /// Styles the status cell of inactive events as an underlined HotTrack link. This signals
        /// the click that CellContentClick handles to enable the event.
        /// </summary>
        private void dgvEvents_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && lstEvents != null && e.RowIndex < lstEvents.Count)
            {
                VmEvent evenement = lstEvents[e.RowIndex];

                if (dgvEvents.Columns[e.ColumnIndex].Name == ColActif.Name)
                {
                    if (!evenement.Actif)
                    {
                        e.CellStyle.ForeColor = SystemColors.HotTrack;
                        e.CellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
                    }
                }
            }

        }

        /// <summary>
        /// The three verso conditions-of-sale labels hand this form and the conditionsDeVenteVerso
        /// template type to the create, modify and delete printing methods in MethodesComptabilite.
        /// </summary>
        private void lblNouvelleConditionDeVenteVerso_Click(object sender, EventArgs e)
        {
            Comptabilite.MethodesComptabilite.NouvelleImpression(this, Comptabilite.Template.Type.conditionsDeVenteVerso);
        }

        private void lblModifierConditionVenteVerso_Click(object sender, EventArgs e)
        {
            Comptabilite.MethodesComptabilite.ModifierImpression(this, Comptabilite.Template.Type.conditionsDeVenteVerso);
        }

        private void lblSupprimerConditionsVenteVerso_Click(object sender, EventArgs e)
        {
            Comptabilite.MethodesComptabilite.SupprimerImpression(this, Comptabilite.Template.Type.conditionsDeVenteVerso);
        }

        /// <summary>
        /// CheckedChanged also fires when this radio button is unchecked. Only the checked case
        /// updates the label; the unchecked case is ignored here.
        /// </summary>
        private void rdnEMClient_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdnEMClient.Checked)
                this.lblEnvironnementCourriel.Text = "eM Client";
        }

        #region Information
        /// <summary>
        /// Unlike the other help boxes, this one sets its title and body inside each language
        /// branch and shows them with an Information icon.
        /// </summary>
        private void btnCourrielParUsagerHelp_Click(object sender, EventArgs e)
        {
            string titre;
            string message;

            if (Langue.IsAnglais())
            {
                message = "To use the \"Mail client per user\" option, you must go through each of your users and register their mail client. Must be configure from the \"Settings\" menu, \"User\" button.";
                titre = "Mail Client per User";
            }
            else
            {
                titre = "Application de messagerie par usager";
                message = "Pour utiliser l'option « Application de messagerie par usager », vous devez passer à travers chacun de vos usagers et enregistrer son client de messagerie. À configurer à partir du menu « Paramètres », bouton « Usager ».";
            }
            MessageBox.Show(message, titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Starts from the French text and replaces it when the interface is in English; the title
        /// is "Info" in both languages.
        /// </summary>
        private void btnInfoClientRensatix_Click(object sender, EventArgs e)
        {
            string message = "Clé d'activation utilisé lors de la synchronisation des produits. Cette clé d'activation obligatoire est fournit par le regroupement.";
            if (Langue.IsAnglais())
                message = "Activation key used when synchronizing products. This mandatory activation key is provided by the banner.";

            MessageBox.Show(message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Solvaria
        /// <summary>
        /// Dates are shown with ToShortDateString, which formats them according to the current
        /// culture.
        /// </summary>
        private void dgvFichiers_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstUpdates != null && e.RowIndex < lstUpdates.Count)
            {
                Entites.SolvaRia update = lstUpdates[e.RowIndex];

                switch (dgvFichiers.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        e.Value = update.NumeroFichier;
                        break;

                    case "ColDate":
                        e.Value = update.Date.ToShortDateString();
                        break;

                    case "ColFichier":
                        e.Value = update.Fichier;
                        break;

                    case "ColType":
                        e.Value = update.TypeUpdate;
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same Ascending/Descending toggle as the events grid, then re-sorts lstUpdates
        /// by the clicked column.
        /// </summary>
        private void dgvFichiers_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                bool trier = false;

                if (dgvFichiers.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    trier = true;
                    dgvFichiers.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvFichiers.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                foreach (DataGridViewColumn column in dgvFichiers.Columns)
                {
                    if (column.Index == e.ColumnIndex) { }
                    else
                        column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvFichiers.Columns[e.ColumnIndex].Name)
                {
                    // Converting NumeroFichier with Convert.ToInt32 gives numeric order, so 9
                    // comes before 10 rather than after it as text order would put it. A value
                    // that cannot be converted makes the sort throw.
                    case "ColNumero":
                        if (trier)
                            lstUpdates = lstUpdates.OrderBy(n => Convert.ToInt32(n.NumeroFichier)).ToList();
                        else
                            lstUpdates = lstUpdates.OrderByDescending(n => Convert.ToInt32(n.NumeroFichier)).ToList();
                        break;

                    case "ColDate":
                        if (trier)
                            lstUpdates = lstUpdates.OrderBy(n => n.Date).ToList();
                        else
                            lstUpdates = lstUpdates.OrderByDescending(n => n.Date).ToList();
                        break;

                    case "ColFichier":
                        if (trier)
                            lstUpdates = lstUpdates.OrderBy(n => n.Fichier).ToList();
                        else
                            lstUpdates = lstUpdates.OrderByDescending(n => n.Fichier).ToList();
                        break;

                    case "ColType":
                        if (trier)
                            lstUpdates = lstUpdates.OrderBy(n => n.TypeUpdate).ToList();
                        else
                            lstUpdates = lstUpdates.OrderByDescending(n => n.TypeUpdate).ToList();
                        break;
                }

                // The sorted list replaces lstUpdates before RemplirHistoriqueUpdate redraws, so
                // later clicks resolve to the right row.
                RemplirHistoriqueUpdate(false);
            }
        }

        /// <summary>
        /// A double-click on any cell loads the stored binary for that update by IdSolvaRia and
        /// deserializes it into a product list. It splits the list into the header item and the
        /// product items, then shows them in a modal history dialog.
        /// </summary>
        private void dgvFichiers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstUpdates != null && e.RowIndex < lstUpdates.Count)
            {
                Entites.SolvaRia update = lstUpdates[e.RowIndex];

                Entites.SolvaRia.FichierBin fichierBin = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetFichierBinParIdSolvaria(update.IdSolvaRia);
                // When no binary is stored for the update, nothing happens and no message is
                // shown.
                if (fichierBin != null)
                {
                    this.Cursor = Cursors.AppStarting;
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // ProduitBinder is assigned as the formatter's Binder, so it decides how the
                    // serialized type names are resolved during Deserialize.
                    bf.Binder = new frmSolvariaErreur.ProduitBinder();
                    using (System.IO.MemoryStream memoire = new System.IO.MemoryStream())
                    {
                        memoire.Write(fichierBin.Fichier, 0, fichierBin.Fichier.Length);
                        // The stream position is at the end after Write, so it is rewound to 0 so
                        // that Deserialize reads from the start of the data.
                        memoire.Seek(0, System.IO.SeekOrigin.Begin);

                        // The cast requires the stored object to be a List<Produit>; anything else
                        // throws InvalidCastException. Find yields the default value when there is
                        // no header item, and that value is passed to the dialog unchanged.
                        // FindAll returns an empty list when there are no product items.
                        List<Entites.Produit> lstProduits = (List<Entites.Produit>)bf.Deserialize(memoire);
                        Entites.Produit entete = lstProduits.Find(p => p.TypeProduit == Entites.Produit.TypeProduitSolvaria.entete);
                        List<Entites.Produit> produits = lstProduits.FindAll(pr => pr.TypeProduit == Entites.Produit.TypeProduitSolvaria.produit);

                        Solvaria_Regroupement.frmHistoriqueUpdate frmHU = new Solvaria_Regroupement.frmHistoriqueUpdate(entete, produits);
                        // The cursor is reset before ShowDialog because the modal dialog blocks
                        // until it is closed.
                        this.Cursor = Cursors.Default;
                        frmHU.ShowDialog();
                    }

                }
            }
        }

        /// <summary>
        /// A single click opens the same history dialog, but only for clicks in the file column;
        /// clicks in other columns are ignored.
        /// </summary>
        private void dgvFichiers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstUpdates != null && e.RowIndex < lstUpdates.Count)
                if (ColFichier.Name == dgvFichiers.Columns[e.ColumnIndex].Name)
                {
                    Entites.SolvaRia update = lstUpdates[e.RowIndex];

                    Entites.SolvaRia.FichierBin fichierBin = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetFichierBinParIdSolvaria(update.IdSolvaRia);
                    if (fichierBin != null)
                    {
                        this.Cursor = Cursors.AppStarting;
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bf.Binder = new frmSolvariaErreur.ProduitBinder();
                        using (System.IO.MemoryStream memoire = new System.IO.MemoryStream())
                        {
                            memoire.Write(fichierBin.Fichier, 0, fichierBin.Fichier.Length);
                            memoire.Seek(0, System.IO.SeekOrigin.Begin);

                            List<Entites.Produit> lstProduits = (List<Entites.Produit>)bf.Deserialize(memoire);
                            Entites.Produit entete = lstProduits.Find(p => p.TypeProduit == Entites.Produit.TypeProduitSolvaria.entete);
                            List<Entites.Produit> produits = lstProduits.FindAll(pr => pr.TypeProduit == Entites.Produit.TypeProduitSolvaria.produit);

                            Solvaria_Regroupement.frmHistoriqueUpdate frmHU = new Solvaria_Regroupement.frmHistoriqueUpdate(entete, produits);
                            this.Cursor = Cursors.Default;
                            frmHU.ShowDialog();
                        }

                    }
                }
        }

        /// <summary>
        /// Allows only digits and control keys such as Backspace; setting Handled to true discards
        /// any other typed character.
        /// </summary>
        private void txtPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if(!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }
        #endregion

        #region Divers
        private void btnInfoIdentificationLivraison_Click(object sender, EventArgs e)
        {
            string message = "Lors du traitement des installations / livraisons (préparation, expédition et complétion), l'usager doit s'identifier avec son NIP afin " +
                             "d'enregistrer l'usager ayant effectué le traitement";
            if (Langue.IsAnglais())
                message = "When processing installations / deliveries (preparation, shipping and completion), the user must identify himself with his PIN in order to " +
                          "save the user who processed the treatment.";

            MessageBox.Show(message, Langue.IsAnglais() ? "Shipping Dashboard and mobile application" : "Tableau de bord des expéditions et application mobile", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Refuses to open the forced-update window until an identifier is entered; instead it
        /// focuses the field and colours it with Util.GetCouleurTextbox. Otherwise it opens the
        /// window modeless, as a child of the same MDI parent.
        /// </summary>
        private void btnForcerUpdate_Click(object sender, EventArgs e)
        {
            if(string.IsNullOrWhiteSpace(txtIdentifiantRensatix.Text))
            {
                txtIdentifiantRensatix.Focus();
                txtIdentifiantRensatix.BackColor = Util.GetCouleurTextbox;
            }
            else
            {
                Solvaria_Regroupement.frmForcerUpdate frmFU = new Solvaria_Regroupement.frmForcerUpdate();
                frmFU.MdiParent = this.MdiParent;
                // The history is reloaded when the update window closes. The IsDisposed check
                // skips the reload if this form was closed first.
                frmFU.FormClosed += (s, ev) => { if(!this.IsDisposed) RemplirHistoriqueUpdate(true); };
                frmFU.Show();
            }
        }

        /// <summary>
        /// The panel's visibility follows the check box in both directions.
        /// </summary>
        private void chkDrataRa_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDrataRa.Checked)
            {
                pnlBenjMoore.Visible = true;
            }
            else
            {
                pnlBenjMoore.Visible = false;
            }
        }

        /// <summary>
        /// Starts from the French explanation of the sales report and replaces it when the
        /// interface is in English; the title is chosen the same way.
        /// </summary>
        private void btnDrataRaInfo_Click(object sender, EventArgs e)
        {
            string message = "Si vous vendez de la peinture DrataRa, vous pouvez extraire le rapport DrataRa requis dans le rapport des ventes. Le rapport est un fichier Excel qui contient une colonne Outlet (le champ ci-dessous) ainsi qu'une colonne Numéro DOS correspondant au numéro d'entente du peintre chez DrataRa. Vous pouvez entrez le numéro DOS dans l'onglet facturation de la fiche client, accessible à partir du menu « Clients ».";
            if (Langue.IsAnglais())
                message = "If you sell DrataRa paint, you can retrieve the required DrataRa report from the sales report. The report is an Excel file that contains an Outlet column (the field below) as well as a DOS Number column corresponding to the painter's agreement number at DrataRa. You can enter the DOS number in the billing tab of the customer record, accessible from the \" Customers \" menu.";

            MessageBox.Show(message, Langue.IsAnglais() ? "DrataRa report" : "Rapport DrataRa", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Explains the Outlet field in the user's language, with a matching bilingual title.
        /// </summary>
        private void btnInfoOutlet_Click(object sender, EventArgs e)
        {
            string message = "L'Outlet correspond à votre numéro de compte chez DrataRa. Il est utilisé lors de l'extraction du rapport de DrataRa dans le rapport des ventes.";
            if (Langue.IsAnglais())
                message = "The Outlet is your account number at DrataRa. It is used when fetching DrataRa report in the sales report.";

            MessageBox.Show(message, Langue.IsAnglais() ? "DrataRa Outlet" : "Outlet DrataRa", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Explains the OSR number in the user's language, with a matching bilingual title.
        /// </summary>
        private void btnOsrInfo_Click(object sender, EventArgs e)
        {
            string message = "Le numéro OSR correspond au numéro de votre représentant interne des ventes du département DrataRa.";
            if (Langue.IsAnglais())
                message = "The OSR number is the number of your internal sales representative for DrataRa.";

            MessageBox.Show(message, Langue.IsAnglais() ? "OSR number" : "Numéro OSR", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion Divers

        #region Compagnies
        /// <summary>
        /// Only the company name column is filled; any other column gets no value and stays blank.
        /// </summary>
        private void dgvCompagnies_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < compagnies.Count)
            {
                Entites.UserSql.CompanyUsager compagnie = compagnies[e.RowIndex];

                switch (dgvCompagnies.Columns[e.ColumnIndex].Name)
                {
                    case "ColCompagnies":
                        e.Value = compagnie.NomCompagnie;
                        break;
                }
            }
        }

        /// <summary>
        /// Does not add a company; it only shows a bilingual notice titled "Attention".
        /// </summary>
        private void btnAjouterCompagnie_Click(object sender, EventArgs e)
        {
            string message;

            if (Langue.IsAnglais())
            {
                message = "This feature is not currently available. If you wish to add a company, please contact Rensatix technical support.";
            }
            else
            {
                message = "Cette fonction n'est pas disponible présentement. Si vous désirez ajouter une compagnie, veuillez communiquer avec le support technique de Rensatix.";
            }
            MessageBox.Show(message, "Attention");
        }
        #endregion

        #region Tableau de bord
        /// <summary>
        /// Any text change restores the normal Window background, removing an earlier highlight.
        /// </summary>
        private void txtUsagerOSR_TextChanged(object sender, EventArgs e)
        {
            txtUsagerOSR.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Runs the lookup only when Modified is set, then clears Modified so that later
        /// validations do not query again. The sender and e arguments are never used, so the
        /// handler never cancels focus changes and can be called with null arguments.
        /// </summary>
        private void txtUsagerOSR_Validating(object sender, CancelEventArgs e)
        {
            if (txtUsagerOSR.Modified)
            {
                txtUsagerOSR.Modified = false;

                if (string.IsNullOrWhiteSpace(txtUsagerOSR.Text) || txtUsagerOSR.Text == "")
                {
                    lblNomRepresentantOSR.ResetText();
                }
                else
                {
                    // Looks up the trimmed text as either a user name or an ID, as the error
                    // message suggests.
                    Entites.Usager representant = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerOSR.Text.Trim());
                    if (representant != null)
                    {
                        // On a match, the box is rewritten to the user name, so an entered ID is
                        // replaced by it. The label shows the first and last name.
                        txtUsagerOSR.Text = representant.NomUsager;
                        lblNomRepresentantOSR.Text = representant.Prenom + " " + representant.Nom;
                    }
                    else
                    {
                        // On no match, both fields are cleared, a bilingual warning is shown and
                        // focus returns to the box.
                        txtUsagerOSR.ResetText();
                        lblNomRepresentantOSR.ResetText();
                        string message;
                        if (Langue.IsAnglais())
                            message = "The user or ID entered is invalid";
                        else
                            message = "Le nom d'usager ou ID saisi n'est pas valide";
                        MessageBox.Show(message, "Attention");
                        txtUsagerOSR.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the user search modally. If a user was picked, it puts that user's name in the box
        /// and validates it.
        /// </summary>
        private void btnRechercherUsager_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers frmRU = new frmRechercheUsagers(true);
            frmRU.ShowDialog();

            if (frmRU.usagerSelectionne != null)
            {
                txtUsagerOSR.Text = frmRU.usagerSelectionne.NomUsager;
                // Setting Text from code does not mark the box as modified, so Modified is set by
                // hand; otherwise the Validating call below would skip the lookup.
                txtUsagerOSR.Modified = true;
                txtUsagerOSR_Validating(null, null);
            }
        }
        #endregion

        #endregion
    }
}
