/*
 * Shows the manufacturing stations in a virtual-mode grid and lets the user rename them, reorder
 * them and delete them by editing or clicking cells; a separate path adds a station from a text
 * box. The field lstPostes is the shared model: the grid has only empty rows and reads every value
 * from the list through CellValueNeeded, while CellValuePushed and CellClick write changes to the
 * database and then call RemplirTbl to reload the list and rebuild the rows. Every database step
 * creates its own Connexion, opens the command's connection, then closes and disposes it.
 */
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Entites.ProcedeFabrication;

namespace RENSATIX
{
    public partial class frmCreationPosteFabrication : QRibbonForm
    {
        /// <summary>
        /// Stations sorted by Ordre, where grid row i shows lstPostes[i]. The reorder and delete
        /// logic treats Ordre as the 1-based position, so the values are expected to run 1..n with
        /// no gaps. It stays null until RemplirTbl first runs from Shown.
        /// </summary>
        private List<PosteFabrication> lstPostes;

        public frmCreationPosteFabrication()
        {
            // Translation must run after InitializeComponent so it overwrites the designer's
            // French texts. The table itself is not loaded here but when the form is shown.
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        private void ChargerTraduction()
        {
            // The English branch replaces the designer's French strings. The French branch only
            // sets the tooltip because the designer gives ColOrdre no tooltip.
            if (Langue.IsAnglais())
            {
                this.Text = "Manufacturing station";
                qitmFermer.Title = "Close";
                ColNom.HeaderText = "Station name";
                label17.Text = "Manufacturing station name";
                ColOrdre.ToolTipText = "Processing order";
            }
            else
            {
                ColOrdre.ToolTipText = "Ordre de fabrication";
            }
        }

        private void Chargement()
        {
            EvenementControle oEvenement = new EvenementControle(this);
            // Registers txtNomDuPoste with EvenementControle through ActiverEntree.
            oEvenement.ActiverEntree(new Control[] { txtNomDuPoste });
            if (Langue.IsAnglais())
            {
                lblInfoMsg.Text = "Please rename the manufacturing stations directly in the table below.";
            }
            else
            {
                lblInfoMsg.Text = "Veuillez renommer les postes de fabrications directement dans le tableau ci-dessous";
            }
            lblInfoMsg.Visible = true;
            // The grid must be editable for cell edits to reach dgvPostes_CellValuePushed.
            dgvPostes.ReadOnly = false;
        }

        private void RemplirTbl()
        {
            Cursor = Cursors.AppStarting;
            // Clearing first keeps the row count equal to the list length rebuilt below. In
            // virtual mode, a stale extra row would ask CellValueNeeded for an index the guard
            // then skips.
            dgvPostes.Rows.Clear();
            Connexion oConnexion = new Connexion(true);

            oConnexion.MySqlCommande.Connection.Open();
            // The sort makes list index, grid row and Ordre line up, which the reorder and delete
            // loops depend on.
            lstPostes = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstPosteFabrication(oConnexion.MySqlCommande)
                .OrderBy(t => t.Ordre).ToList();
            // When the database has no stations, a generated list is used instead, built on the
            // same open command before the connection is closed. This list is not re-sorted.
            if (lstPostes.Count == 0)
                lstPostes = Methodes.GenererPosteFabricationSelonLicence(oConnexion.MySqlCommande, Util.IdClientRensatix);
            oConnexion.MySqlCommande.Connection.Close();
            oConnexion.Dispose();
            // DataGridView.Rows.Add(int) rejects a count below 1, so an empty list adds no rows.
            // The added rows hold no data; their cells are filled on demand by
            // dgvPostes_CellValueNeeded.
            if (lstPostes.Count > 0)
                dgvPostes.Rows.Add(lstPostes.Count);

            dgvPostes.ClearSelection();
            Cursor = Cursors.Default;
        }

        #region Évènements du formulaire

        private void frmCreationPosteFabrication_Shown(object sender, EventArgs e)
        {
            txtNomDuPoste.Focus();
            // Loading here instead of in the constructor lets the form appear before the database
            // query runs.
            RemplirTbl();
        }

        private void txtNomDuPoste_TextChanged(object sender, EventArgs e)
        {
            // Clears the highlight set by the validation in btnEnregistrerPoste_Click as soon as
            // the user types.
            txtNomDuPoste.BackColor = System.Drawing.SystemColors.Window;
        }

        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        private void btnEnregistrerPoste_Click(object sender, EventArgs e)
        {
            // The checks run in this order: empty name, licence limit, duplicate name. Each
            // failure returns before any database work.
            if (string.IsNullOrWhiteSpace(txtNomDuPoste.Text))
            {
                txtNomDuPoste.BackColor = Util.GetCouleurTextbox;
                txtNomDuPoste.Focus(); return;
            }

            //Vérifier si le nb de postes de fabrication est atteint s'il y a une limite de postes de fabrications
            ModuleRensatix oModule = UserSql.GetModuleClient(Util.IdClientRensatix);
            if (oModule != null)
            {
                // The limit applies only when the client has a module record. For example, with
                // NbrPosteFabrication = 3 and three stations loaded, the add is refused.
                if (oModule.NbrPosteFabrication <= lstPostes.Count)
                {
                    string msg = "Vous ne pouvez pas ajouter de poste de fabrication. Vous avez droit de créer un maximum de " + oModule.NbrPosteFabrication.ToString() + " poste(s) de fabrication";
                    if (Langue.IsAnglais())
                        msg = "You cannot add a manufacturing station. You are allowed to create a maximum of " + oModule.NbrPosteFabrication.ToString() + " manufacturing station";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }
            //Verifier si le poste existe déja
            if (lstPostes.Find(p => p.Nom.ToUpper() == txtNomDuPoste.Text.ToUpper()) != null)
            {
                string msg = "Le nom du poste saisi existe déjà, veuillez saisir un nom de poste différent";
                if (Langue.IsAnglais())
                    msg = "The station name you entered already exists. Please enter a different name";

                MessageBox.Show(msg, "Attention");
                txtNomDuPoste.BackColor = Util.GetCouleurTextbox;
                txtNomDuPoste.Focus(); return;
            }

            Connexion oConnexion = new Connexion(true);
            oConnexion.MySqlCommande.Connection.Open();
            // A new station goes to the end. With 4 stations its Ordre is 5.
            PosteFabrication poste = new PosteFabrication(0, txtNomDuPoste.Text.ToUpper(), lstPostes.Count + 1);
            poste.Insert(oConnexion.MySqlCommande);
            oConnexion.MySqlCommande.Connection.Close();
            oConnexion.Dispose();

            txtNomDuPoste.ResetText();
            txtNomDuPoste.Focus();
            // The reload makes the new station appear in the list and the grid.
            RemplirTbl();
        }

        private void dgvPostes_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // The range guard covers header requests (RowIndex -1) and rows that no longer match
            // the list.
            if (e.RowIndex > -1 && e.RowIndex < lstPostes.Count)
            {
                PosteFabrication poste = lstPostes[e.RowIndex];
                // Only the order and name columns get values. ColSupprimer shows the image set on
                // the column.
                switch (dgvPostes.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColOrdre):
                        e.Value = poste.Ordre;
                        break;
                    case nameof(ColNom):
                        e.Value = poste.Nom;
                        break;
                }
            }
        }

