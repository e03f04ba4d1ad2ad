/*
 * Shows the attachments of one transaction in a check-box grid so the user can pick which ones go
 * with an email, a preparation slip or a service request, depending on the mode. The constructor
 * stores the ids and the mode, then sets the title, translations and labels, so the mode must be
 * set before those calls. The rows are loaded only when the form is first shown. The grid runs in
 * virtual mode: it reads every cell from lstPieceJointe and writes check-box changes back into it.
 * On confirmation the two link modes save the ticked items as link records, while Transaction mode
 * just closes and leaves the flags in the public list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTransactionPieceJointe : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Transaction whose notes and attachments are listed, and whose client owns any new
        /// activity created here.
        /// </summary>
        int idTransaction = 0;
        /// <summary>
        /// Preparation slip that links are saved against in BonPreparation mode; Chargement sets it
        /// to 0 in Transaction mode.
        /// </summary>
        int idLivraison;
        int idDemandeInstallation;

        /// <summary>
        /// The mode decides which rows are shown, which link table is read and written, and which
        /// buttons are active.
        /// </summary>
        public enum ModeAppel { Transaction, BonPreparation, DemandeService}
        public ModeAppel modeAppel;

        /// <summary>
        /// Replaced on every RemplirTbl call; index i in this list is grid row i, and each item's
        /// Selectionner flag is the check-box value.
        /// </summary>
        public List<Entites.Note_PJ> lstPieceJointe;

        /// <summary>
        /// iddemande_ins is only read in DemandeService mode, so other callers can leave it at 0.
        /// </summary>
        public frmTransactionPieceJointe(int idTransac, int idLiv, string reference, ModeAppel mode, int iddemande_ins = 0)
        {
            InitializeComponent();
            idTransaction = idTransac;
            idLivraison = idLiv;
            idDemandeInstallation = iddemande_ins;
            modeAppel = mode;
            // AjusterTitre and Chargement both branch on modeAppel, so they must run after it is
            // assigned.
            this.AjusterTitre(reference);
            this.ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only the English branch exists because the designer texts are French; the "Add" text set
        /// here is replaced by Chargement, which runs next.
        /// </summary>
        void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.ColNomFichier.HeaderText = "Filename";
                this.ColChemin.HeaderText = "Path";
                this.ColUsager.HeaderText = "User";
                this.btnNouvellePieceJointe.Text = "New attachment";
                this.btnAnnuler.Text = "Cancel";
                this.btnAjouter.Text = "Add";
            }
        }

        /// <summary>
        /// Rebuilds the grid from the database: rows are cleared, the list is refetched, and
        /// exactly one empty virtual row is added per item, so unsaved check-box changes are
        /// discarded.
        /// </summary>
        void RemplirTbl()
        {
            dgvPieceJointe.Rows.Clear();
            if (modeAppel == ModeAppel.Transaction)
            {
                lstPieceJointe = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetNotesPJPourTransactionPieceJointe(idTransaction);
                // In Transaction mode only notes of type notecrm stay, so row count and indices
                // follow the filtered list.
                lstPieceJointe.RemoveAll(p => p.TypePieceJointe != Entites.Note_PJ.TypePJ.notecrm);
                // Rows.Add(int) rejects a count below 1, so an empty list adds no rows.
                if (lstPieceJointe.Count > 0)
                    dgvPieceJointe.Rows.Add(lstPieceJointe.Count);
            }
            else if (modeAppel == ModeAppel.BonPreparation)
            {
                var lstLinks = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstLivraisonPieceJointe(idLivraison);
                lstPieceJointe = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetNotesPJPourTransactionPieceJointe(idTransaction, false);
                // Pre-ticks each note that already has a link: if the slip links IdPieceJointe 12,
                // the note with idNote 12 starts selected.
                lstPieceJointe.ForEach(p => { if (lstLinks.Exists(l => l.IdPieceJointe == p.idNote)) p.Selectionner = true; });
                if (lstPieceJointe.Count > 0)
                    dgvPieceJointe.Rows.Add(lstPieceJointe.Count);
            }
            else if (modeAppel == ModeAppel.DemandeService)
            {
                var lstLinks = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstDemandeInstallationPieceJointe(idDemandeInstallation);
                lstPieceJointe = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetNotesPJPourTransactionPieceJointe(idTransaction, false);
                lstPieceJointe.ForEach(p => { if (lstLinks.Exists(l => l.IdPieceJointe == p.idNote)) p.Selectionner = true; });
                if (lstPieceJointe.Count > 0)
                    dgvPieceJointe.Rows.Add(lstPieceJointe.Count);
            }
            // Clears the default selection so no row starts highlighted.
            dgvPieceJointe.ClearSelection();
        }        

        /// <summary>
        /// Builds the window title from the mode and the reference, in English or French.
        /// </summary>
        void AjusterTitre(string reference)
        {
            if (modeAppel == ModeAppel.Transaction)
            {
                if (Langue.IsAnglais())
                    this.Text = string.Format("Attach files to email - Transaction # {0}", reference);
                else
                    this.Text = string.Format("Joindre des pièces jointes au courriel - Transaction # {0}", reference);
            }
            else if (modeAppel == ModeAppel.BonPreparation)
            {
                if (Langue.IsAnglais())
                    this.Text = string.Format("Add attachment - Preparation slip # {0}", reference);
                else
                    this.Text = string.Format("Ajouter une pièce jointe - Bon de préparation # {0}", reference);
            }
            else if (modeAppel == ModeAppel.DemandeService)
            {
                if (Langue.IsAnglais())
                    this.Text = string.Format("Add attachment - Service request # {0}", reference);
                else
                    this.Text = string.Format("Ajouter une pièce jointe - Demande de service # {0}", reference);
            }
        }

        /// <summary>
        /// Sets buttons and the instruction label for the mode; in Transaction mode the user cannot
        /// add files or cancel, only continue.
        /// </summary>
        void Chargement()
        {
            if (modeAppel == ModeAppel.Transaction)
            {
                idLivraison = 0;
                btnNouvellePieceJointe.Visible = false;
                btnAnnuler.Enabled = false;
                btnAjouter.Text = Langue.IsAnglais() ? "Continue" : "Continuer";
                if (Langue.IsAnglais())
                    label1.Text = "Select attachments to add to the email. Click Continue to skip this step.";
                else
                    label1.Text = "Sélectionner les pièces jointes à ajouter au courriel. Cliquez sur continuer pour ignorer cette étape.";
            }
            else if (modeAppel == ModeAppel.BonPreparation)
            {
                btnNouvellePieceJointe.Visible = true;
                btnAnnuler.Enabled = true;
                btnAjouter.Text = Langue.IsAnglais() ? "Add" : "Ajouter";
                if (Langue.IsAnglais())
                    label1.Text = "Select the attachments to be added to the preparation slip";
                else
                    label1.Text = "Sélectionner les pièces jointes à ajouter au bon de préparation";
            }
            else if (modeAppel == ModeAppel.DemandeService)
            {
                btnNouvellePieceJointe.Visible = true;
                btnAnnuler.Enabled = true;
                btnAjouter.Text = Langue.IsAnglais() ? "Add" : "Ajouter";
                if (Langue.IsAnglais())
                    label1.Text = "Select the attachments to be added to the service request";
                else
                    label1.Text = "Sélectionner les pièces jointes à ajouter à la demande de service";
            }
        }

        /// <summary>
        /// In Transaction mode the confirm button reads "Continue" while nothing is ticked and
        /// "Add" once at least one item is; other modes keep their text.
        /// </summary>
        void ChangerBoutonAjouter()
        {
            if (modeAppel == ModeAppel.Transaction)
            {
                if (lstPieceJointe.Count(s => s.Selectionner) > 0)
                {
                    btnAjouter.Text = Langue.IsAnglais() ? "Add" : "Ajouter";
                    return;
                }
                btnAjouter.Text = Langue.IsAnglais() ? "Continue" : "Continuer";
            }
        }

        /// <summary>
        /// Paints the form before the database calls in RemplirTbl so the window does not stay
        /// blank while loading.
        /// </summary>
        private void frmTransactionPieceJointe_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            RemplirTbl();
        }

        /// <summary>
        /// Supplies each virtual cell from lstPieceJointe; the index check drops requests for rows
        /// with no matching item.
        /// </summary>
        private void dgvPieceJointe_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstPieceJointe.Count)
            {
                Entites.Note_PJ objPJ = lstPieceJointe[e.RowIndex];
                switch (dgvPieceJointe.Columns[e.ColumnIndex].Name)
                {
                    case "ColNomFichier":
                        e.Value = objPJ.titre;
                        break;
                    // The path column shows the title too; clicking it opens the stored file
                    // rather than a path on disk.
                    case "ColChemin":
                        e.Value = objPJ.titre;
                        break;
                    case "ColUsager":
                        e.Value = objPJ.Usager;
                        break;
                    case "ColSelectionner":
                        e.Value= objPJ.Selectionner;
                        break;
                }
            }
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Replaces the empty header of the check-box column with the first image of
        /// imgColumnHeader.
        /// </summary>
        private void dgvPieceJointe_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvPieceJointe.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);

                Point p = e.CellBounds.Location;
                // Centers the image horizontally: in the 30-pixel column a 16-pixel image would
                // get offsetX 7.
                int offsetX = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                p.X += offsetX;
                // Places the image vertically from half the header height minus 7 pixels.
                p.Y += dgvPieceJointe.Columns["ColSelectionner"].HeaderCell.Size.Height / 2 - 7;
                imgColumnHeader.Draw(e.Graphics, p, 0);

                // Handled stops the grid from painting the default header over the image.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Double-clicking any column header ticks or unticks all rows at once.
        /// </summary>
        private void dgvPieceJointe_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && lstPieceJointe.Count > 0)
            {
                // The new state is the opposite of the first row's: flags true, false, true all
                // become false.
                bool state = !lstPieceJointe[0].Selectionner;
                lstPieceJointe.ForEach(p => p.Selectionner = state);
                // Refresh makes the grid request the new values through CellValueNeeded.
                dgvPieceJointe.Refresh();
            }
        }

        /// <summary>
        /// Clicking a path cell loads the attachment's bytes, writes them to the temp folder and
        /// opens the file with its default program.
        /// </summary>
        private void dgvPieceJointe_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstPieceJointe.Count)
            {
                string colName = dgvPieceJointe.Columns[e.ColumnIndex].Name;
                switch (colName)
                {
                    #region ColChemin
                    case "ColChemin":
                        try
                        {
                            Comptabilite.Client.Note.PieceJointe objPJ = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetPieceJointeParIdNote(lstPieceJointe[e.RowIndex].idNotePJ);

                            if (objPJ != null)
                            {
                                // The name is reduced to its file-name part and the combined path
                                // must sit directly in the temp folder; empty names, "." or "..",
                                // or anything resolving elsewhere raise an ArgumentException
                                // caught below.
                                string tempPath = System.IO.Path.GetFullPath(System.IO.Path.GetTempPath());
                                string nomFichier = System.IO.Path.GetFileName(objPJ.Nom ?? string.Empty);
                                string fichier = System.IO.Path.GetFullPath(System.IO.Path.Combine(tempPath, nomFichier));
                                string dossier = System.IO.Path.GetDirectoryName(fichier);
                                if (string.IsNullOrWhiteSpace(nomFichier) || nomFichier == "." || nomFichier == ".." || dossier == null
                                    || !string.Equals(dossier.TrimEnd(System.IO.Path.DirectorySeparatorChar), tempPath.TrimEnd(System.IO.Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                                    throw new ArgumentException(Langue.IsAnglais() ? "Invalid attachment file name." : "Nom de fichier de pièce jointe invalide.");
                                // An existing temp file with the same name is overwritten.
                                System.IO.File.WriteAllBytes(fichier, objPJ.PieceJointe_Blob);
                                System.Diagnostics.Process.Start(fichier);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure, including a missing attachment record in the database
                            // or an invalid name, is shown as a message box and leaves the grid
                            // unchanged.
                            MessageBox.Show(ex.Message);
                        }
                        break;
                    #endregion
                }
            }
        }

        /// <summary>Ajouter une pièce jointe externe</summary>
        private void btnNouvellePieceJointe_Click(object sender, EventArgs e)
        {
            // Checks the storage limit first, then imports every file picked in the dialog: each
            // becomes a note with a stored attachment, linked to the current slip or service
            // request, and the grid is reloaded at the end.
            if (!Methodes.PeutAjouterPieceJointe())
            {
                string message = "La limite de stockage des données est atteinte, vous ne pouvez pas ajouter de nouvelles pièces jointes";
                if (Langue.IsAnglais())
                    message = "Data storage limit has been reached, you cannot add new attachments";
                MessageBox.Show(message, "Attention");
                return;
            }

            // Fetched before the dialog so its IdClient is available for the activity lookup and
            // creation.
            Entites.Transaction objT = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransaction);

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;

            if (dlg.ShowDialog() == DialogResult.Cancel)
                return;

            // Looks up an existing activity for the client and transaction; if none exists, one is
            // created for the first file and reused for the others.
            var objactivite = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(objT.IdClient, idTransaction, 1, 1);

            for (int i = 0; i < dlg.FileNames.Length; i++)
            {
                // SafeFileNames and FileNames share the same order, so index i gives the display
                // name and the full path of one file.
                string nom = dlg.SafeFileNames[i];
                string chemin = dlg.FileNames[i];

                Entites.Note_PJ objPJ = new Entites.Note_PJ();                
                // idNotePJ holds the transaction id here and is passed as the activity's second
                // constructor argument.
                objPJ.idNotePJ = idTransaction;
                objPJ.titre = nom;
                objPJ.note = string.Empty;
                objPJ.path = chemin;
                objPJ.dateNote = DateTime.Now;
                objPJ.typeNote = Convert.ToInt32(Entites.Note_PJ.TypeNote.Facture);

                System.IO.FileInfo objFi = new System.IO.FileInfo(objPJ.path);
                // The whole file is read into memory and stored as the attachment blob.
                byte[] blob = System.IO.File.ReadAllBytes(objPJ.path);

                if (objactivite == null)
                {
                    objactivite = new Comptabilite.Client.Activite(0, objPJ.idNotePJ, objT.IdClient, Comptabilite.Client.Activite.Category.note,
                        Comptabilite.Client.Activite.Status.complete, Comptabilite.Client.Activite.TypeActivite.transaction, objPJ.dateNote, Auth.Usager == null ? 0 : Auth.Usager.Id);
                    objactivite.DateDu = null;
                    objactivite.Details_note = objPJ.titre.ToUpper();
                    objactivite.Insert();
                }

                // The attachment is built from objNote.IdNote after its Insert, and the link from
                // objPieceJointe.IdPJ after that Insert, so these steps must stay in this order.
                Comptabilite.Client.Note objNote = new Comptabilite.Client.Note(0, objactivite.IdUsager, objPJ.titre.ToUpper(), string.Empty, objPJ.dateNote, Comptabilite.Client.Note.Type.note,
                    false, objactivite.IdActivite, null, Comptabilite.Client.Activite.Status.complete, (Comptabilite.Client.Activite.Category)objactivite.Categorie);
                objNote.Statut = true;
                objNote.Insert();

                Comptabilite.Client.Note.PieceJointe objPieceJointe = new Comptabilite.Client.Note.PieceJointe(0, objNote.IdNote, objPJ.titre, blob, objFi.Extension);
                objPieceJointe.Insert();

                // Transaction mode creates no link; its new-attachment button is hidden anyway.
                if (modeAppel == ModeAppel.DemandeService)
                {
                    Entites.Transaction.DemandeInstallation.PieceJointe objlien = new Entites.Transaction.DemandeInstallation.PieceJointe(idDemandeInstallation, objPieceJointe.IdPJ);
                    objlien.Insert();
                }
                else if (modeAppel == ModeAppel.BonPreparation)
                {
                    Entites.Livraisons.PieceJointe objlien = new Entites.Livraisons.PieceJointe(idLivraison, objPieceJointe.IdPJ);
                    objlien.Insert();
                }
            }

            // Reloading refetches the list and link flags, so earlier unsaved ticks are lost.
            RemplirTbl();
        }


        /// <summary>
        /// Check pour oui, remplir la liste des objets à sélctionner
        /// </summary>
        private void dgvPieceJointe_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A check-box click commits at once so CellValuePushed updates the list without the
            // user leaving the cell.
            if (e.RowIndex > -1 && e.RowIndex < lstPieceJointe.Count)
            {
                string colName = dgvPieceJointe.Columns[e.ColumnIndex].Name;
                switch (colName)
                {
                    #region ColSelectionner
                    case "ColSelectionner":
                        dgvPieceJointe.EndEdit();
                        break;
                        #endregion
                }
            }
        }

        private void dgvPieceJointe_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstPieceJointe.Count)
            {
                string colName = dgvPieceJointe.Columns[e.ColumnIndex].Name;
                switch (colName)
                {
                    #region ColSelectionner
                    case "ColSelectionner":
                        // Stores the pushed check-box value in the matching item and updates the
                        // confirm button text.
                        lstPieceJointe[e.RowIndex].Selectionner = Convert.ToBoolean(e.Value);
                        ChangerBoutonAjouter();
                        break;
                        #endregion
                }
            }
        }

        /// <summary>
        /// Commits a pending check-box edit first so the last click is counted before the links are
        /// saved.
        /// </summary>
        private void btnAjouter_Click(object sender, EventArgs e)
        {
            if (dgvPieceJointe.IsCurrentCellDirty)
                dgvPieceJointe.EndEdit();

            if (modeAppel == ModeAppel.Transaction)
            {
                // Selections are not saved here; they stay in lstPieceJointe after the form
                // closes.
                this.Close();
            }
            else if (modeAppel == ModeAppel.BonPreparation)
            {
                // Syncs every listed note with the slip's links: unticked items have their link
                // deleted, even if none existed, and ticked items get a link only when Exist
                // reports none.
                foreach (var pieceJointe in lstPieceJointe)
                {
                    Entites.Livraisons.PieceJointe lien = new Entites.Livraisons.PieceJointe(idLivraison, pieceJointe.idNote);
                    if (!pieceJointe.Selectionner)
                        lien.Delete();
                    else
                    {
                        if (!lien.Exist())
                            lien.Insert();
                    }
                }
                this.Close();
            }
            else if (modeAppel == ModeAppel.DemandeService)
            {
                // Same sync as for the preparation slip, applied to the service request's links.
                foreach (var pj in lstPieceJointe)
                {
                    Entites.Transaction.DemandeInstallation.PieceJointe lien = new Entites.Transaction.DemandeInstallation.PieceJointe(idDemandeInstallation, pj.idNote);
                    if (!pj.Selectionner)
                        lien.Delete();
                    else
                    {
                        if (!lien.Exist())
                            lien.Insert();
                    }
                }
                this.Close();
            }
        }
    }
}
