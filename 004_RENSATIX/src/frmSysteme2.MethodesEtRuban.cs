/*
 * Implements part of the settings form: custom Tab focus order, filling combo boxes and grids
 * (cheque templates, database events, update history, branch inventory categories, division
 * phones), checking and restarting a Windows service, saving a division, and the handlers for the
 * company info and phone grid. Several grids follow the same pattern: a list field (lstEvents,
 * lstUpdates, lstTelephonesDivision, lstTelephonesEnCours) holds the entities, and the grid gets
 * one empty row per entry so that row index and list index match. The phone grid's CellValueNeeded
 * and CellValuePushed handlers read and write that list by row index. Changes set isModify and
 * enable the ribbon's Save and Cancel items; Cancel reloads the selected tab and clears those
 * flags again.
 */
using MimeKit;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.ServiceProcess;
using System.Windows.Forms;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.Succursale;
using static RENSATIX.Comptabilite.Template;
using static RENSATIX.Entites.Produit;
using Image = System.Drawing.Image;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        /// <summary>
        /// Overrides the Tab order between specific pairs of controls. Each forward jump has a
        /// matching Shift+Tab jump, so the two directions stay symmetric. Returning true consumes
        /// the key; any other focused control falls through to the default order.
        /// </summary>
        protected override bool ProcessTabKey(bool forward)
        {
            // forward is true for Tab and false for Shift+Tab.
            if (forward)
            {
                #region Tab
                if (dgvTelephonesSuccursale.Focused)
                {
                    this.txtNomSuccursale.Focus();
                    return true;
                }
                else if (this.cmbImpEtiDefaut.Focused)
                {
                    this.cmbImpCueilletteDefaut.Focus();
                    return true;
                }
                else if (this.txtNomInstitution.Focused)
                {
                    this.txtFolio.Focus();
                    return true;
                }
                else if (this.txtRetenue.Focused)
                {
                    this.cmbRecevableComptabilite.Focus();
                    return true;
                }
                else if (this.btnAjouterModePaiementRecevable.Focused)
                {
                    this.cmbModePaiementRecevable.Focus();
                    return true;
                }
                else if (this.txtTermePaiementRecevable.Focused)
                {
                    this.cmbDeviseRecevable.Focus();
                    return true;
                }
                #endregion
            }
            else
            {
                #region Shift + Tab
                if (this.txtNomSuccursale.Focused)
                {
                    dgvTelephonesSuccursale.Focus();
                    return true;
                }
                else if (this.cmbImpCueilletteDefaut.Focused)
                {
                    this.cmbImpEtiDefaut.Focus();
                    return true;
                }
                else if (this.txtFolio.Focused)
                {
                    this.txtNomInstitution.Focus();
                    return true;
                }
                else if (this.cmbRecevableComptabilite.Focused)
                {
                    this.txtRetenue.Focus();
                    return true;
                }
                else if (this.cmbModePaiementRecevable.Focused)
                {
                    this.btnAjouterModePaiementRecevable.Focus();
                    return true;
                }
                else if (this.cmbDeviseRecevable.Focused)
                {
                    this.txtTermePaiementRecevable.Focus();
                    return true;
                }
                #endregion
            }

            // No special pair matched, so the normal tab index order applies.
            return base.ProcessTabKey(forward);
        }

        /// <summary>
        /// Rebinds the supplier cheque template combo. Saved templates come first, then an id-0
        /// "Default" entry is placed at index 0.
        /// </summary>
        private void RemplirChequeFournisseur()
        {
            // Detaches the old list so the new list is bound again instead of the old binding
            // being kept.
            cmbChequeFournisseur.DataSource = null;
            var lstCheque = Entites.Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Template.Type.chequeFournisseur, Auth.Usager.Id, null, null);
            // The count is checked before the Default entry is inserted. Modify and delete are
            // offered only when at least one saved template exists, and never for the built-in
            // Default.
            if (lstCheque.Count > 0)
            {
                lblModifierChequeFournisseur.Visible = true;
                lblSupprimerChequeFournisseur.Visible = true;
            }
            else
            {
                lblModifierChequeFournisseur.Visible = false;
                lblSupprimerChequeFournisseur.Visible = false;
            }
            // Id 0 marks the built-in default; its name follows the interface language.
            lstCheque.Insert(0, new Template(0, Langue.IsAnglais() ? "Default" : "Défaut", string.Empty, Template.Type.chequeFournisseur, Template.AffichageParDefault.autre, Parametre.Langue.francais, null));
            // ValueMember and DisplayMember are set before DataSource so the combo binds with the
            // right members on the first pass.
            cmbChequeFournisseur.ValueMember = "IdTemplate";
            cmbChequeFournisseur.DisplayMember = "Nom";
            cmbChequeFournisseur.DataSource = lstCheque;
        }

        /// <summary>
        /// Same steps as RemplirChequeFournisseur, for cheques printed from journal entries.
        /// </summary>
        private void RemplirChequeEcriture()
        {
            cmbChequeEcriture.DataSource = null;
            var lstCheque = Entites.Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(Template.Type.chequeEcritureComptable, Auth.Usager.Id, null, null);
            if (lstCheque.Count > 0)
            {
                lblModifierChequeEcriture.Visible = true;
                lblSupprimerChequeEcriture.Visible = true;
            }
            else
            {
                lblModifierChequeEcriture.Visible = false;
                lblSupprimerChequeEcriture.Visible = false;
            }
            lstCheque.Insert(0, new Template(0, Langue.IsAnglais() ? "Default" : "Défaut", string.Empty, Template.Type.chequeEcritureComptable, Template.AffichageParDefault.autre, Parametre.Langue.francais, null));
            cmbChequeEcriture.ValueMember = "IdTemplate";
            cmbChequeEcriture.DisplayMember = "Nom";
            cmbChequeEcriture.DataSource = lstCheque;
        }

        /// <summary>
        /// Shows the state of the WebSvcHost Windows service and turns the start and restart
        /// buttons on or off.
        /// </summary>
        private void RemplirWindowsServices()
        {
            try
            {
                // The constructor does not check that the service exists. Reading Status on a
                // missing service throws, and the catch below then shows "Not created".
                ServiceController serviceController = new ServiceController("WebSvcHost");

                if (serviceController != null)
                {
                    // Only Running disables Start. Pending states match none of the branches and
                    // leave the label as it was.
                    if (serviceController.Status == ServiceControllerStatus.Running)
                    {
                        this.labStatutWebSvcHost.Text = Langue.IsAnglais() ? "Running" : "En cours d'exécution";
                        this.btnStart.Enabled = false;
                    }
                    else if (serviceController.Status == ServiceControllerStatus.Paused)
                    {
                        this.labStatutWebSvcHost.Text = Langue.IsAnglais() ? "Paused" : "En pause";
                    }
                    else if (serviceController.Status == ServiceControllerStatus.Stopped)
                    {
                        this.labStatutWebSvcHost.Text = Langue.IsAnglais() ? "Stopped" : "Arrêté";
                    }
                }
                else
                {
                    this.labStatutWebSvcHost.Text = Langue.IsAnglais() ? "Not created" : "N'existe pas";
                    this.btnStart.Enabled = false;
                    this.btnRestart.Enabled = false;
                }
            }
            catch
            {
                this.labStatutWebSvcHost.Text = Langue.IsAnglais() ? "Not created" : "N'existe pas";
                this.btnStart.Enabled = false;
                this.btnRestart.Enabled = false;
            }
        }

        /// <summary>
        /// Stops the service if it is running, then starts it. Both waits share a single timeout
        /// budget.
        /// </summary>
        private void RestartService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                // TickCount is read before stopping so the time spent stopping can be taken out of
                // the start wait.
                int millisec1 = Environment.TickCount;
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                if (service.Status == ServiceControllerStatus.Running)
                {
                    service.Stop();
                    // WaitForStatus throws if the stop does not finish within the timeout; that
                    // lands in the catch.
                    service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                }

                // count the rest of the timeout
                int millisec2 = Environment.TickCount;
                // The remaining budget goes to the start. For example, with 30000 ms and a stop
                // that takes 12000 ms, the start gets 18000 ms.
                timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds - (millisec2 - millisec1));

                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch (Exception)
            {
                string msgShow = Langue.IsAnglais() ? "You must run Rensatix as administrator in order to access this function" : "Vous devez executer Rensatix en tant qu'administrateur afin d'accéder à cette fonction";
                MessageBox.Show(msgShow, "Attention");
            }
        }

        /// <summary>
        /// Fills the events grid. With fromDB false, the lstEvents already in memory is reused.
        /// </summary>
        private void RemplirEvents(bool fromDB)
        {
            dgvEvents.Rows.Clear();
            if (fromDB) lstEvents = Entites.Singleton.GetInstance.GetDatabase.GetEventMysql.getLstEvents();
            // Each of the five expected event names is looked up without regard to case. A missing
            // one is appended with Installe = false and status "ENABLED", so the grid always lists
            // all five. For example, if the database returns two of them, three entries are
            // appended and five rows are shown, plus any other events from the database.
            if (lstEvents.Find(e => e.Name.ToLower() == "eval_stock_sommaire") == null)
            {
                VmEvent newEvent = new VmEvent("eval_stock_sommaire", "ENABLED");
                newEvent.Installe = false;
                lstEvents.Add(newEvent);
            }
            if (lstEvents.Find(e => e.Name.ToLower() == "eval_cat_sommaire") == null)
            {
                VmEvent newEvent = new VmEvent("eval_cat_sommaire", "ENABLED");
                newEvent.Installe = false;
                lstEvents.Add(newEvent);
            }
            if (lstEvents.Find(e => e.Name.ToLower() == "eval_detaille") == null)
            {
                VmEvent newEvent = new VmEvent("eval_detaille", "ENABLED");
                newEvent.Installe = false;
                lstEvents.Add(newEvent);
            }
            if (lstEvents.Find(e => e.Name.ToLower() == "eval_fournisseur_sommaire") == null)
            {
                VmEvent newEvent = new VmEvent("eval_fournisseur_sommaire", "ENABLED");
                newEvent.Installe = false;
                lstEvents.Add(newEvent);
            }
            if (lstEvents.Find(e => e.Name.ToLower() == "travaux_en_cours") == null)
            {
                VmEvent newEvent = new VmEvent("travaux_en_cours", "ENABLED");
                newEvent.Installe = false;
                lstEvents.Add(newEvent);
            }

            // Rows.Add(int) throws for a count below 1, hence the guard. One empty row is added
            // per event so row indices match lstEvents.
            if (lstEvents.Count > 0) dgvEvents.Rows.Add(lstEvents.Count);
            dgvEvents.ClearSelection();
        }

        /// <summary>
        /// Same row-per-entry pattern as RemplirEvents, for the update file history.
        /// </summary>
        private void RemplirHistoriqueUpdate(bool loadFromDB)
        {
            dgvFichiers.Rows.Clear();
            
            if (loadFromDB) lstUpdates = Entites.Singleton.GetInstance.GetDatabase.GetSolvaRia.GetLstFichierPourHistorique();
            if (lstUpdates.Count > 0) dgvFichiers.Rows.Add(lstUpdates.Count);
            dgvFichiers.ClearSelection();
        }

        /// <summary>
        /// Lists categories in a checked list box for one branch. Categories in the branch's stored
        /// list are unchecked and all others are checked. With idsuccursale 0 or less, nothing is
        /// loaded and every category starts checked.
        /// </summary>
        private void RemplirInventaireSuccursale(int idsuccursale)
        {
            var lstcat = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie(null, null, true);
            DataTable dt = new DataTable();
            // Both columns are added without a type, so they hold strings; the ID is converted
            // back with Convert.ToInt32 below.
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");


            foreach (var item in lstcat)
            {
                dt.Rows.Add(item.IdCategorie, item.Description);
            }

            lstBoxColonnes.DataSource = dt;
            lstBoxColonnes.ValueMember = "ID";
            lstBoxColonnes.DisplayMember = "Description";
            var lstSuuccursaleInventaire = new List<SucursaleInventaireMasque>();

            if (idsuccursale > 0)
            {
                // Loaded only for a saved branch, so a new branch skips the database call.
                lstSuuccursaleInventaire = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstCategorieInventaireParSuccursale(idsuccursale, null, null);
            }

            for (int i = 0; i < lstBoxColonnes.Items.Count; i++)
            {
                // Matches each list entry back to its category through the ID in the row's first
                // column.
                var cat = lstcat.Find(r => r.IdCategorie == Convert.ToInt32((lstBoxColonnes.Items[i] as DataRowView).Row.ItemArray[0]));
                if (lstSuuccursaleInventaire.Find(sm => sm.IdCategorie == cat.IdCategorie) != null)
                    lstBoxColonnes.SetItemChecked(i, false);
                else
                    lstBoxColonnes.SetItemChecked(i, true);
            }
            // The extra 20 pixels leave room for the checkbox next to the longest description.
            lstBoxColonnes.ColumnWidth = this.getMaxTextWidth(lstBoxColonnes) + 20;
        }

        /// <summary>
        /// Returns the description of the category's sales GL account. It returns an empty string
        /// when the category is not found, has no account id above 0, or the account is not found.
        /// </summary>
        private string GetCompteGlParIdCategorie(int idcategorie)
        {
            var cat = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(idcategorie, null, null, true, 0, null, null);
            if (cat != null && cat.IdCompteGLVente > 0)
            {
                var compte = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(cat.IdCompteGLVente, null, null);
                if (compte != null)
                {
                    return compte.Description;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the widest rendered width, in pixels, of the descriptions (second column) in
        /// lstBoxColonnes, measured in 9 pt Microsoft Sans Serif. Returns 0 for an empty list.
        /// </summary>
        private int getMaxTextWidth(System.Windows.Forms.CheckedListBox clb)
        {
            int maxWidth = 0;
            // The font is created only for measuring and is disposed by the using block.
            using (var listFont = new Font("Microsoft Sans Serif", 9))
            {
                for (int i = 0; i < lstBoxColonnes.Items.Count; i++)
                {
                    int textWidth = TextRenderer.MeasureText(Convert.ToString((lstBoxColonnes.Items[i] as DataRowView).Row.ItemArray[1]), listFont).Width;
                    if (textWidth > maxWidth)
                    {
                        maxWidth = textWidth;
                    }
                }
            }
            return maxWidth;
        }

        /// <summary>
        /// Shows the transport fee product's number. The account lookup runs on the caller's
        /// MySqlCommand.
        /// </summary>
        private void AfficherProduitFraisTransport(MySqlCommand commande, Produit prod, Categories cat)
        {
            txtProduitFraisTransport.Text = prod.numero;
            var compte = Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, cat.IdCompteGLVente);
        }

        /// <summary>
        /// Shows or hides all six controls of the conversion account field together, so none is
        /// left visible alone.
        /// </summary>
        private void CompteConversionVisible(bool visible)
        {
            label217.Visible = visible;
            label216.Visible = visible;
            txtCompteConversion.Visible = visible;
            btnRechercheCompteConversion.Visible = visible;
            lblCompteConversion.Visible = visible;
            btnHelpCompteConversion.Visible = visible;
        }

        /// <summary>
        /// Validates and saves the division form. It returns false and leaves the form as is on an
        /// empty or duplicate name. On success it updates DivisionEnCours, or inserts a new
        /// division when DivisionEnCours is null, then clears the form.
        /// </summary>
        private bool EnregistrerDivision()
        {
            if (string.IsNullOrWhiteSpace(txtNomDivision.Text))
            {
                // A blank name highlights and focuses the field without a message box.
                txtNomDivision.BackColor = Util.GetCouleurTextbox;
                txtNomDivision.Focus();
                return false;
            }
            else if (Entites.Singleton.GetInstance.GetDatabase.GetDivision.ExistParNom(DivisionEnCours != null ? DivisionEnCours.IdDivision : 0, txtNomDivision.Text.Trim()))
            {
                string msgShow;
                if (Langue.IsAnglais()) msgShow = "Unable to save. A division already exists under the name of " + txtNomDivision.Text.Trim();
                else msgShow = "Impossible d'enregistrer. Une division existe déjà sous le nom de " + txtNomDivision.Text.Trim();

                MessageBox.Show(msgShow, "Attention");
                return false;
            }
            else
            {
                if (DivisionEnCours != null)
                {
                    #region Modifier
                    DivisionEnCours.Nom = txtNomDivision.Text.Trim();
                    DivisionEnCours.Adresse = txtAdresseDivision.Text.Trim();
                    DivisionEnCours.Ville = txtVilleDivision.Text.Trim();
                    DivisionEnCours.IdPays = cmbPaysDivision.SelectedValue != null ? Convert.ToInt32(cmbPaysDivision.SelectedValue) : 0;
                    DivisionEnCours.IdProvince = cmbProvinceDivision.SelectedValue != null ? Convert.ToInt32(cmbProvinceDivision.SelectedValue) : 0;
                    DivisionEnCours.CodePostal = txtCodePostalDivision.Text.Trim();
                    DivisionEnCours.Courriel = txtCourrielDivision.Text.Trim();
                    DivisionEnCours.SiteWeb = txtSiteWebDivision.Text.Trim();
                    DivisionEnCours.ImprimerNomSurDocument = chkImprimerDivisionSurDocument.Checked;
                    // The logo stays null when no picture is loaded, so clearing the picture also
                    // clears the stored logo.
                    byte[] imgByteARR = null;
                    if (picDivision.Image != null)
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            Image image = picDivision.Image;
                            System.Drawing.Imaging.ImageCodecInfo myImageCodecInfo = null;
                            System.Drawing.Imaging.ImageCodecInfo[] encoders;
                            encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders();
                            foreach (var codecInfo in encoders)
                            {
                                if (image.RawFormat.Guid == codecInfo.FormatID)
                                {
                                    myImageCodecInfo = codecInfo;
                                    break;
                                }
                            }
                            // The image is written in its own format (RawFormat) and the bytes are
                            // compressed before they are stored.
                            image.Save(memoryStream, image.RawFormat);
                            imgByteARR = Methodes.CompressByteArray(memoryStream.ToArray());
                        }
                    }
                    DivisionEnCours.Logo = imgByteARR;
                    DivisionEnCours.Update();

                    if (lstTelephonesDivision != null)
                    {
                        // Phones added during this edit have no division id yet and get it here.
                        // Phones with no id (0 or less) are inserted and the others are updated.
                        foreach (var telephone in lstTelephonesDivision)
                        {
                            if (telephone.IdDivision <= 0) telephone.IdDivision = DivisionEnCours.IdDivision;
                            if (telephone.IdTelephone <= 0) telephone.Insert();
                            else telephone.Update();
                        }
                    }
                    #endregion
                }
                else
                {
                    #region On enregistre
                    var oDivision = new Division();
                    oDivision.Nom = txtNomDivision.Text.Trim();
                    oDivision.Adresse = txtAdresseDivision.Text.Trim();
                    oDivision.Ville = txtVilleDivision.Text.Trim();
                    oDivision.IdPays = cmbPaysDivision.SelectedValue != null ? Convert.ToInt32(cmbPaysDivision.SelectedValue) : 0;
                    oDivision.IdProvince = cmbProvinceDivision.SelectedValue != null ? Convert.ToInt32(cmbProvinceDivision.SelectedValue) : 0;
                    oDivision.CodePostal = txtCodePostalDivision.Text.Trim();
                    oDivision.Courriel = txtCourrielDivision.Text.Trim();
                    oDivision.SiteWeb = txtSiteWebDivision.Text.Trim();
                    oDivision.ImprimerNomSurDocument = chkImprimerDivisionSurDocument.Checked;
                    byte[] imgByteARR = null;
                    if (picDivision.Image != null)
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            Image image = picDivision.Image;
                            System.Drawing.Imaging.ImageCodecInfo myImageCodecInfo = null;
                            System.Drawing.Imaging.ImageCodecInfo[] encoders;
                            encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders();
                            foreach (var codecInfo in encoders)
                            {
                                if (image.RawFormat.Guid == codecInfo.FormatID)
                                {
                                    myImageCodecInfo = codecInfo;
                                    break;
                                }
                            }
                            image.Save(memoryStream, image.RawFormat);
                            imgByteARR = Methodes.CompressByteArray(memoryStream.ToArray());
                        }
                    }
                    oDivision.Logo = imgByteARR;
                    oDivision.Actif = true;
                    // The division is inserted before its phones, which are then linked through
                    // oDivision.IdDivision.
                    oDivision.Insert();

                    if(lstTelephonesDivision != null)
                    {
                        foreach (var telephone in lstTelephonesDivision)
                        {
                            telephone.IdDivision = oDivision.IdDivision;
                            telephone.Insert();
                        }
                    }

                    #endregion
                }
                // After either path the table is refreshed, the form is reset and the save button
                // is disabled until the next change.
                this.RemplirTblDivision();
                ViderDivision();
                isModifyDivision = false;
                btnEnregistrerDivision.Enabled = false;
                return true;
            }
        }


        /// <summary>
        /// Resets the division form to "new division" mode. Clearing DivisionEnCours makes the next
        /// EnregistrerDivision insert instead of update.
        /// </summary>
        private void ViderDivision()
        {
            var infoCompagnie = new InfoCompagnie(null, null, true);
            txtNomDivision.ResetText();
            txtAdresseDivision.ResetText();
            txtVilleDivision.ResetText();
            // Country and province default to the company's own values rather than being left
            // empty.
            cmbPaysDivision.SelectedValue = infoCompagnie.IdPays;
            cmbProvinceDivision.SelectedValue = infoCompagnie.IdProvince;
            txtCodePostalDivision.ResetText();
            txtCourrielDivision.ResetText();
            txtSiteWebDivision.ResetText();
            chkImprimerDivisionSurDocument.Checked = false;
            picDivision.Image = null;
            dgvTelephoneDivision.Rows.Clear();
            // Drops the phone list so phones from the previous division are not saved with the
            // next one.
            lstTelephonesDivision = null;
            DivisionEnCours = null;
            lblCreerNouvelleDivision.Text = Langue.IsAnglais() ? "Create a new division" : "Créer une nouvelle division";
            lblCreerNouvelleDivision.ForeColor = System.Drawing.SystemColors.ControlText;
        }

        /// <summary>
        /// Loads the phones of DivisionEnCours, which must not be null here, and adds one grid row
        /// per phone.
        /// </summary>
        private void RemplirTblTelephonesDivision()
        {
            this.dgvTelephoneDivision.Rows.Clear();
            lstTelephonesDivision = Entites.Singleton.GetInstance.GetDatabase.GetDivision.GetLstTelephonesParDivision(DivisionEnCours.IdDivision);
            if (lstTelephonesDivision.Count > 0) this.dgvTelephoneDivision.Rows.Add(lstTelephonesDivision.Count);
            this.dgvTelephoneDivision.ClearSelection();
        }

        /// <summary>
        /// Asks the events backend to create a database event for the logged-on database. The call
        /// blocks until the response arrives.
        /// </summary>
        private void createEvent(string nom_event)
        {
            using (var httpClient = new HttpClient())
            {
                httpClient.BaseAddress = new Uri("https://events-backend.example/");
                string endPoint = string.Empty;

                // Each known event name maps to its own endpoint, with the database name as a
                // query parameter. Any other name leaves endPoint empty, so the GET goes to the
                // base address itself.
                switch (nom_event)
                {
                    case "eval_stock_sommaire":
                        endPoint = "/event/CreateEventEvalStockSommaire?database=" + Util.DatabaseLoggedOn;
                        break;
                    case "eval_cat_sommaire":
                        endPoint = "/event/CreateEventEvalCatSommaire?database=" + Util.DatabaseLoggedOn;
                        break;
                    case "eval_detaille":
                        endPoint = "/event/CreateEventEvalDetailler?database=" + Util.DatabaseLoggedOn;
                        break;
                    case "eval_fournisseur_sommaire":
                        endPoint = "/event/CreateEventEvalFournisseurSommaire?database=" + Util.DatabaseLoggedOn;
                        break;
                    case "travaux_en_cours":
                        endPoint = "/event/CreateEventTravauxEnCours?database=" + Util.DatabaseLoggedOn;
                        break;
                }
                // .Result waits synchronously on the request.
                var result = httpClient.GetAsync(endPoint).Result;
                if (result.IsSuccessStatusCode == false)
                {
                    // A non-success status becomes an exception carrying the status code and
                    // reason, which callers must handle.
                    throw new Exception(result.StatusCode + " " + result.ReasonPhrase);
                }
            }

        }

        /// <summary>
        /// For a lite point-of-sale client, disables or hides settings that client cannot use.
        /// Without that flag nothing changes.
        /// </summary>
        private void DesactiverPermissionPourClientLitePOS()
        {
            if (Entites.Singleton.GetInstance.GetClientLitePOS)
            {
                nupSocieteAppelDeService.Enabled = false;
                cmbImpLivraisonDefaut.Enabled = false;
                tabParametreDefaut.Visible = false;
                customPanel1.Enabled = false;
                chkFactureDateRequise.Enabled = false;
                chkImpTransProjet.Enabled = false;
                chkAffClientCommandeFS.Enabled = false;
                pnlAjustementEnsembleProduits.Enabled = false;
                customPanel10.Enabled = false;
                chkCouleurCategorieHoraire.Enabled = false;
                chkIgnorerTR.Enabled = false;
                btnEnregistrerLivExp.Enabled = false;
                dtpLivExpedie.Enabled = false;
                panel1.Enabled = false;
                grpNotifLivraison.Enabled = false;
                grpRepertoires.Enabled = false;
                pnlCourrielPersonnalisesPourTous.Enabled = false;
                rdnSoumDefaut.Enabled = false;
                rdnBvDefaut.Enabled = false;

                // Quote and sales-slip defaults are disabled above, so if either was selected the
                // default moves to invoice. Otherwise the saved choice would be a disabled option.
                if (rdnSoumDefaut.Checked || rdnBvDefaut.Checked)
                    rdnFactureDefaut.Checked = true;
            }

        }

        #region Evenements

        /// <summary>
        /// Marks the form as changed, then reloads the provinces for the selected country.
        /// </summary>
        private void cmbPaysCompagnie_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TextChangedEvent(cmbPaysCompagnie, null);

            // SelectedIndex is -1 when no country is selected; the province list is then left as
            // it was.
            if (this.cmbPaysCompagnie.SelectedIndex > -1)
            {
                var lstProvince = Entites.Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(this.cmbPaysCompagnie.SelectedValue));
                this.cmbProvinceCompagnie.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
                this.cmbProvinceCompagnie.ValueMember = "IdProvince";
                this.cmbProvinceCompagnie.DataSource = lstProvince;
                AutoCompleteStringCollection autoCompleteSource = new AutoCompleteStringCollection();
                // Autocomplete uses the same language-dependent names as DisplayMember, so typed
                // text matches the shown entries.
                autoCompleteSource.AddRange(Langue.IsAnglais() ? lstProvince.Select(p => p.NomAn).ToArray() : lstProvince.Select(p => p.NomFr).ToArray());
                this.cmbProvinceCompagnie.AutoCompleteCustomSource = autoCompleteSource;
            }
        }

        private void txtAdresseCompagnie_KeyDown(object sender, KeyEventArgs e)
        {
            // Return keystrokes are marked handled in KeyDown.
            if (e.KeyCode == Keys.Return)
                e.Handled = true;
        }

        /// <summary>
        /// After confirmation, discards unsaved changes by reloading only the selected tab from
        /// storage. The modified flags and buttons are then reset whichever tab is shown.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string msgShow;
            if (Langue.IsAnglais()) msgShow = "Do you want to cancel the current changes?";
            else msgShow = "Désirez-vous annuler les changements en cours?";
            // Answering No keeps every edit and every flag as it is.
            if (MessageBox.Show(msgShow, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            if (this.customTabCtrl1.SelectedTab == this.tabInfoCompagnie)
                this.ChargerInfoCompagnie();
            else if (this.customTabCtrl1.SelectedTab == this.tabComptabilite)
                this.ChargerComptabilite();
            else if (this.customTabCtrl1.SelectedTab == this.tabSuccursale)
                this.ChargerSuccursale();
            else if (this.customTabCtrl1.SelectedTab == this.tabFacturation)
                this.ChargerFacturation();
            else if (this.customTabCtrl1.SelectedTab == this.tabFacturation2)
                this.ChargerFacturation2();
            else if (this.customTabCtrl1.SelectedTab == this.tabDivision)
                this.ChargerDivision();
            else if (this.customTabCtrl1.SelectedTab == this.tabInventaire)
                this.ChargerInventaire();
            else if (this.customTabCtrl1.SelectedTab == this.tabNotification)
                this.ChargerNotification();
            else if (this.customTabCtrl1.SelectedTab == this.tabEnvironnement)
                this.ChargerEnvironnement();
            else if (this.customTabCtrl1.SelectedTab == this.tabAPIS)
                this.ChargerAPIs();

            // Reached even when the selected tab has no reload branch, so the flags are cleared
            // all the same.
            this.qitmAnnuler.Enabled = false;
            this.qitmEnregistrer.Enabled = false;
            this.isModify = false;
            this.isModifyDivision = false;
            this.btnEnregistrerDivision.Enabled = false;
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Enregistrer(true);
        }

        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Virtual-mode read for the company phone grid: each cell is taken from
        /// lstTelephonesEnCours at the same row index.
        /// </summary>
        private void dgvTelephonesCompagnies_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The bounds check skips the header, a missing list and the new-row line, whose index
            // equals the list count.
            if (e.RowIndex > -1 && this.lstTelephonesEnCours != null && e.RowIndex < this.lstTelephonesEnCours.Count)
            {
                var telephone = this.lstTelephonesEnCours[e.RowIndex];

                switch (this.dgvTelephonesCompagnies.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypePhone":
                        {
                            var cellCmb = (DataGridViewComboBoxCell)this.dgvTelephonesCompagnies.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            // The combo cell is given the item whose first column equals the phone
                            // type's integer value. If no item matches, no value is set.
                            foreach (var item in cellCmb.Items)
                            {
                                if (Convert.ToInt32(((DataRowView)item).Row.ItemArray[0]) == (int)telephone.TypeTelephone)
                                {
                                    e.Value = ((DataRowView)item).Row.ItemArray[0];
                                    break;
                                }
                            }
                            break;
                        }
                    case "ColNumeroPhone":
                        e.Value = telephone.Numero;
                        break;

                    case "ColPostePhone":
                        e.Value = telephone.Poste;
                        break;
                }
            }
        }

        /// <summary>
        /// Virtual-mode write: stores the edited cell back into the phone entity at the same row
        /// index, then marks the form as changed.
        /// </summary>
        private void dgvTelephonesCompagnies_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && this.lstTelephonesEnCours != null && e.RowIndex < this.lstTelephonesEnCours.Count)
            {
                var telephone = this.lstTelephonesEnCours[e.RowIndex];
                switch (this.dgvTelephonesCompagnies.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypePhone":
                        // A null type or number returns before isModify is set, so the entity and
                        // the save buttons stay unchanged.
                        if (e.Value == null) return;
                        telephone.TypeTelephone = (TypeTelephone)Convert.ToInt32(e.Value);
                        break;

                    case "ColNumeroPhone":
                        if (e.Value == null) return;
                        // Numbers are stored in the form returned by Methodes.formatTelephone, not
                        // as typed.
                        telephone.Numero = Methodes.formatTelephone(Convert.ToString(e.Value));
                        break;

                    case "ColPostePhone":
                        // An empty extension is stored as an empty string rather than null.
                        if (e.Value == null) e.Value = string.Empty;
                        telephone.Poste = Convert.ToString(e.Value);
                        break;
                }

                this.isModify = true;
                this.qitmEnregistrer.Enabled = true;
                this.qitmAnnuler.Enabled = true;
            }
        }

        /// <summary>
        /// Adds a blank phone (id 0, type telephone) for each row the user adds, so list and grid
        /// keep the same length and indices. The list is created on first use.
        /// </summary>
        private void dgvTelephonesCompagnies_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (this.lstTelephonesEnCours == null) this.lstTelephonesEnCours = new List<InfoCompagnie.Telephone>();
            this.lstTelephonesEnCours.Add(new InfoCompagnie.Telephone(0, 0, string.Empty, null, TypeTelephone.telephone));
        }

        /// <summary>
        /// Deletes a phone when its delete-column cell is clicked, after the user confirms.
        /// </summary>
        private void dgvTelephonesCompagnies_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && this.lstTelephonesEnCours != null && e.RowIndex < this.lstTelephonesEnCours.Count)
            {
                if (this.dgvTelephonesCompagnies.Columns[e.ColumnIndex].Name == "ColSupprimerPhone")
                {
                    string msgShow;
                    if (Langue.IsAnglais())  msgShow = "Do you want to delete this phone number?";
                    else  msgShow = "Désirez-vous supprimer ce numéro de téléphone?";
                    if (MessageBox.Show(msgShow, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        return;

                    // Delete() runs on the entity right away, not at the next save. The entry is
                    // then removed from both the list and the grid at the same index so they stay
                    // aligned.
                    this.lstTelephonesEnCours[e.RowIndex].Delete();
                    this.lstTelephonesEnCours.RemoveAt(e.RowIndex);
                    this.dgvTelephonesCompagnies.Rows.RemoveAt(e.RowIndex);

                    this.dgvTelephonesCompagnies.Refresh();
                }
            }
        }

        #endregion
    }
}
