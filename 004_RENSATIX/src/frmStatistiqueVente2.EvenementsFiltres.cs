/*
 * Event handlers for the sales statistics form's filter and grouping controls. Client, supplier
 * and project boxes are checked against the database when they lose focus, and each search button
 * fills its box from a modal search dialog. The product and category pairs fill in the empty end
 * of a range from the other end. The two list views pass group items back and forth by drag and
 * drop: one list holds the available groups and the other holds the groups included in the report,
 * in order. Removing a group also drops its entries from lstSelection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.BO;

namespace RENSATIX 
{
    /// <summary>
    /// Description résumée de frmStatistiqueVente2.
    /// </summary>
    public partial class frmStatistiqueVente2 : QRibbonForm
    {
        /// <summary>
        /// Include/exclude choices, each tagged with the EnumGroup it applies to. When a group is
        /// dragged out of the report, its entries are removed here, and the field goes back to null
        /// once no entries remain.
        /// </summary>
        private List<frmRapportInclureExclure.Selection> lstSelection;

        /// <summary>
        /// An empty box is accepted as "no client filter". The typed number is trimmed before the
        /// lookup.
        /// </summary>
        private void txtClient_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtClient.Text))
                return;

            Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim(), null, null);

            // e.Cancel is never set, so focus may still leave. The handler only shows the message
            // and puts focus back with the text selected, so the user can retype it.
            if (client == null)
            {
                string messageErreur;
                if (Langue.IsAnglais())
                    messageErreur = "This customer doesn't exist";
                else
                    messageErreur = "Ce client n'existe pas";

                MessageBox.Show(messageErreur, "Attention");
                txtClient.Focus();
                txtClient.SelectAll();
                return;
            }
        }

        /// <summary>
        /// ClientSelectionne is null when the dialog closes without a choice, and then the box is
        /// left unchanged.
        /// </summary>
        private void btnRechercherClient_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheClient frmRechercheClient = new Comptabilite.frmRechercheClient(false, true);
            frmRechercheClient.ShowDialog();
            if (frmRechercheClient.ClientSelectionne == null)
                return;
            txtClient.Text = frmRechercheClient.ClientSelectionne.Numero;
        }

        /// <summary>
        /// Works like the client check, but uses the supplier lookup. An empty box means no
        /// supplier filter, and a failed lookup refocuses the box without cancelling validation.
        /// </summary>
        private void txtFournisseur_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtFournisseur.Text))
                return;

            Comptabilite.Fournisseur fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim(), null, null, 0, null, null);
            if (fournisseur == null)
            {
                string messageErreur;
                if (Langue.IsAnglais())
                    messageErreur = "This supplier doesn't exist";
                else
                    messageErreur = "Ce fournisseur n'existe pas";

                MessageBox.Show(messageErreur, "Attention");
                txtFournisseur.Focus();
                txtFournisseur.SelectAll();
                return;
            }
        }

        /// <summary>
        /// Puts the number of the chosen supplier into the box. If the dialog is closed without a
        /// choice, the current text is kept.
        /// </summary>
        private void btnRechercherFournisseur_Click(object sender, EventArgs e)
        {
            Comptabilite.frmRechercheFournisseur frmRechercheFournisseur = new Comptabilite.frmRechercheFournisseur(false, false, false, false);
            frmRechercheFournisseur.ShowDialog();
            if (frmRechercheFournisseur.FournisseurSelectionne == null)
                return;
            txtFournisseur.Text = frmRechercheFournisseur.FournisseurSelectionne.Numero;
        }

        /// <summary>
        /// Index 0 is treated as "no category", so only a real choice counts. Picking a start
        /// category while the end is empty sets the end to the same value, which filters on a
        /// single category.
        /// </summary>
        private void cmbCategorieDe_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCategorieDe.SelectedIndex > 0
                && !(cmbCategorieA.SelectedIndex > 0))
                cmbCategorieA.SelectedValue = cmbCategorieDe.SelectedValue;
        }

        /// <summary>
        /// Mirror of the start handler: a real end category chosen while the start is empty copies
        /// it back to the start.
        /// </summary>
        private void cmbCategorieA_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCategorieA.SelectedIndex > 0
                && !(cmbCategorieDe.SelectedIndex > 0))
                cmbCategorieDe.SelectedValue = cmbCategorieA.SelectedValue;
        }

        /// <summary>
        /// Fills the end product with the start code when the end is empty, so a single product
        /// gives a one-product range. For example, typing ABC in the start with an empty end gives
        /// ABC to ABC.
        /// </summary>
        private void txtProduitDe_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtProduitDe.Text))
                return;

            if (string.IsNullOrWhiteSpace(txtProduitA.Text))
                txtProduitA.Text = txtProduitDe.Text.Trim();
        }

        /// <summary>
        /// Opens the product search. On a choice it sets the start code and, if the end is still
        /// empty, copies the code there as well, just as typing does.
        /// </summary>
        private void btnRechercherProduitDe_Click(object sender, EventArgs e)
        {
            frmRechercheInv3 frmRechercheProduit = new frmRechercheInv3((string)null, false, false, false); //v6.101.1.0
            frmRechercheProduit.ShowDialog();
            if (frmRechercheProduit.ProduitSelectionne == null)
                return;

            txtProduitDe.Text = frmRechercheProduit.ProduitSelectionne.CodeProduit;
            if (string.IsNullOrWhiteSpace(txtProduitA.Text)) //v6.238.0.7
                txtProduitA.Text = txtProduitDe.Text.Trim();
        }

        /// <summary>
        /// Mirror of the start check: an end code typed while the start is empty is copied to the
        /// start.
        /// </summary>
        private void txtProduitA_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtProduitA.Text))
                return;

            if (string.IsNullOrWhiteSpace(txtProduitDe.Text)) //v6.238.0.7
                txtProduitDe.Text = txtProduitA.Text.Trim();
        }

        /// <summary>
        /// Sets the end code from the product search, and copies it to the start if the start is
        /// empty.
        /// </summary>
        private void btnRechercherProduitA_Click(object sender, EventArgs e)
        {
            frmRechercheInv3 frmRechercheProduit = new frmRechercheInv3((string)null, false, false, false); //v6.101.1.0
            frmRechercheProduit.ShowDialog();
            if (frmRechercheProduit.ProduitSelectionne == null)
                return;
            txtProduitA.Text = frmRechercheProduit.ProduitSelectionne.CodeProduit;

            if (string.IsNullOrWhiteSpace(txtProduitDe.Text)) //v6.238.0.7
                txtProduitDe.Text = txtProduitA.Text.Trim();
        }

        /// <summary>
        /// The trimmed text goes to the project lookup. When a project is found, the box is
        /// replaced with its name, so the box always ends up showing the name.
        /// </summary>
        private void txtProjet_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtProjet.Text))
                return;

            Entites.ProjetContracteur projet = Entites.Singleton.GetInstance.GetDatabase.GetProjet.GetProjetParNoOuNom(txtProjet.Text.Trim(), null, null);
            // Unlike the client and supplier checks, a failed lookup here shows the message but
            // leaves focus and text as they are.
            if (projet == null)
            {
                string messageErreur;
                if (Langue.IsAnglais())
                    messageErreur = "This project doesn't exist";
                else
                    messageErreur = "Ce projet n'existe pas";

                MessageBox.Show(messageErreur, "Attention");
                return;
            }
            txtProjet.Text = projet.Nom;
        }

        /// <summary>
        /// The search dialog returns only an id. An id of 0 or less means nothing was chosen.
        /// Otherwise the project is loaded again so the box can show its name.
        /// </summary>
        private void btnRechercherProjet_Click(object sender, EventArgs e)
        {
            using (frmRechercheProjet frmRechercheProjet = new frmRechercheProjet(ProjetClientRecherche.TypeProjet.contracteur))
            {
                frmRechercheProjet.ShowDialog();
                if (frmRechercheProjet.IdProjet > 0)
                {
                    Entites.ProjetContracteur projet = Entites.Singleton.GetInstance.GetDatabase.GetProjet.GetProjet(frmRechercheProjet.IdProjet, null, null);
                    if (projet != null)
                        txtProjet.Text = projet.Nom;
                }
            }
        }

        /// <summary>
        /// Opens an external targeting web page in the default handler. Any failure to start it is
        /// shown as a message rather than thrown.
        /// </summary>
        private void qCibleur_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("https://www.canadapost.ca/cpotools/mc/app/tpo/pym/targeting.jsf?LOCALE=fr");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens a map page for the typed postal code, or a default place when the box is empty.
        /// Only Win32Exception from starting the process is caught and shown; any other exception
        /// propagates.
        /// </summary>
        private void btnMap_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCodePostal.Text))
            {
                try
                {
                    System.Diagnostics.Process.Start("www.google.ca/maps/place/QC");
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    MessageBox.Show(ex.Message, "Erreur");
                }
            }
            else
            {
                try
                {
                    System.Diagnostics.Process.Start("www.google.ca/maps/place/" + txtCodePostal.Text);
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    MessageBox.Show(ex.Message, "Erreur");
                }
            }
        }

        /// <summary>
        /// Dragging from the available list sends the whole SelectedItems collection. The drop
        /// handler uses that data type to tell this source apart from a reorder inside the report
        /// list, which sends a single ListViewItem.
        /// </summary>
        private void lstViewGroupePossible_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!(lstViewGroupePossible.SelectedItems.Count > 0))
                return;

            DoDragDrop(lstViewGroupePossible.SelectedItems, DragDropEffects.All);
        }

        /// <summary>
        /// The report list accepts every effect offered. This lets it take both multi-item drops
        /// from the available list and single-item moves within itself.
        /// </summary>
        private void lstViewGroupSelectionne_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Both payload types are read up front. Exactly one is non-null, depending on which list
        /// started the drag.
        /// </summary>
        private void lstViewGroupSelectionne_DragDrop(object sender, DragEventArgs e)
        {
            ListView.SelectedListViewItemCollection selection = (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection));
            ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));

            // A collection comes from the available list. Each item is moved into the report list
            // with image 0, the included-group icon, and the page-break combo is refreshed after
            // each move. Once something has been added, the include/exclude button is enabled.
            if (selection != null)
            {
                foreach (ListViewItem itemElements in selection)
                {
                    lstViewGroupePossible.Items.Remove(itemElements);

                    itemElements.ImageIndex = 0;
                    lstViewGroupSelectionne.Items.Add(itemElements);

                    RafraichirCmbSautDePage();
                }
                btnInclureExclure.Enabled = true;
            }

            else if (item != null)
            {
                // The drop point arrives in screen coordinates and must be turned into list
                // coordinates to find the target item. A drop on empty space does nothing.
                Point p = lstViewGroupSelectionne.PointToClient(new Point(e.X, e.Y));
                ListViewItem dragToItem = lstViewGroupSelectionne.GetItemAt(p.X, p.Y);
                if (dragToItem == null)
                    return;

                int dragIndex = dragToItem.Index;

                // The selected items are copied to an array first, because inserting and removing
                // items in the loop changes SelectedItems while it runs.
                ListViewItem[] sel = new ListViewItem[lstViewGroupSelectionne.SelectedItems.Count];

                for (int i = 0; i <= lstViewGroupSelectionne.SelectedItems.Count - 1; i++)
                {
                    sel[i] = lstViewGroupSelectionne.SelectedItems[i];
                }

                for (int i = 0; i < sel.GetLength(0); i++)
                {
                    ListViewItem dragItem = sel[i];
                    int itemIndex = dragIndex;

                    // Dropping an item onto itself ends the whole handler. No further items are
                    // moved and the layout update is skipped.
                    if (itemIndex == dragItem.Index)
                    {
                        return;
                    }

                    // Moving down: the clone goes one slot past the target, since the original
                    // above it is removed afterwards. Example with A,B,C,D: B (index 1) dropped on
                    // D (index 3) is inserted at 4, then B is removed, giving A,C,D,B. Moving up:
                    // the clone goes at target plus its order in the selection. For example, C
                    // dropped on A is inserted at 0, giving A's old place to C and leaving
                    // C,A,B,D.
                    if (dragItem.Index < itemIndex)
                        itemIndex++;
                    else
                        itemIndex = dragIndex + i;

                    // The item is cloned before the insert because a ListViewItem can be in only
                    // one list position at a time. The original is removed after the clone is in
                    // place.
                    ListViewItem insertItem = (ListViewItem)dragItem.Clone();

                    lstViewGroupSelectionne.Items.Insert(itemIndex, insertItem);
                    lstViewGroupSelectionne.Items.Remove(dragItem);
                }
                UpdateListviewLayout(lstViewGroupSelectionne);
            }
        }

        /// <summary>
        /// Items dragged out of the report list travel as a single ListViewItem with Move only.
        /// Both the reorder branch and the available list's drop handler depend on this.
        /// </summary>
        private void lstViewGroupSelectionne_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Returns a group from the report to the available list with image 1. Its selection is
        /// cleared, and the include/exclude button is disabled when the report list becomes empty.
        /// </summary>
        private void lstViewGroupePossible_DragDrop(object sender, DragEventArgs e)
        {
            ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            if (item != null)
            {
                lstViewGroupSelectionne.Items.Remove(item);
                item.ImageIndex = 1;
                lstViewGroupePossible.Items.Add(item);
                lstViewGroupePossible.SelectedItems.Clear();

                RafraichirCmbSautDePage();

                if (!(lstViewGroupSelectionne.Items.Count > 0))
                    btnInclureExclure.Enabled = false;

                // The item's Tag holds its EnumGroup. When the year group is removed, the
                // comparative option is unchecked.
                EnumGroup groupSelec = (EnumGroup)item.Tag;

                if (groupSelec == EnumGroup.annee)
                    chkComparatif.Checked = false;

                // Every case removes only the lstSelection entries of the group that was just
                // taken out, so the include/exclude filters of the other groups are kept.
                if (lstSelection != null)
                {
                    switch (groupSelec)
                    {
                        case EnumGroup.vendeur:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.vendeur; });
                            break;
                        case EnumGroup.annee:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.annee; });
                            break;
                        case EnumGroup.categorie:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.categorie; });
                            break;
                        case EnumGroup.client:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.client; });
                            break;
                        case EnumGroup.codePostal:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.codePostal; });
                            break;
                        case EnumGroup.facture:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.facture; });
                            break;
                        case EnumGroup.fournisseur:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.fournisseur; });
                            break;
                        case EnumGroup.jour:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.jour; });
                            break;
                        case EnumGroup.mois:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.mois; });
                            break;
                        case EnumGroup.produit:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.produit; });
                            break;
                        case EnumGroup.projet:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.projet; });
                            break;
                        case EnumGroup.semaine:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.semaine; });
                            break;
                        case EnumGroup.succursale:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.succursale; });
                            break;
                        case EnumGroup.typeVente:
                            lstSelection.RemoveAll(delegate(frmRapportInclureExclure.Selection i) { return i.Group == EnumGroup.typeVente; });
                            break;
                    }
                    if (!(lstSelection.Count > 0))
                        lstSelection = null;
                }
            }
        }

        /// <summary>
        /// The available list accepts a drop only when the data is a single ListViewItem, which
        /// comes from the report list. Its own collection-based drags are refused, so it cannot
        /// take drops from itself.
        /// </summary>
        private void lstViewGroupePossible_DragEnter(object sender, DragEventArgs e)
        {
            ListViewItem item = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            if (item != null)
                e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Shows bilingual help on reordering groups by drag and drop inside the report list.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            string message;
            if (Langue.IsAnglais())
                message = "You can change the order of groups and subgroups by dragging & dropping the group to the desired position within the \"Groups included in the report\".";
            else
                message = "Vous pouvez modifier l'ordre des groupes et sous groupes en glissant & déposant le groupe à la position souhaitée à l'intérieur des « Groupes inclus dans le rapport ».";

            MessageBox.Show(message, "Attention");
        }
    }
}
