/*
 * A template dialog with two modes, chosen by the constructor. In save mode the user types a file
 * name and picks a file type, and the grid lists the current user's templates of the given type,
 * loaded from the database when the form is shown. Saving fills the public fields NomFichier,
 * Extension, AffichageParDefault and DialogResult_, which the caller reads after the form closes.
 * In selection mode the caller passes the list, the action panel is hidden, and the toolbar or a
 * double-click stores the chosen row in ModeleSelectionne.
 */
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTemplate : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Pairs a file extension with its display name. The combo box binds to these properties by
        /// the strings "Extension" and "Nom", so renaming a property breaks that binding.
        /// </summary>
        public class Filter
        {
            public string Extension { get; set; }
            public string Nom { get; set; }
            public Filter(string ext, string nom)
            {
                Extension = ext;
                Nom = nom;
            }
        }

        /// <summary>
        /// The save constructor sets enregistrement, and the list constructor sets suppression or
        /// modification.
        /// </summary>
        public enum ActionAPoser
        {
            enregistrement,
            suppression,
            modification
        }

        /// <summary>
        /// Inside this class, this nested enum hides System.Windows.Forms.DialogResult, which is
        /// why the MessageBox result check names the framework type in full.
        /// </summary>
        public enum DialogResult
        {
            cancel,
            save
        }

        private List<FileInfo> lstFiles;
        /// <summary>
        /// Backs the virtual grid: grid row i shows lstTemplate[i], so the list and the row count
        /// must stay in step.
        /// </summary>
        private List<Template> lstTemplate;
        private Template.Type? typeTemplate;
        public Template.AffichageParDefault AffichageParDefault;
        private ActionAPoser action;

        /// <summary>
        /// Starts as cancel, the enum's zero value, so closing the form any other way than Save
        /// reads as a cancel.
        /// </summary>
        public DialogResult DialogResult_;
        /// <summary>
        /// Stays null when the user quits or closes the form without choosing a row.
        /// </summary>
        public Template ModeleSelectionne;
        public string NomFichier;
        public string Extension;

        public frmTemplate(List<Filter> lstFilter, string filename, Template.Type? typeTemp = null)
        { 
            InitializeComponent();
            qToolBar1.Visible = false;
            action = ActionAPoser.enregistrement;

            txtNomFichier.Text = filename;
            typeTemplate = typeTemp;

            ChargerTraduction();

            Chargement(lstFilter);

            // Only these two types show the display choices. For other types the hidden rdnAutre
            // stays checked, so saving yields autre.
            if (typeTemplate == Template.Type.conditionsDeVente || typeTemplate == Template.Type.conditionsDeVenteVerso)
                panel1.Visible = true;

        }
        public frmTemplate(bool supprimer, List<Template> lstModeles)
        {
            InitializeComponent();

            if (supprimer)
                action = ActionAPoser.suppression;
            else
                action = ActionAPoser.modification;

            pnlAction.Visible = false;
            // Shrinks the form because the action panel is hidden and takes no space.
            Size = new System.Drawing.Size(704, 423);

            lstTemplate = lstModeles;

            ChargerTraduction();

            // Uses the list the caller passed. The Shown handler reloads only in save mode, so
            // this list is never replaced.
            RemplirTbl(false);
        }

        void ChargerTraduction()
        {
            if(Langue.IsAnglais())
            {
                Text = "Template";
                ColNom.HeaderText = "File name";
                label1.Text = "File name";
                label2.Text = "File type";
                btnAnnuler.Text = "Cancel";
                btnEnregistrer.Text = "Save";

            }
        }
        void Chargement(List<Filter> lstFilter)
        {
            cmbTypeFichier.ValueMember = "Extension";
            cmbTypeFichier.DisplayMember = "Nom";
            cmbTypeFichier.DataSource = lstFilter;

            rdnAutre.Text = Template.AffichageParDefaultToString(Template.AffichageParDefault.autre);
            rdnSoumission.Text = Template.AffichageParDefaultToString(Template.AffichageParDefault.soumission);
            rdnBonDeVente.Text = Template.AffichageParDefaultToString(Template.AffichageParDefault.bonDeVente);
            rdnFacture.Text = Template.AffichageParDefaultToString(Template.AffichageParDefault.facture);
        }
        /// <summary>
        /// The grid runs in VirtualMode, so this method adds only a row count and CellValueNeeded
        /// supplies the text. Rows are cleared first so that a reload does not add rows twice.
        /// </summary>
        private void RemplirTbl(bool loadFromDb)
        {

            Cursor = Cursors.AppStarting;
            dgvFichier.Rows.Clear();

            if(loadFromDb)
                lstTemplate = Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType((Template.Type)typeTemplate, Auth.Usager.Id);

            // Rows.Add(int) throws when the count is below 1, so an empty list leaves the grid
            // with no rows.
            if (lstTemplate.Count > 0)
                dgvFichier.Rows.Add(lstTemplate.Count);
        
            // Leaves no row preselected, so selecting requires an explicit click.
            dgvFichier.ClearSelection();
            Cursor = Cursors.Default;
        }

        private void frmTemplate_Shown(object sender, EventArgs e)
        {
            if (action == ActionAPoser.enregistrement) 
                RemplirTbl(true);
        }

        private void dgvFichier_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstTemplate.Count)
            {
                Template template = lstTemplate[e.RowIndex];
                string coLName = dgvFichier.Columns[e.ColumnIndex].Name;
                switch (coLName)
                {
                    case "ColNom":                    
                        // Only the display gets ".XML" appended. The stored name stays bare, and
                        // the duplicate check compares bare names.
                        e.Value = template.Nom + ".XML";
                        break;
                    default:
                        break;
                }
            }
        }

        #region Enregistrement
        private void txtNomFichier_TextChanged(object sender, EventArgs e)
        {
            // Removes the highlight that an empty-name Save puts on the box.
            txtNomFichier.BackColor = SystemColors.Window;
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            DialogResult_ = DialogResult.cancel;
            Close();
        }

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNomFichier.Text))
            {
                txtNomFichier.BackColor = Util.GetCouleurTextbox;
                txtNomFichier.Focus();
            }
            else
            {
                NomFichier = txtNomFichier.Text.Trim();
                Extension = (string)cmbTypeFichier.SelectedValue;

                // The match ignores case and extension. For example, typing "devis" finds an
                // existing "DEVIS" whatever file type is chosen.
                if (lstTemplate.Find(c => c.Nom.ToUpper() == NomFichier.ToUpper()) != null)
                {
                    string message;
                    if(Langue.IsAnglais())
                        message = $"{NomFichier}.{Extension} already exists. Do you want to replace it?";
                    else
                        message = $"{NomFichier}.{Extension} existe déjà. Voulez-vous le remplacer?";

                    // Answering No returns early, leaving the form open and the public fields
                    // unchanged except NomFichier and Extension.
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                        return;
                }

                // The radio buttons sit in one panel, so exactly one is checked and one branch
                // always sets the value.
                if (rdnAutre.Checked)
                    AffichageParDefault = Template.AffichageParDefault.autre;
                else if (rdnSoumission.Checked)
                    AffichageParDefault = Template.AffichageParDefault.soumission;
                else if (rdnBonDeVente.Checked)
                    AffichageParDefault = Template.AffichageParDefault.bonDeVente;
                else if (rdnFacture.Checked)
                    AffichageParDefault = Template.AffichageParDefault.facture;

                DialogResult_ = DialogResult.save;
                Close();
            }

        }


        #endregion

        #region GestionModeles
        /// <summary>
        /// Clears the selection so the caller can tell quitting apart from choosing.
        /// </summary>
        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            ModeleSelectionne = null;
            Close();
        }

        private void qitmSelectionner_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (dgvFichier.SelectedRows.Count == 0)
            {
                string modif = string.Empty;

                // The prompt wording follows the mode: modification asks for a template to edit,
                // and any other mode asks for one to delete.
                if (action == ActionAPoser.modification)
                {
                    modif = "Veuillez sélectionner le modèle à modifier";
                    if (Langue.IsAnglais())
                        modif = "Please select the template to edit";
                }
                else
                {
                    modif = "Veuillez sélectionner le modèle à supprimer";
                    if (Langue.IsAnglais())
                        modif = "Please select the template to delete";
                }

                MessageBox.Show(modif, "Attention");
            }
            else
            {
                // MultiSelect is off, so there is at most one selected row. Its index maps
                // directly into lstTemplate.
                ModeleSelectionne = lstTemplate[dgvFichier.SelectedRows[0].Index];
                Close();
            }

        }

        private void dgvFichier_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-click selects only in the list modes. In save mode the grid is just for
            // reference.
            if (e.RowIndex > -1 && e.RowIndex < lstTemplate.Count && action != ActionAPoser.enregistrement)
            {
                Template template = lstTemplate[e.RowIndex];
                // FullRowSelect makes the clicked row the selected one, so SelectedRows[0] is the
                // double-clicked row.
                ModeleSelectionne = lstTemplate[dgvFichier.SelectedRows[0].Index];
                Close();
            }
        }

        #endregion
    }
}
