/*
 * Shows a searchable grid of service providers and employees and returns the caller's pick,
 * optionally colouring each row by its availability on a chosen day. The supplier list is loaded
 * once per date into lstFournService. Each of the four search boxes stores its own match list in
 * filtre, and Rechercher intersects the active lists before RemplirTableau redraws the grid.
 * Changing the date reloads the list and re-points the stored matches at the new objects.
 * Selection fills LstFournSelectionne and DateSelectionne and then closes the form, so the caller
 * reads those public fields after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.Comptabilite;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Livraisons;
using System.Drawing;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmRechercheFournService : QRibbonForm
    {
        /// <summary>
        /// Tells the form who opened it: livraison changes the window title and makes selection
        /// open the calendar when no date label is set.
        /// </summary>
        public enum AppelerPar { autre, livraison };

        /// <summary>
        /// Master list of suppliers for the current date; every filter list and every selection
        /// lookup is taken from it. It stays null until a date is chosen when availability is
        /// shown, and the text handlers return early in that state.
        /// </summary>
        List<Fournisseur> lstFournService;
        /// <summary>
        /// Result for the caller, set just before Close; it keeps its previous value, null on a
        /// fresh form, if the form is closed without a selection.
        /// </summary>
        public List<Fournisseur> LstFournSelectionne;
        /// <summary>
        /// Date that goes with LstFournSelectionne, copied from the calendar at selection time.
        /// </summary>
        public DateTime DateSelectionne;
        /// <summary>
        /// One entry per search box, keyed code, nom, type and noFourn; slot 0 holds a bool telling
        /// whether the box has text, and slot 1 holds the suppliers it matches.
        /// </summary>
        SortedList<string, object[]> filtre;
        /// <summary>
        /// When true, rows are coloured red or orange for the calendar date and the date controls
        /// stay visible.
        /// </summary>
        bool afficherDisponibilite;
        /// <summary>
        /// Set by qVider_MenuItemActivated while it resets the boxes, so the TextChanged handlers
        /// fired by ResetText do nothing.
        /// </summary>
        bool isViderChamp;
        /// <summary>
        /// Public flag the caller sets before showing the form; the Shown handler then hides the
        /// date label and arrows so the day cannot be changed.
        /// </summary>
        public bool BloquerChangementDeDate;
        AppelerPar appelePar;
        /// <summary>
        /// Only the delivery constructor sets this; it chooses the assignment type passed to
        /// frmHoraire.
        /// </summary>
        TypeLivraison typeLivraison;

        public frmRechercheFournService(bool multiselect, DateTime dateDemandee, bool afficherDisponibilite, AppelerPar appelePar)
        {
            InitializeComponent();

            this.appelePar = appelePar;

            // Column 6 is ColOccupe, whose designer header is the French word.
            if (Langue.IsAnglais())
                dgvFournisseur.Columns[6].HeaderText = "Busy";

            // Registers the four search boxes with EvenementControle.ActiverEntree.
            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtCode, txtNoFourn, txtNom, txtType });

            // The four keys must exist before any TextChanged handler or Rechercher runs, because
            // they index filtre directly.
            filtre = new SortedList<string, object[]>();
            filtre.Add("code", new object[2]);
            filtre.Add("nom", new object[2]);
            filtre.Add("type", new object[2]);
            filtre.Add("noFourn", new object[2]);

            filtre["code"].SetValue(false, 0);
            filtre["code"].SetValue(new List<Fournisseur>(), 1);

            filtre["nom"].SetValue(false, 0);
            filtre["nom"].SetValue(new List<Fournisseur>(), 1);

            filtre["type"].SetValue(false, 0);
            filtre["type"].SetValue(new List<Fournisseur>(), 1);

            filtre["noFourn"].SetValue(false, 0);
            filtre["noFourn"].SetValue(new List<Fournisseur>(), 1);

            // The checkbox column only shows for multiple selection; RemplirTableau still fills it
            // with false in every row.
            ColSelectionner.Visible = multiselect;

            this.afficherDisponibilite = afficherDisponibilite;
            this.isViderChamp = false;

            // new DateTime(1, 1, 1) is default(DateTime), which callers pass to mean no date. A
            // real date selects that day and runs the date handler, which loads lstFournService
            // and fills the grid.
            if (dateDemandee.Date != new DateTime(1, 1, 1).Date)
            {
                this.monthCalendar1.SelectionStart = dateDemandee;

                monthCalendar1_DateSelected(null, null);
            }

            // Without availability the date controls are hidden and the list is loaded here. If a
            // date was also given, the list was already loaded once by the date handler above and
            // is loaded again here.
            if (!afficherDisponibilite)
            {
                lblDate.Visible = false;
                monthCalendar1.Visible = false;
                lblIndisponible.Visible = false;
                lblOccupe.Visible = false;
                btnDatePrecedente.Visible = false;
                btnDateSuivante.Visible = false;

                lstFournService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseurServciceEtEmploye(true);
                RemplirTableau(lstFournService);
            }
            else if (afficherDisponibilite && dateDemandee.Date == new DateTime(1, 1, 1).Date)
            {
                if (Langue.IsAnglais())
                {
                    lblDate.Text = "Select your date";
                }
                else
                {
                    lblDate.Text = "Sélectionner votre date";
                }
                lblDate_Click(null, null);
            }
            if (Langue.IsAnglais())
            {
                lblIndisponible.Text = "Unavailable";
                lblOccupe.Text = "Busy";
                Text = "Service provider search";
            }
        }

        // Pour la sélection d'un livreur dans le processus de livraison
        public frmRechercheFournService(bool multiselect, DateTime dateDemandee, bool afficherDisponibilite, TypeLivraison typeLivraison, AppelerPar appelePar, bool selectionLivreur)
        {
            InitializeComponent();

            this.appelePar = appelePar;

            if (Langue.IsAnglais())
                dgvFournisseur.Columns[6].HeaderText = "Busy";

            EvenementControle ec = new EvenementControle(this);
            ec.ActiverEntree(new Control[] { txtCode, txtNoFourn, txtNom, txtType });

            filtre = new SortedList<string, object[]>();
            filtre.Add("code", new object[2]);
            filtre.Add("nom", new object[2]);
            filtre.Add("type", new object[2]);
            filtre.Add("noFourn", new object[2]);

            filtre["code"].SetValue(false, 0);
            filtre["code"].SetValue(new List<Fournisseur>(), 1);

            filtre["nom"].SetValue(false, 0);
            filtre["nom"].SetValue(new List<Fournisseur>(), 1);

            filtre["type"].SetValue(false, 0);
            filtre["type"].SetValue(new List<Fournisseur>(), 1);

            filtre["noFourn"].SetValue(false, 0);
            filtre["noFourn"].SetValue(new List<Fournisseur>(), 1);

            ColSelectionner.Visible = multiselect;

            this.afficherDisponibilite = afficherDisponibilite;
            this.typeLivraison = typeLivraison;
            this.isViderChamp = false;

            // As in the first constructor, a non-default date loads the list immediately through
            // the date handler.
            if (dateDemandee.Date != new DateTime(1, 1, 1).Date)
            {
                this.monthCalendar1.SelectionStart = dateDemandee;

                monthCalendar1_DateSelected(null, null);
            }

            if (!afficherDisponibilite)
            {
                lblDate.Visible = false;
                monthCalendar1.Visible = false;
                lblIndisponible.Visible = false;
                lblOccupe.Visible = false;
                btnDatePrecedente.Visible = false;
                btnDateSuivante.Visible = false;

                lstFournService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseurServciceEtEmploye(true);
                RemplirTableau(lstFournService);
            }
            else if (afficherDisponibilite && dateDemandee.Date == new DateTime(1, 1, 1).Date)
            {
                if (Langue.IsAnglais())
                {
                    lblDate.Text = "Select your date";
                }
                else
                {
                    lblDate.Text = "Sélectionner votre date";
                }
                lblDate_Click(null, null);
            }
            if (Langue.IsAnglais())
            {
                lblIndisponible.Text = "Unavailable";
                lblOccupe.Text = "Busy";
                Text = "Service provider search";
            }
            // Only delivery callers get the prompt title; it overrides the English title set just
            // above.
            if (this.appelePar == AppelerPar.livraison)
            {
                if (selectionLivreur)
                {
                    if (Langue.IsAnglais())
                    {
                        Text = "Select your desired date and delivery man";
                    }
                    else
                    {
                        Text = "Sélectionner votre date et votre livreur désirés";
                    }
                }
                else
                {
                    if (Langue.IsAnglais())
                    {
                        Text = "Select your desired date and service provider";
                    }
                    else
                    {
                        Text = "Sélectionner votre date et votre fournisseur de service désirés";
                    }
                }
            }
        }

        /// <summary>
        /// Critère de recherche
        /// </summary>
        private void Rechercher()
        {
            bool init = true;
            List<Fournisseur> listeFinale = new List<Fournisseur>();

            bool aucuneRecherche = true;
            // s'assurer d'envoyer le moins de données possible
            foreach (string key in filtre.Keys)
            {
                if ((bool)filtre[key].GetValue(0))
                {
                    aucuneRecherche = false;

                    // The first active list is used without copying; later steps build new lists
                    // rather than change it.
                    if (init)
                    {
                        listeFinale = (List<Fournisseur>)filtre[key].GetValue(1);
                        init = false;
                        continue;
                    }

                    List<Fournisseur> listeIntersect = new List<Fournisseur>();
                    foreach (Fournisseur fs in listeFinale)
                    {
                        // Matches use Fournisseur's == operator; every filter list is built from
                        // lstFournService, so the same objects appear in each list.
                        foreach (Fournisseur lstfs in (List<Fournisseur>)filtre[key].GetValue(1))
                        {
                            if (lstfs == fs)
                            {
                                listeIntersect.Add(fs);
                                break;
                            }
                        }
                    }
                    listeFinale = listeIntersect;
                }
            }

            if (!aucuneRecherche)
                RemplirTableau(listeFinale);
            else
                RemplirTableau(lstFournService);
        }

        /// <summary>
        /// Replaces the rows with one per supplier, sorted by CleTri. Cells map to columns 0 code, 1
        /// name, 2 type, 3 number, 4 hidden id, 5 comment, 6 busy. The id in column 4 is what the
        /// selection handler looks up.
        /// </summary>
        private void RemplirTableau(List<Fournisseur> lst)
        {
            // Rows are rebuilt from scratch each time; the cursor shows busy while the
            // availability lookups run.
            dgvFournisseur.Rows.Clear();
            Cursor = Cursors.AppStarting;
            // s'assurer d'afficher le moins de données possible
            foreach (Fournisseur fs in lst.OrderBy(fs => fs.CleTri).ToList())
            {
                // Rows.Add(1) returns the index of the new row, which every cell write below uses.
                int index = dgvFournisseur.Rows.Add(1);
                dgvFournisseur.Rows[index].Cells[0].Value = fs.CleTri;

                // The name column falls back to Nom when NomAffichage is blank, but the name
                // search box only looks at NomAffichage.
                if (!string.IsNullOrWhiteSpace(fs.NomAffichage))
                    dgvFournisseur.Rows[index].Cells[1].Value = fs.NomAffichage;
                else
                    dgvFournisseur.Rows[index].Cells[1].Value = fs.Nom;

                if (fs.IdTypeFournisseurService.HasValue)
                {
                    // GetDescriptionParId returns the descriptions with French at index 0 and
                    // English at index 1; employees without a type id show the employee label
                    // instead.
                    if (Langue.IsAnglais())
                        dgvFournisseur.Rows[index].Cells[2].Value = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(fs.IdTypeFournisseurService.Value)[1];
                    else
                        dgvFournisseur.Rows[index].Cells[2].Value = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(fs.IdTypeFournisseurService.Value)[0];
                }
                else if (fs.TypeFournisseur == Fournisseur.Type.employe)
                    dgvFournisseur.Rows[index].Cells[2].Value = Fournisseur.TypeFournisseurToString(Fournisseur.Type.employe).ToUpper();

                dgvFournisseur.Rows[index].Cells[3].Value = fs.Numero;
                dgvFournisseur.Rows[index].Cells[4].Value = fs.IdFournisseur;
                dgvFournisseur.Rows[index].Cells[5].Value = fs.Commentaire;

                // Needed because the selection handler casts this cell to bool for every row; an
                // unset cell would hold null.
                dgvFournisseur.Rows[index].Cells["ColSelectionner"].Value = false;

                if (afficherDisponibilite)
                {
                    // Slot 0 of the result is a level: 2 or more paints the row IndianRed, 1
                    // paints it Orange, matching the two legend labels; slot 1 holds the
                    // occupation codes.
                    object[] dispo = fs.GetDisponibilite(monthCalendar1.SelectionStart);
                    if ((int)dispo[0] >= 2)
                    {
                        dgvFournisseur.Rows[index].DefaultCellStyle.BackColor = Color.IndianRed;

                        // For an unavailable supplier the comment cell is replaced by the period
                        // and reason of the Disponibilite record for that day, if one is found.
                        Disponibilite d = Singleton.GetInstance.GetDatabase.GetFournisseur.GetDispoParFsEtDate(fs.IdFournisseur, monthCalendar1.SelectionStart);

                        if (d != null)
                        {
                            if (Langue.IsAnglais())
                            {
                                dgvFournisseur.Rows[index].Cells[5].Value = "FROM " + d.Du.ToShortDateString() + " TO " + d.Au.ToShortDateString() + " | " + d.Raison;
                            }
                            else
                            {
                                dgvFournisseur.Rows[index].Cells[5].Value = "DU " + d.Du.ToShortDateString() + " AU " + d.Au.ToShortDateString() + " | " + d.Raison;
                            }
                        }
                    }
                    else if ((int)dispo[0] == 1)
                    {
                        dgvFournisseur.Rows[index].DefaultCellStyle.BackColor = Color.Orange;

                        // il faut supprimer les doublons
                        string[] typesOccupation = ((string)dispo[1]).Split('|');

                        string occupation = string.Empty;
                        bool init = true;

                        List<string> alreadyComputed = new List<string>();

                        foreach (string s in typesOccupation)
                        {
                            if (string.IsNullOrWhiteSpace(s))
                                continue;

                            if (alreadyComputed.Contains(s))
                                continue;

                            if (!init)
                                occupation += ", ";
                            else
                                init = false;

                            // The numeric code is cast to InstallationAssignation.Type; a value
                            // that is not one of the four listed cases adds no text.
                            InstallationAssignation.Type type = (InstallationAssignation.Type)Convert.ToInt32(s);
                            switch (type)
                            {
                                case InstallationAssignation.Type.cueillette:
                                    if (Langue.IsAnglais())
                                        occupation += "Pick up";
                                    else
                                        occupation += "Cueillette";
                                    break;
                                case InstallationAssignation.Type.installation:
                                    occupation += "Installation";
                                    break;
                                case InstallationAssignation.Type.livraison:
                                    if (Langue.IsAnglais())
                                        occupation += "Delivery";
                                    else
                                        occupation += "Livraison";
                                    break;
                                case InstallationAssignation.Type.rendezvous:
                                    occupation += "Rendez-vous";
                                    break;
                            }

                            alreadyComputed.Add(s);
                        }

                        dgvFournisseur.Rows[index].Cells[6].Value = occupation;
                    }
                }
            }

            // Clears the default current cell so that nothing counts as selected until the user
            // clicks.
            dgvFournisseur.ClearSelection();
            Cursor = Cursors.Default;
        }

        private void trDisponibilite(List<Fournisseur> lstFourns)
        {
            for (int i = 0; i < dgvFournisseur.RowCount; i++)
            {
                Fournisseur f = lstFourns[i];
                int ligne = i;

                object[] dispo = f.GetDisponibilite(monthCalendar1.SelectionStart);
                if ((int)dispo[0] >= 2)
                {
                    Disponibilite d = Singleton.GetInstance.GetDatabase.GetFournisseur.GetDispoParFsEtDate(f.IdFournisseur, monthCalendar1.SelectionStart);

                    dgvFournisseur.BeginInvoke(new Action(() =>
                    {
                        dgvFournisseur.Rows[ligne].DefaultCellStyle.BackColor = Color.IndianRed;

                        if (d != null)
                        {
                            if (Langue.IsAnglais())
                            {
                                dgvFournisseur.Rows[ligne].Cells[5].Value = $"FROM {d.Du.ToShortDateString()} TO {d.Au.ToShortDateString()} | {d.Raison}";
                            }
                            else
                            {
                                dgvFournisseur.Rows[ligne].Cells[5].Value = $"DU {d.Du.ToShortDateString()} AU {d.Au.ToShortDateString()} | {d.Raison}";
                            }
                        }
                    }));
                }
                else if ((int)dispo[0] == 1)
                {
                    string[] typesOccupation = ((string)dispo[1]).Split('|');

                    string occupation = string.Empty;
                    bool init = true;

                    List<string> alreadyComputed = new List<string>();

                    foreach (string s in typesOccupation)
                    {
                        if (string.IsNullOrWhiteSpace(s))
                            continue;

                        if (alreadyComputed.Contains(s))
                            continue;

                        if (!init)
                            occupation += ", ";
                        else
                            init = false;

                        InstallationAssignation.Type type = (InstallationAssignation.Type)Convert.ToInt32(s);
                        switch (type)
                        {
                            case InstallationAssignation.Type.cueillette:
                                if (Langue.IsAnglais())
                                    occupation += "Pick up";
                                else
                                    occupation += "Cueillette";
                                break;
                            case InstallationAssignation.Type.installation:
                                occupation += "Installation";
                                break;
                            case InstallationAssignation.Type.livraison:
                                if (Langue.IsAnglais())
                                    occupation += "Delivery";
                                else
                                    occupation += "Livraison";
                                break;
                            case InstallationAssignation.Type.rendezvous:
                                occupation += "Rendez-vous";
                                break;
                        }

                        alreadyComputed.Add(s);
                    }

                    dgvFournisseur.BeginInvoke(new Action(() =>
                    {
                        dgvFournisseur.Rows[ligne].DefaultCellStyle.BackColor = Color.Orange;
                        dgvFournisseur.Rows[ligne].Cells[6].Value = occupation;
                    }));
                }
            }
        }

        #region ctrl
        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Chooses the result in priority order: every checked row, else the row of the first
        /// selected cell. With nothing checked or selected it shows a warning. For a delivery
        /// caller with an empty date label it opens the calendar instead of closing.
        /// </summary>
        private void qSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Commits a checkbox still in edit mode so that its Value already reads true in the
            // count below.
            if (dgvFournisseur.IsCurrentCellDirty)
                dgvFournisseur.EndEdit();

            int indexSelectionner = 0;

            foreach (DataGridViewRow row in dgvFournisseur.Rows)
            {
                // Counts checked rows; every row has a bool here because RemplirTableau sets it.
                if ((bool)row.Cells["ColSelectionner"].Value)
                    indexSelectionner++;
            }

            if (dgvFournisseur.SelectedCells.Count <= 0 && indexSelectionner <= 0)
            {
                string msg = string.Empty;
                if (Langue.IsAnglais())
                    msg = "You must select at least one supplier / employee";
                else
                    msg = "Vous devez sélectionner au moins un fournisseur / employé";
                MessageBox.Show(msg, "Attention");
            }
            else if (string.IsNullOrWhiteSpace(lblDate.Text) && appelePar == AppelerPar.livraison)
            {
                lblDate_Click(null, null);
            }
            else
            {
                // The calendar's SelectionStart is taken even when availability is hidden.
                DateSelectionne = monthCalendar1.SelectionStart;
                LstFournSelectionne = new List<Fournisseur>();

                // More than one check: every checked row is added, in grid order, which is the
                // CleTri order.
                if (indexSelectionner > 1)
                {
                    foreach (DataGridViewRow row in dgvFournisseur.Rows)
                    {
                        if ((bool)row.Cells["ColSelectionner"].Value)
                        {
                            // The hidden ColId cell holds IdFournisseur, which is used to find the
                            // object in lstFournService.
                            Fournisseur f = lstFournService.Find(fs => fs.IdFournisseur == (int)row.Cells["ColId"].Value);
                            LstFournSelectionne.Add(f);
                        }
                    }
                }
                else if (indexSelectionner == 1)
                {
                    foreach (DataGridViewRow row in dgvFournisseur.Rows)
                    {
                        if ((bool)row.Cells["ColSelectionner"].Value)
                        {
                            Fournisseur f = lstFournService.Find(fs => fs.IdFournisseur == (int)row.Cells["ColId"].Value);
                            LstFournSelectionne.Add(f);
                            break;
                        }
                    }
                }
                else
                {
                    // No check: uses the row of the first selected cell, which the guard above
                    // proves exists.
                    Fournisseur f = lstFournService.Find(fs => fs.IdFournisseur == (int)dgvFournisseur.Rows[dgvFournisseur.SelectedCells[0].RowIndex].Cells["ColId"].Value);
                    LstFournSelectionne.Add(f);
                }

                Close();
            }
        }

        private void dgvFournisseur_DoubleClick(object sender, EventArgs e)
        {
            // Double-click and Enter both go through the toolbar's select action, so they follow
            // the same rules.
            qSelectionner_MenuItemActivated(null, null);
        }

        private void dgvFournisseur_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                qSelectionner_MenuItemActivated(null, null);
        }

        /// <summary>
        /// Code search is a case-insensitive prefix match on CleTri: typing AB matches AB12 but not
        /// XAB. An empty box turns the filter off and resets its list.
        /// </summary>
        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            if (isViderChamp || lstFournService == null)
                return;

            if (txtCode.TextLength == 0)
            {
                filtre["code"].SetValue(false, 0);
                filtre["code"].SetValue(new List<Fournisseur>(), 1);
                Rechercher();
            }
            else
            {
                // The box already upper-cases input through CharacterCasing; the prefix of CleTri
                // is upper-cased too before comparing.
                string mot = txtCode.Text.ToUpper();
                List<Fournisseur> lst = lstFournService.FindAll(f => f.CleTri != null && f.CleTri.Length >= mot.Length && f.CleTri.Substring(0, mot.Length).ToUpper().Equals(mot));
                filtre["code"].SetValue(true, 0);
                filtre["code"].SetValue(lst, 1);
                Rechercher();
            }
        }

        /// <summary>
        /// Name search keeps suppliers whose NomAffichage contains the typed text. The typed text
        /// is upper-cased but NomAffichage is compared as stored, and suppliers with no
        /// NomAffichage never match.
        /// </summary>
        private void txtNom_TextChanged(object sender, EventArgs e)
        {
            if (isViderChamp || lstFournService == null)
                return;

            if (txtNom.TextLength == 0)
            {
                filtre["nom"].SetValue(false, 0);
                filtre["nom"].SetValue(new List<Fournisseur>(), 1);
                Rechercher();
            }
            else
            {
                string mot = txtNom.Text.ToUpper();
                List<Fournisseur> lst = lstFournService.FindAll(f => f.NomAffichage != null && f.NomAffichage.Contains(mot));
                filtre["nom"].SetValue(true, 0);
                filtre["nom"].SetValue(lst, 1);
                Rechercher();
            }
        }

        /// <summary>
        /// Clears every filter and box and then shows the full list. isViderChamp stays true while
        /// ResetText raises the four TextChanged events, so they do not run Rechercher with some
        /// boxes cleared and others not.
        /// </summary>
        private void qVider_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            isViderChamp = true;

            filtre["code"].SetValue(false, 0);
            filtre["code"].SetValue(new List<Fournisseur>(), 1);

            filtre["nom"].SetValue(false, 0);
            filtre["nom"].SetValue(new List<Fournisseur>(), 1);

            filtre["type"].SetValue(false, 0);
            filtre["type"].SetValue(new List<Fournisseur>(), 1);

            filtre["noFourn"].SetValue(false, 0);
            filtre["noFourn"].SetValue(new List<Fournisseur>(), 1);

            txtCode.ResetText();
            txtNom.ResetText();
            txtType.ResetText();
            txtNoFourn.ResetText();

            isViderChamp = false;

            // RemplirTableau also clears the rows; the null check covers the case where no date
            // has been chosen yet.
            dgvFournisseur.Rows.Clear();
            if (lstFournService != null)
                RemplirTableau(lstFournService);
        }

        /// <summary>
        /// Type search keeps suppliers whose type description in the current language contains the
        /// typed text. It runs one description lookup per supplier on every keystroke. Suppliers
        /// without a type id have an empty description, so they never match, even though the grid
        /// shows employees with a type label.
        /// </summary>
        private void txtType_TextChanged(object sender, EventArgs e)
        {
            if (isViderChamp || lstFournService == null)
                return;

            if (txtType.TextLength == 0)
            {
                filtre["type"].SetValue(false, 0);
                filtre["type"].SetValue(new List<Fournisseur>(), 1);
                Rechercher();
            }
            else
            {
                string type = txtType.Text.ToUpper();
                List<Fournisseur> lst = new List<Fournisseur>();
                foreach (Fournisseur fs in lstFournService)
                {
                    string sType = string.Empty;

                    if (fs.IdTypeFournisseurService.HasValue)
                    {
                        if (Langue.IsAnglais())
                            sType = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(fs.IdTypeFournisseurService.Value)[1];
                        else
                            sType = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetDescriptionParId(fs.IdTypeFournisseurService.Value)[0];
                    }

                    if (sType != null && sType.Contains(type))
                        lst.Add(fs);
                }
                filtre["type"].SetValue(true, 0);
                filtre["type"].SetValue(lst, 1);
                Rechercher();
            }
        }

        /// <summary>
        /// Supplier number search is a case-insensitive prefix match on Numero, built like the code
        /// search.
        /// </summary>
        private void txtNoFourn_TextChanged(object sender, EventArgs e)
        {
            if (isViderChamp || lstFournService == null)
                return;

            if (txtNoFourn.TextLength == 0)
            {
                filtre["noFourn"].SetValue(false, 0);
                filtre["noFourn"].SetValue(new List<Fournisseur>(), 1);
                Rechercher();
            }
            else
            {
                string mot = txtNoFourn.Text.ToUpper();
                List<Fournisseur> lst = lstFournService.FindAll(f => f.Numero.Length >= mot.Length && f.Numero.Substring(0, mot.Length).ToUpper().Equals(mot));
                filtre["noFourn"].SetValue(true, 0);
                filtre["noFourn"].SetValue(lst, 1);
                Rechercher();
            }
        }

        /// <summary>
        /// The list is reloaded from the database on every date change so that availability
        /// reflects the new day. The filter lists are mapped by id onto the new instances before
        /// Rechercher runs.
        /// </summary>
        private void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Also called with null arguments from the constructors and the date arrows, so it
            // must not read sender or e.
            if (Langue.IsAnglais())
                lblDate.Text = string.Format("Availability of {0}, {1}", monthCalendar1.SelectionStart.ToLongDateString(), Methodes.JourDeLaSemaine(monthCalendar1.SelectionStart.DayOfWeek));
            else
                lblDate.Text = string.Format("Disponibilité du {0}, {1}", monthCalendar1.SelectionStart.ToLongDateString(), Methodes.JourDeLaSemaine(monthCalendar1.SelectionStart.DayOfWeek));

            monthCalendar1.Visible = false;

            // Reload for the selected day, then rebuild each stored match list from the new
            // objects by IdFournisseur. For example, an old match with id 12 is replaced by the
            // new object with id 12. This keeps the == comparison in Rechercher and the Find in
            // selection working. The on/off flags in slot 0 are left unchanged.
            lstFournService = Singleton.GetInstance.GetDatabase.GetFournisseur.GetLstFournisseurServciceEtEmploye(true);
            foreach (string key in filtre.Keys)
            {
                List<Fournisseur> anciens = (List<Fournisseur>)filtre[key].GetValue(1);
                filtre[key].SetValue(lstFournService.FindAll(f => anciens.Exists(a => a.IdFournisseur == f.IdFournisseur)), 1);
            }
            Rechercher();
        }

        /// <summary>
        /// Opens the calendar just below and to the right of the date label: with the label at
        /// (382, 28) it lands at (422, 48).
        /// </summary>
        private void lblDate_Click(object sender, EventArgs e)
        {
            monthCalendar1.Location = new Point(lblDate.Location.X + 40, lblDate.Location.Y + 20);
            monthCalendar1.Visible = true;
        }

        /// <summary>
        /// DateSelected is raised by user selection, not by setting SelectionStart in code, so the
        /// handler is called directly to redraw for the next day.
        /// </summary>
        private void btnDateSuivante_Click(object sender, EventArgs e)
        {
            monthCalendar1.SelectionStart = monthCalendar1.SelectionStart.AddDays(1);

            monthCalendar1_DateSelected(null, null);
        }

        private void btnDatePrecedente_Click(object sender, EventArgs e)
        {
            monthCalendar1.SelectionStart = monthCalendar1.SelectionStart.AddDays(-1);

            monthCalendar1_DateSelected(null, null);
        }

        /// <summary>
        /// The calendar only hides on mouse leave once the grid has rows, so on first opening
        /// without a date it stays visible until a day is picked.
        /// </summary>
        private void monthCalendar1_MouseLeave(object sender, EventArgs e)
        {
            if (dgvFournisseur.RowCount > 0)
                monthCalendar1.Visible = false;
        }

        /// <summary>
        /// Runs after the caller has had the chance to set BloquerChangementDeDate. Selection is
        /// cleared again because showing the grid can make a cell current, and the select action
        /// treats any selected cell as a choice.
        /// </summary>
        private void frmRechercheFournService_Shown(object sender, EventArgs e)
        {
            if (BloquerChangementDeDate)
            {
                lblDate.Visible = false;
                btnDatePrecedente.Visible = false;
                btnDateSuivante.Visible = false;
            }
            dgvFournisseur.ClearSelection();
        }

        /// <summary>
        /// Opens the schedule for the calendar date as a modal dialog. Pickup-style delivery types
        /// map to cueillette and the two delivery types to livraison. Any other value, including
        /// the unset field left by the first constructor, keeps installation.
        /// </summary>
        private void qitmHoraire_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            DateTime dt = monthCalendar1.SelectionStart;
            InstallationAssignation.Type type = InstallationAssignation.Type.installation;

            switch (typeLivraison)
            {
                case TypeLivraison.rammasseChezFournisseur:
                case TypeLivraison.remisParVous:
                case TypeLivraison.cueilletteUlterieur:
                case TypeLivraison.remisParEntrepot:
                case TypeLivraison.factureDirecte:
                    type = InstallationAssignation.Type.cueillette;
                    break;
                case TypeLivraison.livraisonAvantInstallation:
                case TypeLivraison.livraison:
                    type = InstallationAssignation.Type.livraison;
                    break;
            }


            frmHoraire f = new frmHoraire(dt, type);
            f.ShowDialog();
        }
        #endregion
    }
}
