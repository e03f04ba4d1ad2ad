/*
 * Drives a user search dialog: filter boxes, two combo boxes and two check boxes above a grid of
 * users, from which the caller gets one user or a checked list. The first fill happens when the
 * form is shown (the full list from the database layer). After that, every change to a filter box,
 * combo box or check box rebuilds a SQL query, reloads the users and redraws the grid. The loaded
 * list is kept in listeDesUsagers. Header sorting and the final selection both work on that list,
 * so it must match the rows on screen. In single mode the chosen user ends up in
 * usagerSelectionne; in multi mode the chosen users end up in LstUsagersSelectionne. The caller
 * reads them after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmRechercheUsagers : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Set only in single-selection mode, and only when the database lookup by display name
        /// returns a user. It stays null if the form is closed without a selection.
        /// </summary>
        public Entites.Usager usagerSelectionne = null;
        /// <summary>
        /// Users currently behind the grid rows. FiltrerLaListe, RemplirTbl and the header sort
        /// replace it. SelectionEtFermer looks users up in it by display name.
        /// </summary>
        private List<Usager> listeDesUsagers;
        /// <summary>
        /// Both flags are set only by the three-argument constructor, and both take the value of
        /// inclureModeles. inclureModele puts templates first in the grid and drops the Modele = 0
        /// condition from the filter query.
        /// </summary>
        private bool exclureSupervisor = false, inclureModele = false;
        /// <summary>
        /// Filled only in multi-selection mode, that is, when the checkbox column is visible. It is
        /// rebuilt each time the user confirms.
        /// </summary>
        public List<Usager> LstUsagersSelectionne;


        /// <summary>
        /// Each constructor runs InitializeComponent first, because ChargerTraduction and
        /// Chargement write to the controls it creates. The grid itself is filled later, in the
        /// Shown handler.
        /// </summary>
        public frmRechercheUsagers()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Unchecking the box after Chargement fires chkSeulementVendeur_CheckedChanged, which runs
        /// FiltrerLaListe at once. Users without a salesperson number are then kept.
        /// </summary>
        public frmRechercheUsagers(bool decocher_equipe, bool ignorer = false)
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
            if(decocher_equipe) chkSeulementVendeur.Checked = false;
        }

        /// <summary>
        /// Unchecking here fires a filter pass before the two flags below are assigned. The Shown
        /// handler reloads the grid afterwards with the flags in place.
        /// </summary>
        public frmRechercheUsagers(bool decocher_equipe, bool inclureModeles, bool ignorer = false)
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
            if (decocher_equipe) chkSeulementVendeur.Checked = false;
            this.exclureSupervisor = inclureModeles;
            this.inclureModele = inclureModeles;
        }

        /// <summary>
        /// Here the salesperson-only box keeps its designer default, checked. Disabling it stops
        /// the user from showing users without a salesperson number.
        /// </summary>
        public frmRechercheUsagers(bool seulementVendeur)
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
            if (seulementVendeur) chkSeulementVendeur.Enabled = false;
        }

        /// <summary>
        /// This is the only constructor that sets SansEquipe, which both excludes sales-team
        /// accounts from the filter query and keeps the checkbox column for multi-selection.
        /// </summary>
        public frmRechercheUsagers(int searchUsagersCrm, bool sansEqpe)
        {
            InitializeComponent();
            // Must come before unchecking the box, because the CheckedChanged event runs
            // FiltrerLaListe right away, and that query reads SansEquipe.
            SansEquipe = sansEqpe;
            this.chkSeulementVendeur.Checked = false;
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// When true, the filter query adds EstEquipe = 0, and RemplirTbl keeps the selection
        /// checkbox column visible, which switches SelectionEtFermer to multi-selection.
        /// </summary>
        public bool SansEquipe { get; set; }

        /// <summary>
        /// Affiche les usagers pour la recherche
        /// </summary>
        /// <param name="lesUsagers">Liste des usagers a afficher</param>
        public void AfficherLesUsagers(List<Usager> lesUsagers)
        {
            // Supprimer supervisor
            if (Auth.Usager == null || Auth.Usager.Id != 1 && exclureSupervisor) lesUsagers.RemoveAll(u => u.NomUsager == "supervisor");

            // Will hold the last template in the reordered list so that its row gets a thicker
            // divider, separating templates from the other users.
            Usager modele = null;
            //Mettre les modeles au debut
            if (inclureModele)
            {
                // deplacer les usagers qui ne sont pas des modeles a la fin de la liste
                var usagers = lesUsagers.FindAll(u => !u.Modele);
                // The non-templates are copied out, removed, then appended, so templates come
                // first and each group keeps its relative order. The list passed in is changed in
                // place, which also reorders listeDesUsagers when it is the same list.
                lesUsagers.RemoveAll(u => !u.Modele);
                lesUsagers.AddRange(usagers);
                // Example: with order [T1, U1, T2], the list becomes [T1, T2, U1], and modele is
                // T2. It stays null if there is no template.
                modele = lesUsagers.FindLast(u => u.Modele);
            }

            // Every call rebuilds all rows from the list, so any checkbox ticks on the old rows
            // are not carried over.
            dgvUsager.Rows.Clear();
            foreach (Entites.Usager usager in lesUsagers)
            {
                // With the salesperson-only box checked, rows whose NoVendeur is blank or "0" are
                // skipped. The list itself still holds them.
                if (chkSeulementVendeur.Checked)
                    if (string.IsNullOrWhiteSpace(usager.NoVendeur) || usager.NoVendeur.Equals("0"))
                        continue;

                DataGridViewRow leRow = new DataGridViewRow();
                // CreateCells sizes the row to the grid's columns. The indices follow the designer
                // order: 0 email, 1 display name, 2 name, 3 type, 4 person in charge, 5
                // salesperson, 6 selection.
                leRow.CreateCells(dgvUsager);

                // The display name shown here is the text that SelectionEtFermer later matches
                // back to a user, which is why that lookup compares in lower case.
                leRow.Cells[1].Value = Methodes.ToLowerFirstLetterCapitalize(usager.NomUsager);
                leRow.Cells[2].Value = Methodes.ToLowerFirstLetterCapitalize(usager.Nom);
                leRow.Cells[5].Value = usager.NoVendeur;
                // The branches are checked in order: template, then sales team, then counter
                // station, then the stored employee type. A user flagged as several of these shows
                // only the first match. Template and team rows leave the email cell empty.
                if (usager.Modele)
                {
                    leRow.Cells[0].Value = Langue.IsAnglais() ? "Template" : "Modèle";
                    leRow.DefaultCellStyle.BackColor = Color.BlanchedAlmond;
                    if (modele != null)
                    {
                        if (modele.Id == usager.Id)
                        {
                            // Only the last template row gets the 2-pixel divider, which marks
                            // where the template block ends.
                            leRow.DividerHeight = 2;
                        }
                    }
                }
                else if (usager.EstEquipe)
                {
                    // Sales team and counter station are search-only pseudo types (8 and 9) of the
                    // private enum, not values of Usager.TypeEmploye.
                    leRow.Cells[3].Value = TypeEmployeToString(TypeEmployeRecherche.equipeAuxVentes, Langue.IsAnglais());
                }
                else if (usager.UsagerComptoir)
                {
                    // The email is lowered for display only. The filter query compares it with
                    // UCASE.
                    leRow.Cells[0].Value = usager.Courriel.ToLower();
                    leRow.Cells[3].Value = TypeEmployeToString(TypeEmployeRecherche.posteComptoirCaisse, Langue.IsAnglais());
                }
                else
                {
                    leRow.Cells[0].Value = usager.Courriel.ToLower();
                    leRow.Cells[3].Value = Usager.TypeEmployeToString(usager.TypeDEmploye, Langue.IsAnglais());                    
                }

                // IdGroupeNotification holds group ids joined by ';', as the group_concat in the
                // filter query returns them. Each id is converted to an int and shown by its group
                // label.
                if (!string.IsNullOrWhiteSpace(usager.IdGroupeNotification))
                {
                    // Example: "2;5" becomes the label of group 2 followed by ", " and the label
                    // of group 5. An empty value leaves the cell blank.
                    string[] lesGroupes = usager.IdGroupeNotification.Split(';');
                    string groupes = string.Empty; 
                    foreach (var s in lesGroupes)
                    {
                        // The first label starts the string, and each later label is appended
                        // after a comma separator.
                        if (string.IsNullOrWhiteSpace(groupes)) groupes = Notification.GroupeNotificationToString((Notification.GroupNotification)Convert.ToInt32(s));
                        else groupes += $", {Notification.GroupeNotificationToString((Notification.GroupNotification)Convert.ToInt32(s))}";
                    }
                    leRow.Cells[4].Value = groupes;
                }

                dgvUsager.Rows.Add(leRow);
            }

            // Clearing both the selection and the current cell leaves no row preselected, so in
            // single mode the user must pick a row before confirming.
            dgvUsager.ClearSelection();
            dgvUsager.CurrentCell = null;
        }

        /// <summary>
        /// Filtre la liste des usagers selon les valeurs des controles
        /// </summary>
        private void FiltrerLaListe()
        {
            // The text boxes use upper-case character casing, and the query compares UCASE
            // columns, so the matches ignore case.
            string nomUsager = txtNomUsager.Text.Trim();
            string nom = txtNom.Text.Trim();
            string vendeur = txtVendeur.Text.Trim();
            string courriel = txtCourriel.Text.Trim();

            // Each flag records whether its filter is in use, which decides the client-side sort
            // after loading. order3 keeps its initial zero here.
            int order1 = 0;
            int order2 = 0;
            int order3 = 0;
            int order4 = 0;
            int order5 = 0;

            // The SELECT column order is the order the reader indexes use below, 0 to 10. Column 2
            // joins first and last name, so Usager.Nom receives the full name. Column 10 is the
            // ';'-joined group ids, or '' when the user has none.
            string instructionSql = "SELECT u.id, u.nomusager, concat(u.prenom, ' ', u.nom), u.actif, u.modele, u.novendeur, u.courriel, u.estequipe, u.usagercomptoir, u.type_employe, " +
                "ifnull((select group_concat(gr.idgroupe separator ';') from usager_groupe as gr where gr.idusager = u.id),'') FROM usager as u ";

            // Index 0 is the blank row with ID -1 added in Chargement, so the join is added only
            // for a real group. The inner join keeps only members of that group.
            if(cmbResponsable.SelectedIndex > 0) instructionSql += "join usager_groupe as gr on gr.idusager = u.id and gr.idgroupe = " + cmbResponsable.SelectedValue.ToString() + " ";

            // The always-true condition lets every later filter be added with a leading AND,
            // whichever filters are present.
            instructionSql += "WHERE 1 = 1 ";

            // Templates are filtered out in SQL unless inclureModele is set. Inactive users are
            // filtered out unless their box is checked.
            if (!inclureModele) instructionSql += " and u.Modele = 0 ";
            if(!chkAffUsagerInactif.Checked) instructionSql += "and u.actif = 1 ";
            if (SansEquipe) instructionSql += "AND UCASE(u.EstEquipe) = 0 ";

            // Each text filter is a prefix match. The bound parameter gets a trailing '%' below,
            // so "DU" matches "DUBOIS" but not "LEDUC".
            if (nomUsager != "")
            {
                instructionSql += " AND UCASE(u.NomUsager) LIKE @nomUsager ";
                order1 = 1;
            }

            if (nom != "")
            {
                instructionSql += " AND (UCASE(u.Nom) LIKE @nom or UCASE(u.Prenom) LIKE @nom)";
                order2 = 1;
            }

            if (vendeur != "")
            {
                instructionSql += " AND UCASE(u.NoVendeur) LIKE @vendeur ";
                order4 = 1;
            }

            if (!string.IsNullOrWhiteSpace(courriel))
            {
                instructionSql += " AND UCASE(u.Courriel) LIKE @courriel ";
                order5 = 1;
            }

            
            // As with the group combo, index 0 is the blank entry, so no type condition is added
            // when it is chosen or when nothing is selected.
            if (cmbTypeEmployer.SelectedIndex > 0)
            {
                // SelectedValue comes from the untyped ID column of the DataTable built in
                // Chargement, so it is a string, and it is converted before the enum cast.
                var val = (TypeEmployeRecherche)Convert.ToInt32(cmbTypeEmployer.SelectedValue);

                if (val == TypeEmployeRecherche.equipeAuxVentes)
                {
                    instructionSql += "and u.estequipe = 1 ";
                }
                else if (val == TypeEmployeRecherche.posteComptoirCaisse)
                {
                    instructionSql += "and u.usagercomptoir = 1 ";
                }
                else {
                    // For the real employee types 0 to 7, the enum value goes straight into the
                    // type_employe comparison. Team and counter accounts are excluded, matching
                    // how AfficherLesUsagers labels them.
                    instructionSql += "and u.type_employe = " + cmbTypeEmployer.SelectedValue.ToString() + " and u.estequipe = 0 and u.usagercomptoir = 0 ";
                }
            }

            List<Usager> list;
            // The using block disposes the connection wrapper at the end, even if the query
            // throws.
            using (var dbConn = new Connexion(true))
            {
                var cmd = dbConn.MySqlCommande;
                cmd.CommandText = instructionSql;
                // The parameters are added under the same conditions that added their placeholders
                // above, so each placeholder in the SQL has a value.
                if (nomUsager != "") cmd.Parameters.AddWithValue("@nomUsager", nomUsager + "%");
                if (nom != "") cmd.Parameters.AddWithValue("@nom", nom + "%");
                if (vendeur != "") cmd.Parameters.AddWithValue("@vendeur", vendeur + "%");
                if (!string.IsNullOrWhiteSpace(courriel)) cmd.Parameters.AddWithValue("@courriel", courriel + "%");
                cmd.Connection.Open();
                // All rows are read into new Usager objects before the connection is closed.
                // Nothing keeps the reader afterwards.
                var reader = cmd.ExecuteReader();

                list = new List<Usager>();
                while (reader.Read())
                {
                    var usager = new Usager();
                    usager.Id = reader.GetInt32(0);
                    usager.NomUsager = reader.GetString(1);
                    // Nom gets the "first last" text built by concat in the query, not the bare
                    // last name.
                    usager.Nom = reader.GetString(2);
                    usager.Actif = Convert.ToBoolean(reader.GetInt16(3));
                    usager.Modele = Convert.ToBoolean(reader.GetInt16(4));
                    usager.NoVendeur = reader.GetString(5);
                    usager.Courriel = reader.GetString(6);
                    usager.EstEquipe = Convert.ToBoolean(reader.GetInt16(7));
                    usager.UsagerComptoir = Convert.ToBoolean(reader.GetInt16(8));
                    // The stored integer is cast straight to Usager.TypeEmploye. The same integers
                    // 0 to 7 are what the type combo sends in its filter.
                    usager.TypeDEmploye = (Usager.TypeEmploye)reader.GetInt16(9);
                    // This ';'-joined string is what AfficherLesUsagers and the header sort split
                    // to build the person-in-charge text.
                    usager.IdGroupeNotification = reader.GetString(10);

                    list.Add(usager);
                }

                // The parameters are cleared, so the same command object can be used again without
                // leftover values.
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }


            // The order5 flag is not part of this sum. If only the email filter is filled, the
            // list is ordered by display name alone.
            if (order1 + order2 + order3 + order4 == 0)
            {
                list = list.OrderBy(u => u.NomUsager).ToList();
            }
            else
            {
                // Each OrderBy re-sorts the whole list, and OrderBy is stable. The last key
                // applied becomes the primary order, and earlier keys break ties. Example: with
                // the name and salesperson filters set, rows end up ordered by NoVendeur, with
                // equal numbers ordered by Nom.
                if (order1 > 0) list = list.OrderBy(u => u.NomUsager).ToList();
                if (order2 > 0) list = list.OrderBy(u => u.Nom).ToList();
                if (order3 > 0) list = list.OrderBy(u => u.Prenom).ToList();
                if (order4 > 0) list = list.OrderBy(u => u.NoVendeur).ToList();
                if (order5 > 0) list = list.OrderBy(u => u.Courriel).ToList();
            }

            // The loaded list is kept so that header sorting and selection match the rows just
            // drawn.
            listeDesUsagers = list;
            AfficherLesUsagers(list);
        }

        /// <summary>
        /// Applique la selection de l'ùsager et termine
        /// </summary>
        private void SelectionEtFermer()
        {
            // Mode Multiselect
            if (ColSelectionUsagers.Visible)
            {
                // Terminer d'abord l'edit en cours pour etre sûr d'obtenir la bonne valeur
                if (dgvUsager.IsCurrentCellDirty)
                    dgvUsager.EndEdit();

                // compter les checkbox de row cochées
                int nb = 0;
                // A checkbox cell that was never set holds null, so null is checked before the
                // bool cast. RemplirTbl sets the cells to false for the first fill.
                foreach (DataGridViewRow row in dgvUsager.Rows)
                {
                    if (row.Cells["ColSelectionUsagers"].Value != null)
                        if ((bool)row.Cells["ColSelectionUsagers"].Value) nb++;
                }


                // With no selected cell and no ticked box there is nothing to return. The form
                // stays open after the message.
                if (dgvUsager.SelectedCells.Count <= 0 && nb <= 0)
                {
                    var message = Langue.IsAnglais() ? "You must select at least one user" : "Vous devez sélectionner au moins un usager";
                    MessageBox.Show(message, "Attention"); 
                }
                else
                {
                    // The three cases are: several ticked boxes give all of them, one ticked box
                    // gives that one, and no ticked box gives the row of the first selected cell.
                    LstUsagersSelectionne = new List<Usager>();
                    // Rows are scanned in grid order, so the list follows the order on screen.
                    if (nb > 1) // mode multiselection
                    {
                        // Ajouter les valeurs
                        foreach (DataGridViewRow row in dgvUsager.Rows)
                        {
                            string nomUsager = (string)row.Cells["colUsager"].Value;
                            if (row.Cells["ColSelectionUsagers"].Value as bool? == true && !string.IsNullOrWhiteSpace(nomUsager))
                            {
                                // The cell holds a recapitalised display name, so both sides are
                                // lowered before matching it against listeDesUsagers.
                                var u = listeDesUsagers.Find(usa => usa.NomUsager.ToLower() == nomUsager.ToLower());
                                LstUsagersSelectionne.Add(u);
                            }
                        }
                    }
                    else if (nb == 1)
                    {
                        // The loop stops at the first ticked row, since nb already says it is the
                        // only one.
                        foreach (DataGridViewRow row in dgvUsager.Rows)
                        {
                            string nomUsager = (string)row.Cells["colUsager"].Value;
                            if (row.Cells["ColSelectionUsagers"].Value as bool? == true && !string.IsNullOrWhiteSpace(nomUsager))
                            {
                                var u = listeDesUsagers.Find(usa => usa.NomUsager.ToLower() == nomUsager.ToLower());
                                LstUsagersSelectionne.Add(u);
                                break;
                            }
                        }
                    }
                    else 
                    {
                        // Reached only when no box is ticked but a cell is selected. The row of
                        // the first selected cell supplies the display name.
                        string nomUsager = (string)dgvUsager.Rows[dgvUsager.SelectedCells[0].RowIndex].Cells["colUsager"].Value;
                        if (!string.IsNullOrWhiteSpace(nomUsager))
                        {
                            var u = listeDesUsagers.Find(usa => usa.NomUsager.ToLower() == nomUsager.ToLower());
                            LstUsagersSelectionne.Add(u);
                        }
                    }

                    this.Close();
                }
            }
            else
            {
                // Single mode uses full-row selection, and the grid allows only one selected row,
                // so at most one row is read here.
                if (dgvUsager.SelectedRows.Count <= 0)
                {
                    var message = Langue.IsAnglais() ? "You must select a user" : "Vous devez sélectionner un usager";
                    MessageBox.Show(message, "Attention");
                }
                else
                {
                    // Cell 1 is the display name column.
                    var nomUsager = dgvUsager.SelectedRows[0].Cells[1].Value.ToString();
                    // Unlike multi mode, the user is reloaded from the database by display name
                    // rather than taken from listeDesUsagers.
                    Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParNomUsager(nomUsager, null, null);

                    // The form closes only if the lookup returns a user. Otherwise it stays open
                    // with no message.
                    if (usager != null)
                    {
                        usagerSelectionne = usager;
                        this.Close();
                    }
                }
            }         
        }

        /// <summary>
        /// applique les traduction des strings
        /// </summary>
        private void ChargerTraduction()
        {
            // Only English needs changes here. The French texts are already set by the designer,
            // apart from the captions it takes from the en_CA resource class.
            if (Langue.IsAnglais())
            {
                this.Text = "User Search";
                chkAffUsagerInactif.Text = "Show inactive users";
                colUsager.HeaderText = "Display name";
                colNom.HeaderText = "Name";
                colVendeur.HeaderText = "Salesperson #";
                ColCourriel.HeaderText = "Email address";
                ColTypeEmployer.HeaderText = "Employee type";
                ColResponsable.HeaderText = "Person in charge";
            }
        }

        /// <summary>
        /// Charge controles du formulaire
        /// </summary>
        private void Chargement()
        {
            // EvenementControle is given the four text boxes and both combo boxes before the combo
            // boxes are bound.
            var evenement = new EvenementControle(this);
            evenement.ActiverEntree(this.txtNom, this.txtNomUsager, this.txtVendeur, this.txtCourriel, this.cmbTypeEmployer, this.cmbResponsable);

            // The columns are added without a type, so IDs are stored as strings. This is why
            // FiltrerLaListe converts SelectedValue. Each combo gets a leading blank row with ID
            // -1 that stands for "no filter".
            var dt = new System.Data.DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            // The blank row sits at index 0, which is why the filter checks test SelectedIndex > 0
            // rather than >= 0.
            dt.Rows.Add(-1, string.Empty);
            foreach (var val in Enum.GetValues(typeof(TypeEmployeRecherche)).Cast<TypeEmployeRecherche>().OrderBy(t => TypeEmployeToString(t, Langue.IsAnglais())))
            {
                dt.Rows.Add((int)val, TypeEmployeToString(val, Langue.IsAnglais()));
            }
            this.cmbTypeEmployer.ValueMember = "ID";
            this.cmbTypeEmployer.DisplayMember = "Description";
            this.cmbTypeEmployer.DataSource = dt;
            // Setting SelectedIndex to -1 after binding leaves the combo empty instead of showing
            // its first row.
            this.cmbTypeEmployer.SelectedIndex = -1;

            dt = new System.Data.DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            dt.Rows.Add(-1, string.Empty);
            // The groups are listed by their labels, in the same way as the employee types above.
            foreach (var val in Enum.GetValues(typeof(Notification.GroupNotification)).Cast<Notification.GroupNotification>().OrderBy(t => Notification.GroupeNotificationToString(t)))
            {
                dt.Rows.Add((int)val, Notification.GroupeNotificationToString(val));
            }
            this.cmbResponsable.ValueMember = "ID";
            this.cmbResponsable.DisplayMember = "Description";
            this.cmbResponsable.DataSource = dt;
            this.cmbResponsable.SelectedIndex = -1;


            // The handlers are attached only after binding and resetting the index, so filling the
            // combo boxes does not run a database query during construction.
            this.cmbTypeEmployer.SelectedIndexChanged += cmbTypeEmployer_SelectedIndexChanged;
            this.cmbResponsable.SelectedIndexChanged += cmbResponsable_SelectedIndexChanged;

        }

        /// <summary>
        /// Remplir la table avec la liste des usagers
        /// </summary>
        private void RemplirTbl()
        {
            // Both branches load the same full list. They differ only in whether the selection
            // checkbox column stays visible, which decides single or multi-selection in
            // SelectionEtFermer.
            if (SansEquipe)
            {               
                listeDesUsagers = Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersPourRecherche(inclureModele);
                this.AfficherLesUsagers(listeDesUsagers);

                dgvUsager.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Setting each checkbox cell to false replaces the initial null, so the cells hold
                // a bool before the user ticks anything.
                for (int i = 0; i < dgvUsager.Rows.Count; i++)
                {
                    dgvUsager.Rows[i].Cells["ColSelectionUsagers"].Value = false;
                }
            }
            else
            {
                // This is the full list for the chosen template setting, with none of the
                // on-screen filters applied.
                listeDesUsagers = Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersPourRecherche(inclureModele);
                this.AfficherLesUsagers(listeDesUsagers);
                // Hiding the column switches SelectionEtFermer to its single-selection branch.
                this.ColSelectionUsagers.Visible = false;
            }
        }

        /// <summary>
        /// Convertis un type d'employé en chaine de caractère
        /// </summary>
        /// <param name="role">L'employé</param>
        /// <param name="isAnglais">Vrai pour anglais, faux pour français</param>
        /// <returns></returns>
        private string TypeEmployeToString(TypeEmployeRecherche role, bool isAnglais)
        {
            // The labels for 8 and 9 are also used by the header sort on the type column. Changing
            // them here without changing them there would make the sort differ from the text
            // shown.
            switch (role)
            {
                case TypeEmployeRecherche.autres: return isAnglais ? "Other(s)" : "Autre(s)";
                case TypeEmployeRecherche.ventes: return isAnglais ? "Sales" : "Ventes";
                case TypeEmployeRecherche.entrepot: return isAnglais ? "Warehouse" : "Entrepôt";
                case TypeEmployeRecherche.livreur: return isAnglais ? "Delivery person" : "livreur";
                case TypeEmployeRecherche.installateurinterne: return isAnglais ? "Installer (employee)" : "Installateur (employé)";
                case TypeEmployeRecherche.installateurexterne: return isAnglais ? "Installer (external)" : "Installateur (externe)";
                case TypeEmployeRecherche.comptabilite: return isAnglais ? "Accounting" : "Comptabilité";
                case TypeEmployeRecherche.responsableapprovisionnement : return isAnglais ? "Purchasing Manager" : "Responsable à l'approvisionnement";
                case TypeEmployeRecherche.equipeAuxVentes: return isAnglais ? "Sales team" : "Équipe aux ventes";
                case TypeEmployeRecherche.posteComptoirCaisse: return isAnglais ? "Counter / cash / warehouse station" : "Poste comptoir / caisse / entrepôt";
                // Any value outside the enum gives an empty label.
                default: return string.Empty;
            }
        }

        #region "Évennements"

        /// <summary>
        /// The toolbar select button and a double-click on a data row both go through
        /// SelectionEtFermer.
        /// </summary>
        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            SelectionEtFermer();
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }

        private void txtNomUsager_KeyUp(object sender, KeyEventArgs e)
        {
            // The Down arrow key moves focus from the filter box to the grid, so the user can move
            // through the results with the keyboard.
            if (e.KeyCode == Keys.Down)
            {
                dgvUsager.Focus();
            }
        }

        private void txtNom_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvUsager.Focus();
            }
        }

        private void txtPrenom_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvUsager.Focus();
            }
        }

        private void txtVendeur_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvUsager.Focus();
            }
        }

        private void qitmViderChamps_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Each text reset fires its TextChanged filter, and resetting the combo boxes to -1
            // fires their filters too. RemplirTbl then reloads the unfiltered list, so the final
            // grid holds all users again.
            txtNom.Text = "";
            txtNomUsager.Text = "";
            txtVendeur.Text = "";
            this.txtCourriel.ResetText();
            this.cmbResponsable.SelectedIndex = -1;
            this.cmbTypeEmployer.SelectedIndex = -1;
            RemplirTbl();
        }

        private void txtNomUsager_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtNom_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtPrenom_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtVendeur_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void chkSeulementVendeur_CheckedChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void frmRechercheUsagers_SizeChanged(object sender, EventArgs e)
        {
            // Each filter box is set 2 pixels narrower than the grid column below it and placed 2
            // pixels after the previous box, all at y = 93. Example: if ColCourriel is 200 wide,
            // txtCourriel becomes 198, and txtNomUsager starts at 12 + 198 + 2 = 212.
            txtCourriel.Width = this.ColCourriel.Width - 2;
            txtNomUsager.Width = dgvUsager.Columns["colUsager"].Width - 2;
            // The boxes depend on one another's positions, so they must be placed left to right in
            // the grid's column order. The email box keeps its designer x of 12.
            txtNomUsager.Location = new Point(txtCourriel.Location.X + txtCourriel.Width + 2, 93);
            txtNom.Width = dgvUsager.Columns["colNom"].Width - 2;
            txtNom.Location = new Point(txtNomUsager.Location.X + txtNomUsager.Width + 2, 93);            
            this.cmbTypeEmployer.Width = this.ColTypeEmployer.Width - 2;
            cmbTypeEmployer.Location = new Point(txtNom.Location.X + txtNom.Width + 2, 93);
            this.cmbResponsable.Width = this.ColResponsable.Width - 2;
            cmbResponsable.Location = new Point(cmbTypeEmployer.Location.X + cmbTypeEmployer.Width + 2, 93);
            txtVendeur.Width = dgvUsager.Columns["colVendeur"].Width - 2;
            txtVendeur.Location = new Point(cmbResponsable.Location.X + cmbResponsable.Width + 2, 93);
        }

        private void chkAffUsagerInactif_CheckedChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void frmRechercheUsagers_Shown(object sender, EventArgs e)
        {
            // Refresh paints the form before the database load in RemplirTbl, so the window
            // appears before the grid is filled.
            this.Refresh();
            this.RemplirTbl();
            // Called by hand once the rows are loaded, so the boxes line up with the column
            // widths. The handler does not use its arguments, so null is passed for both.
            frmRechercheUsagers_SizeChanged(null, null);
        }

        private void txtCourriel_TextChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void txtCourriel_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                dgvUsager.Focus();
            }
        }

        private void dgvUsager_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sorting is done here rather than by the grid, because every text column uses
            // Programmatic sort mode. Only left clicks on sortable columns are handled.
            if (e.Button == MouseButtons.Left && dgvUsager.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                bool ascending = false;
                // A column that is not already ascending becomes ascending, so the first click
                // sorts ascending and the next click flips to descending.
                if (dgvUsager.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != System.Windows.Forms.SortOrder.Ascending)
                {
                    ascending = true;
                    dgvUsager.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                }
                else
                {
                    dgvUsager.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                }
                // The glyph is cleared on every other column, so only the clicked column shows a
                // sort direction.
                foreach (DataGridViewColumn col in dgvUsager.Columns)
                {
                    if (col.Index == e.ColumnIndex) continue;
                    else col.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
                }

                // Each case sorts listeDesUsagers ascending and reverses it for descending.
                // AfficherLesUsagers then moves templates to the top again when inclureModele is
                // set, so the sort only orders rows within each group.
                switch (dgvUsager.Columns[e.ColumnIndex].Name)
                {
                    case "colUsager":
                        listeDesUsagers = listeDesUsagers.OrderBy(r => r.NomUsager).ToList();
                        if (!ascending) listeDesUsagers.Reverse();
                        break;
                    case "ColCourriel":
                        listeDesUsagers = listeDesUsagers.OrderBy(r => r.Courriel).ToList();
                        if (!ascending) listeDesUsagers.Reverse();
                        break;
                    case "colNom":
                        listeDesUsagers = listeDesUsagers.OrderBy(r => r.Nom).ToList();
                        if (!ascending) listeDesUsagers.Reverse();
                        break;
                    case "colPrenom":
                        listeDesUsagers = listeDesUsagers.OrderBy(r => r.Prenom).ToList();
                        if (!ascending) listeDesUsagers.Reverse();
                        break;
                    case "colVendeur":
                        listeDesUsagers = listeDesUsagers.OrderBy(r => r.NoVendeur).ToList();
                        if (!ascending) listeDesUsagers.Reverse();
                        break;
                    case "ColTypeEmployer":
                        // The sort key copies how AfficherLesUsagers labels the type column, with
                        // team and counter flags taking priority over the stored type.
                        listeDesUsagers = listeDesUsagers.OrderBy(r => {
                            var t = Usager.TypeEmployeToString(r.TypeDEmploye, Langue.IsAnglais());
                            if (r.EstEquipe) t = Langue.IsAnglais() ? "Sales team" : "Équipe aux ventes";
                            else if (r.UsagerComptoir) t = Langue.IsAnglais() ? "Counter / cash / warehouse station" : "Poste comptoir / caisse / entrepôt";
                            return t;
                        }).ToList();
                        if (!ascending) listeDesUsagers.Reverse();
                        break;
                    case "ColResponsable":
                        // The key is the same comma-joined label text shown in the
                        // person-in-charge column, so users with no group (empty string) sort
                        // first in ascending order.
                        listeDesUsagers = listeDesUsagers.OrderBy(r => {
                            var groupes = string.Empty;
                            if (!string.IsNullOrWhiteSpace(r.IdGroupeNotification))
                            {
                                string[] lesGroupes = r.IdGroupeNotification.Split(';');
                                foreach (var s in lesGroupes)
                                {
                                    if (string.IsNullOrWhiteSpace(groupes)) groupes = Notification.GroupeNotificationToString((Notification.GroupNotification)Convert.ToInt32(s));
                                    else groupes += $", {Notification.GroupeNotificationToString((Notification.GroupNotification)Convert.ToInt32(s))}";
                                }
                            }
                            return groupes;
                        }).ToList();
                        if (!ascending) listeDesUsagers.Reverse();
                        break;
                }                
                // Redrawing rebuilds every row, so any selection or ticked boxes from before the
                // sort are not kept.
                AfficherLesUsagers(listeDesUsagers);
            }
        }

        private void dgvUsager_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on the header row gives RowIndex -1. Only data rows trigger a
            // selection.
            if (e.RowIndex <= -1) return;
            SelectionEtFermer();
        }

        private void cmbTypeEmployer_SelectedIndexChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }

        private void cmbResponsable_SelectedIndexChanged(object sender, EventArgs e)
        {
            FiltrerLaListe();
        }
        #endregion

        /// <summary>
        /// Values 0 to 7 match the integers stored in type_employe and are sent to the query as
        /// they are. Values 8 and 9 exist only for this search and stand for the team and counter
        /// flags.
        /// </summary>
        private enum TypeEmployeRecherche
        {
            autres = 0,
            ventes = 1,
            entrepot = 2,
            livreur = 3,
            installateurinterne = 4,
            installateurexterne = 5,
            comptabilite = 6,
            responsableapprovisionnement = 7,
            /// <summary>
            /// FiltrerLaListe and AfficherLesUsagers test for these two values before falling back
            /// to the stored employee type.
            /// </summary>
            equipeAuxVentes = 8,
            posteComptoirCaisse = 9,
        }
    }
}
