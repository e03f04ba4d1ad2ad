/*
 * Edits one manufacturing-process record at a time, loading it by code and saving its fields, its
 * manufacturing stations and its product categories to the database. The constructor fills the
 * unit, type, station and category lists once, and hooks change handlers that set isModify and
 * enable the Save button. Loading goes through txtCodeProcede_Validating, which the search,
 * navigation, code-change and save paths all call after setting txtCodeProcede.Modified to true.
 * Before loading another record, clearing the screen or closing, the form offers to save pending
 * changes through Enregistrer; if that save fails, the action stops. procedeEnCours holds the
 * loaded record, or null while a new or blank code is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmProcedeFabrication : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Dirty flag raised by TextChangedEvent and both ItemCheck handlers, and cleared by
        /// ViderEcran, by the end of a load in txtCodeProcede_Validating and by Enregistrer; every
        /// navigation, clear and close path reads it to decide whether to prompt for a save.
        /// </summary>
        private bool isModify = false;
        /// <summary>
        /// Record found for the code in txtCodeProcede at the last load; while it is non-null,
        /// Enregistrer saves under its Code rather than the box's text, and Delete and Change code
        /// act on it.
        /// </summary>
        private ProcedeFabrication procedeEnCours = null;

        /// <summary>
        /// Builds the designer controls, applies English texts when needed, then fills the lists
        /// and hooks the handlers; the order matters because the later steps use controls created
        /// by InitializeComponent.
        /// </summary>
        public frmProcedeFabrication()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Only the English branch exists; when Langue.IsAnglais() is false, the texts set in
        /// InitializeComponent stay as they are.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Manufacturing process";

                qitmQuit.Title = "Close";
                qitmEnregistrer.Title = "Save";
                qitmSupprimer.Title = "Delete";
                qitmViderEcran.Title = "Empty screen";
                qitmChangerCode.Title = "Change code";

                label1.Text = "Process";
                chkActif.Text = "Active";
                label8.Text = "Unit of measure";
                label9.Text = "Cost";
                label10.Text = "Price";
                label5.Text = "Please check the manufacturing stations on which this process will be performed";
                label211.Text = "Please check the product categories for which this manufacturing process will be available when searching during billing. If no category is checked, this process will be available for all products during billing.";
                chkOptionSupplementaire.Text = "Specify an additional option during billing";
                chkApprobationCompletion.Text = "Approval from a person in charge of production is required when this process is completed on the product in the production module";
                chkApprobationEnvoi.Text = "Approval from a person in charge of production is required to send the product containing this process to production";
                label4.Text = "Sort key for search purposes";
                label7.Text = "Description (english)";

            }
        }

        /// <summary>
        /// Runs once per form; it hooks change tracking and loads every lookup list the record
        /// fields are matched against, so saving and loading both depend on the item texts and IDs
        /// it sets up here.
        /// </summary>
        private void Chargement()
        {
            // All the record's input controls except the two checked lists are registered together
            // with an EvenementControle built for this form.
            EvenementControle evt = new EvenementControle(this);
            evt.ActiverEntree(txtCodeProcede, txtDescription, cmbUniteMesure, txtCout, txtPrix, cmbType, chkActif, chkOptionSupplementaire, chkApprobationEnvoi, chkApprobationCompletion, txtDescriptionAnglaise);

            procedeEnCours = null;

            // Editing the code box only restores its background colour and never marks the record
            // dirty, because a code change means loading another record through Validating, not
            // editing the current one.
            txtCodeProcede.TextChanged += new System.EventHandler(TextChangedEventBackColorOnly);
            txtDescription.TextChanged += new System.EventHandler(TextChangedEvent);
            txtDescriptionAnglaise.TextChanged += new System.EventHandler(TextChangedEvent);

            cmbUniteMesure.SelectedIndexChanged += new System.EventHandler(TextChangedEvent);
            txtCout.TextChanged += new System.EventHandler(TextChangedEvent);
            txtPrix.TextChanged += new System.EventHandler(TextChangedEvent);
            cmbType.TextChanged += new System.EventHandler(TextChangedEvent);
            chkActif.CheckedChanged += new System.EventHandler(TextChangedEvent);
            chkApprobationEnvoi.CheckedChanged += new System.EventHandler(TextChangedEvent);
            chkApprobationCompletion.CheckedChanged += new System.EventHandler(TextChangedEvent);
            chkOptionSupplementaire.CheckedChanged += new System.EventHandler(TextChangedEvent);

            // Selecting all on click lets a typed amount replace the whole currency-formatted text
            // that the Validating handlers put in these boxes.
            txtCout.Click += new System.EventHandler(SelectAllEvent);
            txtPrix.Click += new System.EventHandler(SelectAllEvent);

            // Units are sorted by Code but shown as upper-cased descriptions in the current
            // language; that text is the only link back to the unit, since Enregistrer looks it up
            // with GetMesureParDesc and the load selects it by description.
            List<Mesure> l = Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente(null, null, true).OrderBy(c => c.Code).ToList();
            foreach (Mesure m in l)
            {
                if (Langue.IsAnglais())
                {
                    cmbUniteMesure.Items.Add(m.DescriptionAn.ToUpper());
                }
                else
                {
                    cmbUniteMesure.Items.Add(m.Description.ToUpper());
                }
            }

            List<ProcedeFabrication.PosteFabrication> lpos = new List<ProcedeFabrication.PosteFabrication>();
            using (Connexion cn = new Connexion(true))
            {
                cn.MySqlCommande.Connection.Open();
                // Distinct existing types feed both the drop-down items and the suggest-append
                // source, so a type can be picked or typed freely.
                string[] ltypes = Singleton.GetInstance.GetDatabase2.GetFabrication.GetTypeDistinct(cn.MySqlCommande, "");
                cmbType.Items.AddRange(ltypes);
                cmbType.AutoCompleteCustomSource.AddRange(ltypes);
                cmbType.SelectedIndex = -1;

                // Stations are listed in their Ordre order.
                lpos = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstPosteFabrication(cn.MySqlCommande).OrderBy(t => t.Ordre).ToList();
                // When the station table returns nothing, the list comes from
                // Methodes.GenererPosteFabricationSelonLicence instead.
                if (lpos.Count == 0) lpos = Methodes.GenererPosteFabricationSelonLicence(cn.MySqlCommande, Util.IdClientRensatix);
                // A pseudo-station with ID 0 is appended last; it stands for sub-contracting and
                // is saved as the process's FabriqueEnSousTraitance flag rather than as a station
                // link row.
                ProcedeFabrication.PosteFabrication p = new ProcedeFabrication.PosteFabrication(0, Langue.IsAnglais() ? "SUBCONTRACTING" : "SOUS-TRAITANCE", 0);
                lpos.Add(p);

                cn.MySqlCommande.Connection.Close();
            }

            // Keeps categories whose reservation mode is not nonApplicable, or that are flagged
            // nonGestionInventaire, sorted by description.
            List<Categories> lc = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie(null, null, true)
                                    .FindAll(c => c.ModeDeReservation != Categories.ModeReservation.nonApplicable || c.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)
                                    .OrderBy(t => t.Description).ToList();
            // Each checked list is bound to a two-column table so that Enregistrer and the load
            // can read an item's database ID through its DataRowView "ID" column by index.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            foreach (Categories cat in lc)
            {
                dt.Rows.Add(cat.IdCategorie, cat.Description);
            }
            lstCategories.DataSource = dt;
            lstCategories.ValueMember = "ID";
            lstCategories.DisplayMember = "Description";
            // Columns are sized to the widest item plus 20 pixels; for example, a widest
            // description measured at 240 pixels gives columns 260 pixels wide.
            lstCategories.ColumnWidth = getMaxTextWidth(lstCategories) + 20;

            dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            foreach (ProcedeFabrication.PosteFabrication pos in lpos)
            {
                dt.Rows.Add(pos.IdPosteFabrication, pos.Nom);
            }
            lstPosteFabrication.DataSource = dt;
            lstPosteFabrication.ValueMember = "ID";
            lstPosteFabrication.DisplayMember = "Description";
            lstPosteFabrication.ColumnWidth = getMaxTextWidth(lstPosteFabrication) + 20;
        }

        /// <summary>
        /// Resets every field to the state of a new record while leaving codeprocede in the code
        /// box, so an unknown code typed by the user stays and can be saved as a new process.
        /// </summary>
        private void ViderEcran(string codeprocede)
        {
            procedeEnCours = null;

            txtCodeProcede.Text = codeprocede;
            txtDescription.ResetText();
            txtDescriptionAnglaise.ResetText();
            cmbUniteMesure.SelectedIndex = -1;
            txtCout.ResetText();
            txtPrix.ResetText();
            cmbType.ResetText();
            chkActif.Checked = true;
            chkApprobationCompletion.Checked = false;
            chkApprobationEnvoi.Checked = false;
            chkOptionSupplementaire.Checked = false;

            // Unchecking each item fires the ItemCheck handlers, which set isModify; the reset of
            // isModify at the end of this method must therefore stay after both loops.
            for (int i = 0; i < lstPosteFabrication.Items.Count; i++)
            {
                lstPosteFabrication.SetItemChecked(i, false);
            }

            for (int i = 0; i < lstCategories.Items.Count; i++)
            {
                lstCategories.SetItemChecked(i, false);
            }
            // With no record loaded, Save waits for a first edit, and Delete and Change code stay
            // off because procedeEnCours is null.
            qitmEnregistrer.Enabled = false;
            qitmChangerCode.Enabled = false;
            qitmSupprimer.Enabled = false;
            isModify = false;
        }

        /// <summary>
        /// Shared by the field change events: clears the highlight Enregistrer may have set on a
        /// missing field and marks the record as needing a save.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            (sender as Control).BackColor = SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }
        /// <summary>
        /// Used for the code box, which must not make the record dirty.
        /// </summary>
        private void TextChangedEventBackColorOnly(object sender, EventArgs e)
        {
            (sender as Control).BackColor = SystemColors.Window;
        }
        /// <summary>
        /// Only hooked on text boxes, so the cast holds.
        /// </summary>
        private void SelectAllEvent(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Validates the form, writes the process row, then brings its station and category links
        /// in line with the checked lists, and finally reloads the record; it returns false
        /// whenever the save does not happen so callers can stop what they were doing.
        /// </summary>
        private bool Enregistrer()
        {
            // Checks run in order: code, description, unit, then at least one station; the first
            // failure highlights or opens that field and returns without a message.
            if (string.IsNullOrWhiteSpace(txtCodeProcede.Text)) 
            {
                txtCodeProcede.BackColor = Util.GetCouleurTextbox;        
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtDescription.Text)) 
            {
                txtDescription.BackColor = Util.GetCouleurTextbox;        
                return false;
            }
            else if (cmbUniteMesure.SelectedIndex == -1) 
            {
                // Opening the list is how the missing unit is signalled.
                cmbUniteMesure.DroppedDown = true;        
                return false;
            }
            else
            {
                // The sub-contracting item counts here, so checking only SOUS-TRAITANCE satisfies
                // the rule.
                int s = 0;
                for (int i = 0; i < lstPosteFabrication.Items.Count; i++)
                {
                    CheckState checkState = lstPosteFabrication.GetItemCheckState(i);
                    if (checkState == CheckState.Checked)
                    {
                        s++;
                    }
                }
                if (s == 0)
                {
                    string message = "Vous devez sélectionner au moins un poste de fabrication sur lequel ce procédé sera traité";
                    if (Langue.IsAnglais()) message = "You must select at least one manufacturing station on which this process will be handled";
                    MessageBox.Show(message, "Attention");
                    return false;
                }

                // The cursor is put back to Default only at the end of a successful save.
                this.Cursor = Cursors.AppStarting;

                Connexion cn = new Connexion(true);
                cn.MySqlCommande.Connection.Open();

                // A loaded record keeps its own code even if the box was edited without being
                // validated; renaming goes through Change code.
                string code = txtCodeProcede.Text;
                if (procedeEnCours != null) code = procedeEnCours.Code;
                // The unit is found by its displayed description text, the same text Chargement
                // put in the combo.
                Mesure m = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParDesc((string)cmbUniteMesure.SelectedItem);
                var p = Singleton.GetInstance.GetDatabase2.GetFabrication.GetProcedeFabricationParCode(cn.MySqlCommande, code);
                // A code with no row yet gets a new object with IdProcede 0, which sends it down
                // the Insert branch below; existing rows are fetched fresh from the database and
                // then overwritten with the form values.
                if (p == null) p = new ProcedeFabrication(0, code, txtDescription.Text, Methodes.champDecimal(txtCout.Text), Methodes.champDecimal(txtPrix.Text), m.Id, cmbType.Text.ToUpper(), chkOptionSupplementaire.Checked, chkActif.Checked, chkApprobationEnvoi.Checked, chkApprobationCompletion.Checked, txtDescriptionAnglaise.Text);

                // The type from before the edit is kept so the type list is reloaded only when the
                // saved type differs.
                string oldType = p.Type;
                p.Description = txtDescription.Text;
                p.DescriptionAn = txtDescriptionAnglaise.Text;
                p.Cout = Methodes.champDecimal(txtCout.Text);
                p.Prix = Methodes.champDecimal(txtPrix.Text);
                p.IdUniteMesure = m.Id;
                p.Type = cmbType.Text.ToUpper();
                p.Actif = chkActif.Checked;
                p.OptionSupplementaire = chkOptionSupplementaire.Checked;
                p.ApprobationRequiseCompletionFabrication = chkApprobationCompletion.Checked;

                // The station and category links below use p.IdProcede as it stands after this
                // call.
                if (p.IdProcede > 0) p.Update(cn.MySqlCommande); else p.Insert(cn.MySqlCommande);

                // For example, saving type "PEINTURE" over "" refreshes the drop-down, so the new
                // type appears in the suggestions at once.
                if (oldType != p.Type) RafraichirTypeDataSource();

                // The links already stored for the process let the loop write only differences: an
                // insert for a newly checked station and a delete for a newly unchecked one.
                List<ProcedeFabrication.ProcedeFabricationPoste> lpPosteOriginal;
                lpPosteOriginal = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstProcedeFabricationPosteParIdProcede(cn.MySqlCommande, p.IdProcede);

                for (int i = 0; i < lstPosteFabrication.Items.Count; i++)
                {
                    int idposte = Convert.ToInt32(((DataRowView)lstPosteFabrication.Items[i])["ID"]);
                    CheckState checkState = lstPosteFabrication.GetItemCheckState(i);
                    // The ID 0 item sets the sub-contracting flag and writes it with
                    // UpdateSousTraitance on every save, whether or not it changed.
                    if (idposte == 0)
                    {
                        if (checkState == CheckState.Checked) p.FabriqueEnSousTraitance = true; else p.FabriqueEnSousTraitance = false;
                        p.UpdateSousTraitance(cn.MySqlCommande);
                    }
                    else
                    {
                        // Rows that are checked and already linked, or unchecked and not linked,
                        // are left untouched.
                        if (checkState == CheckState.Checked && lpPosteOriginal.Find(c => c.IdPosteFabrication == idposte) == null)
                        {
                            ProcedeFabrication.ProcedeFabricationPoste pos = new ProcedeFabrication.ProcedeFabricationPoste(p.IdProcede, idposte);
                            pos.Insert(cn.MySqlCommande);
                        }
                        else if (checkState != CheckState.Checked && lpPosteOriginal.Find(c => c.IdPosteFabrication == idposte) != null)
                        {
                            ProcedeFabrication.ProcedeFabricationPoste.Delete(cn.MySqlCommande, p.IdProcede, idposte);
                        }
                    }
                }

                List<ProcedeFabrication.ProcedeFabricationCategorie> lpCategOriginal;
                lpCategOriginal = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstProcedeFabricationCategorieParIdProcede(cn.MySqlCommande, p.IdProcede);

                for (int i = 0; i < lstCategories.Items.Count; i++)
                {
                    int idcategorie = Convert.ToInt32(((DataRowView)lstCategories.Items[i])["ID"]);
                    CheckState checkState = lstCategories.GetItemCheckState(i);
                    // Same differencing as for stations; per label211's text, leaving every
                    // category unchecked means no links and the process offered for all products.
                    if (checkState == CheckState.Checked && lpCategOriginal.Find(c => c.IdCategorie == idcategorie) == null)
                    {
                        ProcedeFabrication.ProcedeFabricationCategorie cat = new ProcedeFabrication.ProcedeFabricationCategorie(p.IdProcede, idcategorie);
                        cat.Insert(cn.MySqlCommande);
                    }
                    else if (checkState != CheckState.Checked && lpCategOriginal.Find(c => c.IdCategorie == idcategorie) != null)
                    {
                        ProcedeFabrication.ProcedeFabricationCategorie.Delete(cn.MySqlCommande, p.IdProcede, idcategorie);
                    }
                }

                cn.MySqlCommande.Connection.Close();
                cn.Dispose();

                this.Cursor = Cursors.Default;
                // isModify is cleared before the reload so txtCodeProcede_Validating does not ask
                // to save again, and Modified is forced so it does not return early; the reload
                // then shows the values as stored and enables Delete and Change code for a new
                // record.
                isModify = false;
                txtCodeProcede.Modified = true;
                txtCodeProcede_Validating(null, null);
                return true;
            }
        }

        /// <summary>
        /// Returns the pixel width of the longest "Description" value in the list, measured with
        /// the same font the form uses; an empty list gives 0.
        /// </summary>
        private int getMaxTextWidth(CheckedListBox lst)
        {
            int width = 0;
            using (Font curFont = new Font("Microsoft Sans Serif", 9))
            {
                for (int i = 0; i < lst.Items.Count; i++)
                {
                    int strWidth = TextRenderer.MeasureText(Convert.ToString(((DataRowView)lst.Items[i])["Description"]), curFont).Width;
                    if (strWidth > width)
                    {
                        width = strWidth;
                    }
                }
            }
            return width;
        }

        /// <summary>
        /// Reloads the distinct types after a save changed the type, so the list includes the new
        /// value.
        /// </summary>
        private void RafraichirTypeDataSource()
        {
            using (Connexion cn = new Connexion(true))
            {
                cn.MySqlCommande.Connection.Open();
                string[] ltypes = Singleton.GetInstance.GetDatabase2.GetFabrication.GetTypeDistinct(cn.MySqlCommande, "");
                // The item list is cleared before the reload, while the autocomplete source
                // receives the new array added to what it already holds.
                cmbType.Items.Clear();
                cmbType.Items.AddRange(ltypes);
                cmbType.AutoCompleteCustomSource.AddRange(ltypes);
                cn.MySqlCommande.Connection.Close();
            }
        }
        
        private void btnHelpType_Click(object sender, EventArgs e)
        {
            string message = "Permet de catégoriser ce procédé de fabrication à des fins de recherches";
            if (Langue.IsAnglais()) message = "Allows this manufacturing process to be categorized for research purposes";
            MessageBox.Show(message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnHelpOptionSupplementaire_Click(object sender, EventArgs e)
        {
            string message = "Lorsque cette option est cochée, l'usager devra spécifier une option supplémentaire relié à ce procédé de fabrication dans la transaction. Par exemple, si le procédé de fabrication est une couleur, l'usager devra spécifier la couleur exacte dans la transaction. Si l'option supplémentaire n'est pas spécifiée, le produit ne pourra pas être envoyé pour fabrication.";
            if (Langue.IsAnglais()) message = "When this option is checked, the user must specify an additional option related to this manufacturing process in the transaction. For example, if the manufacturing process is a color, the user must specify the exact color in the transaction. If the additional option is not specified, the product cannot be sent for manufacturing.";
            MessageBox.Show(message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }        

        /// <summary>
        /// Loads the record for the typed code, or prepares a new one; it is also called directly
        /// with null arguments by every path that puts a code in the box, after setting Modified to
        /// true.
        /// </summary>
        private void txtCodeProcede_Validating(object sender, CancelEventArgs e)
        {
            // Modified is false for text set by code, so focus leaving an unchanged box reloads
            // nothing; callers set it to true to force a load.
            if (!txtCodeProcede.Modified) return;

            // Pending edits are offered for saving first; answering No drops them as the new code
            // loads.
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais()) message = "Some changes have been made to the current manufacturing process. Do you want to save?"; else message = "Certaines modifications ont été apportées au procédé en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // A failed save leaves the screen as it is, the old record included.
                    if (!Enregistrer()) return;
                }
            }

            // A blank code clears the screen and leaves Modified as it was.
            if (string.IsNullOrWhiteSpace(txtCodeProcede.Text)) ViderEcran(string.Empty);
            else
            {
                Connexion cn = new Connexion(true);
                cn.MySqlCommande.Connection.Open();
                // The code is trimmed for the lookup, and the box then takes the stored code, so "
                // abc" becomes the stored form.
                procedeEnCours = Singleton.GetInstance.GetDatabase2.GetFabrication.GetProcedeFabricationParCode(cn.MySqlCommande, txtCodeProcede.Text.Trim());
                if (procedeEnCours != null)
                {
                    txtCodeProcede.Text = procedeEnCours.Code;
                    txtDescription.Text = procedeEnCours.Description;
                    txtDescriptionAnglaise.Text = procedeEnCours.DescriptionAn;
                    chkActif.Checked = procedeEnCours.Actif;
                    chkOptionSupplementaire.Checked = procedeEnCours.OptionSupplementaire;
                    cmbType.Text = procedeEnCours.Type;
                    // Amounts are shown in the current culture's currency format, and this text is
                    // what Enregistrer later passes to Methodes.champDecimal.
                    txtCout.Text = procedeEnCours.Cout.ToString("C");
                    txtPrix.Text = procedeEnCours.Prix.ToString("C");
                    chkApprobationCompletion.Checked = procedeEnCours.ApprobationRequiseCompletionFabrication;

                    // If the unit row is not found, the unit combo keeps its current selection.
                    Mesure m = Singleton.GetInstance.GetDatabase2.GetUniteVente.GetMesureParId(cn.MySqlCommande, procedeEnCours.IdUniteMesure);
                    if (m != null)
                    {
                        if(Langue.IsAnglais()) cmbUniteMesure.SelectedItem = m.DescriptionAn.ToUpper();
                        else cmbUniteMesure.SelectedItem = m.Description.ToUpper();
                    }

                    List<ProcedeFabrication.ProcedeFabricationPoste> lp = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstProcedeFabricationPosteParIdProcede(cn.MySqlCommande, procedeEnCours.IdProcede);
                    for (int i = 0; i < lstPosteFabrication.Items.Count; i++)
                    {
                        // Each station is checked when a link row exists for its ID; the ID 0 item
                        // has no link row, so the test below overrides it with the sub-contracting
                        // flag.
                        if (lp.Find(c => c.IdPosteFabrication == Convert.ToInt32(((DataRowView)lstPosteFabrication.Items[i])["ID"])) != null) lstPosteFabrication.SetItemChecked(i, true);
                        else lstPosteFabrication.SetItemChecked(i, false);
                        if (Convert.ToInt32(((DataRowView)lstPosteFabrication.Items[i])["ID"]) == 0)
                        {
                            if (procedeEnCours.FabriqueEnSousTraitance)
                            {
                                lstPosteFabrication.SetItemChecked(i, true);
                            }
                            else
                            {
                                lstPosteFabrication.SetItemChecked(i, false);
                            }
                        }
                    }

                    List<ProcedeFabrication.ProcedeFabricationCategorie> lc = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstProcedeFabricationCategorieParIdProcede(cn.MySqlCommande, procedeEnCours.IdProcede);
                    for (int i = 0; i < lstCategories.Items.Count; i++)
                    {
                        if (lc.Find(c => c.IdCategorie == Convert.ToInt32(((DataRowView)lstCategories.Items[i])["ID"])) != null) lstCategories.SetItemChecked(i, true);
                        else lstCategories.SetItemChecked(i, false);
                    }

                    // Delete and Change code are enabled only on this branch, where a stored
                    // record was found.
                    qitmChangerCode.Enabled = true;
                    qitmSupprimer.Enabled = true;
                }
                else
                {
                    // An unknown code clears the form but keeps the typed code so a new process
                    // can be created under it.
                    ViderEcran(txtCodeProcede.Text);
                }
                cn.MySqlCommande.Connection.Close();
                cn.Dispose();

                // Setting the fields above fired TextChangedEvent and ItemCheck, which set
                // isModify and enabled Save; these resets mark the loaded record as unchanged.
                txtCodeProcede.Modified = false;
                isModify = false;
                qitmEnregistrer.Enabled = false;
            }

        }

        /// <summary>
        /// Normalises the cost to a non-negative currency string when the user leaves the box after
        /// editing it.
        /// </summary>
        private void txtCout_Validating(object sender, CancelEventArgs e)
        {
            if (!txtCout.Modified) return;

            // For example, if champDecimal returns -5, the value is clamped to 0 and the box shows
            // 0 in currency format; 12.5 shows as 12.50 with the culture's currency sign.
            decimal m = Methodes.champDecimal(txtCout.Text.Trim());
            // Negative amounts are never kept; the same rule applies to the price below.
            if (m < 0) m = 0;
            txtCout.Text = m.ToString("C");

            // Clearing Modified keeps the next focus loss from reformatting the already formatted
            // text.
            txtCout.Modified = false;
        }

        private void txtPrix_Validating(object sender, CancelEventArgs e)
        {
            if (!txtPrix.Modified) return;

            decimal m = Methodes.champDecimal(txtPrix.Text.Trim());
            if (m < 0) m = 0;
            txtPrix.Text = m.ToString("C");

            txtPrix.Modified = false;
        }

        private void qitmQuit_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the code-change dialog for the loaded record, then loads whatever code the dialog
        /// leaves in frm.Code; a blank code clears the screen through the Validating path.
        /// </summary>
        private void qitmChangerCode_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (procedeEnCours == null) return;

            frmChangerCodeProduit frm = new frmChangerCodeProduit(procedeEnCours);
            frm.ShowDialog();
            // Setting Text fires TextChangedEventBackColorOnly only, so the record is not marked
            // dirty before the reload.
            txtCodeProcede.Text = frm.Code;
            txtCodeProcede.Modified = true;
            txtCodeProcede_Validating(null, null);
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Enregistrer();
        }

        /// <summary>
        /// Deletes the loaded record after a usage check and a Yes/No confirmation; each branch
        /// closes and disposes the connection itself.
        /// </summary>
        private void qitmSupprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (procedeEnCours == null) return;

            string message = string.Empty;
            Connexion cn = new Connexion(true);
            cn.MySqlCommande.Connection.Open();

            // A process still in use by other data is never deleted; the user is told and the form
            // is left unchanged.
            if (Singleton.GetInstance.GetDatabase2.GetFabrication.ProcedeUtilise(cn.MySqlCommande, procedeEnCours.IdProcede))
            {
                message = "Vous ne pouvez pas supprimer ce procédé de fabrication car il est utilisé";
                if (Langue.IsAnglais()) message = "You cannot delete this manufacturing process because it is used";
                MessageBox.Show(message, "Attention");
                cn.MySqlCommande.Connection.Close();
                cn.Dispose();
            }
            else
            {
                if (Langue.IsAnglais()) message = "Do you want to delete this manufacturing process?"; else message = "Désirez-vous supprimer ce procédé de fabrication?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    cn.MySqlCommande.Connection.Close();
                    cn.Dispose();
                }
                else
                {
                    // The screen is cleared only after the row is deleted and the connection
                    // closed.
                    procedeEnCours.Delete(cn.MySqlCommande);   
                    cn.MySqlCommande.Connection.Close();
                    cn.Dispose();
                    
                    ViderEcran(string.Empty);
                }
            }
        }

        /// <summary>
        /// Clears the form after the usual save prompt; a failed save keeps the current contents.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais()) message = "Some changes have been made to the current manufacturing process. Do you want to save?"; else message = "Certaines modifications ont été apportées au procédé en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer()) return;
                }
            }
            ViderEcran(string.Empty);
        }

        /// <summary>
        /// If the user chose to save and the save fails, closing is cancelled so the edits stay on
        /// screen; answering No closes without saving.
        /// </summary>
        private void frmProcedeFabrication_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais()) message = "Some changes have been made to the current manufacturing process. Do you want to save?"; else message = "Certaines modifications ont été apportées au procédé en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // Enregistrer returns false on a missing code, description, unit or station.
                    if (!Enregistrer()) e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Jumps to the first process returned by GetPremierProcedeFabrication, after the save
        /// prompt.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais()) message = "Some changes have been made to the current manufacturing process. Do you want to save?"; else message = "Certaines modifications ont été apportées au procédé en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer()) return;
                }
            }
            // The screen is cleared before the lookup, so if no process exists the form stays
            // empty.
            ViderEcran(string.Empty);
            Connexion cn = new Connexion(true);
            cn.MySqlCommande.Connection.Open();
            ProcedeFabrication p = Singleton.GetInstance.GetDatabase2.GetFabrication.GetPremierProcedeFabrication(cn.MySqlCommande);
            cn.MySqlCommande.Connection.Close();
            cn.Dispose();
            if (p != null)
            {
                txtCodeProcede.Text = p.Code;
                txtCodeProcede.Modified = true;
                txtCodeProcede_Validating(null, null);
            }
        }

        /// <summary>
        /// Same flow as the first-record jump, using GetDernierProcedeFabrication.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais()) message = "Some changes have been made to the current manufacturing process. Do you want to save?"; else message = "Certaines modifications ont été apportées au procédé en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer()) return;
                }
            }
            ViderEcran(string.Empty);
            Connexion cn = new Connexion(true);
            cn.MySqlCommande.Connection.Open();
            ProcedeFabrication p = Singleton.GetInstance.GetDatabase2.GetFabrication.GetDernierProcedeFabrication(cn.MySqlCommande);
            cn.MySqlCommande.Connection.Close();
            cn.Dispose();
            if (p != null)
            {
                txtCodeProcede.Text = p.Code;
                txtCodeProcede.Modified = true;
                txtCodeProcede_Validating(null, null);
            }
        }

        /// <summary>
        /// Moves to the process before the current code; nothing happens when the code box is blank
        /// or its code is not stored.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais()) message = "Some changes have been made to the current manufacturing process. Do you want to save?"; else message = "Certaines modifications ont été apportées au procédé en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer()) return;
                }
            }
            Connexion cn = new Connexion(true);
            cn.MySqlCommande.Connection.Open();
            ProcedeFabrication p = null;
            // Both early branches close the connection and return without touching the screen.
            if (string.IsNullOrWhiteSpace(txtCodeProcede.Text))
            {
                cn.MySqlCommande.Connection.Close();
                cn.Dispose();
            }
            else
            {
                p = Singleton.GetInstance.GetDatabase2.GetFabrication.GetProcedeFabricationParCode(cn.MySqlCommande, txtCodeProcede.Text.Trim());
                if (p == null)
                {
                    cn.MySqlCommande.Connection.Close();
                    cn.Dispose();
                }
                else
                {
                    // The screen is cleared only once the current code is known to exist, so if no
                    // earlier process exists the form ends up empty.
                    ViderEcran(string.Empty);
                    // The neighbour is found from the stored code of the record, not from the
                    // box's raw text.
                    p = Singleton.GetInstance.GetDatabase2.GetFabrication.GetPrecedentProcedeFabrication(cn.MySqlCommande, p.Code);
                    cn.MySqlCommande.Connection.Close();
                    cn.Dispose();
                    if (p != null)
                    {
                        txtCodeProcede.Text = p.Code;
                        txtCodeProcede.Modified = true;
                        txtCodeProcede_Validating(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the previous-record jump, using GetProchainProcedeFabrication.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isModify)
            {
                string message;
                if (Langue.IsAnglais()) message = "Some changes have been made to the current manufacturing process. Do you want to save?"; else message = "Certaines modifications ont été apportées au procédé en cours. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer()) return;
                }
            }
            Connexion cn = new Connexion(true);
            cn.MySqlCommande.Connection.Open();
            ProcedeFabrication p = null;
            if (string.IsNullOrWhiteSpace(txtCodeProcede.Text))
            {
                cn.MySqlCommande.Connection.Close();
                cn.Dispose();
            }
            else
            {
                p = Singleton.GetInstance.GetDatabase2.GetFabrication.GetProcedeFabricationParCode(cn.MySqlCommande, txtCodeProcede.Text.Trim());
                if (p == null)
                {
                    cn.MySqlCommande.Connection.Close();
                    cn.Dispose();
                }
                else
                {
                    ViderEcran(string.Empty);
                    p = Singleton.GetInstance.GetDatabase2.GetFabrication.GetProchainProcedeFabrication(cn.MySqlCommande, p.Code);
                    cn.MySqlCommande.Connection.Close();
                    cn.Dispose();
                    if (p != null)
                    {
                        txtCodeProcede.Text = p.Code;
                        txtCodeProcede.Modified = true;
                        txtCodeProcede_Validating(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the process search and loads its choice; unlike the navigation buttons it does not
        /// ask to save pending edits before the load.
        /// </summary>
        private void btnRechercheProcede_Click(object sender, EventArgs e)
        {
            Form f = new frmRechercheProcede(false, 0);
            f.ShowDialog();
            // Only a single selected process is loaded; no selection or several selections leave
            // the form unchanged.
            if (((frmRechercheProcede)f).lstProcedesSelectionnes != null && ((frmRechercheProcede)f).lstProcedesSelectionnes.Count == 1)
            {
                txtCodeProcede.Text = ((frmRechercheProcede)f).lstProcedesSelectionnes[0].Code.Trim();
                txtCodeProcede.Modified = true;
                txtCodeProcede_Validating(null, null);
            }
        }

        /// <summary>
        /// Any check change in the station list marks the record dirty; the event fires before the
        /// new state is applied, which does not matter because only the flag is set.
        /// </summary>
        private void lstPosteFabrication_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Same as for stations: category check changes enable Save.
        /// </summary>
        private void lstCategories_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// After an authorised user edits the stations, the station list is rebuilt from the
        /// database with the sub-contracting item appended last again.
        /// </summary>
        private void btnAjouterModifierPosteFabrication_Click(object sender, EventArgs e)
        {
            // Leaves at once when frmAutorisation.Autoriser refuses the "poste_fabrication" right.
            if (!frmAutorisation.Autoriser("poste_fabrication", "")) return;
            frmCreationPosteFabrication frm = new frmCreationPosteFabrication();
            frm.ShowDialog();
            using (Connexion cn = new Connexion(true))
            {
                cn.MySqlCommande.Connection.Open();
                List<ProcedeFabrication.PosteFabrication> lp = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstPosteFabrication(cn.MySqlCommande).OrderBy(t => t.Ordre).ToList();
                ProcedeFabrication.PosteFabrication p = new ProcedeFabrication.PosteFabrication(0, Langue.IsAnglais() ? "SUBCONTRACTING" : "SOUS-TRAITANCE", 0);
                lp.Add(p);

                DataTable dt = new DataTable();
                dt.Columns.Add("ID");
                dt.Columns.Add("Description");
                foreach (ProcedeFabrication.PosteFabrication pos in lp)
                {
                    dt.Rows.Add(pos.IdPosteFabrication, pos.Nom);
                }
                // Replacing the data source drops the current checks, and the list starts
                // unchecked, so for a loaded record the stored links are applied again below.
                lstPosteFabrication.DataSource = dt;
                lstPosteFabrication.ValueMember = "ID";
                lstPosteFabrication.DisplayMember = "Description";
                lstPosteFabrication.ColumnWidth = getMaxTextWidth(lstPosteFabrication) + 20;

                //Cocher les nouveaux postes si ils sont sélectionnés
                if (procedeEnCours != null)
                {
                    List<ProcedeFabrication.ProcedeFabricationPoste> lpPosteOriginal = Singleton.GetInstance.GetDatabase2.GetFabrication.GetLstProcedeFabricationPosteParIdProcede(cn.MySqlCommande, procedeEnCours.IdProcede);
                    // The handler is detached while the stored state is re-applied, so restoring
                    // checks does not mark the record as modified.
                    lstPosteFabrication.ItemCheck -= lstPosteFabrication_ItemCheck;
                    for (int i = 0; i < lstPosteFabrication.Items.Count; i++)
                    {
                        if (lpPosteOriginal.Find(c => c.IdPosteFabrication == Convert.ToInt32(((DataRowView)lstPosteFabrication.Items[i])["ID"])) != null) lstPosteFabrication.SetItemChecked(i, true);
                        else lstPosteFabrication.SetItemChecked(i, false);
                        if (Convert.ToInt32(((DataRowView)lstPosteFabrication.Items[i])["ID"]) == 0)
                        {
                            // The ID 0 item takes the sub-contracting flag of the loaded record,
                            // as in the load.
                            lstPosteFabrication.SetItemChecked(i, procedeEnCours.FabriqueEnSousTraitance);
                        }
                    }
                    lstPosteFabrication.ItemCheck += lstPosteFabrication_ItemCheck;
                }
                cn.MySqlCommande.Connection.Close();
            }
        }

    }
}
