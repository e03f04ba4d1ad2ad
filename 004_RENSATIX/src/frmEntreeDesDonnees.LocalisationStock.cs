/*
 * Manages where a product's stock sits inside branches on the data entry form. Choosing a branch
 * refills the location list and the grid of location quantities. Adding saves the current stock
 * and adds a quantity to one location, while editing or clicking grid cells changes or clears a
 * location's quantity. Each quantity change saves the LocalisationStock and builds a MouvementInv
 * with the signed difference; the edit and click paths then call QteEnMainModifieReajusterPriorite
 * for that stock and branch. In automatic mode, labels go to the selected printer and model on a
 * background task, or through frmEtiquette when either is missing. The grid fill, which skips zero
 * quantities, is written out in both the branch handler and the add handler, so column changes
 * must be made in both.
 */
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static RENSATIX.Entites.Produit;
using static RENSATIX.Entites.Transaction;

namespace RENSATIX
{
    public partial class frmEntreeDesDonnees : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Rebuilds the location choices and, when a stock is loaded, the quantity grid for the
        /// branch now selected. The branch id is resolved from the selected name, so the combo must
        /// hold exact branch names.
        /// </summary>
        private void cmboxSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmboxSuccursale.SelectedItem);
            // Items and the autocomplete source are cleared together, so typed completion only
            // offers locations of the new branch.
            cmboxLocalisation.Items.Clear();
            cmboxLocalisation.AutoCompleteCustomSource.Clear();
            foreach (Localisation l in Singleton.GetInstance.GetDatabase.GetLocalisation.GetLstLocalisationsParSuccursale(idSuccursale, true))
            {
                cmboxLocalisation.Items.Add(l.Nom);
                cmboxLocalisation.AutoCompleteCustomSource.Add(l.Nom);
            }
            // The grid lists every location holding the current product in this branch, across all
            // of the product's stock records, not only stockEnCours.
            if(stockEnCours != null)
            {
                //Afficher le datagridview des localisations
                dgvLocStck.Rows.Clear();
                //Obtenir les infos sur les localisations et la charger dans le dgv Localisation
                foreach (LocalisationStock l in Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocalisationStockParIdProduitEtSuccursale(stockEnCours.idProduit, idSuccursale))
                {
                    // Locations emptied to zero stay in the database but are hidden, which is also
                    // how a cleared row stays gone after a reload.
                    if (l.quantite == 0)
                        continue;
                    // Column layout read back by the other handlers: 0 holds the LocalisationStock
                    // id, 1 the location id, 2 the stock number, 3 the location name, 4 the dye
                    // lot, 5 the expiration date and 6 the quantity as text.
                    int row = dgvLocStck.Rows.Add();
                    dgvLocStck.Rows[row].Cells[0].Value = l.Id;
                    dgvLocStck.Rows[row].Cells[1].Value = l.idLocalisation;
                    // s may be null. The number cell stays empty for a missing stock or a number
                    // of zero or less, and the null-conditional leaves the dye lot cell empty too.
                    Stock s = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(l.idStock);
                    if (s != null && s.numero > 0)
                        dgvLocStck.Rows[row].Cells[2].Value = s.numero;
                    dgvLocStck.Rows[row].Cells[3].Value = l.nom;
                    dgvLocStck.Rows[row].Cells[4].Value = s?.lotTeinture;
                    if (s != null && s.DateExpiration != null)
                        dgvLocStck.Rows[row].Cells[5].Value = s.DateExpiration.Value.ToShortDateString();
                    dgvLocStck.Rows[row].Cells[6].Value = Methodes.DecimalToString(l.quantite);
                }
                dgvLocStck.ClearSelection();
            }
        }

        /// <summary>
        /// Applies a quantity typed directly in column 6. The row id in column 0 reloads the
        /// LocalisationStock, the text is parsed and passed through AjusterQuantite, then saved and
        /// written back so the cell shows the adjusted value.
        /// </summary>
        private void dgvLocStck_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex == 6)
            {
                this.Cursor = Cursors.AppStarting;
                // These lookups expect the id, location, stock and product to still exist; the
                // product is only used to find its category for AjusterQuantite.
                LocalisationStock l = LocalisationStock.GetLocalisationStockParId((int)dgvLocStck.Rows[e.RowIndex].Cells[0].Value);
                Localisation local = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(l.idLocalisation);
                Stock s = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(l.idStock);
                Produit p = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(s.idProduit);
                Categories cat = Singleton.GetInstance.LstCategories2.Find(x => x.IdCategorie == p.categorie);
                // The stored quantity is captured before it is overwritten so the movement holds
                // the change, e.g. 10 before and 7 after gives -3.
                decimal qteDAvant = l.quantite;
                decimal qteDApres = Methodes.champDecimal((string)dgvLocStck.Rows[e.RowIndex].Cells[6].Value);
                // AjusterQuantite receives the multiple from txtMultipleDe when selling in
                // multiples is checked, otherwise the total square feet. It also receives the
                // units per container and the category, and may change qteDApres through ref.
                Methodes.AjusterQuantite(chkBoiteComplete.Checked, chkMultipleDe.Checked, chkMultipleDe.Checked ? Methodes.champDecimal(txtMultipleDe.Text.Trim()) : Methodes.champDecimal(txtPiedCarreTotal.Text.Trim()), Methodes.champDecimal(txtQteParContenant.Text.Trim()), cat, ref qteDApres);
                l.quantite = qteDApres;
                // Saved with the branch of the location itself, while the movement below takes its
                // branch from the combo.
                LocalisationStock.Enregistrer(l, local.IdSuccursale);
                dgvLocStck.Rows[e.RowIndex].Cells[6].Value = Methodes.DecimalToString(qteDApres);
                // The movement carries the signed difference converted to double, marked as a
                // modification from data entry, with the row's stock and location.
                MouvementInv mv = new MouvementInv(produitEnCours.id, l.idStock, string.Empty, string.Empty, Convert.ToDouble(qteDApres - qteDAvant), MouvementInv.Provenance.entreeDonnees, MouvementInv.ActionPosee.modifier, Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmboxSuccursale.SelectedItem), l.idLocalisation);
               
                // Called after the new quantity is saved, with the row's stock and branch.
                Methodes.QteEnMainModifieReajusterPriorite(l.idStock,l.idSuccursale);
              
                this.Cursor = Cursors.Default;

               

                // Labels are printed only in automatic mode. With both a printer and a model
                // chosen, printing runs in the background; otherwise frmEtiquette opens modally
                // for this stock and location.
                if (rdnAutomatique.Checked)
                {
                    if (cmbImprimante.SelectedIndex > -1 && cmbModele.SelectedIndex > -1)
                    {
                        string nomImprimante = (string)cmbImprimante.SelectedItem;
                        string nomModele = (string)cmbModele.SelectedItem;
                        // The model is looked up by its display name. The Processe is built on the
                        // UI thread and only the printing loop runs on the task, so the handler
                        // returns before printing ends.
                        Processe process = new Processe(nomImprimante, Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom(nomModele), s, l);
                        Task.Run(() =>
                        {
                            // One ImprimerNouvelleEtiquette call per copy: a value of 3 prints
                            // three labels, and 0 or less prints none.
                            int copie = Convert.ToInt32(copies.Value);
                            while (copie > 0)
                            {
                                process.ImprimerNouvelleEtiquette();
                                copie--;
                            }
                        });
                    }
                    else
                    {
                        frmEtiquette frmEtig = new frmEtiquette(s, l);
                        frmEtig.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Offers to save unsaved product changes through the save menu handler before ViderChamps
        /// empties the form, then returns focus to the product code. Answering No discards the
        /// changes.
        /// </summary>
        private void btnViderDetail_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isProduitModifie)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Some changes were not saved. Do you want to save?";
                else
                    message = "Certaines modifications apportées n'ont pas été enregistré. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    qitmEnregistrer_MenuItemActivated(null, null);
            }
            ViderChamps(String.Empty);
            txtCodeProduit.Focus();
        }

        /// <summary>
        /// Adds a quantity of the current stock at the chosen location. It validates the inputs,
        /// writes the form fields into stockEnCours and saves it, then adds to or creates the
        /// LocalisationStock and builds the movement. It finishes by either settling the pending
        /// notification or printing and refreshing the grid.
        /// </summary>
        private void btnAjouterLocStck_Click(object sender, EventArgs e)
        {
            // Does nothing unless both a stock and a product are loaded.
            if (stockEnCours == null || produitEnCours == null)
                return;
            // Each failed check highlights its field with the textbox colour and returns before
            // anything is saved. The colour is reset by that field's SelectedIndexChanged or
            // TextChanged handler.
            if (cmboxLocalisation.SelectedItem == null)
            {
                cmboxLocalisation.BackColor = Util.GetCouleurTextbox;
                cmboxLocalisation.Focus();
                cmboxLocalisation.DroppedDown = true;
                return;
            }
            int idSuccursale = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmboxSuccursale.SelectedItem);
            // A location name is resolved together with the selected branch id; null means the
            // name does not belong to that branch.
            Localisation lst = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParNomEtSuccursale((string)cmboxLocalisation.SelectedItem, idSuccursale);
            if(lst == null)
            {
                cmboxLocalisation.BackColor = Util.GetCouleurTextbox;
                cmboxLocalisation.Focus();
                cmboxLocalisation.DroppedDown = true;
                return;
            }
            // A quantity that champDecimal reads as zero is rejected.
            decimal qte = Methodes.champDecimal(txtQuantite.Text.Trim());
            if (qte == 0)
            {
                txtQuantite.BackColor = Util.GetCouleurTextbox;
                txtQuantite.Focus();
                txtQuantite.SelectAll();
                return;
            }
            // Selling by the box needs a positive total square footage, and selling in multiples
            // needs a positive multiple. These same values are passed to AjusterQuantite when grid
            // quantities change.
            if (chkBoiteComplete.Checked && Methodes.champDouble(txtPiedCarreTotal.Text) <= 0)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "The parameter \"Sells to the box\" is checked and therefore it is mandatory to enter the total square foot for this product";
                else
                    message = "Le paramètre « Se vend à la boîte » est coché et donc il est obligatoire de saisir le pied carré total pour ce produit";
                MessageBox.Show(message, "Attention");
                txtPiedCarreTotal.Focus();
                txtPiedCarreTotal.BackColor = Util.GetCouleurTextbox;
                return;
            }
            if(chkMultipleDe.Checked && Methodes.champDouble(txtMultipleDe.Text) <= 0)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "The parameter \"Sells in multiples of\" is checked and therefore it is mandatory to enter the multiple quantity for this product";
                else
                    message = "Le paramètre « Se vend en multiple » est coché et donc il est obligatoire de saisir la quantité en multiple pour ce produit";
                MessageBox.Show(message, "Attention");
                txtMultipleDe.Focus();
                txtMultipleDe.BackColor = Util.GetCouleurTextbox;
                return;
            }
            // The previous purchase cost is kept so the average cost is recomputed only when the
            // cost actually changed.
            double coutAchatAvant = stockEnCours.coutAchat;
            this.Cursor = Cursors.AppStarting;
            stockEnCours.idProduit = produitEnCours.id;
            stockEnCours.fournisseur = txtFournisseur.Text.Trim();
            stockEnCours.lotTeinture = txtLotTeinture.Text.Trim();
            stockEnCours.etiquette = txtEtiquette.Text.Trim();
            stockEnCours.coutAchat = Methodes.champDouble(txtCout.Text.Trim());
            stockEnCours.PrixDetail = Methodes.champDouble(txtPrixDetail.Text.Trim());
            stockEnCours.dateDebut = dtpPriseInv.Date;
            // An unset picker yields the default DateTime of year 1, which is replaced with the
            // current time.
            if (stockEnCours.dateDebut.Date == new DateTime(1, 1, 1).Date)
                stockEnCours.dateDebut = DateTime.Now;
            stockEnCours.prixTransport = Methodes.champDouble(txtProvisionTransport.Text.Trim());
            stockEnCours.dateReception = DateTime.Now;
            stockEnCours.IdSuccursale = idSuccursale;
            stockEnCours.ContenantTotal = Methodes.champDecimal(txtPiedCarreTotal.Text.Trim());
            stockEnCours.NbreUnite = Methodes.champDecimal(txtQteParContenant.Text.Trim());
            stockEnCours.BoiteParPalette = Methodes.champDecimal(txtBoiteParPalette.Text.Trim());
            // bonCommande is set to an empty string rather than left null before saving.
            if (stockEnCours.bonCommande == null)
                stockEnCours.bonCommande = string.Empty;
            // An empty date text means no expiration and is stored as null instead of the picker's
            // date.
            if (string.IsNullOrWhiteSpace(dtpDateExpiration.txtDate.Text))
                stockEnCours.DateExpiration = null;
            else
                stockEnCours.DateExpiration = dtpDateExpiration.Date;
            Categories cat = Singleton.GetInstance.LstCategories2.Find(x => x.IdCategorie == produitEnCours.categorie);
            // In genereStock mode an entry can produce its own stock record. Item 0 of cmbStock
            // stands for a new stock, and any other item updates stockEnCours in place.
            if (cat != null && cat.ModeDeReservation == Categories.ModeReservation.genereStock)
            {
                if (cmbStock.SelectedIndex == 0)
                {
                    // An id of 0 with the next stock number marks a new record.
                    // AttribuerIdApresCreation is called right after saving so stockEnCours.id is
                    // set before the LocalisationStock lookup below uses it.
                    stockEnCours.id = 0;
                    stockEnCours.numero = Parametre.GetProchainNoStockEtIncrementer();
                    stockEnCours.DernierCout = stockEnCours.coutAchat;
                    Stock.EnregistrerStock(stockEnCours);
                    stockEnCours.AttribuerIdApresCreation();
                    // The new number is appended to cmbStock so it can be picked later.
                    cmbStock.Items.Add(stockEnCours.numero);
                }
                else
                {
                    Stock.EnregistrerStock(stockEnCours);
                }

                // The retail price entered here is pushed to every stock of the product.
                Stock.UpdatePrixDetailSurTousLesStock(stockEnCours.idProduit, stockEnCours.PrixDetail, null, null, true);

                //On ne veut pas qu'une entrée de donner avec le modifie donne les même infos pour la prochaine fois
                txtEtiquette.ResetText();
                // Lot, label and expiration are cleared so the next new stock starts blank. The
                // expiration picker gets today's date but an empty text, which the check above
                // reads as no expiration.
                txtLotTeinture.ResetText();
                dtpDateExpiration.Date = DateTime.Now;
                dtpDateExpiration.txtDate.ResetText();
            }
            else
            {
                // Outside genereStock mode, the single stock record is updated.
                Stock.EnregistrerStock(stockEnCours);
                if (coutAchatAvant != stockEnCours.coutAchat)
                {
                    // UpdateCoutMoyen receives the new purchase cost only when it differs from the
                    // one loaded.
                    produitEnCours.UpdateCoutMoyen(stockEnCours.coutAchat);
                }
            }
            // There is one LocalisationStock per location and stock pair. An existing pair gets
            // the quantity added, e.g. 4 held plus 6 entered gives 10; otherwise a new one starts
            // at the entered quantity.
            LocalisationStock locStk = LocalisationStock.GetLocalisationStockParLocalisationetStock(lst.Id, stockEnCours.id);
            if (locStk == null)
            {
                locStk = new LocalisationStock();
                locStk.idLocalisation = lst.Id;
                locStk.idStock = stockEnCours.id;
                locStk.quantite = qte;
                LocalisationStock.Enregistrer(locStk, lst.IdSuccursale);
                // The id is assigned after saving so locStk can be handed to label printing below.
                locStk.AttribuerIdApresCreation();
            }
            else
            {
                locStk.quantite += qte;
                LocalisationStock.Enregistrer(locStk, lst.IdSuccursale);
            }
            // The movement records the entered quantity, marked as a creation in genereStock mode
            // and as a modification otherwise.
            if (cat != null && cat.ModeDeReservation == Categories.ModeReservation.genereStock)
            {
                //Ajouter le mouvement d'inventaire
                MouvementInv mv = new MouvementInv(produitEnCours.id, stockEnCours.id, string.Empty, string.Empty, Convert.ToDouble(qte), MouvementInv.Provenance.entreeDonnees, MouvementInv.ActionPosee.creer, Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmboxSuccursale.SelectedItem), lst.Id);
            }
            else
            {
                //Ajouter le mouvement d'inventaire
                MouvementInv mv = new MouvementInv(produitEnCours.id, stockEnCours.id, string.Empty, string.Empty, Convert.ToDouble(qte), MouvementInv.Provenance.entreeDonnees, MouvementInv.ActionPosee.modifier, Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmboxSuccursale.SelectedItem), lst.Id);
            }
                // When the form serves a notification, the transaction line gets the stock id and
                // the notification is marked processed now by the current user. The form then
                // closes without printing or refreshing.
                if (notif != null)
                {
                    Transaction.Detail detail = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(notif.idLigneTransaction);
                    detail.IdStock = stockEnCours.id;
                    detail.UpdateStock();
                    notif.DateTraite = DateTime.Now;
                    notif.Traite = true;
                    notif.TraitePar = Auth.Usager.Id;
                    notif.Update();
                    this.Cursor = Cursors.Default;
                    Close();
                }
                else
                {
                    //Impression automatique d'étiquette
                    this.Cursor = Cursors.Default;
                    //Imprimer l'étiquette automatiquement
                    if (rdnAutomatique.Checked)
                    {
                        // Same printing rule as the grid handlers, here for stockEnCours and the
                        // location just saved.
                        if (cmbImprimante.SelectedIndex > -1 && cmbModele.SelectedIndex > -1)
                        {
                            string nomImprimante = (string)cmbImprimante.SelectedItem;
                            string nomModele = (string)cmbModele.SelectedItem;
                            Processe process = new Processe(nomImprimante, Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom(nomModele), stockEnCours, locStk);
                            Task.Run(() =>
                            {
                                // One label per copy, read from copies when the task runs.
                                int copie = Convert.ToInt32(copies.Value);
                                while (copie > 0)
                                {
                                    process.ImprimerNouvelleEtiquette();
                                    copie--;
                                }
                            });
                        }
                        else
                        {
                            frmEtiquette frmEtig = new frmEtiquette(stockEnCours, locStk);
                            frmEtig.ShowDialog();
                        }
                    }
                    // The grid is rebuilt from the database after the add, with the same layout
                    // and zero-skip rule as the branch handler, so the new or increased quantity
                    // shows.
                    dgvLocStck.Rows.Clear();
                    //Obtenir les infos sur les localisations et la charger dans le dgv Localisation
                    foreach (LocalisationStock l in Singleton.GetInstance.GetDatabase.GetLocalisationStock.GetLstLocalisationStockParIdProduitEtSuccursale(stockEnCours.idProduit, Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmboxSuccursale.SelectedItem)))
                    {
                        if (l.quantite == 0)
                            continue;
                        int row = dgvLocStck.Rows.Add();
                        dgvLocStck.Rows[row].Cells[0].Value = l.Id;
                        dgvLocStck.Rows[row].Cells[1].Value = l.idLocalisation;
                        Stock s = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(l.idStock);
                        if (s != null && s.numero > 0)
                            dgvLocStck.Rows[row].Cells[2].Value = s.numero;
                        dgvLocStck.Rows[row].Cells[3].Value = l.nom;
                        dgvLocStck.Rows[row].Cells[4].Value = s?.lotTeinture;
                        if (s != null && s.DateExpiration != null)
                            dgvLocStck.Rows[row].Cells[5].Value = s.DateExpiration.Value.ToShortDateString();
                        dgvLocStck.Rows[row].Cells[6].Value = Methodes.DecimalToString(l.quantite);
                    }
                    dgvLocStck.ClearSelection();
                    // Location and quantity are cleared for the next entry while the stock fields
                    // stay filled.
                    cmboxLocalisation.SelectedIndex = -1;
                    txtQuantite.ResetText();
                    // With more than one active branch (statut true), focus returns to the branch
                    // combo; otherwise it goes straight to the location.
                    if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) > 1)
                        cmboxSuccursale.Focus();
                    else
                        cmboxLocalisation.Focus();
                }
        }

        /// <summary>
        /// Restores the normal background once a location is picked, undoing the highlight from a
        /// failed add check.
        /// </summary>
        private void cmboxLocalisation_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmboxLocalisation.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Resets the quantity field's highlight on any text change.
        /// </summary>
        private void txtQuantite_TextChanged(object sender, EventArgs e)
        {
            txtQuantite.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Reformats the quantity when leaving the field and raises negatives to zero, e.g. -2
        /// becomes 0. e.Cancel is not set, so focus moves on.
        /// </summary>
        private void txtQuantite_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal facteurConversion = Methodes.champDecimal(txtPiedCarreTotal.Text.Trim());
            decimal qteParContenant = Methodes.champDecimal(txtQteParContenant.Text.Trim());
            decimal qte = Methodes.champDecimal(txtQuantite.Text.Trim());
            if (qte < 0)
                qte = 0;

            Categories cat = Singleton.GetInstance.LstCategories2.Find(x => x.DescriptionAn == (string)cmboxCategorie.SelectedItem || x.DescriptionFr == (string)cmboxCategorie.SelectedItem);
            txtQuantite.Text = Methodes.DecimalToString(qte);
        }

        private void txtPrixDetail_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Calculer la nouvelle marge de profit en fonction du nouveau prix
            if (produitEnCours == null)
                return;
            // Modified is cleared at the end, so leaving the field again without typing skips the
            // recalculation.
            if (!txtPrixDetail.Modified)
                return;
            decimal prixDetail = Methodes.champDecimal(txtPrixDetail.Text.Trim());
            if (prixDetail < 0)
                prixDetail = 0;
            // The category is matched by its English or French description, whichever the combo
            // shows.
            Categories cat = Singleton.GetInstance.LstCategories2.Find(x => x.DescriptionAn == (string)cmboxCategorie.SelectedItem || x.DescriptionFr == (string)cmboxCategorie.SelectedItem);
            if (cat != null)
            {
                //Calculer la marge de profit
                var (prixProduit, coutBrut) = Methodes.DeterminerMargeProfit(Methodes.champDecimal(txtCout.Text.Trim()), prixDetail, Methodes.champDecimal(txtProvisionTransport.Text.Trim()), cat.IdCategorie, txtFournisseur.Text.Trim(), Methodes.MontantValide.prix, true, RENSATIX.Entites.Produit.TypeConversion.na, cmbFabricant.Text);
                // DeterminerMargeProfit works from cost, the new retail price, transport,
                // category, supplier and manufacturer. A positive returned product price replaces
                // the cost field, formatted as currency; otherwise the cost is left as typed.
                if (prixProduit > 0) txtCout.Text = prixProduit.ToString("C");
            }
            // The price is shown as currency and the Modified flag is reset.
            txtPrixDetail.Text = prixDetail.ToString("C");
            txtPrixDetail.Modified = false;
        }

        /// <summary>
        /// Handles clicks in columns 6 and 7. A click in the ColQte column opens a quantity dialog,
        /// and a click in the other of the two removes the row's quantity after confirmation.
        /// </summary>
        private void dgvLocStck_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || (e.ColumnIndex != 6 && e.ColumnIndex != 7))
                return;
            if (dgvLocStck.Columns[e.ColumnIndex].Name == ColQte.Name)
            {
                // The dialog is refused unless lblQuantite shows the hand cursor and a stock and
                // product are loaded. The product must also have a positive total square footage
                // or convert through pmp, either by its own setting or by its unit of measure.
                if (lblQuantite.Cursor != Cursors.Hand || stockEnCours == null || produitEnCours == null || (((float)Methodes.champDecimal(txtPiedCarreTotal.Text) <= 0 && produitEnCours.ConversionMetreCarre != Entites.Produit.TypeConversion.pmp && !Methodes.UniteDeMesureAvecConversionPMP(Singleton.GetInstance.LstMesures.Find(m => m.Id == produitEnCours.uniteMesure)))))
                    return;
                // Unlike the edit handler, the category here comes from the database by id.
                Categories cat = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(produitEnCours.categorie);
                string message = "Veuillez saisir la quantité";
                if (Langue.IsAnglais())
                    message = "Please enter the quantity";
                // A temporary Stock carries the form's container values so the dialog sees unsaved
                // entries; the current cell value is its starting quantity.
                Stock stkTmp = new Stock();
                stkTmp.ContenantTotal = Methodes.champDecimal(txtPiedCarreTotal.Text);
                stkTmp.NbreUnite = Methodes.champDecimal(txtQteParContenant.Text);
                frmChoixBoiteQuantite frmSaisie = new frmChoixBoiteQuantite(message, produitEnCours, stkTmp, cat, Methodes.champDecimal(dgvLocStck.Rows[e.RowIndex].Cells[6].Value));
                frmSaisie.ShowDialog();
                // Cancelling leaves the row untouched. Otherwise the dialog value goes into the
                // cell and follows the same path as a typed edit: AjusterQuantite, save, movement
                // with the difference, then printing.
                if (frmSaisie.Cancel)
                    return;
                dgvLocStck.Rows[e.RowIndex].Cells[6].Value = Methodes.DecimalToString(frmSaisie.QteSaisie);
                this.Cursor = Cursors.AppStarting;
                LocalisationStock l = LocalisationStock.GetLocalisationStockParId((int)dgvLocStck.Rows[e.RowIndex].Cells[0].Value);
                Localisation local = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(l.idLocalisation);
                Stock s = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(l.idStock);
                decimal qteDAvant = l.quantite;
                decimal qteDApres = Methodes.champDecimal((string)dgvLocStck.Rows[e.RowIndex].Cells[6].Value);
                Methodes.AjusterQuantite(chkBoiteComplete.Checked, chkMultipleDe.Checked, chkMultipleDe.Checked? Methodes.champDecimal(txtMultipleDe.Text.Trim()): Methodes.champDecimal(txtPiedCarreTotal.Text.Trim()), Methodes.champDecimal(txtQteParContenant.Text.Trim()), cat, ref qteDApres);
                l.quantite = qteDApres;
                LocalisationStock.Enregistrer(l, local.IdSuccursale);
                dgvLocStck.Rows[e.RowIndex].Cells[6].Value = Methodes.DecimalToString(qteDApres);
                MouvementInv mv = new MouvementInv(produitEnCours.id, l.idStock, string.Empty, string.Empty, Convert.ToDouble(qteDApres - qteDAvant), MouvementInv.Provenance.entreeDonnees, MouvementInv.ActionPosee.modifier, Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmboxSuccursale.SelectedItem), l.idLocalisation);

                Methodes.QteEnMainModifieReajusterPriorite(l.idStock,l.idSuccursale);

                this.Cursor = Cursors.Default;
                
                
                if (rdnAutomatique.Checked)
                {
                    if (cmbImprimante.SelectedIndex > -1 && cmbModele.SelectedIndex > -1)
                    {
                        string nomImprimante = (string)cmbImprimante.SelectedItem;
                        string nomModele = (string)cmbModele.SelectedItem;
                        Processe process = new Processe( nomImprimante, Singleton.GetInstance.GetDatabase.GetEtiquette.GetModeleEtiquetteParNom(nomModele), s, l);
                        Task.Run(() =>
                        {
                            int copie = Convert.ToInt32(copies.Value);
                            while (copie > 0)
                            {
                                process.ImprimerNouvelleEtiquette();
                                copie--;
                            }
                        });
                    }
                    else
                    {
                        frmEtiquette frmEtig = new frmEtiquette(s, l);
                        frmEtig.ShowDialog();
                    }
                }
            }
            else
            {
                // Removal keeps the LocalisationStock but sets its quantity to 0 and records a
                // destroy movement of minus the old quantity, e.g. 5 gives -5. Only the grid row
                // is removed, which matches the zero-skip rule when the grid reloads.
                string message = string.Empty;
                if (Langue.IsAnglais())
                    message = "This amount will be removed from the selected location.Do you want to continue?";
                else
                    message = "Cette quantité sera retirée de la localisation sélectionnée. Désirez-vous continuer?";
                // Answering No only clears the selection.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                {
                    dgvLocStck.ClearSelection();
                    return;
                }
                this.Cursor = Cursors.AppStarting;
                LocalisationStock l = LocalisationStock.GetLocalisationStockParId((int)dgvLocStck.Rows[e.RowIndex].Cells[0].Value);
                Localisation local = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(l.idLocalisation);
                decimal qteDAvant = l.quantite;
                l.quantite = 0;
                LocalisationStock.Enregistrer(l, local.IdSuccursale);
                MouvementInv mv = new MouvementInv(produitEnCours.id, l.idStock, string.Empty, string.Empty, Convert.ToDouble(0 - qteDAvant), MouvementInv.Provenance.entreeDonnees, MouvementInv.ActionPosee.detruire, Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmboxSuccursale.SelectedItem), l.idLocalisation);

                Methodes.QteEnMainModifieReajusterPriorite(l.idStock,l.idSuccursale);

                dgvLocStck.Rows.RemoveAt(e.RowIndex);
                dgvLocStck.ClearSelection();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Goes to the first product, offering to save pending changes first. Its code is put in
        /// the product field and txtCodeProduit_Validating is called directly to load it; with no
        /// product, nothing changes.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isProduitModifie)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Some changes to the current product have not been saved. Do you want to save?";
                else
                    message = "Certaines modifications apportées au produit en cours n'ont pas été enregistré. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    qitmEnregistrer_MenuItemActivated(null, null);
            }
            Produit p = Singleton.GetInstance.GetDatabase.GetProduit.GetPremierProduit();
            if (p == null)
                return;
            txtCodeProduit.Text = p.numero;
            txtCodeProduit_Validating(null, null);
        }

        /// <summary>
        /// Same as the first-product item, but for the last product.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (isProduitModifie)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Some changes to the current product have not been saved. Do you want to save?";
                else
                    message = "Certaines modifications apportées au produit en cours n'ont pas été enregistré. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    qitmEnregistrer_MenuItemActivated(null, null);
            }
            Produit p = Singleton.GetInstance.GetDatabase.GetProduit.GetDernierProduit();
            if (p == null)
                return;
            txtCodeProduit.Text = p.numero;
            txtCodeProduit_Validating(null, null);
        }

        /// <summary>
        /// Requires a loaded product because the next one is found from the current product's
        /// number; when there is no next product, the form stays put.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (produitEnCours == null)
                return;
            if (isProduitModifie)
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Some changes to the current product have not been saved. Do you want to save?";
                else
                    message = "Certaines modifications apportées au produit en cours n'ont pas été enregistré. Désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    qitmEnregistrer_MenuItemActivated(null, null);
            }
            Produit p = Singleton.GetInstance.GetDatabase.GetProduit.GetProchainProduit(produitEnCours.numero);
            if (p == null)
                return;
            txtCodeProduit.Text = p.numero;
            txtCodeProduit_Validating(null, null);
        }
    }
}
