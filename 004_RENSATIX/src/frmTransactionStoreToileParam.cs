/*
 * Lets the user link each of seven blind options to a supplier from the accounting data, and
 * stores those links. The constructor builds the controls, switches to English texts when needed,
 * then loads the stored links. Loading puts each linked supplier's number in its option's box and
 * runs that box's Validating handler, which looks the number up and shows the supplier's name.
 * Typing a number, or picking one through a search dialog, runs the same handler, which also
 * enables the save toolbar item and sets isModify. Saving updates or inserts one stored link for
 * each box whose number resolves to a supplier, then clears both flags; closing while isModify is
 * still set offers to save first.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using System;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    /// <summary>
    /// Settings window built on the Qios ribbon form. All data access goes through
    /// Singleton.GetInstance.GetDatabase: supplier lookups by id or by number use GetFournisseur,
    /// and the option-to-supplier links use GetFacturation.
    /// </summary>
    public class frmTransactionStoreToileParam : QRibbonForm
    {
        /// <summary>
        /// True from the moment a Validating handler handles a non-blank change until Enregistrer
        /// runs. FormClosing reads it to decide whether to ask about saving. Chargement resets it
        /// at its end because its own calls to the handlers set it.
        /// </summary>
        private bool isModify = false;
        private QRibbonCaption qRibbonCaption1;
        private QToolBar qToolBar1;
        private QToolItem qitmFermer;
        private QToolItem qitmEnregistrer;
        private Label label1;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Each option row has a number box, a search button and a name label. The label holds a
        /// supplier name only after the box's number resolved to an active supplier; otherwise the
        /// handlers reset it to empty.
        /// </summary>
        private TextBox txtAltex;
        private Label label4;
        private Button btnRechercheFournAltex;
        private Label lblFournisseurAltex;
        private Label lblFournisseurHunterDouglas;
        private Button btnRechercheFournHunterDouglas;
        private Label label6;
        private TextBox txtHunterDouglas;
        private Label label7;
        private Label lblFournisseurSolR;
        private Button btnRechercheFournSolR;
        private Label label8;
        private TextBox txtSolR;
        private Label label9;
        private Label lblMaxxmar;
        private Button btnRechercheMaxxmar;
        private Label label10;
        private TextBox txtMaxxmar;
        private Label label11;
        private Label lblTransiplast;
        private Button btnRechercheTransiplast;
        private Label label13;
        private TextBox txtTransiplast;
        private Label label14;
        private Label lblShadeOMatic;
        private Button btnRechercheShadeOMatic;
        private Label label16;
        private TextBox txtShadeOMatic;
        private Label label17;
        private Label lblVerticalerie;
        private Button btnRechercheVerticalerie;
        private Label label19;
        private TextBox txtVerticalerie;
        private Label label20;
        /// <summary>
        /// Designer container that owns the two toolbar items, which are created with it; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters. ChargerTraduction and Chargement both touch controls that exist only
        /// after InitializeComponent. Chargement runs last and ends by resetting the save item and
        /// isModify, which its handler calls had set.
        /// </summary>
        public frmTransactionStoreToileParam()
        {
            InitializeComponent();
            ChargerTraduction();
            Chargement();
        }

        /// <summary>
        /// Replaces the designer's French texts only when Langue.IsAnglais() is true; otherwise the
        /// designer values stay. It switches the window title, the two toolbar item titles, the
        /// instruction line and the seven "Supplier" captions. The bold heading and the option name
        /// labels keep their designer text.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                Text = "Settings";
                qitmFermer.Title = "Close";
                qitmEnregistrer.Title = "Save";

                label1.Text = "Associate a supplier from your accounting with each of the Rensatix blind options";
                label4.Text = "Supplier";
                label6.Text = "Supplier";
                label8.Text = "Supplier";
                label10.Text = "Supplier";
                label13.Text = "Supplier";
                label16.Text = "Supplier";
                label19.Text = "Supplier";
            }
        }

        /// <summary>
        /// Fills the boxes from the stored links. For each link, the supplier is fetched by id and
        /// its number is written to the matching box. Modified is then set so that the box's
        /// Validating handler does not return early, and the handler resolves the number and fills
        /// the name label. A link whose supplier id finds nothing leaves its box empty. If two
        /// links share one option, the one that comes later in the returned list ends up in the
        /// box.
        /// </summary>
        private void Chargement()
        {
            EvenementControle ec = new EvenementControle(this);
            // Hands the seven number boxes to EvenementControle for this form before any text is
            // written into them.
            ec.ActiverEntree(new Control[] { txtAltex, txtHunterDouglas, txtSolR, txtShadeOMatic, txtTransiplast, txtMaxxmar, txtVerticalerie });

            foreach (StoreFournisseur param in Singleton.GetInstance.GetDatabase.GetFacturation.GetParametreStoreFournisseur())
            {
                // An option with no case here falls to default and is ignored: it gets no box and
                // is never written back by Enregistrer.
                switch (param.OptionStore)
                {
                    case StoreFournisseur.Option.altex:
                        Fournisseur four = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(param.IdFournisseur);

                        if (four != null)
                        {
                            txtAltex.Text = four.Numero;
                            // Modified is set explicitly after Text so that the handler's first
                            // check passes and the lookup actually runs.
                            txtAltex.Modified = true;

                            // Null sender and args are accepted because the handler reads neither.
                            // If the stored supplier is now inactive, this call shows the warning
                            // box and highlights the field while the form is still being
                            // constructed.
                            txtAltex_Validating(null, null);
                        }
                        break;
                    case StoreFournisseur.Option.hunterdouglas:
                        Fournisseur four2 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(param.IdFournisseur);

                        if (four2 != null)
                        {
                            txtHunterDouglas.Text = four2.Numero;
                            txtHunterDouglas.Modified = true;

                            txtHunterDouglas_Validating(null, null);
                        }
                        break;
                    case StoreFournisseur.Option.solr:
                        Fournisseur four3 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(param.IdFournisseur);

                        if (four3 != null)
                        {
                            txtSolR.Text = four3.Numero;
                            txtSolR.Modified = true;

                            txtSolR_Validating(null, null);
                        }
                        break;
                    case StoreFournisseur.Option.shadeomatic:
                        Fournisseur four4 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(param.IdFournisseur);

                        if (four4 != null)
                        {
                            txtShadeOMatic.Text = four4.Numero;
                            txtShadeOMatic.Modified = true;

                            txtShadeOMatic_Validating(null, null);
                        }
                        break;
                    case StoreFournisseur.Option.transiplast:
                        Fournisseur four5 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(param.IdFournisseur);

                        if (four5 != null)
                        {
                            txtTransiplast.Text = four5.Numero;
                            txtTransiplast.Modified = true;

                            txtTransiplast_Validating(null, null);
                        }
                        break;
                    case StoreFournisseur.Option.maxxmar:
                        Fournisseur four7 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(param.IdFournisseur);

                        if (four7 != null)
                        {
                            txtMaxxmar.Text = four7.Numero;
                            txtMaxxmar.Modified = true;

                            txtMaxxmar_Validating(null, null);
                        }
                        break;
                    case StoreFournisseur.Option.laverticalerie:
                        Fournisseur four8 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(param.IdFournisseur);

                        if (four8 != null)
                        {
                            txtVerticalerie.Text = four8.Numero;
                            txtVerticalerie.Modified = true;

                            txtVerticalerie_Validating(null, null);
                        }
                        break;
                    default:
                        break;
                }
            }

            // Each handler call above enabled the save item and set isModify whenever its box was
            // non-blank. Both are reset here so that merely opening the form does not count as an
            // unsaved change or trigger the closing prompt.
            qitmEnregistrer.Enabled = false;
            isModify = false;
        }

        /// <summary>
        /// Writes one link per option, in the same order as the switch in Chargement. A box is
        /// skipped when it is blank or when its trimmed number finds no supplier. A skipped box
        /// leaves any stored link for that option as it was, so clearing a box never removes a
        /// link. Only existence is checked here; whether the supplier is active is checked only in
        /// the Validating handlers.
        /// </summary>
        private void Enregistrer()
        {
            // The AppStarting cursor stays up for all the database calls and is set back to
            // Default only on the method's last line.
            Cursor = Cursors.AppStarting;

            if (!string.IsNullOrWhiteSpace(txtAltex.Text))
            {
                // The number is trimmed before the lookup, so "  F12 " is looked up as "F12". The
                // box already forces the text to upper case as it is typed.
                Fournisseur four2 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtAltex.Text.Trim());

                if (four2 != null)
                {
                    // The existing link for this option is fetched first, so saving again updates
                    // that link instead of creating a second StoreFournisseur for the same option.
                    // Example: with no stored link, the first save inserts one; after the supplier
                    // is changed, the next save finds that link and calls Update with the new
                    // supplier id.
                    StoreFournisseur param = Singleton.GetInstance.GetDatabase.GetFacturation.GetParametreStoreFournisseurParOption(StoreFournisseur.Option.altex);

                    if (param != null)
                        param.Update(four2.IdFournisseur);
                    else
                    {
                        param = new StoreFournisseur(StoreFournisseur.Option.altex, four2.IdFournisseur);
                        param.Insert();
                    }
                }
            }

            // Same lookup, then update or insert, for the second left-column box (tab index 2).
            if (!string.IsNullOrWhiteSpace(txtHunterDouglas.Text))
            {
                Fournisseur four2 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtHunterDouglas.Text.Trim());

                if (four2 != null)
                {
                    StoreFournisseur param = Singleton.GetInstance.GetDatabase.GetFacturation.GetParametreStoreFournisseurParOption(StoreFournisseur.Option.hunterdouglas);

                    if (param != null)
                        param.Update(four2.IdFournisseur);
                    else
                    {
                        param = new StoreFournisseur(StoreFournisseur.Option.hunterdouglas, four2.IdFournisseur);
                        param.Insert();
                    }
                }
            }

            // Same steps for the third left-column box (tab index 3).
            if (!string.IsNullOrWhiteSpace(txtSolR.Text))
            {
                Fournisseur four2 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtSolR.Text.Trim());

                if (four2 != null)
                {
                    StoreFournisseur param = Singleton.GetInstance.GetDatabase.GetFacturation.GetParametreStoreFournisseurParOption(StoreFournisseur.Option.solr);

                    if (param != null)
                        param.Update(four2.IdFournisseur);
                    else
                    {
                        param = new StoreFournisseur(StoreFournisseur.Option.solr, four2.IdFournisseur);
                        param.Insert();
                    }
                }
            }

            // Same steps for the top right-column box (tab index 5).
            if (!string.IsNullOrWhiteSpace(txtShadeOMatic.Text))
            {
                Fournisseur four2 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtShadeOMatic.Text.Trim());

                if (four2 != null)
                {
                    StoreFournisseur param = Singleton.GetInstance.GetDatabase.GetFacturation.GetParametreStoreFournisseurParOption(StoreFournisseur.Option.shadeomatic);

                    if (param != null)
                        param.Update(four2.IdFournisseur);
                    else
                    {
                        param = new StoreFournisseur(StoreFournisseur.Option.shadeomatic, four2.IdFournisseur);
                        param.Insert();
                    }
                }
            }

            // Same steps for the middle right-column box (tab index 6).
            if (!string.IsNullOrWhiteSpace(txtTransiplast.Text))
            {
                Fournisseur four2 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtTransiplast.Text.Trim());

                if (four2 != null)
                {
                    StoreFournisseur param = Singleton.GetInstance.GetDatabase.GetFacturation.GetParametreStoreFournisseurParOption(StoreFournisseur.Option.transiplast);

                    if (param != null)
                        param.Update(four2.IdFournisseur);
                    else
                    {
                        param = new StoreFournisseur(StoreFournisseur.Option.transiplast, four2.IdFournisseur);
                        param.Insert();
                    }
                }
            }

            // Same steps for the bottom right-column box (tab index 7).
            if (!string.IsNullOrWhiteSpace(txtMaxxmar.Text))
            {
                Fournisseur four2 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtMaxxmar.Text.Trim());

                if (four2 != null)
                {
                    StoreFournisseur param = Singleton.GetInstance.GetDatabase.GetFacturation.GetParametreStoreFournisseurParOption(StoreFournisseur.Option.maxxmar);

                    if (param != null)
                        param.Update(four2.IdFournisseur);
                    else
                    {
                        param = new StoreFournisseur(StoreFournisseur.Option.maxxmar, four2.IdFournisseur);
                        param.Insert();
                    }
                }
            }

            // Same steps for the bottom left-column box (tab index 4), the last option written.
            if (!string.IsNullOrWhiteSpace(txtVerticalerie.Text))
            {
                Fournisseur four2 = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtVerticalerie.Text.Trim());

                if (four2 != null)
                {
                    StoreFournisseur param = Singleton.GetInstance.GetDatabase.GetFacturation.GetParametreStoreFournisseurParOption(StoreFournisseur.Option.laverticalerie);

                    if (param != null)
                        param.Update(four2.IdFournisseur);
                    else
                    {
                        param = new StoreFournisseur(StoreFournisseur.Option.laverticalerie, four2.IdFournisseur);
                        param.Insert();
                    }
                }
            }

            // Reset once all seven blocks have run, whether or not any box was skipped. After
            // this, FormClosing does not prompt until a handler sets isModify again.
            qitmEnregistrer.Enabled = false;
            isModify = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Close raises FormClosing, and that handler is where unsaved changes are offered for
        /// saving.
        /// </summary>
        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs when focus leaves the first left-column box (tab index 1), and when Chargement or
        /// the search button call it directly. The Modified check makes it act only when the text
        /// changed since the last pass, because the non-blank branch clears Modified at its end.
        /// Leaving an unchanged box therefore does no lookup.
        /// </summary>
        private void txtAltex_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtAltex.Modified)
                return;

            // A blank box only clears the name label. Modified stays true and neither the save
            // item nor isModify is touched, so clearing a box does not by itself enable saving;
            // Enregistrer would skip a blank box anyway.
            if (string.IsNullOrWhiteSpace(txtAltex.Text))
            {
                lblFournisseurAltex.ResetText();
            }
            else
            {
                // The box is reset to the normal window colour first, so a box flagged on an
                // earlier pass loses its highlight once a valid number is entered.
                txtAltex.BackColor = System.Drawing.SystemColors.Window;
                Fournisseur four = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtAltex.Text.Trim());

                if (four != null)
                {
                    // A supplier that is found but inactive gets a warning in the current language
                    // plus the same highlight and refocus as an unknown number. e.Cancel is never
                    // set, so the user can still move away from the box.
                    if (!four.Actif)
                    {
                        string msg;

                        if (Langue.IsAnglais())
                            msg = "This supplier is inactive";
                        else
                            msg = "Ce fournisseur est inactif";

                        MessageBox.Show(msg, "Attention");
                        lblFournisseurAltex.ResetText();
                        // Util.GetCouleurTextbox is the colour used to mark a rejected number.
                        // Focus and SelectAll put the caret back in the box with the text selected
                        // for retyping.
                        txtAltex.BackColor = Util.GetCouleurTextbox;
                        txtAltex.Focus();
                        txtAltex.SelectAll();
                    }
                    else
                    {
                        lblFournisseurAltex.Text = four.Nom;
                    }
                }
                else
                {
                    lblFournisseurAltex.ResetText();
                    txtAltex.BackColor = Util.GetCouleurTextbox;
                    txtAltex.Focus();
                    txtAltex.SelectAll();
                }

                // Reached for every non-blank change, including unknown or inactive numbers: the
                // save item is enabled and isModify is set. Modified is cleared so that leaving
                // the box again without editing skips the lookup.
                qitmEnregistrer.Enabled = true;
                isModify = true;
                txtAltex.Modified = false;
            }
        }

        /// <summary>
        /// Handler for the second left-column box (tab index 2). It takes the same steps as the
        /// first handler and writes to its own name label.
        /// </summary>
        private void txtHunterDouglas_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtHunterDouglas.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtHunterDouglas.Text))
            {
                lblFournisseurHunterDouglas.ResetText();
            }
            else
            {
                txtHunterDouglas.BackColor = System.Drawing.SystemColors.Window;
                Fournisseur four = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtHunterDouglas.Text.Trim());

                if (four != null)
                {
                    if (!four.Actif)
                    {
                        string msg;

                        if (Langue.IsAnglais())
                            msg = "This supplier is inactive";
                        else
                            msg = "Ce fournisseur est inactif";

                        MessageBox.Show(msg, "Attention");
                        lblFournisseurHunterDouglas.ResetText();
                        txtHunterDouglas.BackColor = Util.GetCouleurTextbox;
                        txtHunterDouglas.Focus();
                        txtHunterDouglas.SelectAll();
                    }
                    else
                    {
                        lblFournisseurHunterDouglas.Text = four.Nom;
                    }
                }
                else
                {
                    lblFournisseurHunterDouglas.ResetText();
                    txtHunterDouglas.BackColor = Util.GetCouleurTextbox;
                    txtHunterDouglas.Focus();
                    txtHunterDouglas.SelectAll();
                }

                qitmEnregistrer.Enabled = true;
                isModify = true;
                txtHunterDouglas.Modified = false;
            }
        }

        /// <summary>
        /// Handler for the third left-column box (tab index 3); it takes the same steps.
        /// </summary>
        private void txtSolR_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtSolR.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtSolR.Text))
            {
                lblFournisseurSolR.ResetText();
            }
            else
            {
                txtSolR.BackColor = System.Drawing.SystemColors.Window;
                Fournisseur four = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtSolR.Text.Trim());

                if (four != null)
                {
                    if (!four.Actif)
                    {
                        string msg;

                        if (Langue.IsAnglais())
                            msg = "This supplier is inactive";
                        else
                            msg = "Ce fournisseur est inactif";

                        MessageBox.Show(msg, "Attention");
                        lblFournisseurSolR.ResetText();
                        txtSolR.BackColor = Util.GetCouleurTextbox;
                        txtSolR.Focus();
                        txtSolR.SelectAll();
                    }
                    else
                    {
                        lblFournisseurSolR.Text = four.Nom;
                    }
                }
                else
                {
                    lblFournisseurSolR.ResetText();
                    txtSolR.BackColor = Util.GetCouleurTextbox;
                    txtSolR.Focus();
                    txtSolR.SelectAll();
                }

                qitmEnregistrer.Enabled = true;
                isModify = true;
                txtSolR.Modified = false;
            }
        }

        /// <summary>
        /// Opens the supplier search modally; ShowDialog blocks until the dialog closes. A picked
        /// supplier's number is written to the first box, Modified is set, and the handler is run,
        /// so a picked supplier goes through the same active check, label and save-item path as a
        /// typed one. If nothing was picked, the box and label stay as they were.
        /// </summary>
        private void btnRechercheFournAltex_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();

            if (frm.FournisseurSelectionne != null)
            {
                txtAltex.Text = frm.FournisseurSelectionne.Numero;
                txtAltex.Modified = true;
                txtAltex_Validating(null, null);
            }
        }

        /// <summary>
        /// Same search-and-validate path for the second left-column box.
        /// </summary>
        private void btnRechercheFournHunterDouglas_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();

            if (frm.FournisseurSelectionne != null)
            {
                txtHunterDouglas.Text = frm.FournisseurSelectionne.Numero;
                txtHunterDouglas.Modified = true;
                txtHunterDouglas_Validating(null, null);
            }
        }

        /// <summary>
        /// Same search-and-validate path for the third left-column box.
        /// </summary>
        private void btnRechercheFournSolR_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();

            if (frm.FournisseurSelectionne != null)
            {
                txtSolR.Text = frm.FournisseurSelectionne.Numero;
                txtSolR.Modified = true;
                txtSolR_Validating(null, null);
            }
        }

        /// <summary>
        /// Toolbar save. The item is enabled only after a handler has handled a non-blank change,
        /// and Enregistrer disables it again.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Enregistrer();
        }

        /// <summary>
        /// Prompts only while isModify is true. Yes saves before closing; No closes without saving.
        /// e.Cancel is never set, so the close always goes ahead. A save made earlier resets
        /// isModify, so no prompt follows it.
        /// </summary>
        private void frmTransactionStoreToileParam_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string msg;

                if (Langue.IsAnglais())
                    msg = "Some changes have been made to the settings. Do you want to save?";
                else
                    msg = "Certaines modifications ont été apporté aux paramètres. Désirez-vous enregistrer?";

                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    Enregistrer();
            }
        }

        /// <summary>
        /// Handler for the top right-column box (tab index 5); it takes the same steps as the first
        /// handler.
        /// </summary>
        private void txtShadeOMatic_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtShadeOMatic.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtShadeOMatic.Text))
            {
                lblShadeOMatic.ResetText();
            }
            else
            {
                txtShadeOMatic.BackColor = System.Drawing.SystemColors.Window;
                Fournisseur four = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtShadeOMatic.Text.Trim());

                if (four != null)
                {
                    if (!four.Actif)
                    {
                        string msg;

                        if (Langue.IsAnglais())
                            msg = "This supplier is inactive";
                        else
                            msg = "Ce fournisseur est inactif";

                        MessageBox.Show(msg, "Attention");
                        lblShadeOMatic.ResetText();
                        txtShadeOMatic.BackColor = Util.GetCouleurTextbox;
                        txtShadeOMatic.Focus();
                        txtShadeOMatic.SelectAll();
                    }
                    else
                    {
                        lblShadeOMatic.Text = four.Nom;
                    }
                }
                else
                {
                    lblShadeOMatic.ResetText();
                    txtShadeOMatic.BackColor = Util.GetCouleurTextbox;
                    txtShadeOMatic.Focus();
                    txtShadeOMatic.SelectAll();
                }

                qitmEnregistrer.Enabled = true;
                isModify = true;
                txtShadeOMatic.Modified = false;
            }
        }

        /// <summary>
        /// Same search-and-validate path for the top right-column box.
        /// </summary>
        private void btnRechercheShadeOMatic_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();

            if (frm.FournisseurSelectionne != null)
            {
                txtShadeOMatic.Text = frm.FournisseurSelectionne.Numero;
                txtShadeOMatic.Modified = true;
                txtShadeOMatic_Validating(null, null);
            }
        }

        /// <summary>
        /// Handler for the middle right-column box (tab index 6); it takes the same steps.
        /// </summary>
        private void txtTransiplast_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtTransiplast.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtTransiplast.Text))
            {
                lblTransiplast.ResetText();
            }
            else
            {
                txtTransiplast.BackColor = System.Drawing.SystemColors.Window;
                Fournisseur four = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtTransiplast.Text.Trim());

                if (four != null)
                {
                    if (!four.Actif)
                    {
                        string msg;

                        if (Langue.IsAnglais())
                            msg = "This supplier is inactive";
                        else
                            msg = "Ce fournisseur est inactif";

                        MessageBox.Show(msg, "Attention");
                        lblTransiplast.ResetText();
                        txtTransiplast.BackColor = Util.GetCouleurTextbox;
                        txtTransiplast.Focus();
                        txtTransiplast.SelectAll();
                    }
                    else
                    {
                        lblTransiplast.Text = four.Nom;
                    }
                }
                else
                {
                    lblTransiplast.ResetText();
                    txtTransiplast.BackColor = Util.GetCouleurTextbox;
                    txtTransiplast.Focus();
                    txtTransiplast.SelectAll();
                }

                qitmEnregistrer.Enabled = true;
                isModify = true;
                txtTransiplast.Modified = false;
            }
        }

        /// <summary>
        /// Same search-and-validate path for the middle right-column box.
        /// </summary>
        private void btnRechercheTransiplast_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();

            if (frm.FournisseurSelectionne != null)
            {
                txtTransiplast.Text = frm.FournisseurSelectionne.Numero;
                txtTransiplast.Modified = true;
                txtTransiplast_Validating(null, null);
            }
        }

        /// <summary>
        /// Handler for the bottom right-column box (tab index 7), the last stop in tab order.
        /// </summary>
        private void txtMaxxmar_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtMaxxmar.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtMaxxmar.Text))
            {
                lblMaxxmar.ResetText();
            }
            else
            {
                txtMaxxmar.BackColor = System.Drawing.SystemColors.Window;
                Fournisseur four = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtMaxxmar.Text.Trim());

                if (four != null)
                {
                    if (!four.Actif)
                    {
                        string msg;

                        if (Langue.IsAnglais())
                            msg = "This supplier is inactive";
                        else
                            msg = "Ce fournisseur est inactif";

                        MessageBox.Show(msg, "Attention");
                        lblMaxxmar.ResetText();
                        txtMaxxmar.BackColor = Util.GetCouleurTextbox;
                        txtMaxxmar.Focus();
                        txtMaxxmar.SelectAll();
                    }
                    else
                    {
                        lblMaxxmar.Text = four.Nom;
                    }
                }
                else
                {
                    lblMaxxmar.ResetText();
                    txtMaxxmar.BackColor = Util.GetCouleurTextbox;
                    txtMaxxmar.Focus();
                    txtMaxxmar.SelectAll();
                }

                qitmEnregistrer.Enabled = true;
                isModify = true;
                txtMaxxmar.Modified = false;
            }
        }

        /// <summary>
        /// Same search-and-validate path for the bottom right-column box.
        /// </summary>
        private void btnRechercheMaxxmar_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();

            if (frm.FournisseurSelectionne != null)
            {
                txtMaxxmar.Text = frm.FournisseurSelectionne.Numero;
                txtMaxxmar.Modified = true;
                txtMaxxmar_Validating(null, null);
            }
        }

        /// <summary>
        /// Handler for the bottom left-column box (tab index 4). It also runs last in Chargement
        /// and Enregistrer, because its option comes last in both.
        /// </summary>
        private void txtVerticalerie_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!txtVerticalerie.Modified)
                return;

            if (string.IsNullOrWhiteSpace(txtVerticalerie.Text))
            {
                lblVerticalerie.ResetText();
            }
            else
            {
                txtVerticalerie.BackColor = System.Drawing.SystemColors.Window;
                Fournisseur four = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtVerticalerie.Text.Trim());

                if (four != null)
                {
                    if (!four.Actif)
                    {
                        string msg;

                        if (Langue.IsAnglais())
                            msg = "This supplier is inactive";
                        else
                            msg = "Ce fournisseur est inactif";

                        MessageBox.Show(msg, "Attention");
                        lblVerticalerie.ResetText();
                        txtVerticalerie.BackColor = Util.GetCouleurTextbox;
                        txtVerticalerie.Focus();
                        txtVerticalerie.SelectAll();
                    }
                    else
                    {
                        lblVerticalerie.Text = four.Nom;
                    }
                }
                else
                {
                    lblVerticalerie.ResetText();
                    txtVerticalerie.BackColor = Util.GetCouleurTextbox;
                    txtVerticalerie.Focus();
                    txtVerticalerie.SelectAll();
                }

                qitmEnregistrer.Enabled = true;
                isModify = true;
                txtVerticalerie.Modified = false;
            }
        }

        /// <summary>
        /// Same search-and-validate path for the bottom left-column box.
        /// </summary>
        private void btnRechercheVerticalerie_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();

            if (frm.FournisseurSelectionne != null)
            {
                txtVerticalerie.Text = frm.FournisseurSelectionne.Numero;
                txtVerticalerie.Modified = true;
                txtVerticalerie_Validating(null, null);
            }
        }

        /// <summary>
        /// Disposes the designer container, and with it the toolbar items created in it, only when
        /// disposing is true, that is, when the call comes from Dispose() rather than from a
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: two columns of option rows. The number boxes are forced to upper case
        /// and numbered 1 to 7 for tab order, left column top to bottom and then right column. The
        /// search buttons have TabStop set to false, so Tab moves only between the boxes. The save
        /// item starts disabled, and each box's Validating event and each button's Click event are
        /// wired here to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransactionStoreToileParam));
            qRibbonCaption1 = new QRibbonCaption();
            qToolBar1 = new QToolBar();
            qitmFermer = new QToolItem(components);
            qitmEnregistrer = new QToolItem(components);
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            txtAltex = new TextBox();
            label4 = new Label();
            btnRechercheFournAltex = new Button();
            lblFournisseurAltex = new Label();
            lblFournisseurHunterDouglas = new Label();
            btnRechercheFournHunterDouglas = new Button();
            label6 = new Label();
            txtHunterDouglas = new TextBox();
            label7 = new Label();
            lblFournisseurSolR = new Label();
            btnRechercheFournSolR = new Button();
            label8 = new Label();
            txtSolR = new TextBox();
            label9 = new Label();
            lblMaxxmar = new Label();
            btnRechercheMaxxmar = new Button();
            label10 = new Label();
            txtMaxxmar = new TextBox();
            label11 = new Label();
            lblTransiplast = new Label();
            btnRechercheTransiplast = new Button();
            label13 = new Label();
            txtTransiplast = new TextBox();
            label14 = new Label();
            lblShadeOMatic = new Label();
            btnRechercheShadeOMatic = new Button();
            label16 = new Label();
            txtShadeOMatic = new TextBox();
            label17 = new Label();
            lblVerticalerie = new Label();
            btnRechercheVerticalerie = new Button();
            label19 = new Label();
            txtVerticalerie = new TextBox();
            label20 = new Label();
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).BeginInit();
            SuspendLayout();
            // 
            // qRibbonCaption1
            // 
            qRibbonCaption1.Location = new System.Drawing.Point(0, 0);
            qRibbonCaption1.Name = "qRibbonCaption1";
            qRibbonCaption1.Size = new System.Drawing.Size(914, 28);
            qRibbonCaption1.TabIndex = 3;
            qRibbonCaption1.Text = "Paramètre";
            // 
            // qToolBar1
            // 
            qToolBar1.Configuration.CanCustomize = false;
            qToolBar1.LocalFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            qToolBar1.Location = new System.Drawing.Point(-1, 27);
            qToolBar1.Name = "qToolBar1";
            qToolBar1.PersistGuid = new System.Guid("b2d9791c-1fa4-426f-9554-9485b2511618");
            qToolBar1.Size = new System.Drawing.Size(170, 30);
            qToolBar1.TabIndex = 4;
            qToolBar1.Text = "qToolBar1";
            qToolBar1.ToolItems.AddRange(new QMenuItem[] { qitmFermer, qitmEnregistrer });
            // 
            // qitmFermer
            // 
            qitmFermer.Icon = (System.Drawing.Icon)resources.GetObject("qitmFermer.Icon");
            qitmFermer.Title = "Fermer";
            qitmFermer.MenuItemActivated += qitmFermer_MenuItemActivated;
            // 
            // qitmEnregistrer
            // 
            qitmEnregistrer.Enabled = false;
            qitmEnregistrer.Icon = (System.Drawing.Icon)resources.GetObject("qitmEnregistrer.Icon");
            qitmEnregistrer.Title = "Enregistrer";
            qitmEnregistrer.MenuItemActivated += qitmEnregistrer_MenuItemActivated;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(26, 77);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(478, 15);
            label1.TabIndex = 5;
            label1.Text = "Associer un fournisseur de votre comptabilité à chacune des options de store Rensatix";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label2.Location = new System.Drawing.Point(26, 112);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(61, 16);
            label2.TabIndex = 6;
            label2.Text = "Options";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(53, 159);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(33, 15);
            label3.TabIndex = 7;
            label3.Text = "Altex";
            // 
            // txtAltex
            // 
            txtAltex.CharacterCasing = CharacterCasing.Upper;
            txtAltex.Location = new System.Drawing.Point(269, 156);
            txtAltex.Name = "txtAltex";
            txtAltex.Size = new System.Drawing.Size(140, 21);
            txtAltex.TabIndex = 1;
            txtAltex.Validating += txtAltex_Validating;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(191, 159);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(72, 15);
            label4.TabIndex = 9;
            label4.Text = "Fournisseur";
            // 
            // btnRechercheFournAltex
            // 
            btnRechercheFournAltex.Cursor = Cursors.Hand;
            btnRechercheFournAltex.FlatAppearance.BorderSize = 0;
            btnRechercheFournAltex.FlatStyle = FlatStyle.Flat;
            btnRechercheFournAltex.Image = Properties.Resources.magnifier;
            btnRechercheFournAltex.Location = new System.Drawing.Point(415, 155);
            btnRechercheFournAltex.Name = "btnRechercheFournAltex";
            btnRechercheFournAltex.Size = new System.Drawing.Size(23, 23);
            btnRechercheFournAltex.TabIndex = 284;
            btnRechercheFournAltex.TabStop = false;
            btnRechercheFournAltex.UseVisualStyleBackColor = true;
            btnRechercheFournAltex.Click += btnRechercheFournAltex_Click;
            // 
            // lblFournisseurAltex
            // 
            lblFournisseurAltex.AutoEllipsis = true;
            lblFournisseurAltex.BackColor = System.Drawing.SystemColors.ButtonFace;
            lblFournisseurAltex.BorderStyle = BorderStyle.Fixed3D;
            lblFournisseurAltex.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblFournisseurAltex.Location = new System.Drawing.Point(194, 181);
            lblFournisseurAltex.Name = "lblFournisseurAltex";
            lblFournisseurAltex.Size = new System.Drawing.Size(244, 19);
            lblFournisseurAltex.TabIndex = 285;
            lblFournisseurAltex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFournisseurHunterDouglas
            // 
            lblFournisseurHunterDouglas.AutoEllipsis = true;
            lblFournisseurHunterDouglas.BackColor = System.Drawing.SystemColors.ButtonFace;
            lblFournisseurHunterDouglas.BorderStyle = BorderStyle.Fixed3D;
            lblFournisseurHunterDouglas.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblFournisseurHunterDouglas.Location = new System.Drawing.Point(194, 267);
            lblFournisseurHunterDouglas.Name = "lblFournisseurHunterDouglas";
            lblFournisseurHunterDouglas.Size = new System.Drawing.Size(244, 19);
            lblFournisseurHunterDouglas.TabIndex = 290;
            lblFournisseurHunterDouglas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercheFournHunterDouglas
            // 
            btnRechercheFournHunterDouglas.Cursor = Cursors.Hand;
            btnRechercheFournHunterDouglas.FlatAppearance.BorderSize = 0;
            btnRechercheFournHunterDouglas.FlatStyle = FlatStyle.Flat;
            btnRechercheFournHunterDouglas.Image = Properties.Resources.magnifier;
            btnRechercheFournHunterDouglas.Location = new System.Drawing.Point(415, 241);
            btnRechercheFournHunterDouglas.Name = "btnRechercheFournHunterDouglas";
            btnRechercheFournHunterDouglas.Size = new System.Drawing.Size(23, 23);
            btnRechercheFournHunterDouglas.TabIndex = 289;
            btnRechercheFournHunterDouglas.TabStop = false;
            btnRechercheFournHunterDouglas.UseVisualStyleBackColor = true;
            btnRechercheFournHunterDouglas.Click += btnRechercheFournHunterDouglas_Click;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(191, 245);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(72, 15);
            label6.TabIndex = 288;
            label6.Text = "Fournisseur";
            // 
            // txtHunterDouglas
            // 
            txtHunterDouglas.CharacterCasing = CharacterCasing.Upper;
            txtHunterDouglas.Location = new System.Drawing.Point(269, 242);
            txtHunterDouglas.Name = "txtHunterDouglas";
            txtHunterDouglas.Size = new System.Drawing.Size(140, 21);
            txtHunterDouglas.TabIndex = 2;
            txtHunterDouglas.Validating += txtHunterDouglas_Validating;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(53, 245);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(93, 15);
            label7.TabIndex = 286;
            label7.Text = "Hunter Douglas";
            // 
            // lblFournisseurSolR
            // 
            lblFournisseurSolR.AutoEllipsis = true;
            lblFournisseurSolR.BackColor = System.Drawing.SystemColors.ButtonFace;
            lblFournisseurSolR.BorderStyle = BorderStyle.Fixed3D;
            lblFournisseurSolR.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblFournisseurSolR.Location = new System.Drawing.Point(194, 351);
            lblFournisseurSolR.Name = "lblFournisseurSolR";
            lblFournisseurSolR.Size = new System.Drawing.Size(244, 19);
            lblFournisseurSolR.TabIndex = 295;
            lblFournisseurSolR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercheFournSolR
            // 
            btnRechercheFournSolR.Cursor = Cursors.Hand;
            btnRechercheFournSolR.FlatAppearance.BorderSize = 0;
            btnRechercheFournSolR.FlatStyle = FlatStyle.Flat;
            btnRechercheFournSolR.Image = Properties.Resources.magnifier;
            btnRechercheFournSolR.Location = new System.Drawing.Point(415, 325);
            btnRechercheFournSolR.Name = "btnRechercheFournSolR";
            btnRechercheFournSolR.Size = new System.Drawing.Size(23, 23);
            btnRechercheFournSolR.TabIndex = 294;
            btnRechercheFournSolR.TabStop = false;
            btnRechercheFournSolR.UseVisualStyleBackColor = true;
            btnRechercheFournSolR.Click += btnRechercheFournSolR_Click;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(191, 329);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(72, 15);
            label8.TabIndex = 293;
            label8.Text = "Fournisseur";
            // 
            // txtSolR
            // 
            txtSolR.CharacterCasing = CharacterCasing.Upper;
            txtSolR.Location = new System.Drawing.Point(269, 326);
            txtSolR.Name = "txtSolR";
            txtSolR.Size = new System.Drawing.Size(140, 21);
            txtSolR.TabIndex = 3;
            txtSolR.Validating += txtSolR_Validating;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(53, 329);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(38, 15);
            label9.TabIndex = 291;
            label9.Text = "Sol-R";
            // 
            // lblMaxxmar
            // 
            lblMaxxmar.AutoEllipsis = true;
            lblMaxxmar.BackColor = System.Drawing.SystemColors.ButtonFace;
            lblMaxxmar.BorderStyle = BorderStyle.Fixed3D;
            lblMaxxmar.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblMaxxmar.Location = new System.Drawing.Point(645, 351);
            lblMaxxmar.Name = "lblMaxxmar";
            lblMaxxmar.Size = new System.Drawing.Size(244, 19);
            lblMaxxmar.TabIndex = 310;
            lblMaxxmar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercheMaxxmar
            // 
            btnRechercheMaxxmar.Cursor = Cursors.Hand;
            btnRechercheMaxxmar.FlatAppearance.BorderSize = 0;
            btnRechercheMaxxmar.FlatStyle = FlatStyle.Flat;
            btnRechercheMaxxmar.Image = Properties.Resources.magnifier;
            btnRechercheMaxxmar.Location = new System.Drawing.Point(866, 325);
            btnRechercheMaxxmar.Name = "btnRechercheMaxxmar";
            btnRechercheMaxxmar.Size = new System.Drawing.Size(23, 23);
            btnRechercheMaxxmar.TabIndex = 309;
            btnRechercheMaxxmar.TabStop = false;
            btnRechercheMaxxmar.UseVisualStyleBackColor = true;
            btnRechercheMaxxmar.Click += btnRechercheMaxxmar_Click;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(642, 329);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(72, 15);
            label10.TabIndex = 308;
            label10.Text = "Fournisseur";
            // 
            // txtMaxxmar
            // 
            txtMaxxmar.CharacterCasing = CharacterCasing.Upper;
            txtMaxxmar.Location = new System.Drawing.Point(720, 326);
            txtMaxxmar.Name = "txtMaxxmar";
            txtMaxxmar.Size = new System.Drawing.Size(140, 21);
            txtMaxxmar.TabIndex = 7;
            txtMaxxmar.Validating += txtMaxxmar_Validating;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(504, 329);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(59, 15);
            label11.TabIndex = 306;
            label11.Text = "Maxxmar";
            // 
            // lblTransiplast
            // 
            lblTransiplast.AutoEllipsis = true;
            lblTransiplast.BackColor = System.Drawing.SystemColors.ButtonFace;
            lblTransiplast.BorderStyle = BorderStyle.Fixed3D;
            lblTransiplast.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblTransiplast.Location = new System.Drawing.Point(645, 267);
            lblTransiplast.Name = "lblTransiplast";
            lblTransiplast.Size = new System.Drawing.Size(244, 19);
            lblTransiplast.TabIndex = 305;
            lblTransiplast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercheTransiplast
            // 
            btnRechercheTransiplast.Cursor = Cursors.Hand;
            btnRechercheTransiplast.FlatAppearance.BorderSize = 0;
            btnRechercheTransiplast.FlatStyle = FlatStyle.Flat;
            btnRechercheTransiplast.Image = Properties.Resources.magnifier;
            btnRechercheTransiplast.Location = new System.Drawing.Point(866, 241);
            btnRechercheTransiplast.Name = "btnRechercheTransiplast";
            btnRechercheTransiplast.Size = new System.Drawing.Size(23, 23);
            btnRechercheTransiplast.TabIndex = 304;
            btnRechercheTransiplast.TabStop = false;
            btnRechercheTransiplast.UseVisualStyleBackColor = true;
            btnRechercheTransiplast.Click += btnRechercheTransiplast_Click;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(642, 245);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(72, 15);
            label13.TabIndex = 303;
            label13.Text = "Fournisseur";
            // 
            // txtTransiplast
            // 
            txtTransiplast.CharacterCasing = CharacterCasing.Upper;
            txtTransiplast.Location = new System.Drawing.Point(720, 242);
            txtTransiplast.Name = "txtTransiplast";
            txtTransiplast.Size = new System.Drawing.Size(140, 21);
            txtTransiplast.TabIndex = 6;
            txtTransiplast.Validating += txtTransiplast_Validating;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(504, 245);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(67, 15);
            label14.TabIndex = 301;
            label14.Text = "Transiplast";
            // 
            // lblShadeOMatic
            // 
            lblShadeOMatic.AutoEllipsis = true;
            lblShadeOMatic.BackColor = System.Drawing.SystemColors.ButtonFace;
            lblShadeOMatic.BorderStyle = BorderStyle.Fixed3D;
            lblShadeOMatic.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblShadeOMatic.Location = new System.Drawing.Point(645, 181);
            lblShadeOMatic.Name = "lblShadeOMatic";
            lblShadeOMatic.Size = new System.Drawing.Size(244, 19);
            lblShadeOMatic.TabIndex = 300;
            lblShadeOMatic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercheShadeOMatic
            // 
            btnRechercheShadeOMatic.Cursor = Cursors.Hand;
            btnRechercheShadeOMatic.FlatAppearance.BorderSize = 0;
            btnRechercheShadeOMatic.FlatStyle = FlatStyle.Flat;
            btnRechercheShadeOMatic.Image = Properties.Resources.magnifier;
            btnRechercheShadeOMatic.Location = new System.Drawing.Point(866, 155);
            btnRechercheShadeOMatic.Name = "btnRechercheShadeOMatic";
            btnRechercheShadeOMatic.Size = new System.Drawing.Size(23, 23);
            btnRechercheShadeOMatic.TabIndex = 299;
            btnRechercheShadeOMatic.TabStop = false;
            btnRechercheShadeOMatic.UseVisualStyleBackColor = true;
            btnRechercheShadeOMatic.Click += btnRechercheShadeOMatic_Click;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(642, 159);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(72, 15);
            label16.TabIndex = 298;
            label16.Text = "Fournisseur";
            // 
            // txtShadeOMatic
            // 
            txtShadeOMatic.CharacterCasing = CharacterCasing.Upper;
            txtShadeOMatic.Location = new System.Drawing.Point(720, 156);
            txtShadeOMatic.Name = "txtShadeOMatic";
            txtShadeOMatic.Size = new System.Drawing.Size(140, 21);
            txtShadeOMatic.TabIndex = 5;
            txtShadeOMatic.Validating += txtShadeOMatic_Validating;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(504, 159);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(90, 15);
            label17.TabIndex = 296;
            label17.Text = "Shade-O-Matic";
            // 
            // lblVerticalerie
            // 
            lblVerticalerie.AutoEllipsis = true;
            lblVerticalerie.BackColor = System.Drawing.SystemColors.ButtonFace;
            lblVerticalerie.BorderStyle = BorderStyle.Fixed3D;
            lblVerticalerie.ForeColor = System.Drawing.SystemColors.HotTrack;
            lblVerticalerie.Location = new System.Drawing.Point(194, 435);
            lblVerticalerie.Name = "lblVerticalerie";
            lblVerticalerie.Size = new System.Drawing.Size(244, 19);
            lblVerticalerie.TabIndex = 315;
            lblVerticalerie.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnRechercheVerticalerie
            // 
            btnRechercheVerticalerie.Cursor = Cursors.Hand;
            btnRechercheVerticalerie.FlatAppearance.BorderSize = 0;
            btnRechercheVerticalerie.FlatStyle = FlatStyle.Flat;
            btnRechercheVerticalerie.Image = Properties.Resources.magnifier;
            btnRechercheVerticalerie.Location = new System.Drawing.Point(415, 409);
            btnRechercheVerticalerie.Name = "btnRechercheVerticalerie";
            btnRechercheVerticalerie.Size = new System.Drawing.Size(23, 23);
            btnRechercheVerticalerie.TabIndex = 314;
            btnRechercheVerticalerie.TabStop = false;
            btnRechercheVerticalerie.UseVisualStyleBackColor = true;
            btnRechercheVerticalerie.Click += btnRechercheVerticalerie_Click;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(191, 413);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(72, 15);
            label19.TabIndex = 313;
            label19.Text = "Fournisseur";
            // 
            // txtVerticalerie
            // 
            txtVerticalerie.CharacterCasing = CharacterCasing.Upper;
            txtVerticalerie.Location = new System.Drawing.Point(269, 410);
            txtVerticalerie.Name = "txtVerticalerie";
            txtVerticalerie.Size = new System.Drawing.Size(140, 21);
            txtVerticalerie.TabIndex = 4;
            txtVerticalerie.Validating += txtVerticalerie_Validating;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(53, 413);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(85, 15);
            label20.TabIndex = 311;
            label20.Text = "La Verticalerie";
            // 
            // frmTransactionStoreToileParam
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(914, 478);
            Controls.Add(lblVerticalerie);
            Controls.Add(btnRechercheVerticalerie);
            Controls.Add(label19);
            Controls.Add(txtVerticalerie);
            Controls.Add(label20);
            Controls.Add(lblMaxxmar);
            Controls.Add(btnRechercheMaxxmar);
            Controls.Add(label10);
            Controls.Add(txtMaxxmar);
            Controls.Add(label11);
            Controls.Add(lblTransiplast);
            Controls.Add(btnRechercheTransiplast);
            Controls.Add(label13);
            Controls.Add(txtTransiplast);
            Controls.Add(label14);
            Controls.Add(lblShadeOMatic);
            Controls.Add(btnRechercheShadeOMatic);
            Controls.Add(label16);
            Controls.Add(txtShadeOMatic);
            Controls.Add(label17);
            Controls.Add(qRibbonCaption1);
            Controls.Add(lblFournisseurSolR);
            Controls.Add(btnRechercheFournSolR);
            Controls.Add(label8);
            Controls.Add(txtSolR);
            Controls.Add(label9);
            Controls.Add(lblFournisseurHunterDouglas);
            Controls.Add(btnRechercheFournHunterDouglas);
            Controls.Add(label6);
            Controls.Add(txtHunterDouglas);
            Controls.Add(label7);
            Controls.Add(lblFournisseurAltex);
            Controls.Add(btnRechercheFournAltex);
            Controls.Add(label4);
            Controls.Add(txtAltex);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(qToolBar1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "frmTransactionStoreToileParam";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Paramètre";
            FormClosing += frmTransactionStoreToileParam_FormClosing;
            ((System.ComponentModel.ISupportInitialize)qRibbonCaption1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
