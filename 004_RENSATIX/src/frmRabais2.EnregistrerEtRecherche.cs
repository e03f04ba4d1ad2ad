/*
 * Drives the agreement part of the rebate form, through four event handlers and the Dispose
 * override. Double-clicking a grid header selects or clears every category at once. The search
 * button can first save pending changes, then clears the form, opens a search dialog and loads the
 * chosen agreement's clients, manufacturers and products over one MySQL connection. When the form
 * is shown, three background loops start and animate "saving in progress" labels for products,
 * clients and categories. Each loop reads a flag under a lock object that Shown creates; a raised
 * flag keeps its label visible for three one-second ticks.
 */
using System;
using System.Data.SqlTypes;
using System.Drawing.Imaging;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using ControlesRensatix;
using DevExpress.XtraReports.Wizard.Native;
using RENSATIX.CustomCtrl;
using System.Data.Common;
using System.ServiceModel.Channels;

namespace RENSATIX;

public partial class frmRabais2 : QRibbonForm
{
    /// <summary>
    /// Shows the bilingual help text about default agreements; the caption follows the same
    /// language test.
    /// </summary>
    private void btnMsgHelpDefaut_Click(object sender, EventArgs e)
    {
        string msg;
        if (Langue.IsAnglais())
            msg = @"By setting a default agreement, it will be automatically assigned to all new clients created. Note that the agreement can be changed during client creation. You are entitled to one default agreement.";
        else
            msg = @"En paramétrant une entente par défaut celle-ci sera automatiquement attribuée à tous les nouveaux client créés. À noter que l'entente peut être changé lors de la création d'un client. Vous avez droit à une entente par défaut.";

        MessageBox.Show(msg, Langue.IsAnglais() ? "Help" : "Aide", MessageBoxButtons.OK, MessageBoxIcon.Question);
    }

