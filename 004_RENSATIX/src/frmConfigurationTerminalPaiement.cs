/*
 * Lets the user create or edit one payment terminal: the type list, branch list and text fields
 * are filled once, and each edit then marks the form as modified and enables Save. Enregistrer
 * checks the required fields in a fixed order, then updates the terminal given to the constructor
 * or inserts a new one after a duplicate-name check. Both the Save button and closing with unsaved
 * changes go through Enregistrer, and a failed check keeps the form open. Which extra panels show
 * depends on the terminal type.
 */
using RENSATIX.Entites;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmConfigurationTerminalPaiement : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Null means a new terminal will be created; once an insert succeeds it holds that new
        /// terminal, so a later save becomes an update.
        /// </summary>
        TerminalPaiement terminalEnCours = null;
        /// <summary>
        /// Fixed at construction; it decides which types appear in the type list and which panels
        /// show on load.
        /// </summary>
        TerminalPaiement.Type typeTerminal;
        /// <summary>
        /// Set by any edit and cleared after loading or a successful save; FormClosing uses it to
        /// decide whether to ask about saving.
        /// </summary>
        bool isModify = false;
        /// <summary>
        /// Translation runs before Chargement, and both need the controls from InitializeComponent.
        /// </summary>
        public frmConfigurationTerminalPaiement(TerminalPaiement.Type type, bool disableTypePaiement, TerminalPaiement terminal = null)
        {
            InitializeComponent();
            terminalEnCours = terminal;
            typeTerminal = type;
            ChargerTraduction();
            Chargement();

            // Runs after Chargement, so when editing this value replaces the Enabled = false that
            // Chargement sets.
            cmbTypeTerminal.Enabled = !disableTypePaiement;
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Payment terminal";
                qitmQuitter.Title = "Close";
                qitmEnregistrer.Title = "Save";

                 label207.Text = "Terminal ID";
                label177.Text = "Name";
                lblTypeTerminal.Text = "Type";
                lblSuccursale.Text = "Branch";
                label209.Text = "Authentication key";
                label1.Text = "Register ID";
                label3.Text = "Merchant ID";

             }
        }
        private void Chargement()
        {
            // Registers every input control in one call, including the two combo boxes and the
            // fields inside the hidden panels.
            new EvenementControle(this).ActiverEntree(new Control[] { txtTerminalID, txtNomTerminal, cmbTypeTerminal, cmbSuccTerminal, txtAuthKey, txtRegisterID, txtMerchandID});

            DataTable tableTypePaiements = new DataTable();
            tableTypePaiements.Columns.Add("ID", typeof(short));
            tableTypePaiements.Columns.Add("Description");
            // Lists every enum value, sorted by its display text, but keeps only those that
            // MemeCompagnieDePaiement pairs with typeTerminal.
            foreach (TerminalPaiement.Type pmt in Enum.GetValues(typeof(TerminalPaiement.Type)).Cast<TerminalPaiement.Type>().OrderBy(mp => TerminalPaiement.GetTypeTerminalToString(mp)))
            {
                if (TerminalPaiement.MemeCompagnieDePaiement(pmt, typeTerminal))
                {
                    // The ID column is typed short, so later lookups by SelectedValue have to use
                    // short values as well.
                    tableTypePaiements.Rows.Add((int)pmt, TerminalPaiement.GetTypeTerminalToString(pmt));
                }
            }
            cmbTypeTerminal.DisplayMember = "Description";
            cmbTypeTerminal.ValueMember = "ID";
            cmbTypeTerminal.DataSource = tableTypePaiements;

            var tableSuccursales = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(true);
            cmbSuccTerminal.ValueMember = "numero";
            cmbSuccTerminal.DisplayMember = "nom";
            cmbSuccTerminal.DataSource = tableSuccursales;

            // When editing, the stored values fill the fields and the type cannot be changed here;
            // when creating, the branch and type are only preselected.
            if (terminalEnCours != null)
            {
                txtTerminalID.Text = terminalEnCours.TerminalID;
                txtNomTerminal.Text = terminalEnCours.NomTerminal;
                txtAuthKey.Text = terminalEnCours.AuthKey;
                cmbSuccTerminal.SelectedValue = terminalEnCours.IdSuccursale;
                // Converted to short so it matches the short ID column of the bound table.
                cmbTypeTerminal.SelectedValue = Convert.ToInt16(terminalEnCours.TypeTerminal);
                txtMerchandID.Text = terminalEnCours.MerchandID;
                txtRegisterID.Text = terminalEnCours.RegisterID;
                cmbTypeTerminal.Enabled = false;
            }
            else
            {

                // Preselects the user's own branch only when Auth.IdSuccursale is positive;
                // otherwise the combo keeps whatever item binding selected first.
                if (Auth.IdSuccursale > 0)
                    cmbSuccTerminal.SelectedValue = Auth.IdSuccursale;

                cmbTypeTerminal.SelectedValue = Convert.ToInt16(typeTerminal);
            }

            // Handlers are attached only after the initial values are set, so loading the form
            // does not count as a change.
            txtTerminalID.TextChanged += new EventHandler(TextChangedEvent);
            txtNomTerminal.TextChanged += new EventHandler(TextChangedEvent);
            cmbSuccTerminal.SelectedValueChanged += new EventHandler(TextChangedEvent);
            txtAuthKey.TextChanged += new EventHandler(TextChangedEvent);
            txtMerchandID.TextChanged += new EventHandler(TextChangedEvent);
            txtRegisterID.TextChanged += new EventHandler(TextChangedEvent);

            // Uses the constructor's type, not the combo selection. Any other type leaves all
            // three panels hidden, as the designer creates them invisible.
            switch (typeTerminal)
            {
                case TerminalPaiement.Type.pandapay:
                    pnlDejaVooMonarks.Visible = true;
                    break;
                case TerminalPaiement.Type.verifonemonarksolution:
                    pnlVerifoneMonarks.Visible = pnlVerifoneMonarks2.Visible = true;
                    pnlDejaVooMonarks.Visible = true;
                    break;
            }

            // Resets the state a second time, so the form always opens with Save disabled and
            // nothing marked as modified.
            qitmEnregistrer.Enabled = false;
            isModify = false;
        }

        private void TextChangedEvent(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = SystemColors.Window;
            isModify = true;
            qitmEnregistrer.Enabled = true;
        }

        /// <summary>
        /// Returns false at the first failed check, after colouring that field and giving it focus.
        /// The order is terminal ID, name, the fields the type requires, then, for a new terminal,
        /// the name must not exist yet. Returns true only after Update or Insert.
        /// </summary>
        private bool Enregistrer()
        {
            if (string.IsNullOrWhiteSpace(txtTerminalID.Text))
            {
                txtTerminalID.BackColor = Util.GetCouleurTextbox;
                txtTerminalID.Focus();
                return false;
            }
            else if (string.IsNullOrWhiteSpace(txtNomTerminal.Text))
            {
                txtNomTerminal.BackColor = Util.GetCouleurTextbox;
                txtNomTerminal.Focus();
                return false;
            }
            else
            {
                // A numeric type value of 0 requires the authentication key; a value of 2 requires
                // the merchant ID and then the register ID; any other value requires neither.
                if (Convert.ToInt16(cmbTypeTerminal.SelectedValue) == 0)
                {
                    if (string.IsNullOrWhiteSpace(txtAuthKey.Text))
                    {
                        txtAuthKey.BackColor = Util.GetCouleurTextbox;
                        txtAuthKey.Focus();
                        return false;
                    }

                }else if(Convert.ToInt16(cmbTypeTerminal.SelectedValue) == 2)
                {
                    if (string.IsNullOrWhiteSpace(txtMerchandID.Text))
                    {
                        txtMerchandID.BackColor = Util.GetCouleurTextbox;
                        txtMerchandID.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtRegisterID.Text))
                    {
                        txtRegisterID.BackColor = Util.GetCouleurTextbox;
                        txtRegisterID.Focus();
                        return false;
                    }
                }

                    // The name duplicate check below runs only for new terminals.
                    if (terminalEnCours != null)
                {
                    terminalEnCours.TerminalID = txtTerminalID.Text.Trim();
                    terminalEnCours.NomTerminal = txtNomTerminal.Text.Trim();
                    // Branch and type are read back from the combo values, so they must be valid
                    // numbers; a null SelectedValue becomes 0.
                    terminalEnCours.IdSuccursale = Convert.ToInt32(cmbSuccTerminal.SelectedValue);
                    terminalEnCours.TypeTerminal = (TerminalPaiement.Type)Convert.ToInt16(cmbTypeTerminal.SelectedValue);
                    terminalEnCours.AuthKey = txtAuthKey.Text.Trim();
                    terminalEnCours.MerchandID = txtMerchandID.Text.Trim();
                    terminalEnCours.RegisterID = txtRegisterID.Text.Trim();

                    terminalEnCours.Update();
                }
                else
                {
                    // Uses the trimmed name, so "ABC " and "ABC" count as the same name.
                    if (Singleton.GetInstance.GetDatabase.GetPOS.TerminalExisteParNom(txtNomTerminal.Text.Trim()))
                    {
                        string msg = "Le nom de ce terminal est déjà utilisé";
                        if (Langue.IsAnglais())
                            msg = "The name of this terminal is already used";
                        MessageBox.Show(msg,
                            "Attention");
                        txtNomTerminal.BackColor = Util.GetCouleurTextbox;
                        txtNomTerminal.Focus();
                        return false;
                    }


                    // Created with 0 as its first argument; every other value comes from the form.
                    TerminalPaiement tn = new TerminalPaiement(
                        0,
                        txtNomTerminal.Text.Trim(),
                        (TerminalPaiement.Type)Convert.ToInt16(cmbTypeTerminal.SelectedValue),
                        Convert.ToInt32(cmbSuccTerminal.SelectedValue),
                        txtTerminalID.Text.Trim(),
                        txtAuthKey.Text.Trim(),
                        txtMerchandID.Text,
                        txtRegisterID.Text,
                        true);
                    tn.Insert();
                    // Keeping the new terminal here means any later save updates it instead of
                    // inserting it again.
                    terminalEnCours = tn;
                }

                // Clearing this before returning means the Close that follows a successful save
                // does not ask again.
                isModify = false;
                return true;
            }
        }

        private void qitmQuitter_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Close();
        }

        private void qitmEnregistrer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The form closes only when the save succeeded; otherwise it stays open on the field
            // that failed.
            if (Enregistrer())
                Close();
        }

        private void frmConfigurationTerminalPaiement_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only when there are unsaved changes. "No" closes without saving; "Yes" saves,
            // and a failed check cancels the close so the user can fix the marked field.
            if (isModify)
            {
                string msg;
                if (Langue.IsAnglais())
                    msg = "Some changes have been made to the current divisions. Do you want to save?";
                else
                    msg = "Certaines modifications ont été apporté aux divisions. Désirez-vous enregistrer?";

                if (MessageBox.Show(msg,
                                        "Attention",
                                        MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (Enregistrer() == false)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }


        private void cmbTypeTerminal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only these two types change the panels; for any other selected type the panels keep
            // their current visibility.
            switch ((TerminalPaiement.Type)Convert.ToInt16(cmbTypeTerminal.SelectedValue))
            {
                case TerminalPaiement.Type.pandapay:
                    pnlDejaVooMonarks.Visible = true;
                    pnlVerifoneMonarks.Visible = pnlVerifoneMonarks2.Visible = false;

                    break;
                case TerminalPaiement.Type.verifonemonarksolution:
                    pnlDejaVooMonarks.Visible = true;
                    pnlVerifoneMonarks.Visible = pnlVerifoneMonarks2.Visible = true;
                    break;
            }

        }
    }
}
