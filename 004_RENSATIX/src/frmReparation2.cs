/*
 * Runs the screen for a repair delivery slip: a service call, a service provider, optional
 * schedule occurrences and product lines drawn from inventory. The three constructors start a
 * blank slip, a slip for a schedule occurrence, or a stored slip by id, and they call the
 * Validating handlers directly with null arguments to rerun lookups. State is shared through
 * idReparation, idAssignation and isModify. Edits set isModify, qitmEnregistrer_MenuItemActivated
 * stores the header and lines and clears it, and clearing, loading and closing offer that save
 * while printing, deducting and scheduling run it first. dgvProduit keeps product, stock and
 * detail ids in hidden columns 0 to 2, and the detail id tells a stored line from a new line or
 * the blank entry row.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Horaire;
using RENSATIX.Properties;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmReparation2 : QRibbonForm
    {
        /// <summary>
        /// Assignation linked to the slip, -1 when none; it is written into the slip on save and
        /// used to list schedule occurrences in dgvHoraire.
        /// </summary>
        int idAssignation = -1;
        /// <summary>
        /// Id of the loaded or last saved slip, -1 when the screen holds none. Methods that run the
        /// save handler first check for a value above zero afterwards before going on.
        /// </summary>
        public int idReparation = -1;
        /// <summary>
        /// Set by the TextChanged and grid handlers and cleared after a successful save or load;
        /// when true, clearing the screen, loading another slip or closing first offers to save.
        /// </summary>
        private bool isModify;

        #region Constructeur
        /// <summary>
        /// Opens a blank slip, optionally prefilled with a service call number; an empty string
        /// skips the lookup.
        /// </summary>
        public frmReparation2(string numAS)
        {
            InitializeComponent();
            Chargement();
            if (numAS != "")
            {
                txtAppelService.Text = numAS;
                // The Validating handler ignores its arguments, so it is called with nulls here
                // and elsewhere to rerun the service call lookup and fill the delivery boxes.
                txtAppelService_Validating(null, null);
            }
            ChargerTraductions();
            // Reset after the prefill so the form opens as unmodified.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmImprimer.Enabled = false;
        }

        /// <summary>
        /// Opens a new slip for a schedule occurrence: the service call and provider are prefilled
        /// and checked, and the occurrence's assignation is kept for the first save.
        /// </summary>
        public frmReparation2(string numAS, string numFournisseur, InstallationOccurence occ)
        {
            InitializeComponent();
            Chargement();
            if (numAS != "")
            {
                txtAppelService.Text = numAS;
                txtAppelService_Validating(null, null);
            }
            if (!string.IsNullOrWhiteSpace(numFournisseur))
            {
                txtFournService.Text = numFournisseur;
                txtFournService_Validating(null, null);
            }
            ChargerTraductions();
            // Setting txtFournService.Text above fires its TextChanged handler, which marks the
            // slip modified and enables save; this undoes that so a just-opened slip is not
            // reported as changed.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmImprimer.Enabled = false;
            idAssignation = occ.IdAssignation;

            // The occurrence is shown as one row, with its long date in column 0 and its status
            // text in column 1.
            int position = dgvHoraire.Rows.Add();
            dgvHoraire.Rows[position].Cells[0].Value = occ.Date.ToLongDateString();
            dgvHoraire.Rows[position].Cells[1].Value = occ.StatutToString();
        }

        /// <summary>
        /// Opens a stored slip by id. The parameter shadows the field; the field is only set when
        /// txtReparation_Validating finds the slip, and an unknown id leaves the number box empty.
        /// </summary>
        public frmReparation2(int idReparation)
        {
            InitializeComponent();
            Chargement();
            ChargerTraductions();

            txtReparation.Text = idReparation.ToString();
            txtReparation_Validating(null, null);
        }
        #endregion

        #region Fonctions prive
        /// <summary>
        /// Replaces the designer captions with the ReparationBL strings. Column indexes follow the
        /// order in which the designer adds columns to dgvProduit: 4 product, 5 stock, 6
        /// description, 7 unit, 8 quantity, 9 branch, 10 deduct flag.
        /// </summary>
        private void ChargerTraductions()
        {
            qitmEnregistrer.Title = Strings.en_CA.ReparationBL.Enregistrer;
            qitmFermer.Title = Strings.en_CA.ReparationBL.Fermer;
            qitmImprimer.Title = Strings.en_CA.ReparationBL.Imprimper;
            qitmViderEcran.Title = Strings.en_CA.ReparationBL.ViderEcran;
            lblNoReparation.Text = Strings.en_CA.ReparationBL.NoReparation;
            lblNoAppelService.Text = Strings.en_CA.ReparationBL.NoAppelService;
            lblFournService.Text = Strings.en_CA.ReparationBL.FournisseurService;
            lblNomAdresseLivraison.Text = Strings.en_CA.ReparationBL.NomAdresseLivraison;
            btnAjouterAHoraire.Text = Strings.en_CA.ReparationBL.LierHoraire;
            lblDetails.Text = Strings.en_CA.ReparationBL.Details;
            btnDeduire.Text = Strings.en_CA.ReparationBL.DeduireInventaire;
            dgvProduit.Columns[4].HeaderText = Strings.en_CA.ReparationBL.Produit;
            dgvProduit.Columns[5].HeaderText = Strings.en_CA.ReparationBL.Stock;
            dgvProduit.Columns[6].HeaderText = Strings.en_CA.ReparationBL.Description;
            dgvProduit.Columns[7].HeaderText = Strings.en_CA.ReparationBL.UM;
            dgvProduit.Columns[8].HeaderText = Strings.en_CA.ReparationBL.Qte;
            dgvProduit.Columns[9].HeaderText = Strings.en_CA.ReparationBL.Succ;
            dgvProduit.Columns[10].HeaderText = Strings.en_CA.ReparationBL.Deduire;
            this.Text = Strings.en_CA.ReparationBL.BLReparation;
        }

        /// <summary>
        /// Resets the screen to a blank slip with no slip id and no assignation.
        /// </summary>
        private void ViderChamps()
        {
            txtReparation.Text = "";
            txtAppelService.Text = "";
            txtDetails.Text = "";
            txtFournService.Text = "";
            lblFournisseurService.Text = "";
            txtLivraisonNom.Text = "";
            txtLivraisonAdresse1.Text = "";
            txtLivraisonAdresse2.Text = "";
            txtLivraisonAdresse3.Text = "";
            // Must come after the text resets, because clearing txtFournService and txtDetails
            // fires TextChanged handlers that set the flag and enable save.
            isModify = false;
            qitmEnregistrer.Enabled = false;
            qitmImprimer.Enabled = false;
            idReparation = -1;
            idAssignation = -1;
            dgvProduit.Rows.Clear();
            dgvHoraire.Rows.Clear();
        }

        /// <summary>
        /// Keeps save disabled and registers the three lookup boxes with an EvenementControle bound
        /// to this form.
        /// </summary>
        void Chargement()
        {
            qitmEnregistrer.Enabled = false;

            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtAppelService, txtFournService, txtReparation });
        }

        /// <summary>
        /// Rebuilds dgvProduit from the detail lines stored for idReparation, looking up stock,
        /// product and unit for each line. Hidden columns 0 to 2 hold product id, stock id and
        /// detail id; a detail id above zero marks the row as stored.
        /// </summary>
        void AfficherProduit()
        {
            dgvProduit.Rows.Clear();
            List<Reparations.Detail> Lstdetail = Singleton.GetInstance.GetDatabase.GetAppelService.GetLstDtlParIdReparation(idReparation);
            foreach (Reparations.Detail dtl in Lstdetail)
            {
                int position = dgvProduit.Rows.Add();
                Stock objStock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtl.IdStock, null, null, true, 0, null, null);
                Produit objProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(objStock.idProduit, null, null, true, 0, null, null);
                dgvProduit.Rows[position].Cells[0].Value = objProduit.id;
                dgvProduit.Rows[position].Cells[1].Value = objStock.id;
                dgvProduit.Rows[position].Cells[2].Value = dtl.IdReparationDetails;
                dgvProduit.Rows[position].Cells[4].Value = objProduit.numero;
                // The stock number is shown only when it is above 1; otherwise column 5 stays
                // empty.
                if (objStock.numero > 1) dgvProduit.Rows[position].Cells[5].Value = objStock.numero;
                if (Langue.IsAnglais())
                    dgvProduit.Rows[position].Cells[6].Value = objProduit.descriptionAn;
                else
                    dgvProduit.Rows[position].Cells[6].Value = objProduit.descriptionFr;
                Mesure objMesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(objProduit.uniteMesure, null, null, true, 0, null, null);
                dgvProduit.Rows[position].Cells[7].Value = objMesure.Code;
                dgvProduit.Rows[position].Cells[8].Value = Methodes.DecimalToString((Convert.ToDecimal(dtl.Quantite)));
                dgvProduit.Rows[position].Cells[9].Value = dtl.IdSuccursale;
                dgvProduit.Rows[position].Cells[10].Value = dtl.Deduit;
                // A line already deducted from inventory gets its quantity and deduct flag locked
                // and its cells greyed; the click handler also refuses product changes on such
                // lines.
                if (dtl.Deduit)
                {
                    dgvProduit.Rows[position].Cells[8].ReadOnly = true;
                    dgvProduit.Rows[position].Cells[10].ReadOnly = true;
                    dgvProduit.Rows[position].Cells[4].Style.BackColor = System.Drawing.SystemColors.ControlLight;
                    dgvProduit.Rows[position].Cells[8].Style.BackColor = System.Drawing.SystemColors.ControlLight;
                    dgvProduit.Rows[position].Cells[9].Style.BackColor = System.Drawing.SystemColors.ControlLight;
                    dgvProduit.Rows[position].Cells[10].Style.BackColor = System.Drawing.SystemColors.ControlLight;
                }
            }
            dgvProduit.ClearSelection();
        }
        #endregion

        #region Events
        /// <summary>
        /// Looks up the typed service call number and copies its delivery name and address lines
        /// into the read-only boxes. An empty box clears those boxes; text that is not a number is
        /// left in place, selected and coloured, with focus kept on it.
        /// </summary>
        private void txtAppelService_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtAppelService.Text))
            {
                txtLivraisonAdresse1.ResetText();
                txtLivraisonAdresse2.ResetText();
                txtLivraisonAdresse3.ResetText();
                txtLivraisonNom.ResetText();
            }
            else
            {
                int noAS;
                try
                {
                    noAS = Convert.ToInt32(txtAppelService.Text.Trim());
                }
                catch (FormatException)
                {
                    txtAppelService.Focus();
                    txtAppelService.SelectAll();
                    txtAppelService.BackColor = Util.GetCouleurTextbox;
                    return;
                }

                AppelService objAS = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(noAS);
                // A call whose statut is 2 is refused together with a missing call; the box is
                // cleared and coloured so another call must be entered.
                if (objAS == null || objAS.statut == 2)
                {
                    string strMessage;
                    if (Langue.IsAnglais())
                        strMessage = "Please enter a valid and open service call.";
                    else
                        strMessage = "Veuillez entrer un appel de service valide et ouvert.";
                    MessageBox.Show(strMessage, "Attention");

                    txtLivraisonAdresse1.ResetText();
                    txtLivraisonAdresse2.ResetText();
                    txtLivraisonAdresse3.ResetText();
                    txtLivraisonNom.ResetText();
                    txtAppelService.Focus();
                    txtAppelService.Clear();
                    txtAppelService.BackColor = Util.GetCouleurTextbox;
                }
                else
                {
                    txtLivraisonNom.Text = objAS.livraisonNom;
                    txtLivraisonAdresse1.Text = objAS.livraisonAdresse1;
                    txtLivraisonAdresse2.Text = objAS.livraisonAdresse2;
                    txtLivraisonAdresse3.Text = objAS.livraisonAdresse3;
                }
            }
        }

        /// <summary>
        /// Restores the normal colour that a failed validation set.
        /// </summary>
        private void txtAppelService_TextChanged(object sender, EventArgs e)
        {
            txtAppelService.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Opens the service call search; closing it with no selection changes nothing, otherwise
        /// the chosen number is written and validated.
        /// </summary>
        private void btnRechercherAppel_Click(object sender, EventArgs e)
        {
            frmRechercheAppelService objAppelService = new frmRechercheAppelService();
            objAppelService.ShowDialog();
            if (objAppelService.ASSelectionne == null) return;
            txtAppelService.Text = objAppelService.ASSelectionne.numero.ToString();
            txtAppelService_Validating(null, null);
        }

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Looks up the provider by number. A missing or inactive provider is refused and the box
        /// cleared; a valid one shows its display name, or its name when the display name is blank,
        /// and the box is rewritten with the stored number.
        /// </summary>
        private void txtFournService_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFournService.Text))
            {
                lblFournisseurService.ResetText();
            }
            else
            {
                Fournisseur objFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournService.Text.Trim(), null, null, 0, null, null);
                if (objFournisseur == null || !objFournisseur.Actif)
                {
                    string strMessage;
                    if (Langue.IsAnglais())
                        strMessage = "Please enter an active service provider.";
                    else
                        strMessage = "Veuillez entrer un fournisseur de service actif.";
                    MessageBox.Show(strMessage, "Attention");

                    lblFournisseurService.ResetText();
                    txtFournService.Focus();
                    txtFournService.Clear();
                    txtFournService.BackColor = Util.GetCouleurTextbox;
                }
                else
                {
                    lblFournisseurService.Text = (!string.IsNullOrWhiteSpace(objFournisseur.NomAffichage)) ? objFournisseur.NomAffichage : objFournisseur.Nom;
                    // Rewriting the text fires txtFournService_TextChanged again, so a successful
                    // lookup also marks the slip modified.
                    txtFournService.Text = objFournisseur.Numero;
                }
            }
        }

        /// <summary>
        /// Only the first provider of the returned list is used.
        /// </summary>
        private void btnRechercherFournService_Click(object sender, EventArgs e)
        {
            frmRechercheFournService2 frmRechercheFournService = new frmRechercheFournService2(false, DateTime.Now, true, frmRechercheFournService2.AppelerPar.autre, true);
            frmRechercheFournService.ShowDialog();
            if (frmRechercheFournService.LstFournSelectionne == null || frmRechercheFournService.LstFournSelectionne.Count <= 0) return;
            Fournisseur objFournisseur = frmRechercheFournService.LstFournSelectionne[0];
            txtFournService.Text = objFournisseur != null ? objFournisseur.Numero : string.Empty;
            txtFournService_Validating(null, null);
        }

        /// <summary>
        /// Any text change in the provider box, typed or set by code, counts as an edit.
        /// </summary>
        private void txtFournService_TextChanged(object sender, EventArgs e)
        {
            txtFournService.BackColor = System.Drawing.SystemColors.Window;
            qitmEnregistrer.Enabled = true;
            isModify = true;
        }

        /// <summary>
        /// F1 in the call box opens the same search as its magnifier button.
        /// </summary>
        private void txtAppelService_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) btnRechercherAppel_Click(null, null);
        }

        /// <summary>
        /// F1 in the provider box opens the provider search.
        /// </summary>
        private void txtFournService_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) btnRechercherFournService_Click(null, null);
        }

        /// <summary>
        /// Opens the scheduling form for the entered service call, passing its reference,
        /// representative and client and the current provider id, or 0 when the provider box
        /// matches none.
        /// </summary>
        private void btnAjouterAHoraire_Click(object sender, EventArgs e)
        {
            AppelService objAS = null;
            int idFournisseur = 0;

            if (!string.IsNullOrWhiteSpace(txtAppelService.Text))
            {
                int noAS;
                try
                {
                    noAS = Convert.ToInt32(txtAppelService.Text.Trim());
                }
                catch (FormatException)
                {
                    txtAppelService.Focus();
                    txtAppelService.SelectAll();
                    txtAppelService.BackColor = Util.GetCouleurTextbox;
                    return;
                }

                Fournisseur objFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournService.Text.Trim(), null, null, 0, null, null);
                if (objFournisseur != null) idFournisseur = objFournisseur.IdFournisseur;

                objAS = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(noAS);
                if (objAS == null)
                {
                    string strMessage;
                    if (Langue.IsAnglais())
                        strMessage = "Please enter a valid service call";
                    else
                        strMessage = "Veuillez entrer un appel de service";
                    MessageBox.Show(strMessage, "Attention");
                    return;
                }
                var frmHoraireRep = new frmHoraire(objAS.reference, idFournisseur, objAS.representant, "", objAS.client, frmHoraire.ModeOuverture.avecMesure);
                frmHoraireRep.ShowDialog();
                // The provider is reloaded from the scheduling form's IdFournEnCours and validated
                // again; an unknown id empties the box.
                objFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(frmHoraireRep.IdFournEnCours, false, null, null);
                txtFournService.Text = objFournisseur != null ? objFournisseur.Numero : string.Empty;
                txtFournService_Validating(null, null);
                idAssignation = frmHoraireRep.IdAssignation;
                // A positive assignation id means a schedule exists; the slip is saved first so it
                // stores that assignation, then the assignation's occurrences are listed.
                if (idAssignation > 0)
                {
                    qitmEnregistrer_MenuItemActivated(null, null);
                    var lOccurence = InstallationOccurence.GetLstOccurencesParAssignation(idAssignation);
                    foreach (InstallationOccurence occ in lOccurence)
                    {
                        int position = dgvHoraire.Rows.Add();
                        dgvHoraire.Rows[position].Cells[0].Value = occ.Date.ToLongDateString();
                        dgvHoraire.Rows[position].Cells[1].Value = occ.StatutToString();
                    }
                    dgvHoraire.ClearSelection();
                }
            }
            else
            {
                string strMessage;
                if (Langue.IsAnglais())
                    strMessage = "Please enter a valid service call";
                else
                    strMessage = "Veuillez entrer un appel de service";
                MessageBox.Show(strMessage, "Attention");
            }
        }

        /// <summary>
        /// Saves the slip header and then every product line. A provider matching the box and an
        /// existing service call are both needed; otherwise a message is shown, nothing is stored
        /// and the modified flag stays set.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Fournisseur objFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournService.Text.Trim(), null, null, 0, null, null);
            int noAS;
            // int.TryParse refuses a non-numeric call number here without the exception path the
            // other handlers use.
            if (objFournisseur != null && int.TryParse(txtAppelService.Text, out noAS) && Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(noAS) != null)
            {
                // The loaded or last saved slip is updated if it exists in the database. Anything
                // else inserts a new slip.
                if (idReparation > 0 && Singleton.GetInstance.GetDatabase.GetAppelService.ReparationExiste(idReparation))
                {
                    Reparations reparation = new Reparations(idReparation, Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(Convert.ToInt32(txtAppelService.Text)).id, objFournisseur.IdFournisseur, idAssignation, txtDetails.Text.ToString());
                    reparation.Update();
                }
                else
                {
                    // A new slip is inserted with id 0 and takes the id the insert assigns.
                    Reparations reparation = new Reparations(0, Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(Convert.ToInt32(txtAppelService.Text)).id, objFournisseur.IdFournisseur, idAssignation, txtDetails.Text.ToString());
                    reparation.Insert();
                    idReparation = reparation.IdReparation;
                    dgvHoraire.Rows.Clear();
                    // Each occurrence of the linked assignation gets the status whose Numero is 2,
                    // on the occurrence and on its schedule detail when one exists, and the
                    // schedule grid is refilled from them.
                    var lOccurence = InstallationOccurence.GetLstOccurencesParAssignation(idAssignation);
                    foreach (InstallationOccurence occ in lOccurence)
                    {
                        occ.Statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 2).Id;
                        occ.UpdateStatut();
                        HoraireDetail hd = null;
                        hd = Singleton.GetInstance.GetDatabase.GetHoraire.GetHoraireDetailParIdOcc(occ.Id);
                        if (hd != null)
                        {
                            hd.IdStatut = occ.Statut;
                            hd.UpdateStatut();
                        }
                        int position = dgvHoraire.Rows.Add();
                        dgvHoraire.Rows[position].Cells[0].Value = occ.Date.ToLongDateString();
                        dgvHoraire.Rows[position].Cells[1].Value = occ.StatutToString();
                    }
                    // Shows the new id in the number box; txtReparation_Validating saves before
                    // loading and then restores the typed number because of this.
                    if (idReparation > 0) txtReparation.Text = idReparation.ToString();
                }

                // Commits a cell still being edited so its value is part of the save.
                if (dgvProduit.IsCurrentCellDirty) dgvProduit.EndEdit();
                for (int i = 0; i < dgvProduit.RowCount; i++)
                {
                    // The grid's blank entry row has no detail id and is skipped.
                    if (dgvProduit.Rows[i].Cells[2].Value == null) continue;
                    Reparations.Detail detail;
                    // Detail id 0 marks a line added on screen but not stored yet; a larger id
                    // reloads the stored line so only stock, quantity and branch are overwritten.
                    if ((int)dgvProduit.Rows[i].Cells[2].Value == 0)
                        detail = new Reparations.Detail(0, idReparation);
                    else
                        detail = Singleton.GetInstance.GetDatabase.GetAppelService.GetDtlParId((int)dgvProduit.Rows[i].Cells[2].Value);

                    detail.IdStock = (int)dgvProduit.Rows[i].Cells[1].Value;
                    detail.Quantite = Methodes.champDecimal((string)dgvProduit.Rows[i].Cells[8].Value);
                    detail.IdSuccursale = (int)dgvProduit.Rows[i].Cells[9].Value;

                    if (detail.IdReparationDetails == 0)
                    {
                        detail.Insert();
                        // Writing the new id back makes the next save update this line instead of
                        // inserting it again.
                        dgvProduit.Rows[i].Cells[2].Value = detail.IdReparationDetails;
                    }
                    else
                        detail.Update();
                }
                qitmImprimer.Enabled = true;
            }
            else
            {
                string strMessage;
                if (Langue.IsAnglais())
                    strMessage = "Please enter a valid service call and service provider.";
                else
                    strMessage = "Veuillez entrer un appel de service et un fournisseur de service valide.";
                MessageBox.Show(strMessage, "Attention");
                return;
            }
            qitmEnregistrer.Enabled = false;
            isModify = false;
        }

        /// <summary>
        /// Loads the slip whose number is in the box. Unsaved changes are offered for saving first;
        /// the number is then parsed and checked, and an unknown number empties the box.
        /// </summary>
        private void txtReparation_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtReparation.Text)) return;
            if (isModify)
            {
                string strMessage;
                if (Langue.IsAnglais())
                    strMessage = "Some changes were made to the current reparation form. Do you want to register?";
                else
                    strMessage = "Certaines modifications ont été apporté au bon de réparation en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // Saving a new slip writes its own id into txtReparation, so the typed number
                    // is kept and put back.
                    string noSaisi = txtReparation.Text;
                    qitmEnregistrer_MenuItemActivated(null, null);
                    txtReparation.Text = noSaisi;
                }
            }
            int noReparation;
            if (int.TryParse(txtReparation.Text, out noReparation) && Singleton.GetInstance.GetDatabase.GetAppelService.ReparationExiste(noReparation))
            {
                Reparations reparation = Singleton.GetInstance.GetDatabase.GetAppelService.GetReparationParId(Convert.ToInt32(txtReparation.Text), null, null);
                // The provider is loaded by id and shown by number; an unknown provider leaves the
                // box empty.
                Fournisseur objFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(reparation.IdFournService, false, null, null);
                txtFournService.Text = objFournisseur != null ? objFournisseur.Numero : string.Empty;
                txtAppelService.Text = AppelService.GetNumeroParId(reparation.IdAppelService);
                txtDetails.Text = reparation.Details;
                // Running both validations fills the delivery boxes and provider label from the
                // numbers just written.
                txtAppelService_Validating(null, null);
                txtFournService_Validating(null, null);
                idReparation = reparation.IdReparation;
                idAssignation = reparation.IdAssignation;

                dgvHoraire.Rows.Clear();
                if (idAssignation > 0)
                {
                    var lOccurence = InstallationOccurence.GetLstOccurencesParAssignation(idAssignation);
                    foreach (InstallationOccurence occ in lOccurence)
                    {
                        int position = dgvHoraire.Rows.Add();
                        dgvHoraire.Rows[position].Cells[0].Value = occ.Date.ToLongDateString();
                        dgvHoraire.Rows[position].Cells[1].Value = occ.StatutToString();
                    }
                    dgvHoraire.ClearSelection();
                }

                AfficherProduit();
                qitmImprimer.Enabled = true;
                qitmEnregistrer.Enabled = false;
                // The text assignments above fired TextChanged handlers that set the flag, so it
                // is cleared last.
                isModify = false;
            }
            else
            {
                txtReparation.Text = "";
            }
        }

        /// <summary>
        /// Handles clicks on the search (3), product (4), quantity (8) and delete (11) columns of
        /// real rows. Search and product clicks choose a product and stock, quantity clicks open a
        /// quantity dialog, and delete clicks remove the line.
        /// </summary>
        private void dgvProduit_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1 || (e.ColumnIndex != 3 && e.ColumnIndex != 11 && e.ColumnIndex != 4 && e.ColumnIndex != 8)) return;
            if (e.ColumnIndex == 4 || e.ColumnIndex == 3)
            {
                // A stored line already deducted cannot change product.
                if (dgvProduit.Rows[e.RowIndex].Cells[2].Value != null)
                {
                    var produitDtl = Singleton.GetInstance.GetDatabase.GetAppelService.GetDtlParId((int)dgvProduit.Rows[e.RowIndex].Cells[2].Value);
                    if (produitDtl != null && produitDtl.Deduit) return;
                }
                // The inventory search opens with the row's current product number, which is empty
                // on the entry row.
                frmRechercheInv3 frmRechercheInv = new frmRechercheInv3((string)dgvProduit.Rows[e.RowIndex].Cells[4].Value, false, false, false);
                frmRechercheInv.ShowDialog();
                if (frmRechercheInv.ProduitSelectionne == null || frmRechercheInv.StockSelectionne == null)
                {
                    return;
                }

                Produit objProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(frmRechercheInv.ProduitSelectionne.IdProduit, null, null, true, 0, null, null);
                Stock objStock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(frmRechercheInv.StockSelectionne.IdStock, null, null, true, 0, null, null);
                // An inactive product is refused and the row keeps its previous content.
                if (!objProduit.actif)
                {
                    string strMessage;
                    if (Langue.IsAnglais())
                        strMessage = "This product is inactive";
                    else
                        strMessage = "Ce produit est inactif";
                    MessageBox.Show(strMessage, "Attention");
                    return;
                }
                // A click on the blank entry row creates a new row with detail id 0 and the deduct
                // box unchecked; a click on an existing row replaces its product, stock, unit and
                // branch in place.
                if (dgvProduit.Rows[e.RowIndex].Cells[2].Value == null)
                {
                    var position = dgvProduit.Rows.Add();
                    dgvProduit.Rows[position].Cells[0].Value = objProduit.id;
                    dgvProduit.Rows[position].Cells[1].Value = objStock.id;
                    dgvProduit.Rows[position].Cells[2].Value = 0;
                    dgvProduit.Rows[position].Cells[4].Value = objProduit.numero;
                    if (objStock.numero > 1) dgvProduit.Rows[position].Cells[5].Value = objStock.numero;
                    if (Langue.IsAnglais())
                        dgvProduit.Rows[position].Cells[6].Value = objProduit.descriptionAn;
                    else
                        dgvProduit.Rows[position].Cells[6].Value = objProduit.descriptionFr;
                    Mesure objMesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(objProduit.uniteMesure, null, null, true, 0, null, null);
                    dgvProduit.Rows[position].Cells[7].Value = objMesure.Code;
                    dgvProduit.Rows[position].Cells[9].Value = frmRechercheInv.SuccursaleSelectionne.numero;
                    dgvProduit.Rows[position].Cells[10].Value = false;
                }
                else
                {
                    dgvProduit.Rows[e.RowIndex].Cells[0].Value = objProduit.id;
                    dgvProduit.Rows[e.RowIndex].Cells[1].Value = objStock.id;
                    dgvProduit.Rows[e.RowIndex].Cells[4].Value = objProduit.numero;
                    if (objStock.numero > 1) dgvProduit.Rows[e.RowIndex].Cells[5].Value = objStock.numero;
                    if (Langue.IsAnglais())
                        dgvProduit.Rows[e.RowIndex].Cells[6].Value = objProduit.descriptionAn;
                    else
                        dgvProduit.Rows[e.RowIndex].Cells[6].Value = objProduit.descriptionFr;
                    Mesure objMesure = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId(objProduit.uniteMesure, null, null, true, 0, null, null);
                    dgvProduit.Rows[e.RowIndex].Cells[7].Value = objMesure.Code;
                    dgvProduit.Rows[e.RowIndex].Cells[9].Value = frmRechercheInv.SuccursaleSelectionne.numero;
                }
                dgvProduit.ClearSelection();
            }
            else if (e.ColumnIndex == 8)
            {
                // Only real rows whose quantity is not locked by a deduction open the dialog; the
                // current quantity is passed as the starting value.
                if (dgvProduit.Rows[e.RowIndex].Cells[2].Value != null && !dgvProduit.Rows[e.RowIndex].Cells[8].ReadOnly)
                {
                    int idProduit = Convert.ToInt32(dgvProduit.Rows[e.RowIndex].Cells[0].Value);
                    int idStock = Convert.ToInt32(dgvProduit.Rows[e.RowIndex].Cells[1].Value);
                    Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(idProduit, null, null, true, 0, null, null);
                    Stock sto = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(idStock, null, null, true, 0, null, null);
                    if (prod != null && sto != null)
                    {
                        string strMessageQte = "Veuillez saisir la quantité";
                        if (Langue.IsAnglais())
                            strMessageQte = "Please enter the quantity";
                        // The product's category is taken from the cached list and passed to the
                        // quantity dialog with the product and stock.
                        Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                        frmChoixBoiteQuantite frmQuantite = new frmChoixBoiteQuantite(
                            strMessageQte, prod, sto, cat, Convert.ToDecimal(Methodes.champDouble((string)dgvProduit.Rows[e.RowIndex].Cells[8].Value)), 
                            true, frmChoixBoiteQuantite.Provenance.na, null, null, false);
                        frmQuantite.ShowDialog();
                        // Cancelling returns before the row is marked modified.
                        if (frmQuantite.Cancel) return;
                        dgvProduit.Rows[e.RowIndex].Cells[8].Value = Methodes.DecimalToString(frmQuantite.QteSaisie);
                    }
                }
            }
            else if (e.ColumnIndex == 11)
            {
                // Nothing is deleted on the blank entry row.
                if (dgvProduit.Rows[e.RowIndex].Cells[2].Value == null) return;
                string strMessageConfirm;
                Reparations.Detail produitDtl = Singleton.GetInstance.GetDatabase.GetAppelService.GetDtlParId((int)dgvProduit.Rows[e.RowIndex].Cells[2].Value);
                // Deleting a deducted line first returns its quantity to the default location of
                // its branch, creating the location record when the stock has none there, and
                // builds a MouvementInv for the return.
                if (produitDtl != null && produitDtl.Deduit)
                {
                    if (Langue.IsAnglais())
                        strMessageConfirm = "This product has been deducted from the inventory. If you delete it, the deducted amount will be returned to inventory. Do you want to continue?";
                    else
                        strMessageConfirm = "Ce produit a été déduit de l'inventaire. Si vous le supprimer, la quantité déduite sera remise en inventaire. Désirez-vous continuer?";
                    if (MessageBox.Show(strMessageConfirm, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                    LocalisationStock local = LocalisationStock.GetLocalisationStockParLocalisationetStock(
                        Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParDefault(produitDtl.IdSuccursale), produitDtl.IdStock);
                    if (local == null)
                    {
                        local = new LocalisationStock();
                        local.idLocalisation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParDefault(produitDtl.IdSuccursale);
                        local.idStock = produitDtl.IdStock;
                        local.idSuccursale = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(local.idLocalisation, null, null, 0, null, null).IdSuccursale;
                    }
                    // The returned quantity is added to whatever that location already holds.
                    local.quantite = local.quantite + Convert.ToDecimal(produitDtl.Quantite);
                    LocalisationStock.Enregistrer(local, local.idSuccursale);
                    var mouvInv = new MouvementInv(Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParIdStock(produitDtl.IdStock),
                                    produitDtl.IdStock, txtReparation.Text, string.Empty, Convert.ToDouble((float)produitDtl.Quantite), MouvementInv.Provenance.reparation,
                                    MouvementInv.ActionPosee.detruire, produitDtl.IdSuccursale, local.idLocalisation);
                }
                else
                {
                    if (Langue.IsAnglais())
                        strMessageConfirm = "This product will be deleted. Do you want to continue?";
                    else
                        strMessageConfirm = "Ce produit sera supprimé. Désirez-vous continuer?";
                    if (MessageBox.Show(strMessageConfirm, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
                }
                // When no stored detail is found, as for a line never saved, only the grid row is
                // removed.
                if (produitDtl != null)
                    produitDtl.Supprimer();
                dgvProduit.Rows.RemoveAt(e.RowIndex);
            }
            // Every path that reaches this point marks the slip modified, including quantity
            // clicks on locked rows.
            qitmEnregistrer.Enabled = true;
            isModify = true;
        }

        /// <summary>
        /// Deducts the checked product lines from inventory. The slip is saved first so every line
        /// has a stored detail.
        /// </summary>
        private void btnDeduire_Click(object sender, EventArgs e)
        {
            string strMessageConfirm;
            if (Langue.IsAnglais())
                strMessageConfirm = "Do you want to deduct the selected products of the inventory?";
            else
                strMessageConfirm = "Voulez-vous déduire les produits sélectionnés de l'inventaire?";
            if (MessageBox.Show(strMessageConfirm, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
            qitmEnregistrer_MenuItemActivated(null, null);
            // idReparation stays at or below zero only when the save above could not store a new
            // slip.
            if (idReparation <= 0) return;
            for (int i = 0; i < dgvProduit.RowCount; i++)
            {
                // Skips the blank entry row and unchecked lines; the stored Deduit flag then skips
                // lines deducted before.
                if (dgvProduit.Rows[i].Cells[2].Value == null || !(bool)dgvProduit.Rows[i].Cells[10].Value) continue;
                Reparations.Detail produitDtl = Singleton.GetInstance.GetDatabase.GetAppelService.GetDtlParId((int)dgvProduit.Rows[i].Cells[2].Value);
                if (produitDtl.Deduit) continue;
                List<LocalisationStock> lLocalisation = Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocalisationStockParIdStckEtSuccursaleSansType(produitDtl.IdStock, produitDtl.IdSuccursale, false);
                // Only locations with a positive quantity of this stock in the line's branch count
                // as on hand.
                lLocalisation.RemoveAll(ls => ls.quantite <= 0);
                Stock objStock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(produitDtl.IdStock, null, null, true, 0, null, null);
                if (lLocalisation.Count > 0)
                {
                    // With one location, that location alone must cover the line's quantity, or
                    // the line is left undeducted with a message.
                    if (lLocalisation.Count == 1)
                    {
                        if (lLocalisation[0].quantite >= produitDtl.Quantite)
                        {
                            lLocalisation[0].quantite -= produitDtl.Quantite;
                            LocalisationStock.Enregistrer(lLocalisation[0], produitDtl.IdSuccursale);
                            var mouvInv = new MouvementInv(objStock.idProduit, objStock.id, txtReparation.Text, string.Empty, Convert.ToDouble(produitDtl.Quantite) * -1, MouvementInv.Provenance.reparation, MouvementInv.ActionPosee.modifier, produitDtl.IdSuccursale, lLocalisation[0].idLocalisation);
                            produitDtl.Deduire();
                        }
                        else
                        {
                            string strMessage;
                            if (Langue.IsAnglais())
                                strMessage = "It is impossible to deduce the quantity demanded of this product : " + dgvProduit.Rows[i].Cells[4].Value + ", since the amount in hand is not equal to or greater than the amount requested";
                            else
                                strMessage = "Il est impossible de déduire la quantité demandée de ce produit : " + dgvProduit.Rows[i].Cells[4].Value + ", puisque la quantité en main n'est pas égale ou supérieure à la quantité demandée";
                            MessageBox.Show(strMessage, "Attention");
                        }
                    }
                    else
                    {
                        // With several locations, their total must cover the line; they are then
                        // drained from the smallest quantity up. For 7 needed from 10, 2 and 4,
                        // the order is 2, 4, 10: 2 is taken (5 left), then 4 (1 left), then 1 from
                        // the last, leaving 9 there.
                        decimal qtePossible = lLocalisation.Sum(ls => ls.quantite);
                        if (qtePossible >= produitDtl.Quantite)
                        {
                            decimal qteDemander = produitDtl.Quantite;
                            List<LocalisationStock> lLStock = lLocalisation.OrderBy(ls => ls.quantite).ToList();
                            foreach (LocalisationStock ls in lLStock)
                            {
                                decimal qteInvDeduite = 0;
                                if (ls.quantite >= qteDemander)
                                {
                                    ls.quantite -= qteDemander;
                                    qteInvDeduite = qteDemander;
                                    qteDemander = 0;
                                }
                                else
                                {
                                    qteDemander -= ls.quantite;
                                    qteInvDeduite = ls.quantite;
                                    ls.quantite = 0;
                                }
                                LocalisationStock.Enregistrer(ls, produitDtl.IdSuccursale);
                                // Each location touched gets its own negative inventory movement
                                // for the amount taken from it.
                                var mouvInv = new MouvementInv(objStock.idProduit, objStock.id, txtReparation.Text, string.Empty, Convert.ToDouble(qteInvDeduite) * -1, MouvementInv.Provenance.reparation, MouvementInv.ActionPosee.modifier, produitDtl.IdSuccursale, ls.idLocalisation);
                                if (qteDemander == 0) break;
                            }
                            // The line is flagged as deducted only once its whole quantity has
                            // been taken.
                            produitDtl.Deduire();
                        }
                        else
                        {
                            string strMessage;
                            if (Langue.IsAnglais())
                                strMessage = "It is impossible to deduce the quantity demanded of this product : " + dgvProduit.Rows[i].Cells[4].Value + ", since the amount in hand is not equal to or greater than the amount requested";
                            else
                                strMessage = "Il est impossible de déduire la quantité demandée de ce produit : " + dgvProduit.Rows[i].Cells[4].Value + ", puisque la quantité en main n'est pas égale ou supérieure à la quantité demandée";
                            MessageBox.Show(strMessage, "Attention");
                        }
                    }
                }
                else
                {
                    string strMessage;
                    if (Langue.IsAnglais())
                        strMessage = "It is impossible to deduce the quantity demanded of this product : " + dgvProduit.Rows[i].Cells[4].Value + ", since there is no amount in hand";
                    else
                        strMessage = "Il est impossible de déduire la quantité demandée de ce produit : " + dgvProduit.Rows[i].Cells[4].Value + " puisqu'il n'y a aucune quantité en main";
                    MessageBox.Show(strMessage, "Attention");
                }
            }
            // Reloading from the database greys and locks the lines just deducted.
            AfficherProduit();
        }

        /// <summary>
        /// Offers to save unsaved changes, then clears the screen whatever the outcome of the save.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                string strMessage;
                if (Langue.IsAnglais())
                    strMessage = "Some changes were made to the current reparation form. Do you want to register?";
                else
                    strMessage = "Certaines modifications ont été apporté au bon de réparation en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    qitmEnregistrer_MenuItemActivated(null, null);
            }
            ViderChamps();
        }

        /// <summary>
        /// Searches the slips of the service call in the box, so a valid call number is required. A
        /// negative selection from the dialog means nothing was chosen.
        /// </summary>
        private void btnRechercherReparation_Click(object sender, EventArgs e)
        {
            int noAS = 0;
            try
            {
                noAS = Convert.ToInt32(txtAppelService.Text.Trim());
            }
            catch (FormatException)
            {
                string strMessage;
                if (Langue.IsAnglais())
                    strMessage = "You must select a service call";
                else
                    strMessage = "Vous devez sélectionner un appel de service";
                MessageBox.Show(strMessage, "Attention");
                return;
            }

            AppelService objAS = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(noAS);
            if (objAS == null)
            {
                string strMessage;
                if (Langue.IsAnglais())
                    strMessage = "You must select a service call";
                else
                    strMessage = "Vous devez sélectionner un appel de service";
                MessageBox.Show(strMessage, "Attention");
            }
            else
            {
                // The search form is disposed when the block ends, after its selection has been
                // read.
                using (frmRechercheReparation frm = new frmRechercheReparation(objAS.id))
                {
                    frm.ShowDialog();
                    if (frm.idRepSelectionnee < 0) return;
                    txtReparation.Text = frm.idRepSelectionnee.ToString();
                    txtReparation_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Any change to the details text counts as an edit.
        /// </summary>
        private void txtDetails_TextChanged(object sender, EventArgs e)
        {
            qitmEnregistrer.Enabled = true;
            isModify = true;
        }

        /// <summary>
        /// Quantity text is normalised by parsing it as a decimal and formatting it back.
        /// </summary>
        private void dgvProduit_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 8)
                dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Methodes.DecimalToString(Methodes.champDecimal((string)dgvProduit.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            qitmEnregistrer.Enabled = true;
            isModify = true;
        }

        /// <summary>
        /// Offers to save unsaved changes; closing goes ahead whatever the answer or the save
        /// outcome.
        /// </summary>
        private void frmReparation2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string strMessage;
                if (Langue.IsAnglais())
                    strMessage = "Some changes were made to the current reparation form. Do you want to register?";
                else
                    strMessage = "Certaines modifications ont été apporté au bon de réparation en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    qitmEnregistrer_MenuItemActivated(null, null);
            }
        }

        /// <summary>
        /// F1 in the slip number box opens the slip search for the entered service call.
        /// </summary>
        private void txtReparation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnRechercherReparation_Click(null, null);
        }

        /// <summary>
        /// Saves before printing so the printout matches the stored slip; printing happens only
        /// when a slip id exists afterwards and a printer is confirmed.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            qitmEnregistrer_MenuItemActivated(null, null);
            if (idReparation > 0)
            {
                PrintDialog dialogue = new PrintDialog();
                if (dialogue.ShowDialog() == DialogResult.OK)
                {
                    ImpressionAutre.PrintDocument(ObjetImprime.Reparation, dialogue.PrinterSettings, idReparation);
                }
            }
        }
        #endregion

        /// <summary>
        /// When a slip was loaded, focus moves to the provider box with the slip number's
        /// Validating handler detached, so leaving that box does not reload the slip.
        /// </summary>
        private void frmReparation2_Shown(object sender, EventArgs e)
        {
            if (idReparation != -1)
            {
                this.txtReparation.Validating -= new System.ComponentModel.CancelEventHandler(this.txtReparation_Validating);
                txtFournService.Focus();
                this.txtReparation.Validating += new System.ComponentModel.CancelEventHandler(this.txtReparation_Validating);
            }
            else
            {
                txtFournService.Focus();
            }
        }

        /// <summary>
        /// Puts the magnifier image into the search cell of the last row, which is the blank entry
        /// row when the grid allows adding rows. The event arguments are not used.
        /// </summary>
        private void dgvProduit_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (dgvProduit.Columns.Contains("colBtnRecherche") && dgvProduit.Rows.Count > 0)
            {
                dgvProduit.Rows[dgvProduit.Rows.Count - 1].Cells[3].Value = Resources.magnifier;
            }
        }

        /// <summary>
        /// Runs the row handler once so the entry row present at load also shows the magnifier.
        /// </summary>
        private void frmReparation2_Load(object sender, EventArgs e)
        {
            dgvProduit_RowsAdded(null, null);
        }
    }
}