    /// <summary>
    /// Toggles every checkbox in the selection column in one step instead of one row at a time.
    /// </summary>
    private void dgvCategories_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left)
            return;

        if (e.Clicks != 2)
            return;

        // Reacts only to the selection column and only when the current agreement has categories;
        // otherwise the double-click is ignored.
        if (dgvCategories.Columns[e.ColumnIndex].Name == "ColSelectionnerCategorie" && categoriesEntenteEnCours != null && categoriesEntenteEnCours.Count > 0)
        {
            bool select = false;
            // The first category whose row holds a checkbox cell sets the new state, which is the
            // opposite of its Selectionner. For example, if that category is selected, every
            // checkbox category becomes unselected. Rows are matched to categories by list
            // position, so the grid rows must follow the list order.
            foreach (Entites.EntentePrixClient.Categorie categorie in categoriesEntenteEnCours)
            {
                if (dgvCategories.Rows[categoriesEntenteEnCours.IndexOf(categorie)].Cells["ColSelectionnerCategorie"].GetType() == typeof(DataGridViewCheckBoxCell))
                {
                    select = !categorie.Selectionner;
                    break;
                }
            }

            // Categories whose cell is not a checkbox are skipped and keep their current value.
            foreach (Entites.EntentePrixClient.Categorie categorie in categoriesEntenteEnCours)
            {
                if (dgvCategories.Rows[categoriesEntenteEnCours.IndexOf(categorie)].Cells["ColSelectionnerCategorie"].GetType() == typeof(DataGridViewCheckBoxCell))
                    categorie.Selectionner = select;
            }

            // Redraws the grid so the checkboxes show the values just written to the category
            // objects.
            dgvCategories.Refresh();
        }
    }

    /// <summary>
    /// Starts three identical polling loops, one per label, on thread-pool threads.
    /// </summary>
    private void frmRabais2_Shown(object sender, EventArgs e)
    {
        // The lock object is created just before its loop starts, so any code that locks on
        // token_produit must run after Shown.
        token_produit = new object();
        Task.Run(() =>
        {
            // i counts the ticks left before the label hides, and pt holds the animated dots.
            // Trace after a flag: the label shows ".", "..", "..." over three seconds, then i
            // reaches 0 and the label is hidden on the next tick.
            int i = 3;
            string pt = ".";
            string encours = Langue.IsAnglais() ? "Saving in progress" : "Enregistrement en cours";
            while (true)
            {
                // The loop ends once the form's handle no longer exists, for example after the
                // form closes.
                if (!IsHandleCreated)
                    return;

                lock (token_produit)
                {
                    // The flag is consumed under the lock and the countdown restarts. Repeated
                    // saves therefore keep the label visible, and a save during the countdown
                    // extends it.
                    if (enregistrement_produit_encours)
                    {
                        i = 3;
                        enregistrement_produit_encours = false;
                        if (IsHandleCreated && lblEnregistrementProduit.Visible == false)
                        {
                            // BeginInvoke queues the change on the UI thread, because this loop
                            // runs on a pool thread and must not touch the control directly.
                            lblEnregistrementProduit.BeginInvoke(new MethodInvoker(() => { lblEnregistrementProduit.Visible = true; }));
                        }
                    }
                }

                if (i > 0)
                {
                    // Wraps the dots back to one after three, so the animation cycles ".", "..",
                    // "...". Because pt is not reset by a new flag, a restarted countdown
                    // continues from the current dot count.
                    if (pt == "....")
                        pt = ".";
                    if (IsHandleCreated)
                    {
                        lblEnregistrementProduit.BeginInvoke(new Action(() =>
                        {
                            lblEnregistrementProduit.Text = $@"{encours} {pt}";
                            lblEnregistrementProduit.Refresh();
                        }));
                    }

                    pt += ".";
                    i -= 1;
                }
                else
                {
                    // When the countdown is over, the label is hidden once; later ticks find it
                    // invisible and do nothing.
                    if (IsHandleCreated && lblEnregistrementProduit.Visible == true)
                    {
                        lblEnregistrementProduit.BeginInvoke(new MethodInvoker(() => { lblEnregistrementProduit.Visible = false; }));
                    }
                }

                // Sets the one-second tick that paces both the dot animation and the countdown.
                Thread.Sleep(1000);
            }
        });

        // Same loop as the product one, driven by enregistrement_client_encours and its own lock.
        token_client = new object();
        Task.Run(() =>
        {
            int i = 3;
            string pt = ".";
            string encours = Langue.IsAnglais() ? "Saving in progress" : "Enregistrement en cours";
            while (true)
            {
                if (!IsHandleCreated)
                    return;

                lock (token_client)
                {
                    if (enregistrement_client_encours)
                    {
                        i = 3;
                        enregistrement_client_encours = false;
                        if (IsHandleCreated && lblEnregistrementClient.Visible == false)
                        {
                            lblEnregistrementClient.BeginInvoke(new MethodInvoker(() => { lblEnregistrementClient.Visible = true; }));
                        }
                    }
                }

                if (i > 0)
                {
                    if (pt == "....")
                        pt = ".";
                    if (IsHandleCreated)
                    {
                        lblEnregistrementClient.BeginInvoke(new Action(() =>
                        {
                            lblEnregistrementClient.Text = $@"{encours} {pt}";
                            lblEnregistrementClient.Refresh();
                        }));
                    }

                    pt += ".";
                    i -= 1;
                }
                else
                {
                    if (IsHandleCreated && lblEnregistrementClient.Visible == true)
                    {
                        lblEnregistrementClient.BeginInvoke(new MethodInvoker(() => { lblEnregistrementClient.Visible = false; }));
                    }
                }

                Thread.Sleep(1000);
            }
        });

        // Same loop again for the categories label and flag.
        token_categorie = new object();
        Task.Run(() =>
        {
            int i = 3;
            string pt = ".";
            string encours = Langue.IsAnglais() ? "Saving in progress" : "Enregistrement en cours";
            while (true)
            {
                if (!IsHandleCreated)
                    return;

                lock (token_categorie)
                {
                    if (enregistrement_categorie_encours)
                    {
                        i = 3;
                        enregistrement_categorie_encours = false;
                        if (IsHandleCreated && lblEnregistrementCategorie.Visible == false)
                        {
                            lblEnregistrementCategorie.BeginInvoke(new MethodInvoker(() => { lblEnregistrementCategorie.Visible = true; }));
                        }
                    }
                }

                if (i > 0)
                {
                    if (pt == "....")
                        pt = ".";
                    if (IsHandleCreated)
                    {
                        lblEnregistrementCategorie.BeginInvoke(new Action(() =>
                        {
                            lblEnregistrementCategorie.Text = $@"{encours} {pt}";
                            lblEnregistrementCategorie.Refresh();
                        }));
                    }

                    pt += ".";
                    i -= 1;
                }
                else
                {
                    if (IsHandleCreated && lblEnregistrementCategorie.Visible == true)
                    {
                        lblEnregistrementCategorie.BeginInvoke(new MethodInvoker(() => { lblEnregistrementCategorie.Visible = false; }));
                    }
                }

                Thread.Sleep(1000);
            }
        });
    }

    private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
    {
        EnregistrerEntenteParProduit();
    }

    /// <summary>
    /// Loads an existing agreement into the form, first offering to save unsaved changes.
    /// </summary>
    private void btnRechercherEntente_Click(object sender, EventArgs e)
    {
        if (isModify)
        {
            string question;
            if (Langue.IsAnglais())
                question = "Some changes have been made to the current agreement. Do you want to save?";
            else
                question = "Certaines modifications ont été apporté à l'entente en cours. Désirez-vous enregistrer?";

            if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
            {
                // If the save fails, the search is abandoned and the current agreement stays on
                // screen.
                if (EnregistrerEntenteParProduit() == false) return;
            }
        }

        // The form is cleared before the dialog opens, so cancelling the search still leaves an
        // empty form.
        ViderEntentePrixProduit();

        frmRechercheEntentePrixClient fr_recherche = new frmRechercheEntentePrixClient(null);
        fr_recherche.ShowDialog();
        // A null selection means the dialog was closed without choosing an agreement.
        if (fr_recherche.EntenteSelectionner == null)
            return;
        ententePrixClientEnCours = fr_recherche.EntenteSelectionner;
        txtNomEntente.Text = ententePrixClientEnCours.Nom;
        dtpDateEntente.Date = ententePrixClientEnCours.Date;
        chkEntenteExpire.Checked = ententePrixClientEnCours.EntenteExpire;
        chkDefaut.Checked = ententePrixClientEnCours.Defaut;
        // When the agreement has no end date, the picker keeps whatever date it already had.
        if (ententePrixClientEnCours.ValideJusquau.HasValue)
            dtpValideJusquau.Date = ententePrixClientEnCours.ValideJusquau.Value;


        NouvelleEntente();

        using (Connexion c = new Connexion(true))
        {
            // One opened connection is shared by the client, manufacturer and product loads that
            // follow.
            c.MySqlCommande.Connection.Open();
            // If loading clients fails, products are not loaded and saving is disabled; the delete
            // item is left unchanged.
            if (RemplirTblClient(c.MySqlCommande, true) == false)
            {
                c.MySqlCommande.Connection.Close();
                isModify = false;
                qitmEnregistrer.Enabled = false;
                return;
            }

            RemplirCmbFabricant(c.MySqlCommande);
            // The first manufacturer is selected before the products are filled.
            cmbFabricant.SelectedIndex = 0;
            RemplirTblProduit(c.MySqlCommande, true);

            c.MySqlCommande.Connection.Close();
        }

        // A fully loaded agreement can be deleted, and saving stays disabled until the user
        // changes something.
        qitmSupprimer.Enabled = true;
        isModify = false;
        qitmEnregistrer.Enabled = false;
    }

    /// <summary>
    /// Disposes the designer components container when disposing is true, then runs the base form's
    /// cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
