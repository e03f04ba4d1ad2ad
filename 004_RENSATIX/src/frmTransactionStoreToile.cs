/*
 * Lets the user pick a blind/shade supplier, open the matching blank PDF order form in
 * frmPdfViewer, and keep the filled-in bytes as the form's result. Supplier rows come from the
 * rows list and are drawn by the virtual-mode grid. Selecting a row either shows a sub-panel of
 * form buttons or opens a form directly. Every form-opening path ends in RecupererPdf, which
 * stores the result in the public pdf field. When a transaction detail line is supplied,
 * RecupererPdf also writes the result to that line's attachment record and closes the form. The
 * confirmer flag and detailEnCours decide whether closing asks before discarding an unsaved form.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace RENSATIX
{
    public partial class frmTransactionStoreToile : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Filled-in order form handed between this form and its caller: the blank template path, a
        /// display file name, the filled PDF bytes and the supplier option it was made for.
        /// </summary>
        public struct PDF
        {
            /// <summary>
            /// Path of the blank template. Recommencer reloads it, and Modifier keeps it even when
            /// editing a temporary copy.
            /// </summary>
            public string OriginalFilePath;
            public string FileName;
            /// <summary>
            /// Filled PDF content as returned by frmPdfViewer.PDF; it is this byte array, not the
            /// template, that gets stored.
            /// </summary>
            public byte[] File;
            public Entites.Parametre.StoreFournisseur.Option Option;
            public PDF(string original_file_path, string file_name, byte[] file, Entites.Parametre.StoreFournisseur.Option option)
            {
                OriginalFilePath = original_file_path;
                FileName = file_name;
                File = file;
                Option = option;
            }

            /// <summary>
            /// Builds the Interfaces counterpart by passing the four values to its constructor,
            /// converting the option through OptionToInterfaces.
            /// </summary>
            public Interfaces.Entites.Structs.PDF ToInterface()
            {
                Interfaces.Entites.Structs.PDF pdf = new Interfaces.Entites.Structs.PDF(OriginalFilePath, FileName, File, OptionToInterfaces(Option));
                // For each public property of the target, looks up a public property with the same
                // name on this struct and, if one exists, sets the target's property to this
                // struct's value.
                foreach (var p in pdf.GetType().GetProperties())
                {
                    System.Reflection.PropertyInfo property = this.GetType().GetProperty(p.Name);
                    if (property != null)
                        p.SetValue(pdf, property.GetValue(this));
                }

                // Same name matching for public fields: each target field with a counterpart here
                // is set from this struct's field value.
                foreach (var f in pdf.GetType().GetFields())
                {
                    System.Reflection.FieldInfo field = this.GetType().GetField(f.Name);
                    if (field != null)
                        f.SetValue(pdf, field.GetValue(this));
                }
                return pdf;
            }

            /// <summary>
            /// Maps each supplier option of the Entites enum to the Interfaces enum member with the
            /// same name, one case per member.
            /// </summary>
            private Interfaces.Entites.Parametre.StoreFournisseur.Option OptionToInterfaces(Entites.Parametre.StoreFournisseur.Option option)
            {
                switch (option)
                {
                    case Entites.Parametre.StoreFournisseur.Option.altex: return Interfaces.Entites.Parametre.StoreFournisseur.Option.altex;
                    case Entites.Parametre.StoreFournisseur.Option.general: return Interfaces.Entites.Parametre.StoreFournisseur.Option.general;
                    case Entites.Parametre.StoreFournisseur.Option.hunterdouglas: return Interfaces.Entites.Parametre.StoreFournisseur.Option.hunterdouglas;
                    case Entites.Parametre.StoreFournisseur.Option.laverticalerie: return Interfaces.Entites.Parametre.StoreFournisseur.Option.laverticalerie;
                    case Entites.Parametre.StoreFournisseur.Option.maxxmar: return Interfaces.Entites.Parametre.StoreFournisseur.Option.maxxmar;
                    case Entites.Parametre.StoreFournisseur.Option.shadeomatic: return Interfaces.Entites.Parametre.StoreFournisseur.Option.shadeomatic;
                    case Entites.Parametre.StoreFournisseur.Option.solr: return Interfaces.Entites.Parametre.StoreFournisseur.Option.solr;
                    case Entites.Parametre.StoreFournisseur.Option.transiplast: return Interfaces.Entites.Parametre.StoreFournisseur.Option.transiplast;
                    // Any value not listed above falls back to altex instead of throwing.
                    default: return Interfaces.Entites.Parametre.StoreFournisseur.Option.altex;
                }
            }
        }

        /// <summary>
        /// Data for one supplier row of dgvFournisseur: the logo for Col01, the label for Col02,
        /// and the option that drives SelectionChanged and the Col03 arrow.
        /// </summary>
        private struct Tableau
        {
            public Image Logo;
            public string Fournisseur;
            public Entites.Parametre.StoreFournisseur.Option Option;
            public Tableau(Image logo, string fourn, Entites.Parametre.StoreFournisseur.Option option)
            {
                Logo = logo;
                Fournisseur = fourn;
                Option = option;
            }
        }

        /// <summary>
        /// Set only by the Confirmer tool item just before closing, so that FormClosing does not
        /// ask whether to discard the form.
        /// </summary>
        private bool confirmer = false;
        /// <summary>
        /// Backing list for the virtual-mode grid. Its index matches the grid row index, and
        /// CellValueNeeded and SelectionChanged both read it by that index.
        /// </summary>
        private List<Tableau> rows;
        /// <summary>
        /// When not null, the form works on an existing transaction line: results are saved
        /// straight to its attachment, and closing never prompts.
        /// </summary>
        private Entites.Transaction.Detail detailEnCours;
        /// <summary>
        /// Result read by the caller after the dialog closes. Null means no form is kept; it is set
        /// in RecupererPdf and cleared by the cancel paths.
        /// </summary>
        public PDF? pdf;

        /// <summary>
        /// The designer layout is built first. Translation then runs before Chargement, because
        /// Chargement overrides the Annuler title with Close/Fermer for existing lines, and that
        /// override would be lost if the order were reversed.
        /// </summary>
        public frmTransactionStoreToile(string description_produit, PDF? pdf, Entites.Transaction.Detail detailEnCours)
        {
            InitializeComponent();
            this.detailEnCours = detailEnCours;
            // Replaces the designer's alternating row style with an empty one, so all supplier
            // rows share the same background.
            dgvFournisseur.AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle();
            lblDescription.Text = description_produit;
            // Moves the sub-panel up from its designer position so it sits beside the grid, where
            // pnlAltex also appears. Only one of the two is visible at a time.
            pnlHunterDouglas.Location = new Point(384, 193);
            ChargerTraduction();
            Chargement();
            // skipperUpdate is true here, so a form passed in is only shown as completed: nothing
            // is written to the database and the dialog stays open.
            if (pdf != null) RecupererPdf(pdf.Value, true);
        }

        /// <summary>
        /// French is the designer default, so only the English branch changes text. Labels, buttons
        /// and titles that are not listed here keep their designer text.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Order Form for Blind / Shade";
                qitmAnnuler.Title = "Cancel";
                qitmConfirmer.Title = "Confirm";
                qitmParametre.Title = "Settings";
                btnPortailWebHunterDouglas.Text = "Web Portal";
                btnFormulaireGeneralHunterDouglas.Text = "General Form";
                tabFrancais.Text = "French";
                tabAnglais.Text = "English";
                label1.Text = "* Please select your supplier and complete the form";
                label2.Text = "Residential";
                label3.Text = "Shading printing";
                label5.Text = "Residential";
                label6.Text = "Shading printing";
                label8.Text = "With chain";
                // Both the French-tab and English-tab motorised-track buttons get the same English
                // caption.
                btnAltexRailMotorise.Text = btnAltexRailMotoriseEn.Text = "Altex Monotorized drapery track";
                // Opens on the English tab so English-language forms are offered first.
                customTabCtrl1.SelectedTab = tabAnglais;
            }
        }

        /// <summary>
        /// For an existing transaction line, Confirmer is hidden and Annuler becomes a plain close,
        /// because results are saved as soon as a form is filled.
        /// </summary>
        private void Chargement()
        {
            if (detailEnCours != null)
            {
                qitmAnnuler.Title = Langue.IsAnglais() ? "Close" : "Fermer";
                qitmConfirmer.Visible = false;
                // Recommencer is also hidden for existing lines. Modifier and the cancel button on
                // pnlComplete stay available.
                btnRecommencer.Visible = false;
            }

            toolTip1.SetToolTip(btnRecommencer, Langue.IsAnglais() ? "Reset the form" : "Recommencer le formulaire");
            toolTip1.SetToolTip(btnModifier, Langue.IsAnglais() ? "Edit the form" : "Modifier le formulaire");
            toolTip1.SetToolTip(btnAnnuler, Langue.IsAnglais() ? "Cancel the form" : "Annuler le formulaire");
            // The list must be filled before rows are added to the grid, because adding rows in
            // virtual mode can raise CellValueNeeded, which indexes into this list.
            rows = new List<Tableau>();
            rows.Add(new Tableau(Properties.Resources.altex_logo44x45, "Altex", Entites.Parametre.StoreFournisseur.Option.altex));
            rows.Add(new Tableau(Properties.Resources.hunterdouglas_logo44x45, "HunterDouglas", Entites.Parametre.StoreFournisseur.Option.hunterdouglas));
            rows.Add(new Tableau(Properties.Resources.sol_r_logo44x45, "Sol-R", Entites.Parametre.StoreFournisseur.Option.solr));
            rows.Add(new Tableau(Properties.Resources.shadeomatic, "Shade-O-Matic", Entites.Parametre.StoreFournisseur.Option.shadeomatic));
            rows.Add(new Tableau(Properties.Resources.maxxmar, "Maxxmar", Entites.Parametre.StoreFournisseur.Option.maxxmar));
            rows.Add(new Tableau(Properties.Resources.transiplast_02, "Transiplast", Entites.Parametre.StoreFournisseur.Option.transiplast));
            rows.Add(new Tableau(Properties.Resources.laverticalerie, "La Verticalerie", Entites.Parametre.StoreFournisseur.Option.laverticalerie));
            // The last row is the generic form. Its label follows the UI language, while the other
            // labels are fixed supplier names.
            rows.Add(new Tableau(Properties.Resources.rensatix_logo44x45, Langue.IsAnglais() ? "General Form" : "Formulaire général", Entites.Parametre.StoreFournisseur.Option.general));
            // Adds rows.Count (8) empty rows in one call. Their contents come only from
            // CellValueNeeded, because the grid is in virtual mode.
            dgvFournisseur.Rows.Add(rows.Count);
            // Sets a 75-pixel minimum height on every row, taller than the 44x45 logos.
            for (int i = 0; i < dgvFournisseur.RowCount; i++)
                dgvFournisseur.Rows[i].MinimumHeight = 75;
        }

        /// <summary>
        /// Common end point of every path that produces a filled PDF: it records the result, shows
        /// pnlComplete and enables Confirmer. With skipperUpdate false and a transaction line
        /// present, it also persists the PDF and closes.
        /// </summary>
        private void RecupererPdf(PDF pdf, bool skipperUpdate)
        {
            
            // Shows the file name with a COMPLETED/COMPLÉTÉ prefix, for example "COMPLÉTÉ :
            // ALTA.pdf".
            lblComplete.Text = (Langue.IsAnglais() ? "COMPLETED : " : "COMPLÉTÉ : ") + pdf.FileName;
            this.pdf = pdf;
            qitmConfirmer.Enabled = true;
            pnlComplete.Visible = true;
            // Clears the grid selection so the same supplier row can be clicked again to raise
            // SelectionChanged and start another form.
            dgvFournisseur.ClearSelection();
            // Skipped when restoring the form passed to the constructor (skipperUpdate true) and
            // when no transaction line exists. In that second case the caller reads pdf after
            // Confirmer.
            if (!skipperUpdate && detailEnCours != null)
            {
                // Looks up the existing attachment of this transaction line, so a line keeps a
                // single PDF that is updated rather than duplicated.
                Entites.Transaction.Detail.PJ pj = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionDetailPJ(detailEnCours.IdLigneTransaction);
                if (pj != null)
                {
                    // On update, the stored name is cut to at most 255 characters: a 300-character
                    // name keeps its first 255, and a 20-character name is unchanged.
                    pj.FileName = pdf.FileName.Substring(0, Math.Min(pdf.FileName.Length, 255));
                    pj.File = pdf.File;
                    pj.Update();
                }
                else
                {
                    // No attachment yet: a new record is created for this line with the full file
                    // name and a PDF MIME type.
                    pj = new Entites.Transaction.Detail.PJ();
                    pj.IdLigneTransaction = detailEnCours.IdLigneTransaction;
                    pj.FileName = pdf.FileName;
                    pj.File = pdf.File;
                    pj.MimeType = "application/pdf";
                    pj.Insert();
                }
                string message = Langue.IsAnglais() ? "Your form has been successfully saved" : "Votre formulaire a été enregistré avec succès";
                string title = Langue.IsAnglais() ? "Saved form" : "Formulaire enregistré";
                MessageBox.Show(message, title);
                // Close raises FormClosing, which does not prompt here because detailEnCours is
                // not null.
                Close();
            }
        }

        /// <summary>
        /// Asks before replacing a kept form. It returns true when no form exists or the user
        /// answers Yes, and false on No. It does not clear pdf itself; the old value is only
        /// replaced if the viewer returns a new PDF.
        /// </summary>
        private bool DemarrerUnNouveauFormulaire()
        {
            if (pdf != null)
            {
                string alert = Langue.IsAnglais() ? "* Please note that by opening this form, you will lose the existing form. Do you want to continue?" : "* Attention, en ouvrant ce formulaire, vous perdrez le formulaire existant. Désirez-vous continuer ?";
                if (MessageBox.Show(alert, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Makes sure an accounting supplier is linked to the given option before any of its forms
        /// are used, and returns false if the user leaves that setup.
        /// </summary>
        private bool VerifierSiParamStoreFournExiste(Entites.Parametre.StoreFournisseur.Option option)
        {
            // If a mapping for this option is found, the method returns true at once, so the setup
            // dialog appears only the first time per option.
            Entites.Parametre.StoreFournisseur storeFournisseur = Singleton.GetInstance.GetDatabase.GetFacturation.GetParametreStoreFournisseurParOption(option);
            if (storeFournisseur == null)
            {
                string alert = Langue.IsAnglais() ? "Before you can proceed to the next step, you must first specify to the system your accounting supplier associated with this option. This step needs to be completed only once per option." : "Avant de pouvoir procéder à la prochaine étape, vous devez tout d'abord spécifier au système le fournisseur de votre comptabilité associé à cette option. Cette étape doit être accomplie seulement une fois par option.";
                MessageBox.Show(alert, "Attention");
                // Opens the supplier search modally. Its four false arguments are passed as they
                // stand.
                Comptabilite.frmRechercheFournisseur frmRecherche = new Comptabilite.frmRechercheFournisseur(false, false, false, false);
                frmRecherche.ShowDialog();
                // Closing the search without choosing a supplier aborts; nothing is stored, and
                // the prompt will come back on the next selection.
                if (frmRecherche.FournisseurSelectionne == null) return false;
                // Stores the chosen supplier's id against this option so later lookups succeed.
                storeFournisseur = new Entites.Parametre.StoreFournisseur(option, frmRecherche.FournisseurSelectionne.IdFournisseur);
                storeFournisseur.Insert();
            }
            return true;
        }

        /// <summary>
        /// Cancel/close tool item. It prompts only when an unsaved form exists for a new line,
        /// since for existing lines the form is already persisted.
        /// </summary>
        private void qitmAnnuler_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (pdf != null && detailEnCours == null)
            {
                string alert = Langue.IsAnglais() ? "* Please note that by canceling you will lose the existing form. Do you want to cancel ?" : "* Attention, en annulant vous perdrez le formulaire existant. Désirez-vous annuler ?";
                if (MessageBox.Show(alert, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
                // Clearing pdf before Close keeps FormClosing from asking the same question a
                // second time, and hands the caller no result.
                pdf = null;
            }
            Close();
        }

        /// <summary>
        /// Virtual-mode supplier for grid cells. Each value is built on request from rows, so the
        /// grid stores no cell data.
        /// </summary>
        private void dgvFournisseur_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Guards against header cells (-1) and any index beyond the list.
            if ((e.RowIndex > -1) && (e.RowIndex < rows.Count))
            {
                Tableau row = rows[e.RowIndex];
                switch (dgvFournisseur.Columns[e.ColumnIndex].Name)
                {
                    case "Col01": e.Value = row.Logo; break;
                    case "Col02": e.Value = row.Fournisseur; break;
                    // Col03 shows the next-arrow image only on the currently selected row, and
                    // only when that row's option is hunterdouglas or the enum's zero value. Every
                    // other cell in the column gets null, which draws nothing because the column's
                    // NullValue is null.
                    case "Col03": e.Value = (((row.Option == 0) || (row.Option == Entites.Parametre.StoreFournisseur.Option.hunterdouglas)) && (dgvFournisseur.SelectedRows.Count > 0) && (dgvFournisseur.SelectedRows[0].Index == e.RowIndex)) ? Properties.Resources.resultset_next : null; break;
                }
            }
        }

        /// <summary>
        /// Gives every cell the same text colour and white text when selected. The blue selection
        /// background is applied to every column except Col03.
        /// </summary>
        private void dgvFournisseur_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            e.CellStyle.ForeColor = Color.FromArgb(66, 119, 171);
            e.CellStyle.SelectionForeColor = SystemColors.Window;
            // Col03 keeps the ButtonFace selection background set in the designer, so the arrow
            // cell is not highlighted.
            if (dgvFournisseur.Columns[e.ColumnIndex].Name != "Col03")
                e.CellStyle.SelectionBackColor = Color.FromArgb(66, 119, 171);
        }

        /// <summary>
        /// Clears the grid selection once the form is visible, before attaching SelectionChanged,
        /// so the grid's initial selection does not open a panel or form.
        /// </summary>
        private void frmTransactionStoreToile_Shown(object sender, EventArgs e)
        {
            dgvFournisseur.ClearSelection();
            // SelectionChanged is attached only here and not in the designer, which keeps it from
            // firing during construction and the first display.
            dgvFournisseur.SelectionChanged += new EventHandler(dgvFournisseur_SelectionChanged);
        }

        /// <summary>
        /// Handles a change of supplier row. For the two options with several forms it shows a
        /// panel of buttons; for the other options it opens the single form directly.
        /// </summary>
        private void dgvFournisseur_SelectionChanged(object sender, EventArgs e)
        {
            // Both sub-panels are hidden first so switching rows, or clearing the selection, never
            // leaves a previous supplier's panel visible.
            pnlAltex.Visible = false;
            pnlHunterDouglas.Visible = false;
            if (dgvFournisseur.SelectedRows.Count > 0)
            {
                Tableau row = rows[dgvFournisseur.SelectedRows[0].Index];
                switch (row.Option)
                {
                    // For these first two options, a failed supplier check returns before the
                    // panel is shown; the cursor has not been changed at that point.
                    case Entites.Parametre.StoreFournisseur.Option.altex:
                        if (!VerifierSiParamStoreFournExiste(row.Option)) return;
                        pnlAltex.Visible = true;
                        break;
                    case Entites.Parametre.StoreFournisseur.Option.hunterdouglas:
                        if (!VerifierSiParamStoreFournExiste(row.Option)) return;
                        pnlHunterDouglas.Visible = true;
                        break;
                    // Each direct-form case follows the same steps: supplier check, confirm
                    // replacing any kept form, open the template from params\Formulaires\Autres,
                    // then keep the result only if the viewer returns bytes.
                    case Entites.Parametre.StoreFournisseur.Option.solr:
                        {
                            if (!VerifierSiParamStoreFournExiste(row.Option)) return;
                            // break rather than return, so the cursor reset below still runs,
                            // although the cursor has not changed yet.
                            if (!DemarrerUnNouveauFormulaire()) break;
                            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Autres\\FORMULAIRE SOL-R.pdf";
                            // Shows the busy cursor while the viewer loads. It is reset after the
                            // switch once ShowDialog has returned.
                            Cursor = Cursors.AppStarting;
                            frmPdfViewer frms = new frmPdfViewer(file_path, detailEnCours, false);
                            frms.ShowDialog();
                            // A null PDF from the viewer means it was closed without producing a
                            // form, so any previously kept pdf stays as it was.
                            if (frms.PDF == null) break;
                            RecupererPdf(new PDF(file_path, "FORMULAIRE SOL-R.pdf", frms.PDF, row.Option), false);
                            break;
                        }
                    case Entites.Parametre.StoreFournisseur.Option.shadeomatic:
                        {
                            if (!VerifierSiParamStoreFournExiste(row.Option)) return;
                            if (!DemarrerUnNouveauFormulaire()) break;
                            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Autres\\ALTA.pdf";
                            Cursor = Cursors.AppStarting;
                            frmPdfViewer frms = new frmPdfViewer(file_path, detailEnCours, false);
                            frms.ShowDialog();
                            if (frms.PDF == null) break;
                            RecupererPdf(new PDF(file_path, "ALTA.pdf", frms.PDF, row.Option), false);
                            break;
                        }
                    case Entites.Parametre.StoreFournisseur.Option.maxxmar:
                        {
                            if (!VerifierSiParamStoreFournExiste(row.Option)) return;
                            if (!DemarrerUnNouveauFormulaire()) break;
                            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Autres\\MAXXMAR.pdf";
                            Cursor = Cursors.AppStarting;
                            frmPdfViewer frms = new frmPdfViewer(file_path, detailEnCours, false);
                            frms.ShowDialog();
                            if (frms.PDF == null) break;
                            RecupererPdf(new PDF(file_path, "MAXXMAR.pdf", frms.PDF, row.Option), false);
                            break;
                        }
                    case Entites.Parametre.StoreFournisseur.Option.transiplast:
                        {
                            if (!VerifierSiParamStoreFournExiste(row.Option)) return;
                            if (!DemarrerUnNouveauFormulaire()) break;
                            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Autres\\TRANSIPLAST.pdf";
                            Cursor = Cursors.AppStarting;
                            frmPdfViewer frms = new frmPdfViewer(file_path, detailEnCours, false);
                            frms.ShowDialog();
                            if (frms.PDF == null) break;
                            RecupererPdf(new PDF(file_path, "TRANSIPLAST.pdf", frms.PDF, row.Option), false);
                            break;
                        }
                    case Entites.Parametre.StoreFournisseur.Option.laverticalerie:
                        {
                            if (!VerifierSiParamStoreFournExiste(row.Option)) return;
                            if (!DemarrerUnNouveauFormulaire()) break;
                            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Autres\\La Verticalerie Inc.pdf";
                            Cursor = Cursors.AppStarting;
                            frmPdfViewer frms = new frmPdfViewer(file_path, detailEnCours, false);
                            frms.ShowDialog();
                            if (frms.PDF == null) break;
                            RecupererPdf(new PDF(file_path, "La Verticalerie Inc.pdf", frms.PDF, row.Option), false);
                            break;
                        }
                    // The generic form skips the supplier check, and its result is tagged
                    // Option.general.
                    case Entites.Parametre.StoreFournisseur.Option.general:
                        {
                            if (!DemarrerUnNouveauFormulaire()) break;
                            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Autres\\FORMULAIRE TOILE GENERAL.pdf";
                            Cursor = Cursors.AppStarting;
                            frmPdfViewer frms = new frmPdfViewer(file_path, detailEnCours, false);
                            frms.ShowDialog();
                            if (frms.PDF == null) break;
                            RecupererPdf(new PDF(file_path, "FORMULAIRE TOILE GENERAL.pdf", frms.PDF, row.Option), false);
                            break;
                        }

                }
                // Reached on every path except the early returns for a missing supplier mapping.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Template for every per-form button: confirm replacing, open the fixed template from
        /// params\Formulaires\Altex in the viewer, and pass any result to RecupererPdf tagged with
        /// the altex option. This button opens the French elements form.
        /// </summary>
        private void btnAltexElement_Click(object sender, EventArgs e)
        {
            // Stops before opening anything when the user chooses to keep the current form.
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\bc_elements_fr.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            // Cancelling the viewer leaves the form's state untouched.
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "bc_elements_fr.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// Opens the supplier's web portal in the default handler instead of a PDF, so no result is
        /// produced and pdf is not changed.
        /// </summary>
        private void btnPortailWebHunterDouglas_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            try
            {
                // Process.Start hands the web address to the shell. The form does not wait for it.
                Process.Start("https://hunterdouglas.okta.com/app/salesforce_portal/APP_ID/sso/saml");
            }
            catch (Exception ex)
            {
                // Any failure to launch is shown as a message instead of propagating out of the
                // click handler.
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Uses the same generic template as the general row, but tags the result with the
        /// hunterdouglas option, so it is attributed to that supplier.
        /// </summary>
        private void btnFormulaireGeneralHunterDouglas_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Autres\\FORMULAIRE TOILE GENERAL.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "FORMULAIRE TOILE GENERAL.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.hunterdouglas), false);
        }

        /// <summary>
        /// Reopens the blank template of the kept form so the user can fill it again from scratch.
        /// The button is on pnlComplete, which is only visible while pdf holds a value.
        /// </summary>
        private void btnRecommencer_Click(object sender, EventArgs e)
        {
            string alert = Langue.IsAnglais() ? "* Please note that by starting again you will lose the existing form. Do you want to start over?" : "* Attention, en recommencant vous perdrez le formulaire existant. Désirez-vous recommencer ?";
            if (MessageBox.Show(alert, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            // The template path, name and option are copied out before pdf is cleared, because
            // reading pdf.Value afterwards would throw.
            string file_path = pdf.Value.OriginalFilePath;
            string file_name = pdf.Value.FileName;
            Entites.Parametre.StoreFournisseur.Option option = pdf.Value.Option;
            lblComplete.ResetText();
            // State is reset before the viewer opens, so cancelling the viewer leaves no form kept
            // and Confirmer disabled.
            pdf = null;
            qitmConfirmer.Enabled = false;
            pnlComplete.Visible = false;
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, file_name, frm.PDF, option), false);
        }

        /// <summary>
        /// Edits the kept form: the current bytes are written to a temporary file and that copy is
        /// opened in the viewer with its third argument set to true.
        /// </summary>
        private void btnModifier_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            // The temporary file is named after the form's file name in the user's temp folder,
            // and FileMode.Create overwrites any earlier copy with the same name.
            string temp_path = Path.GetTempPath() + pdf.Value.FileName;
            // The using block closes the stream before the viewer opens the file.
            using (FileStream f = new FileStream(temp_path, FileMode.Create, FileAccess.ReadWrite))
            {
                f.Write(pdf.Value.File, 0, pdf.Value.File.Length);
                f.Flush();
            }
            Cursor = Cursors.Default;
            frmPdfViewer frm = new frmPdfViewer(temp_path, detailEnCours, true);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            // The new bytes replace the old ones, but the original template path, name and option
            // are kept, so Recommencer still reloads the blank template and not the temporary
            // copy.
            RecupererPdf(new PDF(pdf.Value.OriginalFilePath, pdf.Value.FileName, frm.PDF, pdf.Value.Option), false);
        }

        /// <summary>
        /// Discards the kept form after confirmation. For an existing transaction line, it also
        /// deletes the stored attachment.
        /// </summary>
        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            string alert = Langue.IsAnglais() ? "* Please note that by canceling you will lose the existing form. Do you want to cancel ?" : "* Attention, en annulant vous perdrez le formulaire existant. Désirez-vous annuler ?";
            if (MessageBox.Show(alert, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            // Resets the display to the no-form state that the constructor starts in.
            lblComplete.ResetText();
            pdf = null;
            qitmConfirmer.Enabled = false; ;
            pnlComplete.Visible = false;
            // Deleting happens right after the Yes answer; there is no second confirmation.
            if (detailEnCours != null)
            {
                Entites.Transaction.Detail.PJ pj = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionDetailPJ(detailEnCours.IdLigneTransaction);
                if (pj != null)
                    pj.Delete();
            }
        }

        /// <summary>
        /// Catches every close path, including the window's close box, and asks before an unsaved
        /// form for a new line is lost.
        /// </summary>
        private void frmTransactionStoreToile_FormClosing(object sender, FormClosingEventArgs e)
        {
            // No prompt after Confirmer (confirmer is true), when nothing is kept, or for an
            // existing line whose form is already stored.
            if ((pdf != null) && (!confirmer) && (detailEnCours == null))
            {
                string alert = Langue.IsAnglais() ? "* Please note that by canceling you will lose the existing form. Do you want to cancel ?" : "* Attention, en annulant vous perdrez le formulaire existant. Désirez-vous annuler ?";
                // Answering No cancels the close and keeps the dialog and its pdf.
                if (MessageBox.Show(alert, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// The flag must be set before Close so that FormClosing lets the form go without a prompt
        /// and the caller finds pdf filled.
        /// </summary>
        private void qitmConfirmer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            confirmer = true;
            Close();
        }

        /// <summary>
        /// Opens the store/shade settings dialog modally. Nothing on this form is refreshed
        /// afterwards.
        /// </summary>
        private void qitmParametre_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            frmTransactionStoreToileParam frm = new frmTransactionStoreToileParam();
            frm.ShowDialog();
        }

        /// <summary>
        /// Shows a fixed French list of the product abbreviations used on the French tab's button
        /// labels.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            string info = "(ABM)   ABSOLUTE 2.0 MOTORISÉ\r\n" +
                "(ABAM) ABSOLUTE 2.0 AMBIO MOTORISÉ\r\n" +
                "(ABR)   ABSOLUTE 2.0 RESSORT\r\n" +
                "(ABT)   ABSOLUTE 2.0 TWIN PULL\r\n" +
                "(ABTA) ABSOLUTE 2.0 TWIN PULL AMBIO\r\n" +
                "(ATXM) TOILE À ROULEAU ATX MOTORISÉE\r\n" +
                "(DISB)  DISTRICT NEWTON HIGH-SPEED LITE-LIFT\r\n" +
                "(DISM) DISTRICT MOTORISÉ\r\n" +
                "(TFM)  TOILE FIXE MULTIFORME";
            MessageBox.Show(info, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Button labelled ABM-ABAM on the French tab; it opens bc_abso_moto_fr.pdf with the same
        /// flow as btnAltexElement_Click.
        /// </summary>
        private void btnAltexALALO_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\bc_abso_moto_fr.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "bc_abso_moto_fr.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// Button labelled ABR on the French tab; it opens bc_abso_ress_fr.pdf with the common
        /// per-form flow.
        /// </summary>
        private void btnAltexABABA_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\bc_abso_ress_fr.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "bc_abso_ress_fr.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// Button labelled ABT-ABTA on the French tab; it opens bc_abso_twinpull_fr.pdf with the
        /// common per-form flow.
        /// </summary>
        private void btnAltexTRTRCTAS_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\bc_abso_twinpull_fr.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "bc_abso_twinpull_fr.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// Button labelled ATXM on the French tab; it opens bc_atx_moto_fr.pdf.
        /// </summary>
        private void btnAltexPCTFMSRIPAP_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\bc_atx_moto_fr.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "bc_atx_moto_fr.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// Button labelled ImaginX under the printing heading of the French tab; it opens
        /// bc_imaginX_fr.pdf.
        /// </summary>
        private void btnAltexMotoALALO_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\bc_imaginX_fr.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "bc_imaginX_fr.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// Button labelled DISB-DAM on the French tab; it opens bc_district_fr.pdf.
        /// </summary>
        private void btnAltexDISB_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\bc_district_fr.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "bc_district_fr.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// Button labelled DISM-DAM on the French tab; it opens bc_district_moto_fr.pdf.
        /// </summary>
        private void btnAltexDISM_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\bc_district_moto_fr.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "bc_district_moto_fr.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// Button labelled TFM on the French tab; it opens bc_tfm_fr.pdf.
        /// </summary>
        private void btnAltexTFM_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\bc_tfm_fr.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "bc_tfm_fr.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// English-tab counterpart of the ABM-ABAM button; it opens OF_Abso_Moto_Eng.pdf with the
        /// same flow and altex tag.
        /// </summary>
        private void btnAltexABMEn_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\OF_Abso_Moto_Eng.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "OF_Abso_Moto_Eng.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// English-tab ABR button; it opens OF_Abso_Spring_Eng.pdf.
        /// </summary>
        private void btnAltexABREn_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\OF_Abso_Spring_Eng.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "OF_Abso_Spring_Eng.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// English-tab ABT-ABTA button; it opens OF_Abso_TwinPull_Eng.pdf.
        /// </summary>
        private void btnAltexABTEn_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\OF_Abso_TwinPull_Eng.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "OF_Abso_TwinPull_Eng.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// English-tab ATXM button; it opens OF_ATX_Moto_Eng.pdf.
        /// </summary>
        private void btnAltexATXMEn_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\OF_ATX_Moto_Eng.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "OF_ATX_Moto_Eng.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// English-tab DISB-DAM button; it opens OF_District_Eng.pdf.
        /// </summary>
        private void btnAltexDISBEn_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\OF_District_Eng.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "OF_District_Eng.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// English-tab DISM-DAM button; it opens OF_District_Moto_Eng.pdf.
        /// </summary>
        private void btnAltexDISMEn_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\OF_District_Moto_Eng.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "OF_District_Moto_Eng.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// English-tab TFM button; it opens OF_FMS_Eng.pdf, whose file name differs from the button
        /// label.
        /// </summary>
        private void btnAltexTFMEn_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\OF_FMS_Eng.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "OF_FMS_Eng.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// English-tab Elements button; it opens OF_Elements_Eng.pdf.
        /// </summary>
        private void btnAlextElementsEn_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\OF_Elements_Eng.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "OF_Elements_Eng.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// English-tab ImaginX button; it opens OF_ImaginX_Eng.pdf.
        /// </summary>
        private void btnAltexImaginX_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\OF_ImaginX_Eng.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "OF_ImaginX_Eng.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// English version of the abbreviation list, shown from the English tab's help button.
        /// </summary>
        private void btnHelpAltexEn_Click(object sender, EventArgs e)
        {
            string info = "(ABM)   ABSOLUTE 2.0 MOTORIZED SYSTEM\r\n" +
                "(ABAM) ABSOLUTE 2.0 AMBIO MOTORIZED SYSTEM\r\n" +
                "(ABR)   ABSOLUTE 2.0 SPRING SYSTEM\r\n" +
                "(ABT)   ABSOLUTE 2.0 TWIN PULL\r\n" +
                "(ABTA) ABSOLUTE 2.0 TWIN PULL AMBIO\r\n" +
                "(ATXM) ATX ROLLER SHADE MOTORIZED SYSTEM\r\n" +
                "(DISB)  DISTRICT NEWTON HIGH-SPEED LITE-LIFT\r\n" +
                "(DISM) DISTRICT MOTORIZED SYSTEM\r\n" +
                "(TFM)  FIXED MULTIFORM SHADE";
            MessageBox.Show(info, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// French-tab motorised drapery track button; it opens bc_railmoto_fr.pdf with the common
        /// per-form flow.
        /// </summary>
        private void btnAltexRailMotorise_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\bc_railmoto_fr.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "bc_railmoto_fr.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// French-tab CSC-CMO CTP-CMDN button; it opens bc_storecellulaire_fr_2310.pdf. The file
        /// name is used as it stands for both the path and the stored name.
        /// </summary>
        private void btnCSCCMOCTPCMDN_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\bc_storecellulaire_fr_2310.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "bc_storecellulaire_fr_2310.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// Button under the chain heading of the French tab, labelled AB-ABA; it opens
        /// bc_abso_chain_fr.pdf.
        /// </summary>
        private void btnAltexChainetteABABA_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\bc_abso_chain_fr.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "bc_abso_chain_fr.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }

        /// <summary>
        /// English-tab motorised drapery track button; it opens OF_Motodraptrack_Eng.pdf and tags
        /// the result with the altex option like every other tab button.
        /// </summary>
        private void btnAltexRailMotoriseEn_Click(object sender, EventArgs e)
        {
            if (!DemarrerUnNouveauFormulaire()) return;
            string file_path = AppDomain.CurrentDomain.BaseDirectory + "params\\Formulaires\\Altex\\OF_Motodraptrack_Eng.pdf";
            Cursor = Cursors.AppStarting;
            frmPdfViewer frm = new frmPdfViewer(file_path, detailEnCours, false);
            frm.ShowDialog();
            Cursor = Cursors.Default;
            if (frm.PDF == null) return;
            RecupererPdf(new PDF(file_path, "OF_Motodraptrack_Eng.pdf", frm.PDF, Entites.Parametre.StoreFournisseur.Option.altex), false);
        }
    }
}