        private void dgvPostes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstPostes.Count)
            {
                // Only a click on the delete column acts. Clicks on other cells do nothing here.
                if (dgvPostes.Columns[e.ColumnIndex].Name == ColSupprimer.Name)
                {
                    PosteFabrication poste = lstPostes[e.RowIndex];

                    //Verifier si le poste de fabrication de l'item en selection est utilisé dans le procédé
                    Connexion oConnexion = new Connexion(true);
                    oConnexion.MySqlCommande.Connection.Open();
                    // The usage check runs on its own connection before the user is asked to
                    // confirm. A station in use is never deleted.
                    bool result = Singleton.GetInstance.GetDatabase2.GetFabrication.PosteFabricationUtilise(oConnexion.MySqlCommande, lstPostes[e.RowIndex].IdPosteFabrication);
                    oConnexion.MySqlCommande.Connection.Close();
                    oConnexion.Dispose();

                    if (result)
                    {
                        string msg = "Vous avez des produits en fabrication qui se trouvent actuellement à ce poste de fabrication, il est impossible de le supprimer.";
                        if (Langue.IsAnglais())
                            msg = "You have items in production that are currently at this manufacturing station, so it is impossible to delete it.";

                        MessageBox.Show(msg, "Attention");
                    }
                    else
                    {
                        string msg = "Désirez-vous vraiment supprimer ce poste?";
                        if (Langue.IsAnglais())
                            msg = "Would you like to delete this station";
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            oConnexion = new Connexion(true);
                            oConnexion.MySqlCommande.Connection.Open();
                            poste.Delete(oConnexion.MySqlCommande);
                            // Decrements Ordre for each station from the clicked row to the end of
                            // the list, closing the gap. For example, deleting position 2 of 4
                            // turns the stations at 3 and 4 into 2 and 3.
                            for (int i = e.RowIndex; i < lstPostes.Count; i++)
                            {
                                lstPostes[i].UpdateOrdre(oConnexion.MySqlCommande, lstPostes[i].Ordre - 1);
                            }
                            oConnexion.MySqlCommande.Connection.Close();
                            oConnexion.Dispose();
                            RemplirTbl();
                        }
                    }
                }
            }
        }

        private void dgvPostes_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstPostes.Count)
            {
                PosteFabrication poste = lstPostes[e.RowIndex];
                switch (dgvPostes.Columns[e.ColumnIndex].Name)
                {
                    case nameof(ColOrdre):
                        // An empty edit is ignored. Text that is not a number becomes 0 through
                        // the swallowed FormatException and is then ignored by the check below.
                        if (e.Value == null || string.IsNullOrWhiteSpace((string)e.Value))
                            return;
                        string value = ((string)e.Value).ToUpper();

                        int ligneDesire = 0;
                        try
                        {
                            ligneDesire = Convert.ToInt32(value);
                        }
                        catch (FormatException)
                        {
                        }

                        if (!(ligneDesire > 0))
                            return;
                        // Values past the end are clamped to the last position. For example,
                        // typing 9 with five stations moves the station to 5.
                        if (ligneDesire > lstPostes.Max(d => d.Ordre))
                            ligneDesire = lstPostes.Max(d => d.Ordre);

                        if (ligneDesire == poste.Ordre)
                            return;

                        Cursor = Cursors.AppStarting;

                        PosteFabrication posteTmp2 = lstPostes.Find(dtl => dtl.Ordre == ligneDesire);
                        Connexion oConnexion = new Connexion(true);
                        oConnexion.MySqlCommande.Connection.Open();
                        // Moving down shifts the stations between the old and new positions up by
                        // one; moving up shifts them down by one. For example, moving Ordre 2 to 4
                        // in 1..5 turns the stations at 3 and 4 into 2 and 3. Moving 4 to 2 turns
                        // the stations at 3 and 2 into 4 and 3.
                        if (ligneDesire > poste.Ordre)
                        {
                            for (int i = e.RowIndex + 1; i <= lstPostes.IndexOf(posteTmp2); i++)
                            {
                                lstPostes[i].UpdateOrdre(oConnexion.MySqlCommande, lstPostes[i].Ordre - 1);
                            }
                        }
                        else
                        {
                            for (int i = e.RowIndex - 1; i >= lstPostes.IndexOf(posteTmp2); i--)
                            {
                                lstPostes[i].UpdateOrdre(oConnexion.MySqlCommande, lstPostes[i].Ordre + 1);
                            }
                        }

                        // The moved station is written last, into the position the shifted
                        // stations freed.
                        poste.UpdateOrdre(oConnexion.MySqlCommande, ligneDesire);
                        oConnexion.MySqlCommande.Connection.Close();
                        oConnexion.Dispose();

                        // The reload is posted to run after the grid finishes committing the cell.
                        // This avoids clearing rows from inside the grid's own value-push handler.
                        BeginInvoke(new Action(() => { RemplirTbl(); }));

                        Cursor = Cursors.Default;
                        break;

                    case nameof(ColNom):
                        string nom = Convert.ToString(e.Value).Trim().ToUpper();
                        // A blank name is dropped. The cell then shows the unchanged name from
                        // lstPostes again.
                        if (string.IsNullOrWhiteSpace(nom))
                            return;

                        //Verifier si le poste existe déja
                        if (lstPostes.Find(p => p.Nom.ToUpper() == nom.ToUpper() && p.IdPosteFabrication != poste.IdPosteFabrication) != null)
                        {
                            string msg = "Le nom du poste saisi existe déjà, veuillez saisir un nom de poste différent";
                            if (Langue.IsAnglais())
                                msg = "The station name you entered already exists. Please enter a different name";

                            MessageBox.Show(msg, "Attention");
                        }
                        else
                        {
                            // The new name is set on the object before Update is called with the
                            // open command.
                            poste.Nom = nom.ToUpper();

                            Connexion connexion = new Connexion(true);
                            connexion.MySqlCommande.Connection.Open();
                            poste.Update(connexion.MySqlCommande);
                            connexion.MySqlCommande.Connection.Close();
                            connexion.Dispose();
                            BeginInvoke(new Action(() =>
                            {
                                RemplirTbl();
                            }));
                        }

                        break;
                }
            }
        }

        #endregion Évènements du formulaire
    }
}
