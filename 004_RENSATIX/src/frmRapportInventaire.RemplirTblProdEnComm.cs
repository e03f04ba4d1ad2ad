/*
 * Loads the grid of products on order from the filter controls, then sums their outstanding cost
 * on a background task that posts the total back to labels on the UI thread. Fills the help
 * panel's title and body with English or French text for three inventory reports. The filter text
 * boxes share one System.Threading.Timer field: every focused keystroke restarts it, and only when
 * it fires is the minimum table refreshed through RemplirTblMin on the UI thread. NouvelleCommande
 * resets those filters with their handlers detached so that exactly one refresh happens, and
 * SwitchBonRetour swaps the client and supplier panels of the return slip.
 */
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Menu;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.BO;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmRapportInventaire : QRibbonForm
    {
        /// <summary>
        /// Reads the supplier, reception dates, status, delivery mode and branch filters, queries
        /// the ordered products into lstProduitEnCommande and sizes the grid to match; the cost
        /// total is computed asynchronously.
        /// </summary>
        private void RemplirTblProdEnComm()
        {
            // AppStarting shows the busy-but-responsive cursor until the grid is ready.
            Cursor = Cursors.AppStarting;
            int idFourn = 0;
            // DateTime(1,1,1) equals DateTime.MinValue and is what the query receives when a date
            // box is left blank.
            DateTime dtDu = new DateTime(01, 01, 01);
            DateTime dtAu = new DateTime(01, 01, 01);
            Fournisseur fourn = null;
            // The typed supplier number is looked up; if it is blank or matches nothing, idFourn
            // stays 0.
            if (!string.IsNullOrWhiteSpace(txtFournEnCommande.Text))
                fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournEnCommande.Text.Trim(), null, null, 0, null, null);
            if (fourn != null)
                idFourn = fourn.IdFournisseur;
            if (!string.IsNullOrWhiteSpace(dtpReceptionDu.txtDate.Text))
                dtDu = dtpReceptionDu.Date;
            if (!string.IsNullOrWhiteSpace(dtpReceptionAu.txtDate.Text))
                dtAu = dtpReceptionAu.Date;

            // The status combo is offset by one, so its first entry yields -1 and, for example,
            // its third entry yields 1.
            lstProduitEnCommande = Singleton.GetInstance.GetDatabase.GetRapportCommande.GetLstEnCommande
                                   (
                                    0,
                                    txtProduitEnCommande.Text.Trim(),
                                    idFourn,
                                    dtDu,
                                    dtAu,
                                    cmbStatut.SelectedIndex - 1,
                                    (int)cmbModeLivraison.SelectedValue,
                                    Convert.ToInt32(cmbSuccursale.SelectedValue),
                                    0,
                                    true
                                   );

            // Clearing first keeps rows from a previous search from piling up under the new count.
            dgvProdEnComm.Rows.Clear();
            if (lstProduitEnCommande.Count > 0)
                dgvProdEnComm.Rows.Add(lstProduitEnCommande.Count);
            if (lstProduitEnCommande != null)
            {
                // GetRange(0, Count) takes a shallow copy, so the background sum works on its own
                // list even if lstProduitEnCommande is replaced by a later search.
                var tmp = lstProduitEnCommande.GetRange(0, lstProduitEnCommande.Count);
                // Runs off the UI thread, which is why CalculerTotalCommande reaches its labels
                // through BeginInvoke.
                Task.Run(() => CalculerTotalCommande(tmp));
            }
            dgvProdEnComm.ClearSelection();
            Cursor = Cursors.Default;

        }

        /// <summary>
        /// Returns the sum of ARecevoir × Cout over the list and, only for users allowed to see
        /// product costs, shows it in lblTotalCommande and reveals lblExclueTx.
        /// </summary>
        private decimal CalculerTotalCommande(List<EnCommande> lst)
        {
            decimal total = 0;
            foreach (var c in lst)
            {
                // Each line is rounded to cents before it is added, midpoints away from zero: 3 to
                // receive at 1.125 gives 3.375, rounded to 3.38, rather than rounding only the
                // grand total.
                total += Convert.ToDecimal(Math.Round((c.ARecevoir * c.Cout), 2, MidpointRounding.AwayFromZero));
            }
            // The total is computed for every user, but the labels change only with this
            // permission; otherwise they keep whatever they held.
            if (Auth.Usager.Permissions.VoirCoutProduits)
            {
                // BeginInvoke posts the update to the label's UI thread without blocking this
                // worker thread; {0:C} formats with the current culture's currency.
                lblTotalCommande.BeginInvoke(new Action(() =>
                {
                    if (Langue.IsAnglais())
                        lblTotalCommande.Text = string.Format("Total orders : {0:C}", total);
                    else
                        lblTotalCommande.Text = string.Format("Total des commandes : {0:C}", total);
                }));
                lblExclueTx.BeginInvoke(new Action(() =>
                {
                    lblExclueTx.Visible = true;
                }));
            }
            return total;
        }

        /// <summary>
        /// Sets the title from Rapport.RapportToString and picks the body text by report type and
        /// language; any other report type leaves lblCorps as it was.
        /// </summary>
        private void GenererTexteAide(Rapport.Type rapport)
        {
            lblTitre.Text = Rapport.RapportToString(rapport);
            switch (rapport)
            {
                case Rapport.Type.ecartInventaire:
                    if (Langue.IsAnglais())
                    {
                        lblCorps.Text = "This report shows all the variations of your current inventory audit. You can analyze quantity and monetary discrepancies of all products audited. It is relevant to generate this report at the end of your inventory audit and to evaluate the result. You will be able to identify abnormal discrepancies and investigate the causes.";
                    }
                    else
                    {
                        lblCorps.Text = "Ce rapport vous affiche toutes les variations de votre prise d'inventaire en cours. Vous pouvez analyser les écarts en quantité et les écarts monétaire de tous les produits pris en inventaire. Il est pertinent de générer ce rapport à la fin de votre prise d'inventaire et d'en évaluer le résultat. Vous pourrez ainsi identifier les écarts anormaux et en investiguer les causes.";
                    }
                    break;
                case Rapport.Type.priseInventaire:
                    if (Langue.IsAnglais())
                    {
                        lblCorps.Text = "This report shows you all the products that have not yet been audited. You can print this list by category or by location and use it during your warehouse count. Each time you confirm that a product has been audited, it disappears from this report. After your count, generate this report again, the goal being that the report is empty. This means that the inventory audit is complete.";
                    }
                    else
                    {
                        lblCorps.Text = "Ce rapport vous affiche tous les produits qui n'ont toujours pas été pris en inventaire. Vous avez le choix d'imprimer cette liste par catégorie ou par localisation et l'utiliser lors de votre décompte à l'entrepôt. Chaque fois que l'on confirme la prise d'inventaire pour un produit, celui-ci disparaît de ce rapport. Après votre décompte, générez à nouveau ce rapport, le but étant que le rapport soit vide. Cela signifie que la prise de l'inventaire est terminée.";
                    }
                    break;
                case Rapport.Type.debutPriseInventaire:
                    if (Langue.IsAnglais())
                    {
                        lblCorps.Text = "To start a new inventory audit, click on the “New inventory audit” button. Please note that this action will reset all previously started inventory audits. This button is usually only clicked once a year. You can generate the “Products to be inventoried” report under the “Inventory” section of the left-hand menu to display all products to be inventoried. Your inventory audit ends only when this report is empty." + Environment.NewLine + Environment.NewLine +
                        "You should do your inventory audit directly in the Rensatix application, using a medium of your choice (phones, tablets, computers, etc.). Note that the quantities in the system will always be up to date. This allows you to spread the inventory audit, by category or location, over several days or weeks. The inventory audit date is also updated when you receive items, or when you move products from one location to another. In these cases, you don't need to take inventory.";
                    }
                    else
                    {
                        lblCorps.Text = "Pour démarrer une nouvelle prise d'inventaire, veuillez cliquer sur le bouton « Nouvelle prise d'inventaire». Attention cette action réinitialisera toutes prises d'inventaire précédemment entamées. Habituellement ce bouton est cliqué seulement une fois par année. Vous pouvez générer le rapport « Produits à inventorier » sous la section « Prise de l'inventaire» du menu gauche pour afficher tous les produits à prendre en inventaire. Votre prise d'inventaire se termine seulement lorsque ce rapport est vide." + Environment.NewLine + Environment.NewLine +
                        "Vous devez prendre l'inventaire directement dans l'application Rensatix en utilisant un support de votre choix (téléphones, tablettes, ordinateurs, etc.). À noter que les quantités dans le système seront toujours à jour. Cela vous permettra d'échelonner la prise d'inventaire, par catégorie ou localisations, sur plusieurs jours ou semaines. Aussi, la date de prise d'inventaire est mise à jour lorsque vous effectuez des réceptions de marchandises, ou bien lorsque vous déplacez des produits d'une localisation à une autre. Donc dans ces cas-ci, vous n'avez pas besoin d'inventorier ces produits.";
                    }
                    break;
            }
        }

        #region Filtre

        /// <summary>
        /// Timer callback, run on a thread-pool thread once the typing pause has lasted
        /// VALIDATION_DELAY.
        /// </summary>
        private void TimerElapsed(object obj)
        {
            // Disposing first stops the periodic timer, created with the same due time and period,
            // from firing the refresh again.
            DisposeTimer();
            CheckSyntaxAndReport();
        }

        /// <summary>
        /// Nulling the field after Dispose lets later calls see that no timer is pending.
        /// </summary>
        private void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        private void CheckSyntaxAndReport()
        {
            // Invoke needs a window handle; without one, for instance before the form is shown,
            // the refresh is skipped.
            if (this.IsHandleCreated)
            {
                this.Invoke(new Action(() =>
                {
                    // false is passed here, while NouvelleCommande passes true when it resets the
                    // filters.
                    RemplirTblMin(false);
                }));
            }
        }

        /// <summary>
        /// Debounce for the filter boxes: each change restarts the timer, so a burst of keystrokes
        /// produces a single refresh after the last one.
        /// </summary>
        private void TextChangedEvent(object sender, EventArgs e)
        {
            var senderControl = (Control)sender;
            // Changes made while the box lacks focus, such as text set by code, are ignored.
            if (!senderControl.ContainsFocus)
                return;
            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
        }

        #endregion

        /// <summary>
        /// Resets the category and text filters and reloads the minimum table once.
        /// </summary>
        private void NouvelleCommande()
        {
            // Handlers are detached before the resets so that none of these changes triggers its
            // own refresh; they are reattached in the same order only after RemplirTblMin(true)
            // has run.
            txtDescriptionFiltre.TextChanged -= TextChangedEvent;
            txtFournisseurFiltre.TextChanged -= TextChangedEvent;
            txtProduitFiltre.TextChanged -= TextChangedEvent;
            cmbCategorieMin.SelectedIndexChanged -= cmbCategorieMin_SelectedIndexChanged;
            cmbCategorieMin.SelectedIndex = 0;
            txtDescriptionFiltre.ResetText();
            txtFournisseurFiltre.ResetText();
            txtProduitFiltre.ResetText();
            RemplirTblMin(true);
            cmbCategorieMin.SelectedIndexChanged += cmbCategorieMin_SelectedIndexChanged;
            txtDescriptionFiltre.TextChanged += TextChangedEvent;
            txtFournisseurFiltre.TextChanged += TextChangedEvent;
            txtProduitFiltre.TextChanged += TextChangedEvent;


        }
        /// <summary>
        /// A client return slip shows the client panel in place of the supplier panel; every other
        /// type shows the supplier panel.
        /// </summary>
        private void SwitchBonRetour(Rapport.Type type)
        {
            if (type == Rapport.Type.bonDeRetourClient)
            {
                pnlFournisseurBR.Visible = false;
                pnlClientBR.Visible = true;
                // The client panel is moved to the supplier panel's position so it occupies the
                // same spot in the layout.
                pnlClientBR.Location = new Point(pnlFournisseurBR.Location.X, pnlFournisseurBR.Location.Y);
            }
            else
            {
                pnlFournisseurBR.Visible = true;
                pnlClientBR.Visible = false;
            }
        }

        private void GetValeurProduitNonExpedier(MySqlConnector.MySqlCommand commande, DateTime date)
        {
        }

        /// <summary>
        /// The Quit menu item closes this form.
        /// </summary>
        private void qQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }

    }
}
