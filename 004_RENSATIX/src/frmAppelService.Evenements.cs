/*
 * Event handlers for the service-call form: attachments, cost fields, client, representative and
 * vendor lookups, record navigation, printing, linked transactions and appointments. Most handlers
 * key on two fields: txtNumero holds the call number that attachments and display use, and txtId
 * holds the database id used for navigation, printing and transactions. Search buttons open a
 * modal dialog, copy the chosen value into a textbox and then call that textbox's Validating
 * handler directly with null arguments, so those handlers must never read sender or e. The New,
 * Number, First, Last, Next and Previous actions share the same guard: when isModify is set they
 * offer to save, and they abort if required fields are missing.
 */
using ClosedXML.Excel;
using ControlesRensatix;
using Microsoft.Web.WebView2.Core;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CRM;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using Syncfusion.Pdf;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Net.Mime;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace RENSATIX
{
    public partial class frmAppelService : QRibbonForm
    {
        /// <summary>
        /// Adds one attachment per selected file to the loaded call. Each file is read whole into
        /// memory, compressed, saved as its own Note_PJ, and the grid is refreshed after each file.
        /// </summary>
        private void btnCherchePJ_Click(object sender, EventArgs e)
        {
            // An empty number means no call is loaded, and Convert.ToInt32 on empty text below
            // would throw.
            if (txtNumero.Text.Length == 0)
                return;

            // The storage quota is checked once before the dialog opens, not once per file, so a
            // multi-file selection is not rechecked between files.
            if (!Methodes.PeutAjouterPieceJointe())
            {
                string msgErr = "La limite de stockage des données est atteinte, vous ne pouvez pas ajouter de nouvelles pièces jointes";
                if (Langue.IsAnglais())
                    msgErr = "Data storage limit has been reached, you cannot add new attachments";

                System.Windows.Forms.MessageBox.Show(msgErr, "Attention");
                return;
            }
            OpenFileDialog fod = new OpenFileDialog();
            fod.Multiselect = true;


            if (fod.ShowDialog() == DialogResult.OK)
            {
                // FileNames and SafeFileNames are parallel arrays in selection order: picking
                // C:\docs\a.pdf gives "a.pdf" at the same index in SafeFileNames and the full path
                // in FileNames.
                for (int index = 0; index < fod.FileNames.Length; index++)
                {
                    string nomFichier = fod.SafeFileNames[index];
                    string path = fod.FileNames[index];
                    string pathR = path;
                    DateTime dateCreation = DateTime.Now;

                    // The call number is parsed from txtNumero, the source file's full path is
                    // kept as the note's path, and the creation time is the moment of import.
                    var note = new Note_PJ(Convert.ToInt32(txtNumero.Text), 0, nomFichier, string.Empty, pathR, dateCreation, 1, 0, string.Empty, null);

                    // Any exception while reading or compressing is caught and ignored, and the
                    // note is still saved with whatever content the constructor gave it.
                    try
                    {
                        FileInfo infoFile = new FileInfo(note.path);
                        if (infoFile != null)
                        {
                            byte[] data = File.ReadAllBytes(note.path);
                            note.PieceJointe = Methodes.CompressByteArray(data);
                        }
                    }
                    catch (Exception ex) { }

                    Note_PJ.EnregistrerNote(note);
                    AfficherPJ();
                }
            }
        }

        /// <summary>
        /// Deletes the selected attachment after confirmation. Column 0 holds the attachment id and
        /// column 1 the file name. A row whose id is 0 is skipped without a prompt.
        /// </summary>
        private void btnSupprimerPJ_Click(object sender, EventArgs e)
        {
            if (dgvPieceJointe.SelectedRows.Count == 0)
                return;

            int indexRow = dgvPieceJointe.SelectedRows[0].Index;

            int id = Convert.ToInt32(dgvPieceJointe.Rows[indexRow].Cells[0].Value);
            string nomFichier = dgvPieceJointe.Rows[indexRow].Cells[1].Value.ToString();

            if (id != 0)
            {
                if (Util.ShowMessageConfirmation("Voulez-vous supprimer le fichier " + nomFichier + " de cette liste?") == DialogResult.Yes)
                {
                    // The deletion is keyed on both the call number from txtNumero and the
                    // attachment id.
                    Note_PJ.SupprimerNoteProduit(Convert.ToInt32(txtNumero.Text), id);
                    AfficherPJ();
                }
            }
        }

        private void btnHoraire_Click(object sender, EventArgs e)
        {
            rendezVous();
        }

        /// <summary>
        /// Recomputes the total when the material cost loses focus. An empty field counts as 0 and
        /// a negative material cost is clamped to 0. Example: material "-5" and labour "12.5" give
        /// a material cost of 0 and a total of 12.5, both shown in the current culture's currency
        /// format.
        /// </summary>
        private void txtCoutMateriel_Validating(object sender, CancelEventArgs e)
        {
            double coutMtr, coutMO;

            if (txtCoutMO.Text == "")
                coutMO = 0.0;
            else
                coutMO = Methodes.champDouble(txtCoutMO.Text);

            if (txtCoutMateriel.Text == "")
                coutMtr = 0.0;
            else
                coutMtr = Methodes.champDouble(txtCoutMateriel.Text);

            if (coutMtr < 0.0)
                coutMtr = 0.0;

            // The textbox is rewritten in currency format, so on the next pass champDouble
            // receives formatted text rather than the raw entry.
            txtCoutMateriel.Text = coutMtr.ToString("C");
            lblCoutTotal.Text = (coutMtr + coutMO).ToString("C");

            // Focus moves on to the labour field, and the change flag is set even if the value did
            // not change.
            txtCoutMO.Focus();
            modifie = true;
        }

        /// <summary>
        /// Opens the occurrence behind a double-clicked appointment row, then reloads the grid so
        /// any edits made in the dialog are shown.
        /// </summary>
        private void dgvRendezVous_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvRendezVous.SelectedRows.Count <= 0)
                return;

            // A double click on the selection column only toggles selection, so it must not open
            // the editor.
            if (dgvRendezVous.Columns[e.ColumnIndex].Name == colSelectionne.Name)
                return;

            // The row is mapped to lstRendezVous by position, so the grid rows must stay in the
            // same order as that list.
            RendezVous rdv = lstRendezVous[dgvRendezVous.CurrentRow.Index];

            if (rdv == null)
                return;

            // The appointment only stores an occurrence id. The occurrence is fetched to get the
            // assignation id that the edit form needs.
            var occ = InstallationOccurence.GetOccurenceParId(rdv.IdOccurence);

            if (occ == null)
                return;


            frmModifierOccurence f = new frmModifierOccurence(occ.IdAssignation, occ.Id);
            f.ShowDialog();

            afficherRendezVous();
        }

        /// <summary>
        /// Opens the client search and, when a client is chosen, loads its number and runs the same
        /// display path as manual entry.
        /// </summary>
        private void btnClient_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheClient f = new Comptabilite.frmRechercheClient(false, true);
            f.ShowDialog();
            if (f.ClientSelectionne != null)
            {
                txtClient.Text = f.ClientSelectionne.Numero;
                txtClient_Validating(null, null);
            }
        }

        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            AfficherClient();
        }

        /// <summary>
        /// Picks a user as the representative. Unlike the client path, this one also sets the
        /// change flag.
        /// </summary>
        private void btnRepresentant_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers f = new frmRechercheUsagers();
            f.ShowDialog();
            if (f.usagerSelectionne != null)
            {
                txtRepresentant.Text = f.usagerSelectionne.NomUsager;
                txtRepresentant_Validating(null, null);
                modifie = true;
            }
        }

        /// <summary>
        /// Resolves the typed representative name. A match fills the full-name label and the hidden
        /// id field. No match highlights the box and leaves both the label and the id as they were.
        /// </summary>
        private void txtRepresentant_Validating(object sender, CancelEventArgs e)
        {
            // The colour is reset first so that a previous highlight does not stick once a valid
            // value is entered.
            txtRepresentant.ResetBackColor();

            if (Methodes.IsEmpty(txtRepresentant) == false)
            {
                Usager usager = null;
                if ((usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtRepresentant.Text.Trim())) != null)
                {
                    lblRepresentant.Text = usager.Prenom + ' ' + usager.Nom;
                    txtIdRepresentant.Text = usager.Id.ToString();
                }
                else
                {
                    txtRepresentant.BackColor = Util.GetCouleurTextbox;
                }
            }
            else
            {
                // Clearing the name clears the label but leaves txtIdRepresentant holding the
                // previous id.
                lblRepresentant.Text = "";
            }
        }

        /// <summary>
        /// Resolves a vendor number. A blank field only resets the colour. An inactive vendor
        /// triggers a warning and clears both the box and the label. An unknown number clears the
        /// label and turns the box light red (255, 192, 192).
        /// </summary>
        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            txtFournisseur.ResetBackColor();

            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
                return;

            Comptabilite.Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text);

            if (fournisseur != null)
            {
                if (!fournisseur.Actif)
                {
                    string msg = "Ce fournisseur est inactif";
                    if (Langue.IsAnglais()) msg = "This vendor is inactive";

                    MessageBox.Show(msg, "Attention");
                    txtFournisseur.ResetText();
                    lblFournisseur.ResetText();
                }
                else
                    lblFournisseur.Text = fournisseur.Nom;
            }
            else
            {
                lblFournisseur.Text = "";
                txtFournisseur.BackColor = Color.FromArgb(255, 192, 192);
            }
        }

        /// <summary>
        /// Resolves the service vendor and keeps the result in FournisseurServiceEnCours for use by
        /// other members. A blank field leaves that field holding its previous value.
        /// </summary>
        private void txtFournisseurService_Validating(object sender, CancelEventArgs e)
        {
            txtFournisseurService.ResetBackColor();
            if (txtFournisseurService.Text.Trim() != "")
            {
                FournisseurServiceEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurService.Text.Trim());
                if (FournisseurServiceEnCours != null)
                {
                    // The display name is preferred, with a fallback to the legal name when the
                    // display name is blank.
                    lblFournisseurService.Text = FournisseurServiceEnCours.NomAffichage;
                    if (string.IsNullOrWhiteSpace(FournisseurServiceEnCours.NomAffichage))
                        lblFournisseurService.Text = FournisseurServiceEnCours.Nom;
                }
                else
                {
                    lblFournisseurService.Text = "";
                    txtFournisseurService.BackColor = Color.FromArgb(255, 192, 192);
                }
            }
        }

        /// <summary>
        /// The search can return a list, but only the first selected vendor is used.
        /// </summary>
        private void btnFournisseurService_Click(object sender, EventArgs e)
        {
            frmRechercheFournService2 f = new frmRechercheFournService2(false, DateTime.Today.Date, true, frmRechercheFournService2.AppelerPar.autre, true);
            f.ShowDialog();

            if(f.LstFournSelectionne != null && f.LstFournSelectionne.Count > 0)
            {
                var fou = f.LstFournSelectionne[0];

                if(fou != null)
                {
                    txtFournisseurService.Text = fou.Numero;
                    txtFournisseurService_Validating(null, null);
                }
            }
        }

        /// <summary>
        /// Opens the vendor search and, when a vendor is chosen, loads its number and runs the same
        /// validation as manual entry.
        /// </summary>
        private void btnFournisseur_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheFournisseur f = new Comptabilite.frmRechercheFournisseur(false, false, false, false);
            f.ShowDialog();
            if (f.FournisseurSelectionne != null)
            {
                txtFournisseur.Text = f.FournisseurSelectionne.Numero;
                txtFournisseur_Validating(null, null);
            }
        }

        /// <summary>
        /// Starts a new call. Answering Yes saves first, but if required fields fail the whole
        /// action stops so no data is lost. Answering No discards the pending changes.
        /// </summary>
        private void qASNouveau_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(
                Langue.GetChaine("msgEnrModifie"),
                "Confirmation",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question,
                System.Windows.Forms.MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    if (champsObligatoires())
                    {
                        Enregistrer();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            // videur resets the form before focus returns to the call-type box.
            videur();
            cbTypeAppel.Focus();
        }

        /// <summary>
        /// In modePayable the form acts as a picker. Save returns the loaded call through
        /// AppelServiceSelectionne and closes the form. Outside that mode it saves normally after
        /// the required-field check.
        /// </summary>
        private void qASEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (modePayable)
            {
                AppelService appel = null;
                // The call is reloaded from the database by txtId, so a call that has never been
                // saved (empty txtId) is refused.
                if (txtId.Text != "")
                {
                    appel = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(Convert.ToInt32(txtId.Text));
                }

                if (appel == null)
                {
                    string msg = "Vous devez sélectionner un appel de service";
                    if(Langue.IsAnglais())
                        msg = "You must select a service call";

                    MessageBox.Show(msg, "Attention");
                }
                else
                {
                    AppelServiceSelectionne = appel;
                    Close();
                }
            }
            else
            {
                if (champsObligatoires())
                    Enregistrer();
            }
        }

        /// <summary>
        /// Saves the current call automatically, then opens the search dialog. The dialog receives
        /// this form and reports its choice through noAppelService. After loading,
        /// VerificationIdentique runs on the newly shown call.
        /// </summary>
        private void btnAppelService_Click(object sender, EventArgs e)
        {
            if (txtId.Text != "")
            {
                enregistrementAuto();
            }

            var f = new frmRechercheAppelService(this);
            f.ShowDialog();
            if (noAppelService != "")
            {
                txtNumero.Text = noAppelService;
                Afficher();
                VerificationIdentique();
            }
        }

        /// <summary>
        /// Reloads the call for the typed number each time the field is validated, after the usual
        /// save prompt when there are pending changes.
        /// </summary>
        private void txtNumero_Validating(object sender, CancelEventArgs e)
        {
            if (isModify)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(
                Langue.GetChaine("msgEnrModifie"),
                "Confirmation",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question,
                System.Windows.Forms.MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    if (champsObligatoires())
                    {
                        Enregistrer();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            Afficher();

        }

        private void txtCoutMO_Validating(object sender, CancelEventArgs e)
        {
            double coutMO, coutMtr;

            if (txtCoutMO.Text == "")
            {
                coutMO = 0.0;
            }
            else
            {
                coutMO = Methodes.champDouble(txtCoutMO.Text);
            }

            if (txtCoutMateriel.Text == "")
                coutMtr = 0.0;
            else
                coutMtr = Methodes.champDouble(txtCoutMateriel.Text);

            if (coutMO < 0.0)
            {
                coutMO = 0.0;

            }
            txtCoutMO.Text = coutMO.ToString("C");
            lblCoutTotal.Text = (coutMtr + coutMO).ToString("C");

            txtDateRemiseFournisseur.Focus();
            modifie = true;
        }

        private void rbOuvert_Click(object sender, EventArgs e)
        {
            modifie = true;
        }

        private void qASQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Jumps to the call returned by GetAppelServiceDernier after the save prompt, and loads it
        /// by its number. A null result leaves the form unchanged.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(
                Langue.GetChaine("msgEnrModifie"),
                "Confirmation",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question,
                System.Windows.Forms.MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    if (champsObligatoires())
                    {
                        Enregistrer();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            AppelService appel = AppelService.GetAppelServiceDernier();

            if (appel != null)
            {
                txtNumero.Text = appel.numero.ToString();
                Afficher();
            }
        }

        /// <summary>
        /// Jumps to the call returned by GetAppelServicePremier. The guard and loading work the
        /// same way as for the last call.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(
                Langue.GetChaine("msgEnrModifie"),
                "Confirmation",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question,
                System.Windows.Forms.MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    if (champsObligatoires())
                    {
                        Enregistrer();
                    }
                    else
                    {
                        return;
                    }
                }
            }

            AppelService appel = AppelService.GetAppelServicePremier();
            if (appel != null)
            {
                txtNumero.Text = appel.numero.ToString();
                Afficher();
            }
        }

        /// <summary>
        /// Moves to the next call relative to the loaded database id. With no call loaded it jumps
        /// to the call from GetAppelServiceDernier. At the end of the list a null result leaves the
        /// form as it is.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(
                Langue.GetChaine("msgEnrModifie"),
                "Confirmation",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question,
                System.Windows.Forms.MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    if (champsObligatoires())
                    {
                        Enregistrer();
                    }
                    else
                    {
                        return;
                    }
                }
            }

            AppelService appel;
            if (txtId.Text == "")
            {
                appel = AppelService.GetAppelServiceDernier();
            }
            else
            {
                appel = AppelService.GetAppelServiceProchain(Convert.ToInt32(txtId.Text));
            }

            if (appel != null)
            {
                txtNumero.Text = appel.numero.ToString();
                Afficher();
            }
        }

        /// <summary>
        /// Moves to the previous call. With no call loaded it starts from the call from
        /// GetAppelServicePremier, which mirrors the Next action.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (isModify)
            {
                DialogResult result = System.Windows.Forms.MessageBox.Show(
                Langue.GetChaine("msgEnrModifie"),
                "Confirmation",
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question,
                System.Windows.Forms.MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    if (champsObligatoires())
                    {
                        Enregistrer();
                    }
                    else
                    {
                        return;
                    }
                }
            }

            AppelService appel;
            if (txtId.Text == "")
            {
                appel = AppelService.GetAppelServicePremier();
            }
            else
            {
                appel = AppelService.GetAppelServicePrecedent(Convert.ToInt32(txtId.Text));
            }

            if (appel != null)
            {
                txtNumero.Text = appel.numero.ToString();
                Afficher();
            }
        }

        /// <summary>
        /// Prints or previews the call. The save runs before the dialog so the report reads the
        /// stored call identified by txtId. If required fields fail, nothing happens.
        /// </summary>
        private void qASImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (champsObligatoires())
            {
                //Automatisation pour que l'appel de service soit enregistrer lors de l'impression
                Enregistrer();

                frmImpressionDialog f = null;

                if (Langue.IsAnglais())
                    f = new frmImpressionDialog(frmImpressionDialog.quelRapport.appelService, "Service call", Convert.ToInt32(txtId.Text));
                else
                    f = new frmImpressionDialog(frmImpressionDialog.quelRapport.appelService, "Appel de service", Convert.ToInt32(txtId.Text));

                f.ShowDialog();

                // The printer settings are built from the dialog's choices before the cancel
                // check, and both the printer and the screen paths use them.
                PrinterSettings pSettings = new PrinterSettings();
                pSettings.PrinterName = f.ImprimanteChoisie;
                pSettings.Copies = f.NbrCopies;

                if (f.SortieSelectionnee == frmImpressionDialog.Sortie.annule)
                    return;

                if (f.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
                {
                    // Direct printing sends the document to the chosen printer with the chosen
                    // number of copies.
                    ImpressionAutre.PrintDocument(ObjetImprime.AppelService, pSettings, Convert.ToInt32(txtId.Text), 0, "");
                }
                else if (f.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
                {
                    // Printing from the preview is turned off so that output goes through the
                    // dialog's printer choice.
                    PrintPreviewDialog print_form = new PrintPreviewDialog();
                    // The preview toolbar may be a ToolStrip or an older ToolBar, so both kinds
                    // are checked and the first item of either one is disabled.
                    foreach (Control c in print_form.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // disable print button             
                    // The preview opens as a non-modal child of the same MDI parent at a fixed
                    // 100% zoom.
                    print_form.MdiParent = MdiParent;
                    print_form.PrintPreviewControl.AutoZoom = false;
                    print_form.PrintPreviewControl.Zoom = 1.0;
                    print_form.WindowState = FormWindowState.Maximized;

                    // ImpressionAutre is the PrintDocument the preview renders. It takes the same
                    // arguments as the direct-print call, so both outputs show the same report.
                    ImpressionAutre imp = new ImpressionAutre(ObjetImprime.AppelService, pSettings, Convert.ToInt32(txtId.Text), 0, "");

                    imp.PrinterSettings = pSettings;
                    print_form.Document = imp;
                    print_form.Show();
                }
            }
        }

        private void rbFerme_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the repair form for the current call number as a non-modal MDI child.
        /// </summary>
        private void qASReparation_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmReparation2 f = new frmReparation2(txtNumero.Text);
            f.MdiParent = MdiParent;
            f.Show();
        }

        private void rbFerme_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clicking the closing-date field sends focus on to the material cost field.
        /// </summary>
        private void txtDateFermeture_Click(object sender, EventArgs e)
        {
            txtCoutMateriel.Focus();
        }

        private void txtDateRemise_MouseClick(object sender, MouseEventArgs e)
        {
            txtCoutMateriel.Focus();
        }

        /// <summary>
        /// Copies the client's name and address labels into the delivery fields. Unchecking the box
        /// blanks them, which also erases any address typed by hand.
        /// </summary>
        private void chkMemeInfo_Click(object sender, EventArgs e)
        {
            if (chkMemeInfo.Checked)
            {
                txtLivraisonNom.Text = lblNom.Text;
                txtLivraisonAdresse1.Text = lblAdresse1.Text;
                txtLivraisonAdresse2.Text = lblAdresse2.Text;
                txtLivraisonAdresse3.Text = lblAdresse3.Text;
            }
            else
            {
                txtLivraisonNom.Text = "";
                txtLivraisonAdresse1.Text = "";
                txtLivraisonAdresse2.Text = "";
                txtLivraisonAdresse3.Text = "";
            }
        }

        /// <summary>
        /// Lets the user pick a transaction, converts its id to a reference number, and runs the
        /// reference validation to load the client and delivery data.
        /// </summary>
        private void btnRechercheRef_Click(object sender, EventArgs e)
        {
            frmRechercheTransaction f = new frmRechercheTransaction(false, false);
            f.ShowDialog();
            if (f.IdTransactionSelectionne > 0)
            {
                txtReference.Text = Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(f.IdTransactionSelectionne).ToString();
                txtReference_Validating(null, null);
            }
        }

        /// <summary>
        /// Loads a transaction by its reference number. The text goes through champDouble and is
        /// truncated to an integer. An unknown reference clears the field.
        /// </summary>
        private void txtReference_Validating(object sender, CancelEventArgs e)
        {
            var trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(Convert.ToInt32(Methodes.champDouble(txtReference.Text)));
            if (trans != null)
            {
                Comptabilite.Client c = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(trans.IdClient);

                // The transaction's client replaces the current client, and the client display is
                // refreshed through its Validating handler.
                txtClient.Text = c.Numero;
                txtClient_Validating(null, null);

                if (!string.IsNullOrWhiteSpace(trans.ExpedieA1) || !string.IsNullOrWhiteSpace(trans.ExpedieA2))
                {
                    // A company client is addressed by its name only, and any other client by
                    // "Prenom Nom".
                    txtLivraisonNom.Text = c.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? c.Nom : c.Prenom + ' ' + c.Nom;
                    txtLivraisonAdresse1.Text = trans.ExpedieA1;
                    txtLivraisonAdresse2.Text = trans.ExpedieA2;
                    txtLivraisonAdresse3.Text = trans.ExpedieA3;
                }
                ValeurModifiee(null, null);
            }
            else
            {
                txtReference.Text = "";
            }
        }

        /// <summary>
        /// Deletes an attachment from a click in the delete column. It reads the first selected row
        /// rather than e.RowIndex, so it depends on the click having selected that row.
        /// </summary>
        private void DetruireNote()
        {
            int indexRow = dgvPieceJointe.SelectedRows[0].Index;

            int id = Convert.ToInt32(dgvPieceJointe.Rows[indexRow].Cells[0].Value);
            string nomFichier = dgvPieceJointe.Rows[indexRow].Cells[1].Value.ToString();

            if (id != 0)
            {
                if (Util.ShowMessageConfirmation("Voulez-vous supprimer le fichier " + nomFichier + " de cette liste?") == DialogResult.Yes)
                {
                    Note_PJ.SupprimerNoteProduit(Convert.ToInt32(txtNumero.Text), id);
                    AfficherPJ();
                }
            }
        }

        /// <summary>
        /// Draws the 16×16 delete icon in column 3 of each data row. Example: a 22-pixel cell gives
        /// an icon top of Top + (22 − 16) / 2 − 1 = Top + 2. A cell shorter than 16 pixels places
        /// the icon at Top + 2.
        /// </summary>
        private void dgvPieceJointe_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == 3 && e.RowIndex >= 0)
            {
                int newTop;
                //image supprimer
                if (e.CellBounds.Height - 16 >= 0)
                    newTop = e.CellBounds.Top + (e.CellBounds.Height - 16) / 2;
                else
                    newTop = e.CellBounds.Top + 3;

                // The cell background and content are painted first, so the icon sits on top of
                // them. Setting Handled stops the grid from painting the cell again over the icon.
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                var delimg = Properties.Resources.supprimer;
                e.Graphics.DrawImage(delimg, e.CellBounds.Left + 2, newTop - 1, 16, 16);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Clearing the selection once the form is shown means no appointment starts out selected.
        /// </summary>
        private void frmAppelService_Shown(object sender, EventArgs e)
        {
            dgvRendezVous.ClearSelection();
            txtNumero.Focus();
        }

        /// <summary>
        /// A click in the icon column (3) of a data row deletes that attachment. Clicks on the
        /// header row are ignored.
        /// </summary>
        private void dgvPieceJointe_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3 && e.RowIndex >= 0)
            {
                DetruireNote();
            }
        }

        /// <summary>
        /// Opens a new sale-order transaction for the loaded call's client and links it to the call
        /// through IdAppelService. The client number stored on the call is converted to a client
        /// id.
        /// </summary>
        private void btnBonDeVente_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtId.Text))
                return;

            var app = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(Convert.ToInt32(txtId.Text));

            if (app == null)
                return;


            var t = new frmTransaction2(Transaction.TypeDeTransaction.bonDeVente, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(app.client));
            t.IdAppelService = app.id;
            t.MdiParent = MdiParent;
            t.Show();

        }

        /// <summary>
        /// Opens a new direct-invoice transaction for the loaded call's client and links it to the
        /// call through IdAppelService.
        /// </summary>
        private void btnFacture_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtId.Text))
                return;

            var app = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(Convert.ToInt32(txtId.Text));

            if (app == null)
                return;


            var t = new frmTransaction2(Transaction.TypeDeTransaction.factureDirecte, Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(app.client));
            t.IdAppelService = app.id;
            t.MdiParent = MdiParent;
            t.Show();
        }

        /// <summary>
        /// A click in column 0 opens the linked transaction whose id is stored in column 7. Header
        /// clicks have a row index of -1 and are ignored.
        /// </summary>
        private void dgvSuiviTransaction_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex <= -1)
                return;

            if (e.ColumnIndex == 0)
            {
                var t = new frmTransaction2((int)(dgvSuiviTransaction.Rows[e.RowIndex].Cells[7].Value));
                t.MdiParent = MdiParent;
                t.Show();
            }
        }

        /// <summary>
        /// Reloads the grid of transactions linked to the loaded call.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtId.Text))
                return;

            var app = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(Convert.ToInt32(txtId.Text));

            if (app == null)
                return;

            ChargerTblTransaction(app.id);
        }

        /// <summary>
        /// Opens the transaction behind the typed reference. Text that is not a whole number raises
        /// FormatException, which is caught so the click does nothing.
        /// </summary>
        private void lblReference_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtReference.Text))
                return;

            try
            {
                int refTrans = Convert.ToInt32(txtReference.Text);

                var trans = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(refTrans);

                if (trans == null)
                    return;

                var t = new frmTransaction2(trans.IdTransaction);
                t.MdiParent = MdiParent;
                t.Show();
            }
            catch (FormatException er) { }
        }

        /// <summary>
        /// Adds or edits appointments for the current call, ASEncours. Appointments are blocked
        /// when the call is closed. The system activity for this client and call is searched first
        /// as an appointment activity and then as a plain service-call activity, and the action
        /// stops if neither exists.
        /// </summary>
        private void btnRendezVous_Click(object sender, EventArgs e)
        {
            if (rbFerme.Checked)
            {
                string msg = string.Empty;
                if (Langue.IsAnglais())
                    msg = "You cannot add a appointment if the status is closed";
                else
                    msg = "Vous ne pouvez pas ajouter un rendez-vous si le statut est fermé";

                MessageBox.Show(msg, "Attention");
            }
            else
            {
                if (ASEncours > 0)
                {
                    AppelService app = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ASEncours);

                    //cherche l'activité dont le type est rdv avec appel de service
                    Comptabilite.Client.Activite act = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(
                        Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(app.client), app.id, 
                        (int)Comptabilite.Client.Activite.TypeActivite.rdvAppelService, 
                        (int)Comptabilite.Client.Activite.CodeType.systeme);

                    if (act == null)
                    {
                        act = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(
                        Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(app.client), app.id,
                        (int)Comptabilite.Client.Activite.TypeActivite.appelService,
                        (int)Comptabilite.Client.Activite.CodeType.systeme);

                        if(act == null)
                        {
                            return;
                        }

                        // With no appointment activity yet, the dialog opens in creation mode (id
                        // 0) for the client with the service-call activity's type. It reports what
                        // it created through ActiviteEnCours.
                        frmModifierRendezvous frmModif = new frmModifierRendezvous(0, act.IdClient, (int)Comptabilite.Client.Activite.CodeType.systeme, act.IdTypeActivite);

                        // The dialog can dispose itself during construction, in which case showing
                        // it would fail.
                        if (frmModif.IsDisposed)
                            return;

                        frmModif.ShowDialog();

                        if (frmModif.ActiviteEnCours != null)
                        {
                            act = frmModif.ActiviteEnCours;
                            // DateTime.MinValue means no upcoming appointment remains. The
                            // activity then becomes complete and its due date and note link are
                            // cleared. Otherwise it takes the next date and the note of that
                            // appointment.
                            DateTime prochaineDate = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(frmModif.ActiviteEnCours.IdActivite);

                            if (prochaineDate == DateTime.MinValue)
                            {
                                act.DateDu = null;
                                act.Details_note = "";
                                act.IdNote = 0;
                                act.Statut = Comptabilite.Client.Activite.Status.complete;
                                act.Update();
                            }
                            else {
                                act.DateDu = prochaineDate;
                                act.Statut = Comptabilite.Client.Activite.Status.avenir;

                                Comptabilite.Client.Note noteCorrespondante = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(act.IdActivite);

                                // The next appointment's note body is copied in upper case as the
                                // activity's detail text.
                                act.Details_note = noteCorrespondante.Corps.ToUpper();
                                act.IdNote = noteCorrespondante.IdNote;

                                // For general activities the owning user follows the author of
                                // that note.
                                if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                                {
                                    act.IdUsager = noteCorrespondante.IdUsager;
                                }
                                act.Update();
                            }
                        }
                    }
                    else
                    {
                        // When an appointment activity already exists, the dialog edits it
                        // directly, and its status is then recomputed the same way as in the
                        // creation path.
                        frmModifierRendezvous frmModif = new frmModifierRendezvous(act);

                        if (frmModif.IsDisposed)
                            return;

                        frmModif.ShowDialog();

                        //mettre à jour le status de l'activité
                        DateTime prochaineDate = Singleton.GetInstance.GetDatabase.GetClient.getProchainDatePourRDV(act.IdActivite);

                        if (prochaineDate == DateTime.MinValue)
                        {
                            act.DateDu = null;
                            act.Details_note = "";
                            act.IdNote = 0;
                            act.Statut = Comptabilite.Client.Activite.Status.complete;
                            act.Update();
                        }
                        else
                        {
                            act.DateDu = prochaineDate;
                            act.Statut = Comptabilite.Client.Activite.Status.avenir;

                            Comptabilite.Client.Note noteCorrespondante = Singleton.GetInstance.GetDatabase.GetCrm.getNoteProchainRendezvous(act.IdActivite);

                            act.Details_note = noteCorrespondante.Corps.ToUpper();
                            act.IdNote = noteCorrespondante.IdNote;

                            if (act.TypeAct == Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                            {
                                act.IdUsager = noteCorrespondante.IdUsager;
                            }
                            act.Update();
                        }


                    }

                    // The appointment grid is reloaded after either path so it shows the new
                    // status.
                    remplirTblRendezvous();
                }
            }
        }
    }
}
