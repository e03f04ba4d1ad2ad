/*
 * Shows a save-as dialog. It lists the files of one folder in a virtual list view, takes a file
 * name from the text box and an extension from the filter combo box, and closes with the outcome
 * in DialogResult_. The caller reads NomFichier, Extension and AffichageParDefault after the form
 * closes. Those values are only set when DialogResult_ is save. The constructor must run
 * InitializeComponent before Chargement, because Chargement fills the designer's controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using WELMEVEX;
using ByteSizeLib;
using CsvHelper;
using Qios.DevSuite.Components;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Template;

namespace RENSATIX
{
    public partial class frmSaveFileDialog : QRibbonForm
    {


        /// <summary>
        /// Item type for the combo box: Extension is its value member and Nom its display member.
        /// </summary>
        public class Filter
        {
            public string Extension { get; set; }
            public string Nom { get; set; }
            public Filter(string ext, string nom)
            {
                this.Extension = ext;
                this.Nom = nom;
            }
        }
        /// <summary>
        /// The outcome goes into DialogResult_, not the form's own DialogResult. That field starts
        /// at its default, cancel, so closing the window any other way also reads as cancel.
        /// </summary>
        public enum DialogResult
        {
            cancel,
            save
        }

        /// <summary>
        /// Files read once by Chargement; the virtual list view pulls its rows from this list by
        /// index.
        /// </summary>
        private List<FileInfo> lstFiles;
        private string path;
        public AffichageParDefault AffichageParDefault;


        public DialogResult DialogResult_;

        public string NomFichier;
        public string Extension;
        public frmSaveFileDialog(string path, List<Filter> lstFilter, string filename, Template.Type? typeTemplate = null)
        {
            InitializeComponent();
            this.path = path;
            lstFichier.DrawColumnHeader += Methodes.ListView_DrawColumnHeader;
            txtNomFichier.Text = filename;
            ChargerTraduction();

            Chargement(path, lstFilter);

            // The radio-button panel is shown only for these two template types. Otherwise
            // rdnAutre stays checked from the designer, so a save records autre.
            if (typeTemplate != null && (typeTemplate == Template.Type.conditionsDeVente || typeTemplate == Template.Type.conditionsDeVenteVerso))
                panel1.Visible = true;
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Save as";
                colNom.Text = "File name";
                ColDateModifie.Text = "Modified";
                ColTaille.Text = "Size";
                label1.Text = "File name";
                label2.Text = "File type";
                btnAnnuler.Text = "Cancel";
                btnEnregistrer.Text = "Save";
            }
        }
        private void Chargement(string path, List<Filter> lstFilter)
        {
            lblPath.Text = path;
            // If the folder cannot be read, the message is shown and the list stays empty instead
            // of the constructor throwing.
            string[] files = null;
            try
            {
                files = Directory.GetFiles(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            lstFiles = new List<FileInfo>();
            if (files != null)
            {
                foreach (string f in files)
                    lstFiles.Add(new FileInfo(f));
            }
            // Tells the list view how many indexes it may request in
            // lstFichier_RetrieveVirtualItem; it must equal lstFiles.Count.
            lstFichier.VirtualListSize = lstFiles.Count;

            cmbTypeFichier.ValueMember = "Extension";
            cmbTypeFichier.DisplayMember = "Nom";
            // DataSource is set after the members so that SelectedValue returns the Extension
            // string read on save.
            cmbTypeFichier.DataSource = lstFilter;

            rdnAutre.Text = Template.AffichageParDefaultToString(AffichageParDefault.autre);
            rdnSoumission.Text = Template.AffichageParDefaultToString(AffichageParDefault.soumission);
            rdnBonDeVente.Text = Template.AffichageParDefaultToString(AffichageParDefault.bonDeVente);
            rdnFacture.Text = Template.AffichageParDefaultToString(AffichageParDefault.facture);
        }


        private void lstFichier_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // ItemIndex is always below lstFiles.Count because of the VirtualListSize set in
            // Chargement.
            FileInfo file = lstFiles[e.ItemIndex];

            e.Item = new ListViewItem(file.Name);
            e.Item.SubItems.Add(file.LastWriteTime.ToShortDateString());
            e.Item.SubItems.Add(Methodes.GetFileTypeDescription(file.Extension));

            e.Item.SubItems.Add(ByteSize.FromBytes(file.Length).ToString());
        }

        private void lstFichier_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // OwnerDraw is on so that column headers can be custom drawn; items fall back to
            // system drawing.
            e.DrawDefault = true;
        }

        private void txtNomFichier_TextChanged(object sender, EventArgs e)
        {

            // Clears the highlight set when an empty name was rejected.
            txtNomFichier.BackColor = SystemColors.Window;
        }


        private void btnAnnuler_Click(object sender, EventArgs e)
        {

            DialogResult_ = DialogResult.cancel;
            Close();
        }

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            // An empty or whitespace-only name highlights the box, gives it focus and leaves the
            // dialog open.
            if (string.IsNullOrWhiteSpace(txtNomFichier.Text))
            {
                txtNomFichier.BackColor = Util.GetCouleurTextbox;
                txtNomFichier.Focus();
            }
            else
            {
                NomFichier = txtNomFichier.Text.Trim();
                Extension = (string)cmbTypeFichier.SelectedValue;

                // With path "C:\Docs", name "devis" and extension "pdf", this checks
                // "C:\Docs\devis.pdf". The extension is joined with its own dot.
                if (File.Exists($"{path}\\{NomFichier}.{Extension}"))
                {
                    string question;
                    if (Langue.IsAnglais())
                        question = $"{NomFichier}.{Extension} already exists. Do you want to replace it?";
                    else
                        question = $"{NomFichier}.{Extension} existe déjà. Voulez-vous le remplacer?";

                    // Answering No returns here, keeping the dialog open and DialogResult_
                    // unchanged.
                    if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(System.Windows.Forms.DialogResult.No))
                        return;
                }

                if (rdnAutre.Checked)
                    AffichageParDefault = AffichageParDefault.autre;
                else if (rdnSoumission.Checked)
                    AffichageParDefault = AffichageParDefault.soumission;
                else if (rdnBonDeVente.Checked)
                    AffichageParDefault = AffichageParDefault.bonDeVente;
                else if (rdnFacture.Checked)
                    AffichageParDefault = AffichageParDefault.facture;



                DialogResult_ = DialogResult.save;
                Close();
            }
        }



    }
}
