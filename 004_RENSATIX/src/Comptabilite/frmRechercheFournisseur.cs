/*
 * Searches suppliers, or employees, in a dialog. Filter boxes above a virtual-mode grid drive a
 * database query. Typing restarts a thread-pool timer, and its callback marshals back to the UI
 * thread to reload the cached list. A header click re-sorts that cached list in memory and redraws
 * the grid without querying again. The constructor flags decide which types the type combo offers
 * and which query runs. The outcome is left in FournisseurSelectionne or GenererNumeroEmploye just
 * before the form closes.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmRechercheFournisseur : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Delay in milliseconds, used as both due time and period; the callback disposes the
        /// timer, so it fires once per pause in typing.
        /// </summary>
        private static int VALIDATION_DELAY = 500;
        /// <summary>
        /// The pending debounce timer; replaced on each qualifying change and set back to null once
        /// it fires.
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// The grid holds no data of its own: CellValueNeeded reads rows from this list by index,
        /// so any reload or reorder must be followed by RemplirTbl to resync the row count.
        /// </summary>
        private List<Fournisseur> lstFournisseurs;
        /// <summary>
        /// When set, the type combo keeps only employe and fournisseurService, and RemplirTbl uses
        /// the alternative command query.
        /// </summary>
        private bool commandePoseur;
        /// <summary>
        /// Set only by the second constructor; asks the query for employee mode and makes the Type
        /// column show employee types.
        /// </summary>
        private bool creationEmploye;
        /// <summary>
        /// Restricts the combo to employe, locks it, and switches the Type column to employee
        /// types.
        /// </summary>
        private bool employerSeulement;
        /// <summary>
        /// Removes employe from the combo and also strips employees from every loaded result list.
        /// </summary>
        private bool exclureEmployer;
        /// <summary>
        /// Restricts the combo to achat and locks it.
        /// </summary>
        private bool fournAchatsSeulement;

        /// <summary>
        /// Set to true only by the generate-number command, right before the form closes.
        /// </summary>
        public bool GenererNumeroEmploye;

        /// <summary>
        /// Stays null unless the select command finds exactly one selected row.
        /// </summary>
        public Fournisseur FournisseurSelectionne;

        /// <summary>
        /// The flags are stored before Chargement because Chargement reads them to filter the type
        /// combo.
        /// </summary>
        public frmRechercheFournisseur(bool commandePoseur = false, bool employerSeulement = false, bool exclureEmployer = false, bool fournisseurAchatsSeulement = false)
        {
            InitializeComponent();


            this.commandePoseur = commandePoseur;
            this.employerSeulement = employerSeulement;
            this.exclureEmployer = exclureEmployer;
            this.fournAchatsSeulement = fournisseurAchatsSeulement;
            ChargerTraduction();
            Chargement();
            // Runs after ChargerTraduction so that these employee titles replace the supplier
            // titles it set in English.
            if (this.employerSeulement && Langue.IsAnglais())
            {
                this.Text = "Employee search";
                chkAfficherInactif.Text = "Show inactive employees";
            }
            else if (this.employerSeulement)
            {
                this.Text = "Recherche d'employés";
                chkAfficherInactif.Text = "Afficher les employés inactifs";
            }
        }
        /// <summary>
        /// Leaves the four filter flags false, so the combo lists every type. The name is assigned
        /// after Chargement hooks TextChanged, but the unfocused box makes TextChangedEvent return
        /// early. The first search therefore comes from the Shown handler, using this prefilled
        /// name.
        /// </summary>
        public frmRechercheFournisseur(string nom, bool modecreationemploye = false, bool changeLibellePourEmploye = false, bool nouveauEmployeModecreation = false)
        {
            InitializeComponent();

            creationEmploye = modecreationemploye;
            ChargerTraduction();
            Chargement();
            if (changeLibellePourEmploye)
            {
                if (Langue.IsAnglais())
                {
                    this.Text = "Employee search";
                    chkAfficherInactif.Text = "Show inactive employees";
                }
                else
                {
                    this.Text = "Recherche d'employés";
                    chkAfficherInactif.Text = "Afficher les employés inactifs";
                }
            }
            // Shows the toolbar holding the generate-number item; its visibility also decides
            // whether selecting with no row warns the user.
            if (nouveauEmployeModecreation)
            {
                qToolBar2.Visible = true;
            }
            txtNom.Text = nom;
        }
        /// <summary>
        /// Only the English branch changes anything; the French texts are the designer defaults.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Suppliers search";

                qitmQuitter.Title = "Close";
                qitmViderEcran.Title = "Empty screen";
                qitmSelectionner.Title = "Select";

                ColNumero.HeaderText = "Number";
                ColTri.HeaderText = "Sort key";
                ColNom.HeaderText = "Name";
                ColAdresse.HeaderText = "Address";
                ColTelephone.HeaderText = "Phone";
                ColCourriel.HeaderText = "Email";

                chkAfficherInactif.Text = "Show inactive suppliers";

                qitmGenererNumero.Title = "Generate an employee number";
            }
        }
        /// <summary>
        /// Builds the type combo from a DataTable whose first row has ID -1 and empty text,
        /// followed by each enum value that passes the flag filters. For example, with
        /// employerSeulement only employe passes, so the table has two rows and employe sits at
        /// index 1.
        /// </summary>
        private void Chargement()
        {
            EvenementControle evn = new EvenementControle(this);
            evn.ActiverEntree(txtNumero, txtNom, txtAdresse, txtTelephone, txtTri, txtCourriel, cmbType);
            DataTable dtType = new DataTable();
            dtType.Columns.Add("ID");
            dtType.Columns.Add("Description");
            dtType.Rows.Add(-1, string.Empty);

            foreach (Fournisseur.Type item in Enum.GetValues(typeof(Fournisseur.Type)).Cast<Fournisseur.Type>())
            {
                if (commandePoseur && item != Fournisseur.Type.employe && item != Fournisseur.Type.fournisseurService) continue;
                if (employerSeulement && item != Fournisseur.Type.employe) continue;
                if (exclureEmployer && item == Fournisseur.Type.employe) continue;
                if (fournAchatsSeulement && item != Fournisseur.Type.achat) continue;
                dtType.Rows.Add((int)item, Fournisseur.TypeFournisseurToString(item));
            }
            cmbType.ValueMember = "ID";
            cmbType.DisplayMember = "Description";
            cmbType.DataSource = dtType;

            // Index 1 is the single type left by the filters above, so the combo is fixed on it.
            if (employerSeulement || fournAchatsSeulement)
            {
                cmbType.SelectedIndex = 1;
                cmbType.Enabled = false;
            }
            // Handlers are attached only after DataSource and SelectedIndex are set, so filling
            // the combo does not start a search.
            txtNumero.TextChanged += TextChangedEvent;
            txtTri.TextChanged += TextChangedEvent;
            txtNom.TextChanged += TextChangedEvent;
            txtAdresse.TextChanged += TextChangedEvent;
            txtTelephone.TextChanged += TextChangedEvent;
            txtCourriel.TextChanged += TextChangedEvent;
            cmbType.SelectedIndexChanged += TextChangedEvent;
        }
        /// <summary>
        /// With loadFromDB true, reruns the query with the trimmed filter texts; with false,
        /// redisplays the current list after a sort. The first argument is the negation of the
        /// checkbox, so unchecked passes true. The combo value comes from a DataTable column, and
        /// Convert.ToInt16 turns it into the type code, -1 for the empty row.
        /// </summary>
        private void RemplirTbl(bool loadFromDB)
        {
            dgvFourn.Rows.Clear();
            if (loadFromDB)
            {
                if (!commandePoseur)
                {
                    lstFournisseurs = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseurPourRecherche(chkAfficherInactif.Checked == false, txtNumero.Text.Trim(), txtTri.Text.Trim(), txtNom.Text.Trim(), txtAdresse.Text.Trim(), txtTelephone.Text.Trim(), txtCourriel.Text.Trim(), Convert.ToInt16(cmbType.SelectedValue), (creationEmploye || employerSeulement), null, null);
                }
                else
                {
                    lstFournisseurs = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseurPourRechercheCommandePoseur(chkAfficherInactif.Checked == false, txtNumero.Text.Trim(), txtTri.Text.Trim(), txtNom.Text.Trim(), txtAdresse.Text.Trim(), txtTelephone.Text.Trim(), txtCourriel.Text.Trim(), Convert.ToInt16(cmbType.SelectedValue));
                }
                // Applied after either query, so employees never appear when exclureEmployer is
                // set.
                if (exclureEmployer) lstFournisseurs.RemoveAll(f => f.TypeFournisseur == Fournisseur.Type.employe);
            }
            // Rows.Add(count) rejects a count below one, so an empty result simply leaves the
            // cleared grid empty.
            if (lstFournisseurs.Count > 0)
                dgvFourn.Rows.Add(lstFournisseurs.Count);
            // Leaves no row preselected, so the select command does nothing until the user picks
            // one.
            dgvFourn.ClearSelection();
        }

        /// <summary>
        /// Runs on a thread-pool thread; disposing first stops the periodic timer from calling back
        /// again.
        /// </summary>
        private void TimerElapsed(Object obj)
        {
            DisposeTimer();
            CheckSyntaxAndReport();
        }
        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }
        /// <summary>
        /// Invoke blocks this worker thread until the reload finishes on the UI thread. The handle
        /// check skips the reload once the form's window no longer exists, for example after it was
        /// closed.
        /// </summary>
        private void CheckSyntaxAndReport()
        {
            // We are not on the UI thread, call Invoke
             if (this.IsHandleCreated)
             {
                this.Invoke(new Action(() =>
             {
                 RemplirTbl(true);
             }));
             }  
        }

        /// <summary>
        /// Only a change in the focused control restarts the countdown, so text set by code in an
        /// unfocused control starts no search. Each qualifying change discards the pending timer,
        /// so the query runs 500 ms after the last change. For example, typing three letters 200 ms
        /// apart runs one query, 500 ms after the third.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            Control change = sender as Control;

            if (!change.ContainsFocus) return;
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refresh paints the form before the blocking query runs. The resize handler is then
        /// called directly so the filter boxes match the column widths now laid out.
        /// </summary>
        private void frmRechercheFournisseur_Shown(object sender, EventArgs e)
        {
            this.Refresh();
            RemplirTbl(true);
            frmRechercheFournisseur_SizeChanged(null, null);
        }
        /// <summary>
        /// Places each filter box over its column. Its width is the column width minus 2, and its x
        /// is the previous box's right edge plus 2, starting from txtNumero at x 12 like the grid.
        /// For example, a ColNumero 100 wide gives txtNumero a width of 98 and puts txtTri at 12 +
        /// 98 + 2 = 112.
        /// </summary>
        private void frmRechercheFournisseur_SizeChanged(object sender, EventArgs e)
        {
            txtNumero.Width = dgvFourn.Columns["ColNumero"].Width - 2;
            txtTri.Width = dgvFourn.Columns["ColTri"].Width - 2;
            txtTri.Location = new Point(txtNumero.Location.X + txtNumero.Width + 2, 72);
            txtNom.Width = dgvFourn.Columns["ColNom"].Width - 2;
            txtNom.Location = new Point(txtTri.Location.X + txtTri.Width + 2, 72);
            txtAdresse.Width = dgvFourn.Columns["ColAdresse"].Width - 2;
            txtAdresse.Location = new Point(txtNom.Location.X + txtNom.Width + 2, 72);
            txtTelephone.Width = dgvFourn.Columns["ColTelephone"].Width - 2;
            txtTelephone.Location = new Point(txtAdresse.Location.X + txtAdresse.Width + 2, 72);
            txtCourriel.Width = dgvFourn.Columns["ColCourriel"].Width - 2;
            txtCourriel.Location = new Point(txtTelephone.Location.X + txtTelephone.Width + 2, 72);
            cmbType.Width = dgvFourn.Columns["ColType"].Width - 2;
            cmbType.Location = new Point(txtCourriel.Location.X + txtCourriel.Width + 2, 72);
        }

        /// <summary>
        /// Virtual-mode callback. The bounds check ignores requests for rows outside the list. The
        /// Type column uses the same employee-versus-supplier rule as the header sort, so the
        /// displayed text and sort order agree.
        /// </summary>
        private void dgvFourn_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstFournisseurs.Count)
            {
                Fournisseur fournisseur = lstFournisseurs[e.RowIndex];
                switch (dgvFourn.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        {
                            e.Value = fournisseur.Numero;
                            break;
                        }
                    case "ColTri":
                        {
                            e.Value = fournisseur.CleTri;
                            break;
                        }
                    case "ColNom":
                        {
                            e.Value = fournisseur.Nom;
                            break;
                        }
                    case "ColAdresse":
                        {
                            e.Value = fournisseur.Adresse;
                            break;
                        }
                    case "ColTelephone":
                        {
                            e.Value = fournisseur.StrTelephone;
                            break;
                        }
                    case "ColCourriel":
                        {
                            e.Value = fournisseur.Courriel;
                            break;
                        }
                    case "ColType":
                        {
                            if (!creationEmploye && !employerSeulement)
                                e.Value = Fournisseur.TypeFournisseurToString(fournisseur.TypeFournisseur);
                            else
                                e.Value = Usager.TypeEmployeToString(fournisseur.TypeEmployer, Langue.IsAnglais());
                            break;
                        }
                }
            }
        }

        private void chkAfficherInactif_CheckedChanged(object sender, EventArgs e)
        {
            RemplirTbl(true);
        }

        /// <summary>
        /// A left click sorts ascending unless the column already shows Ascending, in which case it
        /// sorts descending; every other column's glyph is cleared. Each case builds a new sorted
        /// list, and RemplirTbl(false) redraws it without querying.
        /// </summary>
        private void dgvFourn_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Colonne cliquée
            if (e.Button == MouseButtons.Left)
            {
                bool asc = false;
                // Direction des colonnes
                if (dgvFourn.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    asc = true;
                    dgvFourn.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvFourn.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                // Colonne heading
                foreach (DataGridViewColumn column in dgvFourn.Columns)
                {
                    if (column.Index != e.ColumnIndex)
                        column.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                switch (dgvFourn.Columns[e.ColumnIndex].Name)
                {
                    case "ColNumero":
                        {
                            if (asc)
                                lstFournisseurs = lstFournisseurs.OrderBy(r => r.Numero).ToList();
                            else
                                lstFournisseurs = lstFournisseurs.OrderByDescending(r => r.Numero).ToList();
                            break;
                        }
                    case "ColTri":
                        {
                            if (asc)
                                lstFournisseurs = lstFournisseurs.OrderBy(r => r.CleTri).ToList();
                            else
                                lstFournisseurs = lstFournisseurs.OrderByDescending(r => r.CleTri).ToList();
                            break;
                        }
                    case "ColNom":
                        {
                            if (asc)
                                lstFournisseurs = lstFournisseurs.OrderBy(r => r.Nom).ToList();
                            else
                                lstFournisseurs = lstFournisseurs.OrderByDescending(r => r.Nom).ToList();
                            break;
                        }
                    case "ColAdresse":
                        {
                            if (asc)
                                lstFournisseurs = lstFournisseurs.OrderBy(r => r.Adresse).ToList();
                            else
                                lstFournisseurs = lstFournisseurs.OrderByDescending(r => r.Adresse).ToList();
                            break;
                        }
                    case "ColTelephone":
                        {
                            if (asc)
                                lstFournisseurs = lstFournisseurs.OrderBy(r => r.StrTelephone).ToList();
                            else
                                lstFournisseurs = lstFournisseurs.OrderByDescending(r => r.StrTelephone).ToList();
                            break;
                        }
                    case "ColCourriel":
                        {
                            if (asc)
                                lstFournisseurs = lstFournisseurs.OrderBy(r => r.Courriel).ToList();
                            else
                                lstFournisseurs = lstFournisseurs.OrderByDescending(r => r.Courriel).ToList();
                            break;
                        }
                    case "ColType":
                        {
                            if (!creationEmploye && !employerSeulement)
                            {
                                if (asc)
                                    lstFournisseurs = lstFournisseurs.OrderBy(r => Fournisseur.TypeFournisseurToString(r.TypeFournisseur)).ToList();
                                else
                                    lstFournisseurs = lstFournisseurs.OrderByDescending(r => Fournisseur.TypeFournisseurToString(r.TypeFournisseur)).ToList();
                            }
                            else
                            {
                                if (asc)
                                    lstFournisseurs = lstFournisseurs.OrderBy(r => Usager.TypeEmployeToString(r.TypeEmployer, Langue.IsAnglais())).ToList();
                                else
                                    lstFournisseurs = lstFournisseurs.OrderByDescending(r => Usager.TypeEmployeToString(r.TypeEmployer, Langue.IsAnglais())).ToList();
                            }
                            break;
                        }
                }
                RemplirTbl(false);
            }
        }

        /// <summary>
        /// Index 0 is the empty row with ID -1. Whether a search follows depends on the focus check
        /// in TextChangedEvent.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            txtNom.ResetText();
            txtNumero.ResetText();
            txtAdresse.ResetText();
            txtCourriel.ResetText();
            txtTelephone.ResetText();
            txtTri.ResetText();
            cmbType.SelectedIndex = 0;
        }

        /// <summary>
        /// Grid row indexes match list indexes because rows are added in list order. With no single
        /// selected row, it warns only when the generate-number toolbar is visible, and otherwise
        /// does nothing.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (dgvFourn.SelectedRows.Count == 1)
            {
                FournisseurSelectionne = lstFournisseurs[dgvFourn.SelectedRows[0].Index];
                this.Close();
            }
            else
            {
                if (qToolBar2.Visible)
                {
                    string strMessageLangue = "Veuillez générer un numéro d'employé";
                    if (Langue.IsAnglais()) strMessageLangue = "Please generate an employee number";
                    MessageBox.Show(strMessageLangue, "Attention");
                }
            }
        }

        /// <summary>
        /// RowIndex -1 is the header row, so double-clicking a header does not select.
        /// </summary>
        private void dgvFourn_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Enter selects the current row, the same as the Select command.
        /// </summary>
        private void dgvFourn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                qitmSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Closes without touching FournisseurSelectionne, which is set only just before a close,
        /// so the caller finds it null.
        /// </summary>
        private void qitmGenererNumero_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            GenererNumeroEmploye = true;
            this.Close();
        }
    }
}
