/*
 * Event handlers for the inventory report form: the report filters, the location lists, the
 * supplier and client lookups, and the virtual-mode backorder grid. The Rapport.Type stored in the
 * selected nav bar item's Tag decides which panels navBarControl1_SelectedLinkChanged shows, and
 * cmbCategorie_SelectedIndexChanged also reads it. The supplier and client textboxes share one
 * pattern: a search button writes the number, sets Modified and calls the Validating handler
 * directly with null arguments, and Validating returns at once unless Modified is set. The
 * backorder grid reads from and writes to lstProduitBO by row index, and each grid handler first
 * checks the row against the list's Count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ControlesRensatix;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using RENSATIX.VirtualMode;
using WELMEVEX;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmRapportInventaire : QRibbonForm
    {
        /// <summary>
        /// Runs on every change of the by-location radio, checked or unchecked, so the filters for
        /// both listing modes are reset each time and only those for the active mode stay enabled.
        /// </summary>
        private void radListeInvParLoc_CheckedChanged(object sender, EventArgs e)
        {
            // The checkboxes are cleared as well as disabled, so a value picked in one mode is not
            // kept in a control the other mode greys out.
            chkLstInvExclureQteAZero.Checked = false;
            chkLstInvInclureInactif.Checked = false;
            chkLstInvExclureQteAZero.Enabled = !radListeInvParLoc.Checked;
            chkLstInvInclureInactif.Enabled = !radListeInvParLoc.Checked;

            chkExclureCoutants.Enabled = radListeInvParLoc.Checked;
            chkExclureCoutants.Checked = false;
            cmbLocalisation.Enabled = radListeInvParLoc.Checked;
            // Index 0 is the blank placeholder that cmbSuccursale_SelectedIndexChanged inserts,
            // and for cmbCategorie the category handler treats index 0 as no category.
            cmbLocalisation.SelectedIndex = 0;
            cmbCategorie.Enabled = !radListeInvParLoc.Checked;
            cmbCategorie.SelectedIndex = 0;
        }

        /// <summary>
        /// Reloads the three location combos whenever the branch changes; with no branch selected
        /// (index -1) they are left empty.
        /// </summary>
        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sources are detached first, so when no branch is selected the combos end up empty
            // instead of keeping the previous branch's locations.
            cmbLocalisation.DataSource = null;
            cmbDeLoc.DataSource = null;
            cmbALoc.DataSource = null;

            if (cmbSuccursale.SelectedIndex > -1)
            {
                List<Localisation> lstLocalisation;
                // The first branch entry loads locations with no branch filter; any later entry
                // filters by the branch id in SelectedValue.
                if (cmbSuccursale.SelectedIndex > 0)
                    lstLocalisation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocAvecRetourParSucc(Convert.ToInt32(cmbSuccursale.SelectedValue), null, null);
                else
                    lstLocalisation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocAvecRetour(null, null);

                // The placeholder has Id 0 and an empty name, and is inserted at position 0 so
                // SelectedIndex = 0 elsewhere means no location chosen.
                lstLocalisation.Insert(0, new Localisation(0, Auth.IdSuccursale, "", Localisation.Type.localisation, "", false, null, false, false, false, false));
                cmbLocalisation.ValueMember = "Id";
                cmbLocalisation.DisplayMember = "Nom";
                // GetRange(0, Count) gives each combo its own list; if the three were bound to one
                // list under the form's binding context, they would share a currency manager and
                // picking in one would move the others.
                cmbLocalisation.DataSource = lstLocalisation.GetRange(0, lstLocalisation.Count);

                cmbDeLoc.ValueMember = "Id";
                cmbDeLoc.DisplayMember = "Nom";
                cmbDeLoc.DataSource = lstLocalisation.GetRange(0, lstLocalisation.Count);

                cmbALoc.ValueMember = "Id";
                cmbALoc.DisplayMember = "Nom";
                cmbALoc.DataSource = lstLocalisation.GetRange(0, lstLocalisation.Count);
                // One autocomplete collection, including the placeholder's empty name, is built
                // from the same list and shared by all three combos.
                AutoCompleteStringCollection source = new AutoCompleteStringCollection();
                source.AddRange(lstLocalisation.Select(x => x.Nom).ToArray());
                cmbLocalisation.AutoCompleteCustomSource = source;
                cmbDeLoc.AutoCompleteCustomSource = source;
                cmbALoc.AutoCompleteCustomSource = source;
            }
        }

        /// <summary>
        /// Shows the count start date of the selected category, but only while the nav bar is on
        /// the inventory count or the variance report; for other reports the label is left as it
        /// is.
        /// </summary>
        private void cmbCategorie_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevExpress.XtraNavBar.NavBarItemLink noeud = navBarControl1.SelectedLink;
            if (noeud != null && noeud.Item != null)
            {
                Rapport.Type type = (Rapport.Type)noeud.Item.Tag;
                switch (type)
                {
                    case Rapport.Type.priseInventaire:
                    case Rapport.Type.ecartInventaire:
                    {
                        // Index 0 (placeholder) and -1 (nothing, as set by
                        // btnNouvellePriseInv_Click) both clear the label.
                        if (cmbCategorie.SelectedIndex <= 0)
                            lblDatePriseInvPourCategorie.ResetText();
                        else
                        {
                            // SelectedValue is unboxed to int, so the category combo's value
                            // member must hold an int.
                            PriseInventaire.Date pi = PriseInventaire.Date.GetDate((int)cmbCategorie.SelectedValue);
                            if (pi != null)
                                lblDatePriseInvPourCategorie.Text = pi.DateDePrise.ToLongDateString();
                            else
                                lblDatePriseInvPourCategorie.ResetText();
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The from/to location range is usable only while the box is checked; unchecking also sets
        /// both combos to -1, so no range stays selected behind disabled controls.
        /// </summary>
        private void chkParLocalisation_CheckedChanged(object sender, EventArgs e)
        {
            cmbDeLoc.Enabled = chkParLocalisation.Checked;
            cmbALoc.Enabled = chkParLocalisation.Checked;
            if (!chkParLocalisation.Checked)
            {
                cmbDeLoc.SelectedIndex = -1;
                cmbALoc.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Starts a new inventory count after a Yes answer: the stored count dates are reset, a
        /// dated row is inserted for each qualifying category, and the start date is read back for
        /// the label. All of it uses one command and one open connection.
        /// </summary>
        private void btnNouvellePriseInv_Click(object sender, EventArgs e)
        {
            string msg;
            if (Langue.IsAnglais())
                msg = "*** Warning *** Inventory audit will be reset for all categories and you will lose any items already audited for the current inventory. Would you like to continue?";
            else
                msg = "*** Attention *** La prise d'inventaire sera réinitialisée pour toutes les catégories et vous perdrez tous les items déjà vérifiés dans l' inventaire en cours. Désirez-vous continuer?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
            Cursor = Cursors.AppStarting;
            using (Connexion c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                // Reset runs first on the same command, so the rows inserted next are written
                // after it.
                PriseInventaire.Date.Reset(c.MySqlCommande);
                // A category qualifies if its reservation mode is anything but nonApplicable, or
                // if it has the nonGestionInventaire flag; FindAll returns a category that meets
                // both only once.
                foreach (Categories cat in Singleton.GetInstance.LstCategories2.FindAll(
                             cc => cc.ModeDeReservation != Categories.ModeReservation.nonApplicable || cc.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire))
                {
                    // DateTime.Now is read on each pass, so the inserted rows can differ by a few
                    // milliseconds.
                    PriseInventaire.Date pi = new PriseInventaire.Date(DateTime.Now, cat.IdCategorie);
                    pi.Insert(c.MySqlCommande);
                }
                if (Langue.IsAnglais())
                    lblDateDebut.Text = "Beginning of inventory audit : ";
                else
                    lblDateDebut.Text = "Début de la prise d'inventaire : ";
                // The label shows the date as read from the database, not the local clock; if
                // nothing comes back it keeps just the prefix text.
                PriseInventaire.Date pid = PriseInventaire.Date.GetDate(c.MySqlCommande, 0);
                if (pid != null)
                    lblDateDebut.Text += pid.DateDePrise.ToLongDateString();
                c.MySqlCommande.Connection.Close();
            }
            // Clearing the category raises its SelectedIndexChanged handler, which resets the
            // category date label when a count report is selected.
            cmbCategorie.SelectedIndex = -1;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Looks up the typed supplier only when the text was changed. Modified is cleared at once,
        /// so focus moving away again does not repeat the lookup. A blank box clears the name, and
        /// a match replaces the text with the stored number. An unknown number highlights the box
        /// and pulls focus back; e.Cancel is never used, so e may be null.
        /// </summary>
        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFournisseur.Modified) return;
            txtFournisseur.Modified = false;

            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
                lblNomFournisseur.ResetText();
            else
            {
                Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim(), null, null, 0, null, null);
                if (f != null)
                {
                    // Assigning Text raises TextChanged, which restores the normal back colour,
                    // and it also resets Modified to false.
                    txtFournisseur.Text = f.Numero;
                    lblNomFournisseur.Text = f.Nom;
                }
                else
                {
                    lblNomFournisseur.ResetText();
                    // The highlight lasts until the next TextChanged, which
                    // txtFournisseur_TextChanged uses to restore the Window colour.
                    txtFournisseur.BackColor = Util.GetCouleurTextbox;
                    txtFournisseur.Focus();
                    txtFournisseur.SelectAll();
                }
            }
        }

        /// <summary>
        /// Any edit removes the not-found highlight set by the Validating handler.
        /// </summary>
        private void txtFournisseur_TextChanged(object sender, EventArgs e)
        {
            txtFournisseur.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// After a supplier is picked in the modal search, its number is written and validated at
        /// once, so the name label fills without the user leaving the box.
        /// </summary>
        private void btnRechercherFournisseur_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();
            if (frm.FournisseurSelectionne != null)
            {
                txtFournisseur.Text = frm.FournisseurSelectionne.Numero;
                // Modified must be set after Text, because assigning Text resets it and Validating
                // would then return without a lookup.
                txtFournisseur.Modified = true;
                txtFournisseur_Validating(null, null);
            }
        }        
        
        /// <summary>
        /// Rebuilds the filter area for the chosen report. Every optional panel is hidden and the
        /// layout is reset first, so each case below only turns on what its report needs. A null
        /// link leaves everything hidden and does not change lblRapport.
        /// </summary>
        private void navBarControl1_SelectedLinkChanged(object sender, DevExpress.XtraNavBar.ViewInfo.NavBarSelectedLinkChangedEventArgs e)
        {
            pnlLivNonExp.Visible = false;
            pnlEvaluationInv.Visible = false;
            pnlListeInv.Visible = false;
            pnlPriseInv.Visible = false;
            pnlListePriseInv.Visible = false;
            chkAfficherEcartAZero.Visible = false;
            pnlBonsDeRetour.Visible = false;
            btnNouvellePriseInv.Visible = false;
            pnlBackorder.Visible = false;
            grpLegende.Visible = false;
            pnlMinMax.Visible = false;
            pnlProduitsEnCommande.Visible = false;
            pnlCommandesNonConfirmees.Visible = false;
            pnlMouvement.Visible = false;
            radListeInvParProduit.Checked = true;
            pnlColonnesPriseInv.Visible = false;
            pnlTrierEcartInv.Visible = false;
            pnlGrouperEcartInv.Visible = false;
            rdnTrierParLocalisation.Visible = false;
            ChangeCategoryVisible(false);
            ChangeBranchVisible(true);
            // The default height and position are restored here because the backorder, min/max and
            // movement cases change them.
            pnlSuccursaleCategorie.Height = 66;
            pnlSuccursaleCategorie.Location = new Point(976, PANEL_LOCATION_Y);
            pnlFiltrerParFournisseur.Visible = false;
            lblDebutNouvellePriseInventaire.Visible = false;
            lblTxtPriseInvCat.Visible = false;
            lblDatePriseInvPourCategorie.Visible = false;

            qProduire.Enabled = true;
            qToolBar2.Visible = false;
            qitmGenererRamassage2.Visible = false;
            lblSuccursale.Location = new Point(4, 17);

            if (e.Link == null) return;

            // Each nav item's Tag holds its Rapport.Type; types without a case keep only the
            // defaults set above.
            switch ((Rapport.Type)e.Link.Item.Tag)
            {
                case Rapport.Type.evaluationInventaire:
                    pnlEvaluationInv.Visible = true;
                    ChangeCategoryVisible(true);
                    break;
                // The inventory list opens as its own modal search form instead of a panel. The
                // nav selection is cleared once the form closes, and the code still goes on to set
                // lblRapport from this event's link.
                case Rapport.Type.listeInventaire:
                    frmRechercheInv3 frm = new frmRechercheInv3(null, false, true, false);
                    frm.ShowDialog();
                    navBarControl1.SelectedLink = null;
                    break;
                case Rapport.Type.ecartInventaire:
                    pnlPriseInv.Visible = true;
                    ChangeCategoryVisible(true);
                    // The new-count button stays hidden here; only the debutPriseInventaire case
                    // shows it.
                    btnNouvellePriseInv.Visible = false;
                    pnlListePriseInv.Visible = true;
                    pnlTrierEcartInv.Visible = true;
                    pnlGrouperEcartInv.Visible = true;
                    pnlFiltrerParFournisseur.Visible = true;
                    lblDebutNouvellePriseInventaire.Visible = true;
                    lblTxtPriseInvCat.Visible = true;
                    lblDatePriseInvPourCategorie.Visible = true;
                    lblCorps.Size = new Size(491, 139);
                    GenererTexteAide((Rapport.Type)e.Link.Item.Tag);
                    break;
                case Rapport.Type.priseInventaire:
                    pnlPriseInv.Visible = true;
                    ChangeCategoryVisible(true);
                    pnlListePriseInv.Visible = true;
                    btnNouvellePriseInv.Visible = false;
                    pnlColonnesPriseInv.Visible = true;
                    pnlTrierEcartInv.Visible = true;
                    rdnTrierParLocalisation.Visible = true;
                    lblDebutNouvellePriseInventaire.Visible = true;
                    lblTxtPriseInvCat.Visible = true;
                    lblDatePriseInvPourCategorie.Visible = true;
                    lblCorps.Size = new Size(491, 139);
                    GenererTexteAide((Rapport.Type)e.Link.Item.Tag);
                    break;
                // This entry has no report to produce, so qProduire is disabled and the new-count
                // button is its only action; the taller help label fills the space.
                case Rapport.Type.debutPriseInventaire:
                    pnlPriseInv.Visible = true;
                    btnNouvellePriseInv.Visible = true;
                    qProduire.Enabled = false;
                    lblCorps.Size = new Size(491, 330);
                    ChangeBranchVisible(false);
                    GenererTexteAide((Rapport.Type)e.Link.Item.Tag);
                    break;
                case Rapport.Type.bonDeRetour:
                    pnlBonsDeRetour.Visible = true;
                    ChangeBranchVisible(false);
                    SwitchBonRetour(Rapport.Type.bonDeRetour);
                    break;
                case Rapport.Type.bonDeRetourClient:
                    pnlBonsDeRetour.Visible = true;
                    ChangeBranchVisible(false);
                    SwitchBonRetour(Rapport.Type.bonDeRetourClient);
                    break;
                case Rapport.Type.backorder:
                    pnlBackorder.Visible = true;
                    grpLegende.Visible = true;
                    pnlSuccursaleCategorie.Height = 40;
                    pnlSuccursaleCategorie.Location = new Point(570, 50);
                    lblSuccursale.Location = new Point(1, 17);
                    break;
                case Rapport.Type.minimumMaximum:
                    pnlMinMax.Visible = true;
                    grpLegende.Visible = true;
                    pnlSuccursaleCategorie.Height = 40;
                    pnlSuccursaleCategorie.Location = new Point(596, 50);
                    lblSuccursale.Location = new Point(1, 17);
                    // Runs the form's resize handler directly so the min/max layout is worked out
                    // with its panel now visible.
                    frmRapportInventaire_SizeChanged(null, null);
                    break;
                case Rapport.Type.produitsEnCommande:
                    pnlProduitsEnCommande.Visible = true;
                    qToolBar2.Visible = true;
                    qitmGenererRamassage2.Visible = true;
                    break;
                case Rapport.Type.commandesNonConfirmees:
                    pnlCommandesNonConfirmees.Visible = true;
                    break;
                case Rapport.Type.mouvementInventaire:
                    pnlMouvement.Visible = true;
                    pnlSuccursaleCategorie.Height = 38;
                    break;
                case Rapport.Type.bonsDeLivraison:
                    pnlLivNonExp.Visible = true;
                    ChangeCategoryVisible(true);
                    break;
            }
            // Set for every non-null link, including listeInventaire after its search form closes.
            lblRapport.Text = Rapport.RapportToString((Rapport.Type)e.Link.Item.Tag);
        }

        /// <summary>
        /// Like the supplier lookups, but an unknown client also empties the box and shows a
        /// message, and Modified is cleared separately on each path. Companies are shown by name
        /// only; other clients by first name, a space, then last name.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (!txtClient.Modified) return;
            if (string.IsNullOrWhiteSpace(txtClient.Text))
            {
                lblClient.ResetText();
                txtClient.Modified = false;
                return;
            }

            Client cl = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim(), null, null);
            if (cl != null)
            {
                if (cl.TypeDeClient == Client.TypeClient.compagnie)
                    lblClient.Text = cl.Nom;
                else
                    lblClient.Text = cl.Prenom + " " + cl.Nom;
                txtClient.Modified = false;
            }
            else
            {
                txtClient.Modified = false;
                lblClient.ResetText();
                // ResetText raises TextChanged and so restores the normal colour; the highlight is
                // set after it, so the highlight remains.
                txtClient.ResetText();
                string msg;
                if (Langue.IsAnglais())
                    msg = "The customer name or ID entered is invalid";
                else
                    msg = "Le nom du client ou ID saisi n'est pas valide";
                MessageBox.Show(msg, "Attention");
                txtClient.BackColor = Util.GetCouleurTextbox;
                txtClient.Focus();
                txtClient.SelectAll();
            }
        }

        private void txtClient_TextChanged(object sender, EventArgs e)
        {
            txtClient.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Same flow as the supplier search: write the chosen number, set Modified after Text, then
        /// validate directly.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            frmRechercheClient frm = new frmRechercheClient(false, true);
            frm.ShowDialog();
            if (frm.ClientSelectionne != null)
            {
                txtClient.Text = frm.ClientSelectionne.Numero;
                txtClient.Modified = true;
                txtClient_Validating(null, null);
            }
        }

        /// <summary>
        /// Same as txtFournisseur_Validating, but a match only fills the name label; the text stays
        /// as typed and is not replaced by the stored number.
        /// </summary>
        private void txtFournisseur2_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFournisseur2.Modified) return;
            txtFournisseur2.Modified = false;

            if (string.IsNullOrWhiteSpace(txtFournisseur2.Text))
                lblFournisseur2.ResetText();
            else
            {
                Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur2.Text.Trim(), null, null, 0, null, null);
                if (f != null)
                    lblFournisseur2.Text = f.Nom;
                else
                {
                    txtFournisseur2.BackColor = Util.GetCouleurTextbox;
                    txtFournisseur2.Focus();
                    txtFournisseur2.SelectAll();
                    lblFournisseur2.ResetText();
                }
            }
        }

        private void txtFournisseur2_TextChanged(object sender, EventArgs e)
        {
            txtFournisseur2.BackColor = SystemColors.Window;
        }

        private void btnRechercherFournisseur2_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();
            if (frm.FournisseurSelectionne != null)
            {
                txtFournisseur2.Text = frm.FournisseurSelectionne.Numero;
                txtFournisseur2.Modified = true;
                txtFournisseur2_Validating(null, null);
            }
        }

        /// <summary>
        /// Supplier filter for the backorder report; it works like txtFournisseur_Validating,
        /// including writing back the stored number on a match.
        /// </summary>
        private void txtFournisseurBO_Validating(object sender, CancelEventArgs e)
        {
            if (!txtFournisseurBO.Modified) return;
            txtFournisseurBO.Modified = false;

            if (string.IsNullOrWhiteSpace(txtFournisseurBO.Text))
                lblFournisseurBO.ResetText();
            else
            {
                Fournisseur f = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseurBO.Text.Trim(), null, null, 0, null, null);
                if (f != null)
                {
                    txtFournisseurBO.Text = f.Numero;
                    lblFournisseurBO.Text = f.Nom;
                }
                else
                {
                    lblFournisseurBO.ResetText();
                    txtFournisseurBO.BackColor = Util.GetCouleurTextbox;
                    txtFournisseurBO.Focus();
                    txtFournisseurBO.SelectAll();
                }
            }
        }

        private void txtFournisseurBO_TextChanged(object sender, EventArgs e)
        {
            txtFournisseurBO.BackColor = SystemColors.Window;
        }

        private void btnRechercherFournBO_Click(object sender, EventArgs e)
        {
            frmRechercheFournisseur frm = new frmRechercheFournisseur(false, false, false, false);
            frm.ShowDialog();
            if (frm.FournisseurSelectionne != null)
            {
                txtFournisseurBO.Text = frm.FournisseurSelectionne.Numero;
                txtFournisseurBO.Modified = true;
                txtFournisseurBO_Validating(null, null);
            }
        }

        /// <summary>
        /// Draws an image in the selection column's header instead of the default header. The image
        /// is centred across the width; for example a 60 px cell and a 16 px image give an x offset
        /// of 22. Vertically it sits 7 px above the header's mid-height, and Handled stops the grid
        /// from painting over it.
        /// </summary>
        private void dgvProduitBO_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 && dgvProduitBO.Columns[e.ColumnIndex].Name == "ColSelectionner")
            {
                e.PaintBackground(e.ClipBounds, false);
                Point pt = e.CellBounds.Location;
                int newX = (e.CellBounds.Width - imgColumnHeader.ImageSize.Width) / 2;
                pt.X += newX;
                pt.Y += ((dgvProduitBO.Columns["ColSelectionner"].HeaderCell.Size.Height / 2) - 7);
                imgColumnHeader.Draw(e.Graphics, pt, 0);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A click in the linked-sales column opens the list for that row's stock id and the
        /// selected branch. It passes the without-date checkbox and the required-date range.
        /// </summary>
        private void dgvProduitBO_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduitBO.Count)
            {
                if (dgvProduitBO.Columns[e.ColumnIndex].Name == "ColBVConnexeBO")
                {
                    DateTime? date1, date2;
                    date1 = date2 = null;
                    // A date bound is passed only when its textbox is not blank and its date is
                    // not 0001-01-01, the default DateTime; otherwise it stays null, meaning no
                    // bound.
                    if (!string.IsNullOrWhiteSpace(dtpDateRequiseDuBO.txtDate.Text) && dtpDateRequiseDuBO.Date.Date != new DateTime(1, 1, 1).Date)
                        date1 = dtpDateRequiseDuBO.Date;
                    if (!string.IsNullOrWhiteSpace(dtpDateRequiseAuBO.txtDate.Text) && dtpDateRequiseAuBO.Date.Date != new DateTime(1, 1, 1).Date)
                        date2 = dtpDateRequiseAuBO.Date;

                    // Convert.ToInt32 returns 0 when SelectedValue is null.
                    frmLstBVConnexeBO frm = new frmLstBVConnexeBO(lstProduitBO[e.RowIndex].IdStck, Convert.ToInt32(cmbSuccursale.SelectedValue), chkAffSansDateReq.Checked, date1, date2);
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// A click on the product link opens that product's inventory file as a non-modal child of
        /// the same MDI parent. It opens in adjustment mode if the user has the Ajustement
        /// permission, otherwise read-only.
        /// </summary>
        private void dgvProduitBO_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduitBO.Count)
            {
                if (dgvProduitBO.Columns[e.ColumnIndex].Name == "ColProduitBO")
                {
                    frmFicheInventaire frm = null;
                    if (Auth.Usager.Permissions.Ajustement)
                        frm = new frmFicheInventaire(frmFicheInventaire.Mode.ajustement, true);
                    else
                        frm = new frmFicheInventaire(frmFicheInventaire.Mode.consultation, true);
                    
                    frm.StockSelectionne = "0";
                    frm.ProduitSelectionne = lstProduitBO[e.RowIndex].Produit;
                    frm.MdiParent = MdiParent;
                    frm.Show();
                }
            }
        }

        /// <summary>
        /// The reserved quantity is shown in dark red for rows flagged IgnorerReserve.
        /// </summary>
        private void dgvProduitBO_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduitBO.Count)
            {
                if (dgvProduitBO.Columns[e.ColumnIndex].Name == "ColReserveBO" && lstProduitBO[e.RowIndex].IgnorerReserve)
                    e.CellStyle.ForeColor = Color.DarkRed;
            }
        }

        /// <summary>
        /// In virtual mode the grid stores no values and asks for each cell's value here, and rows
        /// beyond lstProduitBO are skipped. Each quantity is shown as the formatted number, a
        /// space, then the row's unit. The description language follows the interface language.
        /// </summary>
        private void dgvProduitBO_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduitBO.Count)
            {
                VmBackorder bo = lstProduitBO[e.RowIndex];
                switch (dgvProduitBO.Columns[e.ColumnIndex].Name)
                {
                    case "ColProduitBO": e.Value = bo.Produit; break;
                    case "ColDescriptionBO": e.Value = Langue.IsAnglais() ? bo.DescriptionAn : bo.DescriptionFr; break;
                    case "ColDisponibleBO": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(bo.Disponible), bo.UM); break;
                    case "ColEnMainBO": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(bo.EnMain), bo.UM); break;
                    case "ColReserveBO": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(bo.Reserve), bo.UM); break;
                    case "ColEnCommBO": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(bo.EnCommande), bo.UM); break;
                    case "ColFournisseurBO": e.Value = bo.Fournisseur; break;
                    case "ColDateReqBO":
                        // A required date equal to the default 0001-01-01 leaves e.Value unset, so
                        // the cell shows blank.
                        if (bo.DateRequise.Date != new DateTime(1, 1, 1).Date)
                            e.Value = bo.DateRequise.ToShortDateString();
                        break;
                    case "ColACommandeBO": e.Value = string.Format("{0} {1}", Methodes.DecimalToString(bo.ACommander), bo.UM); break;
                    case "ColSelectionner": e.Value = bo.Selectionner; break;
                }
            }
        }

        /// <summary>
        /// Writes grid edits back into lstProduitBO. A checkbox stores its bool, and an accepted
        /// quantity also selects the row. Refresh redraws the grid so the new quantity and the
        /// ticked box both show.
        /// </summary>
        private void dgvProduitBO_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < lstProduitBO.Count)
            {
                switch (dgvProduitBO.Columns[e.ColumnIndex].Name)
                {
                    case "ColSelectionner":
                        lstProduitBO[e.RowIndex].Selectionner = (bool)e.Value;
                        break;
                    case "ColACommandeBO":
                        decimal qteACmd = Methodes.champDecimal(e.Value);
                        // A negative quantity is dropped: nothing is stored and the row is not
                        // selected, so the cell shows the old quantity the next time
                        // CellValueNeeded runs.
                        if (qteACmd < 0) return;
                        // Zero is read as "use the shortfall": ACommander becomes the absolute
                        // value of Disponible, so Disponible -4 gives 4; any positive entry is
                        // stored as typed.
                        if (qteACmd == 0)
                            lstProduitBO[e.RowIndex].ACommander = Math.Abs(lstProduitBO[e.RowIndex].Disponible);
                        else
                            lstProduitBO[e.RowIndex].ACommander = qteACmd;
                        lstProduitBO[e.RowIndex].Selectionner = true;
                        dgvProduitBO.Refresh();
                        break;
                }
            }
        }
    }
}
