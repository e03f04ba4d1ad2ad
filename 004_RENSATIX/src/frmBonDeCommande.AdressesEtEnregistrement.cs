/*
 * Manages the delivery-address, save, profitability, split-line and notes actions of a supplier
 * purchase order form. Choosing a delivery address fills three text boxes from one of four
 * sources: the linked sale's ship-to or its customer (value -1), the active branch (0), or a
 * stored delivery address (any other id). After that, an address already saved on the order can
 * override those lines. The shipping and delivery combos drive each other, so code that sets the
 * shipping combo detaches its handler first, which stops the two handlers from calling each other
 * again. Other handlers open modal dialogs and then refresh the order grid and totals from the
 * database.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmBonDeCommande : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Builds three address lines, then writes them to the three delivery text boxes. One
        /// Connexion is opened here, and every query in the method goes through its MySqlCommande,
        /// so all lookups share that open connection until it is closed at the end.
        /// </summary>
        void cmbAdresseLivraison_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns before any connection is opened when the combo has no selected value.
            if (cmbAdresseLivraison.SelectedValue == null) return;
            string adr1 = string.Empty;
            string adr2 = string.Empty;
            string adr3 = string.Empty;

            Connexion bd = new Connexion(true);
            bd.MySqlCommande.Connection.Open();

            // -1 means the address comes from the sale linked by ReferenceRensatix. With no saved
            // order or no link, the three lines stay empty unless the saved-order override below
            // fills them.
            if (Convert.ToInt32(cmbAdresseLivraison.SelectedValue) == -1)
            {
                if (this.commandeEnCours != null && this.commandeEnCours.ReferenceRensatix > 0)
                {
                    Transaction transac = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParRef(bd.MySqlCommande, this.commandeEnCours.ReferenceRensatix);
                    if (transac != null)
                    {
                        // If the transaction already has ship-to lines, they are used as they are.
                        // The third line stays empty in this case.
                        if (!string.IsNullOrWhiteSpace(transac.ExpedieA1) || !string.IsNullOrWhiteSpace(transac.ExpedieA2))
                        {
                            //Pas besoin de calculer l'expedie a
                            if (!string.IsNullOrWhiteSpace(transac.ExpedieA1))
                                adr1 = transac.ExpedieA1;
                            if (!string.IsNullOrWhiteSpace(transac.ExpedieA2))
                                adr2 = transac.ExpedieA2;
                        }
                        else
                        {
                            // Without ship-to lines, the address is built from the customer
                            // record. A company uses only its name, and a person uses first name
                            // then last name.
                            Comptabilite.Client cli = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(bd.MySqlCommande, transac.IdClient);
                            string res = (cli.TypeDeClient == Comptabilite.Client.TypeClient.compagnie ? cli.Nom : cli.Prenom + " " + cli.Nom);
                            List<Comptabilite.Client.Telephone> listeTel = Singleton.GetInstance.GetDatabase2.GetClient.GetLstTelephonesParClient(bd.MySqlCommande, cli.IdClient);
                            string[] liste = new string[listeTel.Count];
                            // The same flag is passed by ref to every formatTelephone call, so any
                            // change one call makes is seen by the calls after it.
                            bool gestionFrancaisSansAccent = false;
                            for (int i = 0; i < listeTel.Count; i++)
                            {
                                switch (listeTel[i].TypeTelephone)
                                {
                                    case Parametre.TypeTelephone.fax:
                                        liste[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(listeTel[i].Numero, ref gestionFrancaisSansAccent);
                                        break;
                                    case Parametre.TypeTelephone.cellulaire:
                                        liste[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(listeTel[i].Numero, ref gestionFrancaisSansAccent);
                                        break;
                                    case Parametre.TypeTelephone.telephone:
                                        liste[i] = "Téléphone/Phone : " + Methodes.formatTelephone(listeTel[i].Numero, ref gestionFrancaisSansAccent);
                                        break;
                                    case Parametre.TypeTelephone.pagette:
                                        liste[i] = "Pagette/Pager : " + Methodes.formatTelephone(listeTel[i].Numero, ref gestionFrancaisSansAccent);
                                        break;
                                }
                            }
                            // The second line is the customer's address and city joined by a
                            // comma.
                            adr1 = res;
                            adr2 = cli.Adresse + ", " + cli.Ville;
                            // Only the first three formatted numbers are kept, joined with ", ".
                            // Example: four phones give "Téléphone/Phone : …, Télécopieur/Fax : …,
                            // Cellulaire/Mobile : …" in list order, and the fourth is dropped.
                            for (int i = 0; i < liste.Length; i++)
                            {
                                if (i > 2)
                                    break;
                                if (string.IsNullOrWhiteSpace(adr3))
                                    adr3 = liste[i];
                                else
                                    adr3 += ", " + liste[i];
                            }
                        }
                    }

                    // The handler is detached while the shipping combo is set to 2. Otherwise
                    // cmbAdresseExpedition_SelectedIndexChanged would run, reset this combo to -1
                    // and call this method again. This only happens when the order has a sale
                    // link.
                    this.cmbAdresseExpedition.SelectedIndexChanged -= new System.EventHandler(this.cmbAdresseExpedition_SelectedIndexChanged);
                    this.cmbAdresseExpedition.SelectedValue = 2;
                    this.cmbAdresseExpedition.SelectedIndexChanged += new System.EventHandler(this.cmbAdresseExpedition_SelectedIndexChanged);
                }
            }
            else if (Convert.ToInt32(cmbAdresseLivraison.SelectedValue) == 0)
            {
                // 0 means the active branch address. Nothing is filled when no branch is selected
                // in cmboxSuccursaleActive.
                if (this.cmboxSuccursaleActive.SelectedItem != null)
                {
                    Parametre.InfoCompagnie ic = new Parametre.InfoCompagnie(bd.MySqlCommande);
                    // Finds the branch whose numero equals the id looked up from the selected
                    // branch name. The lookup runs inside the lambda, once for each branch it
                    // checks.
                    RENSATIX.Entites.Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == Singleton.GetInstance.GetDatabase2.GetSuccursale.GetIdSuccursaleParNom(bd.MySqlCommande, (string)this.cmboxSuccursaleActive.SelectedItem));

                    // Company name on line one; the branch phone on line three. Everything is
                    // upper-cased except the city, which keeps its stored casing.
                    adr1 = ic.Nom.ToUpper();
                    adr2 = succ.adresse.ToUpper() + " " + succ.Ville;
                    adr3 = succ.GetTelephonePrincipal2(bd.MySqlCommande).ToUpper();

                    // Province name and postal code are appended, giving a second line like
                    // "ADDRESS City, PROVINCE POSTALCODE".
                    adr2 += ", " + Singleton.GetInstance.GetDatabase2.GetProvince.GetNomProvinceParId(bd.MySqlCommande, succ.IdProvince).ToUpper();
                    adr2 += " " + succ.CodePostal.ToUpper();

                    // Shipping is set to 1 with its handler detached, for the same reason as in
                    // the sale branch.
                    this.cmbAdresseExpedition.SelectedIndexChanged -= new System.EventHandler(this.cmbAdresseExpedition_SelectedIndexChanged);
                    this.cmbAdresseExpedition.SelectedValue = 1;
                    this.cmbAdresseExpedition.SelectedIndexChanged += new System.EventHandler(this.cmbAdresseExpedition_SelectedIndexChanged);
                }
            }
            else
            {
                // Any other value is the id of a stored delivery address, and its three lines are
                // copied unchanged.
                Parametre.AdresseLivraison adrLivraison = Singleton.GetInstance.GetDatabase2.GetAdresseLivraison.GetAdrLivraison(bd.MySqlCommande, Convert.ToInt32(cmbAdresseLivraison.SelectedValue));
                adr1 = adrLivraison.AdresseLivraison1;
                adr2 = adrLivraison.AdresseLivraison2;
                adr3 = adrLivraison.AdresseLivraison3;

                this.cmbAdresseExpedition.SelectedIndexChanged -= new System.EventHandler(this.cmbAdresseExpedition_SelectedIndexChanged);
                this.cmbAdresseExpedition.SelectedValue = 1;
                this.cmbAdresseExpedition.SelectedIndexChanged += new System.EventHandler(this.cmbAdresseExpedition_SelectedIndexChanged);
            }

            // For an order already saved, the address stored on the order wins, but only when its
            // IdAdresseLivraison matches the current selection. Only its non-blank lines replace
            // the computed ones. Example: saved id 5 with a blank line two and selection 5 keeps
            // lines one and three from the order, and line two from stored address 5.
            if (this.commandeEnCours != null && this.commandeEnCours.Id > 0)
            {
                CommandeFournisseur.AdresseLivraison adrLivraisonTmp = Singleton.GetInstance.GetDatabase2.GetCommandeFournisseur.GetAdresseLivraison(bd.MySqlCommande, this.commandeEnCours.Id);
                if (adrLivraisonTmp != null && adrLivraisonTmp.IdAdresseLivraison == Convert.ToInt32(cmbAdresseLivraison.SelectedValue))
                {
                    if (!string.IsNullOrWhiteSpace(adrLivraisonTmp.AdresseLivraison1))
                        adr1 = adrLivraisonTmp.AdresseLivraison1;
                    if (!string.IsNullOrWhiteSpace(adrLivraisonTmp.AdresseLivraison2))
                        adr2 = adrLivraisonTmp.AdresseLivraison2;
                    if (!string.IsNullOrWhiteSpace(adrLivraisonTmp.AdresseLivraison3))
                        adr3 = adrLivraisonTmp.AdresseLivraison3;
                }


            }
            txtAdresseLivraison.Text = adr1;
            txtAdresseLivraison2.Text = adr2;
            txtAdresseLivraison3.Text = adr3;


            // The connection is closed and disposed only after every read above has run.
            bd.MySqlCommande.Connection.Close();
            bd.Dispose();

        }

        /// <summary>
        /// Switches to the tab that holds the delivery fields and puts the cursor on the first
        /// address line.
        /// </summary>
        void lblConfigurerAdresseExpedition_Click(object sender, EventArgs e)
        {
            this.customTabCtrl1.SelectedTab = this.tabDetailSuite;
            this.txtAdresseLivraison.Focus();
        }

        /// <summary>
        /// Shipping values 1 and 2 show the configure link and enable the delivery fields. 2
        /// selects the sale-based address (-1). 1 selects the default delivery address, or the
        /// first item when none is set. Any other value hides the link, disables the fields and
        /// clears all three lines.
        /// </summary>
        void cmbAdresseExpedition_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbAdresseExpedition.SelectedValue == null) return;

            if (Convert.ToInt16(cmbAdresseExpedition.SelectedValue) == 2 || Convert.ToInt16(cmbAdresseExpedition.SelectedValue) == 1)
            {
                this.lblConfigurerAdresseExpedition.Visible = true;
                EnableAdresseLivraison(true);

                if (Convert.ToInt16(cmbAdresseExpedition.SelectedValue) == 2)
                {
                    this.cmbAdresseLivraison.SelectedValue = -1;
                }
                else
                {

                    Parametre.AdresseLivraison adrLivraisonParDefaut = Singleton.GetInstance.GetDatabase.GetAdresseLivraison.GetAdrLivraisonParDefaut();
                    if (adrLivraisonParDefaut != null)
                        cmbAdresseLivraison.SelectedValue = adrLivraisonParDefaut.IdAdresseLivraison;
                    else
                        cmbAdresseLivraison.SelectedIndex = 0;
                }

                // Called directly because setting SelectedValue raises no event when the index
                // does not change. The handler ignores its sender and arguments, so passing null
                // is accepted.
                cmbAdresseLivraison_SelectedIndexChanged(null, null);
            }
            else
            {
                this.lblConfigurerAdresseExpedition.Visible = false;
                EnableAdresseLivraison(false);

                this.txtAdresseLivraison.ResetText();
                this.txtAdresseLivraison2.ResetText();
                this.txtAdresseLivraison3.ResetText();
            }
        }

        /// <summary>
        /// Opens the profitability view for the sale line tied to the selected order line. The grid
        /// row index is used as an index into detailsCommande, so the grid and the list must stay
        /// in the same order.
        /// </summary>
        void mnuProfitabilite_Click(object sender, EventArgs e)
        {
            if (dgvItem.SelectedRows.Count <= 0) return;
            DetailCommande dtl = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(detailsCommande[dgvItem.SelectedRows[0].Index].idLigneCommande);
            if (dtl == null) return;
            // A SequenceBv of zero or less means the line has no linked sale detail, so there is
            // nothing to show.
            if (dtl.SequenceBv <= 0)
            {
                string message = (Langue.IsAnglais() ? "Unable to display profitability because this order is not associated with a sale" : "Impossible d'afficher la profitabilité car cette commande n'est pas associée à une vente");
                MessageBox.Show(message, "Attention");
                return;
            }
            Comptabilite.frmFactureFournisseurProfitabilite frm = new Comptabilite.frmFactureFournisseurProfitabilite(null, Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtl.SequenceBv), null);
            frm.ShowDialog();
        }

        /// <summary>
        /// Shows the extra save options as a context menu at the mouse position.
        /// </summary>
        void btnEnregistrementSupplementaire_Click(object sender, EventArgs e)
        {
            contextMenuStrip2.Show(Cursor.Position);
        }

        /// <summary>
        /// Asks for confirmation, then saves with true. The existing-stock path passes false
        /// together with the chosen stock.
        /// </summary>
        void btnEnregistrerEtGenererNouveauStock_Click(object sender, EventArgs e)
        {
            string message = (Langue.IsAnglais() ? "Do you want to save and generate new stock ?" : "Désirez-vous enregistrer et générer un nouveau stock ?");
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            this.EnregistrerDetail(true);
        }

        /// <summary>
        /// Saves the current line into an existing stock of the product chosen in txtProduit.
        /// </summary>
        void btnEnregistrerDansStockExistant_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtProduit.Text))
            {
                string message = (Langue.IsAnglais() ? "Please select a product" : "Veuillez sélectionner un produit");
                MessageBox.Show(message, "Attention");
                return;
            }

            DetailCommande detailEnCours = null;
            if (dgvItem.SelectedRows.Count > 0)
            {
                detailEnCours = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(detailsCommande[dgvItem.SelectedRows[0].Index].idLigneCommande);
            }

            Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduit.Text.Trim(), null, null, true);
            List<Stock> lstStocks = Singleton.GetInstance.GetDatabase.GetStock.GetLstStockParProduitAvecDateCommande(prod.id);

            // The stock already tied to the selected line is removed from the choices.
            if (detailEnCours != null)
                lstStocks.RemoveAll(s => s.id == detailEnCours.idStock);

            // Stocks whose numero is 1 or less are never offered.
            lstStocks.RemoveAll(s => s.numero <= 1);

            if (lstStocks.Count <= 0)
            {
                string message = (Langue.IsAnglais() ? "No stock available for this product" : "Aucun stock disponible pour ce produit");
                MessageBox.Show(message, "Attention");
                // With no stock left, this closes the whole purchase order form, not just this
                // action.
                this.Close();
                return;
            }

            // The supplier cost typed in txtCout is passed to the stock picker.
            decimal coutFournisseur = Methodes.champDecimal(this.txtCout.Text.Trim());
            frmBonDeCommandeStocksExistants frm = new frmBonDeCommandeStocksExistants(prod, detailEnCours, coutFournisseur);
            frm.ShowDialog();

            // A null selection means the picker was closed without choosing, so nothing is saved.
            if (frm.StockSelectionner == null)
                return;

            EnregistrerDetail(false, frm.StockSelectionner);
        }

        /// <summary>
        /// Supplies cell values on demand for the price-agreement grid, taking row e.RowIndex of
        /// ententesPrixFournisseur. Rows outside the list are left blank.
        /// </summary>
        void dgvEntentePrix_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex <= -1 || e.RowIndex >= ententesPrixFournisseur.Count)
                return;

            Entites.Categories.MargeProfit ententePrix = ententesPrixFournisseur[e.RowIndex];

            switch (this.dgvEntentePrix.Columns[e.ColumnIndex].Name)
            {
                case "ColCategorieEntentePrix":
                    Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == ententePrix.IdCategorie);
                    // The category description is shown in the interface language.
                    e.Value = (Langue.IsAnglais() ? cat.DescriptionAn : cat.DescriptionFr);
                    break;
                case "ColFabricant":
                    e.Value = ententePrix.Fabricant;
                    break;
                case "ColEscompteSurPDSF":
                    // A null discount displays as 0. The "P" format multiplies by 100, so 0.15
                    // shows as 15 percent in the culture's percent style.
                    e.Value = (ententePrix.EscPrix.GetValueOrDefault()).ToString("P");
                    break;
                case "ColEscompteSupplementaire":
                    e.Value = (ententePrix.EscAdditionnel.GetValueOrDefault()).ToString("P");
                    break;
            }
        }

        /// <summary>
        /// Permet de splitter une ligne dans le bon de commande afin de marquer un reliquat comme undeliver
        /// </summary>
        void mnuDiviserLaCommande_Click(object sender, EventArgs e)
        {
            // Uses the selected row, or falls back to the row of the current cell.
            int idx = -1;
            if (dgvItem.SelectedRows.Count > 0)
                idx = dgvItem.SelectedRows[0].Index;
            else if (dgvItem.CurrentCell != null)
                idx = dgvItem.CurrentCell.RowIndex;

            if (idx < 0 || idx >= detailsCommande.Count)
                return;

            DetailCommande dtl = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(detailsCommande[idx].idLigneCommande);
            if (dtl == null) return;

            // Only lines not marked as finally received, and with quantity still outstanding, can
            // be split.
            if (dtl.ReceptionFinale || dtl.qteRecu >= dtl.qteCommande)
                return;

            Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.idProduit);
            if (prod == null) return;

            Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
            // Splitting only applies to products whose category uses the genereStock reservation
            // mode.
            if (cat == null || cat.ModeDeReservation != Entites.Categories.ModeReservation.genereStock)
                return;

            // The English description is used only when it is non-blank; otherwise the French one
            // is shown.
            string description = (Langue.IsAnglais() && !string.IsNullOrWhiteSpace(prod.descriptionAn) ? prod.descriptionAn : prod.descriptionFr);

            string unite = string.Empty;
            Entites.Mesure mes = Singleton.GetInstance.LstMesures.Find(m => m.Id == dtl.idUMesure);
            if (mes != null)
                unite = (Langue.IsAnglais() ? mes.CodeAn : mes.Code);

            // The outstanding quantity is passed to the dialog. Example: 10 ordered and 4 received
            // gives 6.
            frmSplitStockReception frm = new frmSplitStockReception(dtl.idLigneCommande, prod.id, prod.numero, description, (dtl.qteCommande - dtl.qteRecu), unite);
            frm.ShowDialog();

            // After a confirmed split, the order is reloaded, the grid is redrawn and the totals
            // boxes are recalculated in the selected currency.
            if (frm.DialogResult == DialogResult.OK)
            {
                commandeEnCours.UpdateCommande();
                AfficherDetail(Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailPourAffichage(commandeEnCours.Id, Langue.IsAnglais(), GetIdFournisseur()));
                CommandeFournisseur.stTotaux totaux = Methodes.CalculerTotauxCommande(commandeEnCours, false, DeviseSelectionner.deviseEtrangere);

                txtSousTotal.Text = totaux.SousTotal.ToString("C");
                txtTransport.Text = totaux.Provision.ToString("C");
                txtTotalTaxe1.Text = totaux.Taxe1.ToString("C");
                txtTotalTaxe2.Text = totaux.Taxe2.ToString("C");
                txtTotal.Text = CalculerTotal().ToString("C");
            }
        }

        /// <summary>
        /// Clears any highlight colour, putting back the normal window colour as soon as the text
        /// changes.
        /// </summary>
        void txtAdresseLivraison_TextChanged(object sender, EventArgs e)
        {
            this.txtAdresseLivraison.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// Parses the multiple, raises negative values to zero and rewrites the box in the
        /// normalized format. Example: "-3" becomes the formatted 0.
        /// </summary>
        void txtMultipleDe_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            decimal mult = Methodes.champDecimal(txtMultipleDe.Text.Trim());
            if (mult < 0)
                mult = 0.0m;
            txtMultipleDe.Text = Methodes.DecimalToString(mult);
        }

        void txtLargeur_TextChanged(object sender, EventArgs e)
        {
            this.txtLargeur.BackColor = System.Drawing.SystemColors.Window;
        }

        /// <summary>
        /// A back order is unchecked when the reception date is blank.
        /// </summary>
        void chdDateReception_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.chdDateReception.txtDate.Text) && this.chkBackOrder.Checked)
            {
                this.chkBackOrder.Checked = false;
            }

        }

        /// <summary>
        /// Opens notes and follow-ups for the customer behind this order. With no order loaded, a
        /// diagnostic entry is appended to error.log instead. An order not yet saved (Id of 0 or
        /// less) does nothing.
        /// </summary>
        void qToolActivite_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (this.commandeEnCours == null)
            {
                // The file sits in the params folder under the application directory. The append
                // flag adds to the file, creating it if it does not exist.
                string path = AppDomain.CurrentDomain.BaseDirectory + "params\\error.log";
                using (StreamWriter outputFile = new StreamWriter(path, true))
                {
                    outputFile.WriteLine(Environment.NewLine);
                    outputFile.WriteLine(DateTime.Now.ToString() + " ------------" + (Auth.Usager != null ? Auth.Usager.NomUsager : string.Empty) + "----------------------------------------------------------------");
                    outputFile.WriteLine("qToolActivite_MenuItemActivated this.commandeEnCours == null No" + this.txtNo.Text + " No=" + this.lblIdCommande.Text);
                    outputFile.Flush();
                    outputFile.Close();
                }
            }
            else if (this.commandeEnCours.Id > 0)
            {
                // An order linked to a sale uses that sale's customer. When the transaction cannot
                // be found, this is logged and nothing opens.
                if (this.commandeEnCours.ReferenceRensatix > 0)
                {
                    Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(this.commandeEnCours.ReferenceRensatix);
                    if (transac == null)
                    {
                        string path = AppDomain.CurrentDomain.BaseDirectory + "params\\error.log";
                        using (StreamWriter outputFile = new StreamWriter(path, true))
                        {
                            outputFile.WriteLine(Environment.NewLine);
                            outputFile.WriteLine(DateTime.Now.ToString() + " ------------" + (Auth.Usager != null ? Auth.Usager.NomUsager : string.Empty) + "----------------------------------------------------------------");
                            outputFile.WriteLine("qToolActivite_MenuItemActivated transac == null Reference=" + this.commandeEnCours.ReferenceRensatix + " No=" + this.txtNo.Text + " No=" + this.lblIdCommande.Text);
                            outputFile.Flush();
                            outputFile.Close();
                        }
                        return;
                    }

                    Comptabilite.frmClient frm = new Comptabilite.frmClient(Comptabilite.frmClient.Module.notesEtSuivis, Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(transac.IdClient), this.commandeEnCours.NoCommande, Comptabilite.frmClient.ActionApresEnregistrement.aucun);
                    frm.ShowDialog();
                }
                else
                {
                    // Without a sale link, the store customer from the CRM settings is used. An
                    // IdClientMagasinBC of 0 means none is set, so the user is told to create one.
                    CRM.ParametreCrm param = Singleton.GetInstance.GetDatabase.GetCrm.GetParametre();
                    if (param.IdClientMagasinBC == 0)
                    {
                        string message = string.Empty;
                        message = Langue.IsAnglais() ? "A general customer was not found in CRM settings, please create one" : "Aucun client magasin n'a été créé dans les paramètres du CRM, veuillez en créer un";
                        MessageBox.Show(message, "Attention");

                        return;
                    }

                    Comptabilite.frmClient frm = new Comptabilite.frmClient(Comptabilite.frmClient.Module.notesEtSuivis, Singleton.GetInstance.GetDatabase.GetClient.GetNumeroClient(param.IdClientMagasinBC), this.commandeEnCours.NoCommande, Comptabilite.frmClient.ActionApresEnregistrement.aucun);
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Forwards the menu action to the supplier synchronization routine.
        /// </summary>
        void qitmSynchroniserFournisseur_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            SynchroniserCommandeAuFournisseur();
        }

        /// <summary>
        /// On an explicit dispose, releases the designer component container, then lets the base
        /// form dispose itself.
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
}
