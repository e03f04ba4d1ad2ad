using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX
{
    partial class frmProduitACommander
    {
        private void Chargement()
        {
            bFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            refFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline);

            this.label3.BackColor = System.Drawing.Color.Gold;
            this.lblLegendeModifDemander.BackColor = Util.GetCouleurTextbox;

            EvenementControle evControle = new EvenementControle(this);
            evControle.ActiverEntree(new System.Windows.Forms.Control[]{this.txtReference,
                                                                        this.txtVendeur,
                                                                        this.txtDateRequise,
                                                                        this.txtDescription,
                                                                        this.txtFournisseur,
                                                                        this.txtProduit,
                                                                        this.txtMotsCles,
                                                                        this.txtMotsClesCC,
                                                                        this.txtNumeroCommande,
                                                                        this.txtReferenceFournisseur,
                                                                        this.txtFournisseurComm,
                                                                        dtpReceptionDu.txtDate,
                                                                        dtpReceptionAu.txtDate});

            txtDateRequise.TextChanged += TextChangedEvent;
            txtDescription.TextChanged += TextChangedEvent;
            txtFournisseur.TextChanged += TextChangedEvent;
            txtProduit.TextChanged += TextChangedEvent;
            txtReference.TextChanged += TextChangedEvent;
            txtVendeur.TextChanged += TextChangedEvent;

            chkExclureEnLigneAnnule.CheckedChanged += CheckChangedEvent;
            chkExclureEnLigneComplete.CheckedChanged += CheckChangedEvent;
            chkExclureEnLigneEnAttente.CheckedChanged += CheckChangedEvent;
            chkExclureEnLigneEnCours.CheckedChanged += CheckChangedEvent;
            txtMotsClesCC.TextChanged += TextChangedEvent;
            txtNumeroCommande.TextChanged += TextChangedEvent;
            txtReferenceFournisseur.TextChanged += TextChangedEvent;
            chkExclureCommandeConfirme.CheckedChanged += CheckChangedEvent;
            chkSeulementSynchronise.CheckedChanged += CheckChangedEvent;

            dtpReceptionAu.DateValide -= dtpReceptionAu_DateValide;
            dtpReceptionDu.DateValide -= dtpReceptionDu_DateValide;
            dtpReceptionAu.Date = DateTime.Now;
            dtpReceptionDu.Date = DateTime.Now;
            dtpReceptionAu.txtDate.ResetText();
            dtpReceptionDu.txtDate.ResetText();
            dtpReceptionAu.DateValide += dtpReceptionAu_DateValide;
            dtpReceptionDu.DateValide += dtpReceptionDu_DateValide;
            txtMotsCles.TextChanged += TextChangedEventEnLigne;
            this.customPanel4.Location = new System.Drawing.Point(12, 60);
            System.Drawing.Font fontLabel = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.tableLayoutPanel1.ColumnCount = Entites.Singleton.GetInstance.LstStatutInstallation.Count;
            int index = 0;

            foreach (Entites.TypeEntite c in Entites.Singleton.GetInstance.LstStatutInstallation)
            {
                if ((c.Numero != (int)Entites.Installation.Statut.enAttenteInstallation) && (c.Numero != (int)Entites.Installation.Statut.enAttenteApprobation) && (c.Numero != (int)Entites.Installation.Statut.enAttenteApprobationParati))
                {
                    this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
                    System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();

                    if (Langue.IsAnglais())
                    {
                        lbl.Text = c.DescriptionAn;
                        toolTip1.SetToolTip(lbl, c.DescriptionAn);
                    }
                    else
                    {
                        lbl.Text = c.DescriptionFr;
                        toolTip1.SetToolTip(lbl, c.DescriptionFr);
                    }

                    lbl.BackColor = System.Drawing.ColorTranslator.FromHtml(c.Couleur);
                    lbl.Font = fontLabel;
                    lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    lbl.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.tableLayoutPanel1.Controls.Add(lbl, index, 0);
                    index++;
                }
            }

            if (Entites.Singleton.GetInstance.GetSiegeSolvariaActif || Entites.Singleton.GetInstance.GetSynchroShopifyCentraliserBureauChef)
            {
                this.ColAdresseEnLigne.Visible = false;
                this.ColEmail.Visible = false;
                this.ColTelephoneEnLigne.Visible = false;
                this.label5.Visible = false;

                if(Entites.Singleton.GetInstance.GetSynchroShopifyCentraliserBureauChef) 
                    this.ColMarchandEnLigne.Visible = false;
            }
            else
            {
                this.ColMarchandEnLigne.Visible = false;
                this.ColSuccursaleMarchandEnLigne.Visible = false;
            }

            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            dt.Rows.Add(new object[] { -1, "" });

            foreach (Entites.Transaction.StatutCommande the in System.Enum.GetValues(typeof(Entites.Transaction.StatutCommande)).Cast<Entites.Transaction.StatutCommande>())
            {
                dt.Rows.Add(new object[] { (int)the, Entites.Transaction.TypeStatutCommandeToString(the, Langue.IsAnglais()) });
            }

            this.cmbStatut.DisplayMember = "Description";
            this.cmbStatut.ValueMember = "ID";
            this.cmbStatut.DataSource = dt;


            dt = new System.Data.DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");
            dt.Rows.Add(new object[] { -1, "" });

            foreach (Entites.CommandeFournisseur.StatutCommande the in System.Enum.GetValues(typeof(Entites.CommandeFournisseur.StatutCommande)).Cast<Entites.CommandeFournisseur.StatutCommande>())
            {
                dt.Rows.Add(new object[] { (int)the, Entites.CommandeFournisseur.TypeStatutCommandeToString(the, Langue.IsAnglais()) });
            }

            this.cmbStatutComm.DisplayMember = "Description";
            this.cmbStatutComm.ValueMember = "ID";
            this.cmbStatutComm.DataSource = dt;

            if (!Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif && !Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif)
                this.chkSeulementSynchronise.Enabled = false;

            InitialiserFiltresTransfert();

            if (mode == Mode.ACommander)
            {
                lstRestrictionsParCategorie = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetCategoriesDeCommandeParUsager(Auth.Usager.Id);
                Entites.Parametre param = new Entites.Parametre();
                bool estAdministrateur = Entites.GroupeUsager.IsExisteParId((int)Entites.GroupeUsager.Groupe.administrateur, Auth.Usager.Id);

                if (estAdministrateur)
                {
                    this.qTabACommander.TabVisible = true;
                    this.qTabAReserveChezFourn.TabVisible = true;
                    this.tabCommandeFournisseur.TabVisible = true;
                    this.qTabControl1.SelectedTab = this.qTabACommander;
                }

                if ((Entites.Singleton.GetInstance.GetModuleDistributeurActif || Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif) &&
                    (Entites.GroupeUsager.IsExisteParId((int)Entites.GroupeUsager.Groupe.achatDistributeur, Auth.Usager.Id) ||
                     Entites.GroupeUsager.IsExisteParId((int)Entites.GroupeUsager.Groupe.venteDistributeur, Auth.Usager.Id)))
                {
                    this.tabCommandeRecu.TabVisible = true;
                    if (!estAdministrateur)
                        this.qTabControl1.SelectedTab = this.tabCommandeRecu;
                }

                if ((param.EnLigne == Entites.Parametre.VentesEnLigne.parLeMarchand || 
                     param.EnLigne == Entites.Parametre.VentesEnLigne.parLeRegroupement ||
                     param.EnLigne == Entites.Parametre.VentesEnLigne.parLaSuccursalePrincipale)
                    && Entites.GroupeUsager.IsExisteParId((int)Entites.GroupeUsager.Groupe.venteEnLigne, Auth.Usager.Id))
                {
                    this.tabEnLigne.TabVisible = true;
                    if (!estAdministrateur)
                        this.qTabControl1.SelectedTab = this.tabEnLigne;
                }
            }
            else if (mode == Mode.ATransferer)
            {
                this.qTabACommander.TabVisible = true;
                this.qTabControl1.SelectedTab = this.qTabACommander;
                this.qTabAReserveChezFourn.TabVisible = false;
                this.label2.Visible = false;
                this.label3.Visible = false;
                this.ColFournisseur.Visible = false;

                this.ColReserveSur.Visible = true;
                this.ColCommande.Visible = true;
                this.ColSuccursale.Visible = true;
                this.ColSuccursaleCible.Visible = true;
                this.txtFournisseur.Visible = false;

                this.label1.Location = new System.Drawing.Point(dgvProduit.Location.X +
                                                                ColReference.Width +
                                                                ColVendeur.Width +
                                                                ColCommentaire.Width +
                                                                ColProduit.Width +
                                                                ColDescription.Width +
                                                                ColQte.Width + 10, label1.Location.Y);

                ColCommentaire.FillWeight = 0.25F;
                ColDescription.FillWeight = 0.25F;
                ColProduit.Width = 140;

                if (Langue.IsAnglais())
                {
                    this.Text = "Product to transfer";
                    this.qTabACommander.Text = "To transfer";
                    this.ColQte.HeaderText = "Qty to transfer";
                    this.qitmCreerBonCommande.Title = "Create a transfer order";
                }
                else
                {
                    this.Text = "Produit à transférer";
                    this.qTabACommander.Text = "À transférer";
                    this.ColQte.HeaderText = "Qté à transférer";
                    this.qitmCreerBonCommande.Title = "Créer un bon de transfert";
                }
            }
            else if (mode == Mode.importerDansTransfert)
            {
                this.qTabACommander.TabVisible = true;
                this.qTabControl1.SelectedTab = this.qTabACommander;
                this.dgvProduit.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                this.qTabAReserveChezFourn.TabVisible = false;
                this.label2.Visible = false;
                this.label3.Visible = false;
                this.ColFournisseur.Visible = false;

                this.ColReserveSur.Visible = true;
                this.ColCommande.Visible = true;
                this.ColSuccursale.Visible = true;
                this.ColSuccursaleCible.Visible = true;
                this.txtFournisseur.Visible = false;

                this.label1.Location = new System.Drawing.Point(dgvProduit.Location.X +
                                                                ColReference.Width +
                                                                ColVendeur.Width +
                                                                ColCommentaire.Width +
                                                                ColProduit.Width +
                                                                ColDescription.Width +
                                                                ColQte.Width + 10, label1.Location.Y);
                ColCommentaire.FillWeight = 0.25F;
                ColDescription.FillWeight = 0.25F;
                ColProduit.Width = 140;

                this.qitmViderEcran.Visible = false;
                this.qitmImprimer.Visible = false;
                this.qitmItemNonDispo.Visible = false;
                this.qitmRafrachir.Visible = false;
                this.label1.Visible = false;
                this.txtReference.Visible = false;
                this.txtVendeur.Visible = false;
                this.txtProduit.Visible = false;
                this.txtDescription.Visible = false;
                this.txtDateRequise.Visible = false;

                if (Langue.IsAnglais())
                {
                    this.Text = "Product to transfer";
                    this.qTabACommander.Text = "To transfer";
                    this.ColQte.HeaderText = "Qty to transfer";
                    this.qitmCreerBonCommande.Title = "Import";
                }
                else
                {
                    this.Text = "Produit à transférer";
                    this.qTabACommander.Text = "À transférer";
                    this.ColQte.HeaderText = "Qté à transférer";
                    this.qitmCreerBonCommande.Title = "Importer";
                }

            }

            if(commandeUrgente)
                qTabAReserveChezFourn.TabVisible = false;
        }

        private void ChargerTblCommande(bool GetFromDB)
        {
            this.Cursor = System.Windows.Forms.Cursors.AppStarting;
            this.dgvProduit.Rows.Clear();
            this.dgvFournisseur.Rows.Clear();

            if (GetFromDB)
            {
                if (!commandeUrgente)
                {
                    lstProduitACommander = Entites.Singleton.GetInstance.GetDatabase.GetProduitACommander.GetLstProduitsACommander(txtReference.Text.Trim(),
                                                                                                                                    txtVendeur.Text.Trim(),
                                                                                                                                    txtProduit.Text.Trim(),
                                                                                                                                    txtDescription.Text.Trim(),
                                                                                                                                    txtFournisseur.Text.Trim(),
                                                                                                                                    this.txtDateRequise.Text.Trim());

                    lstAReserveChezFourn = Entites.Singleton.GetInstance.GetDatabase.GetProduitACommander.GetLstProduitsAReserveChezFourn(txtReference.Text.Trim(),
                                                                                                                                            txtVendeur.Text.Trim(),
                                                                                                                                            txtProduit.Text.Trim(),
                                                                                                                                            txtDescription.Text.Trim(),
                                                                                                                                            txtFournisseur.Text.Trim(),
                                                                                                                                            this.txtDateRequise.Text.Trim());


                    if (lstRestrictionsParCategorie.Count > 0)
                    {
                        #region   Restriction par groupe
                        List<Entites.Transaction.ProduitACommander> filtreProduitDetail = new List<Entites.Transaction.ProduitACommander>();
                        List<Entites.Transaction.ProduitACommander> filtreProduitDetailReser = new List<Entites.Transaction.ProduitACommander>();

                        filtreProduitDetail.AddRange(lstProduitACommander.FindAll(p => (p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail && p.IdCategorie <= 0)));
                        filtreProduitDetailReser.AddRange(lstAReserveChezFourn.FindAll(p => (p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail && p.IdCategorie <= 0)));

                        foreach (Entites.Usager.CategoriesDeCommande cat in lstRestrictionsParCategorie)
                        {
                            filtreProduitDetail.AddRange(lstProduitACommander.FindAll(p => (p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail && p.IdCategorie == cat.IdCategorie)));
                            filtreProduitDetailReser.AddRange(lstAReserveChezFourn.FindAll(p => (p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail && p.IdCategorie == cat.IdCategorie)));
                        }

                        foreach (Entites.Transaction.ProduitACommander entete in lstProduitACommander.FindAll(p => p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete))
                        {
                            if (filtreProduitDetail.Exists(p => p.IdDemande == entete.IdDemande && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail)
                                && !filtreProduitDetail.Exists(p => p.IdDemande == entete.IdDemande && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete))
                            {
                                filtreProduitDetail.Add(entete);
                            }
                        }

                        foreach (Entites.Transaction.ProduitACommander entete in lstAReserveChezFourn.FindAll(p => p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete))
                        {
                            if (filtreProduitDetailReser.Exists(p => p.IdDemande == entete.IdDemande && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail)
                                && !filtreProduitDetailReser.Exists(p => p.IdDemande == entete.IdDemande && p.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete))
                            {
                                filtreProduitDetailReser.Add(entete);
                            }
                        }


                        filtreProduitDetail = filtreProduitDetail.OrderBy(p => p.DateRequise).ThenBy(p => p.IdDemande).ThenBy(p => p.TypeDeLigne).ToList();
                        filtreProduitDetailReser = filtreProduitDetailReser.OrderBy(p => p.DateRequise).ThenBy(p => p.IdDemande).ThenBy(p => p.TypeDeLigne).ToList();

                        lstProduitACommander = filtreProduitDetail;
                        lstAReserveChezFourn = filtreProduitDetailReser;
                        #endregion
                    }

                    List<Entites.Transaction.ProduitACommander> lstModifs = lstProduitACommander.FindAll(c => c.DemandeDeModification != Entites.Transaction.DemandeCommande.DemandeModification.na);

                    if (lstModifs.Count > 0)
                    {
                        lstProduitACommander = lstProduitACommander.OrderByDescending(p => p.DemandeDeModification).ThenBy(p => p.DateRequise).ThenBy(p => p.IdDemande).ThenBy(p => p.TypeDeLigne).ToList();
                    }

                }
                else
                    lstProduitACommander = Entites.Singleton.GetInstance.GetDatabase.GetProduitACommander.GetLstCommandeUrgente();
            }

            if (lstProduitACommander.Count > 0)
            {
                this.dgvProduit.Rows.Add(lstProduitACommander.Count);

                for (int i = 0; i < dgvProduit.RowCount; i++)
                {
                    if (this.lstProduitACommander[i].TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete)
                    {
                        foreach (System.Windows.Forms.DataGridViewCell cell in this.dgvProduit.Rows[i].Cells)
                            cell.Style.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        if (i > 0) dgvProduit.Rows[i - 1].DividerHeight = 3;
                        continue;
                    }
                    else if (this.lstProduitACommander[i].TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail)
                    {
                        if (!String.IsNullOrWhiteSpace(lstProduitACommander[i].NumeroCommande))
                        {
                            this.dgvProduit.Rows[i].Cells["ColSelectionner"] = new System.Windows.Forms.DataGridViewTextBoxCell();
                            System.Drawing.Color coul;

                            if (lstProduitACommander[i].Statut == Entites.Transaction.Detail.Statut.qteConfirme)
                            {
                                coul = System.Drawing.Color.Gold;
                            }
                            else if (lstProduitACommander[i].DemandeDeModification != Entites.Transaction.DemandeCommande.DemandeModification.na)
                            {
                                coul = Util.GetCouleurTextbox;
                                this.dgvProduit.Rows[i].Cells["ColSelectionner"] = new System.Windows.Forms.DataGridViewCheckBoxCell();
                            }
                            else
                                coul = System.Drawing.Color.LightGreen;

                            foreach (System.Windows.Forms.DataGridViewCell cell in this.dgvProduit.Rows[i].Cells)
                            {
                                cell.Style.BackColor = coul;
                            }

                        }
                    }

                    if (this.lstProduitACommander[i].TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail && String.IsNullOrWhiteSpace(lstProduitACommander[i].Produit) && String.IsNullOrWhiteSpace(lstProduitACommander[i].NumeroCommande))
                    {
                        this.dgvProduit.Rows[i].Cells["ColDescription"].Style.Font = refFont;
                        this.dgvProduit.Rows[i].Cells["ColDescription"].Style.ForeColor = System.Drawing.Color.Red;
                        this.dgvProduit.Rows[i].Cells["ColDescription"].ToolTipText = Langue.IsAnglais() ? "Click to create the product" : "Cliquer pour créer le produit";
                    }

                    if (GetFromDB && lstProduitACommanderSelectionner != null && lstProduitACommander[i].TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail)
                    {
                        Entites.Transaction.ProduitACommander lstPrixSel = lstProduitACommanderSelectionner.Find(sp => sp.IdLigneTransaction == lstProduitACommander[i].IdLigneTransaction);
                        if (lstPrixSel != null)
                            lstProduitACommander[i].Selectionne = true;
                    }
                }

                System.Threading.Tasks.Task.Run(() => {
                    if (this.lstProduitACommander.Count(c => c.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail && c.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.na && c.QuantiteCommander > 0) > 0)
                    {
                        using (Connexion C = new Connexion(true))
                        {
                            C.MySqlCommande.Connection.Open();

                            foreach (Entites.Transaction.ProduitACommander p in lstProduitACommander.FindAll(c => c.TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail && c.DemandeDeModification == Entites.Transaction.DemandeCommande.DemandeModification.na && c.QuantiteCommander > 0))
                            {
                                Entites.Singleton.GetInstance.GetDatabase2.GetProduitACommander.TraiterDemande(C.MySqlCommande, p.IdDemande, p.IdLigneTransaction);
                            }

                            C.MySqlCommande.Connection.Close();
                        }
                    }
                });

                this.dgvProduit.ClearSelection();
            }

            if (lstAReserveChezFourn != null && lstAReserveChezFourn.Count > 0)
            {
                this.qTabAReserveChezFourn.Image = RENSATIX.Properties.Resources.exclamationico.ToBitmap();
                this.dgvFournisseur.Rows.Add(lstAReserveChezFourn.Count);

                for (int i = 0; i < dgvFournisseur.RowCount; i++)
                {
                    if (this.lstAReserveChezFourn[i].TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.entete)
                    {
                        foreach (System.Windows.Forms.DataGridViewCell cell in this.dgvFournisseur.Rows[i].Cells)
                            cell.Style.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        if (i > 0) dgvFournisseur.Rows[i - 1].DividerHeight = 3;
                        continue;
                    }
                    else if (this.lstAReserveChezFourn[i].TypeDeLigne == Entites.Transaction.ProduitACommander.TypeLigne.detail)
                    {
                        if (lstAReserveChezFourn[i].CommandeEnCours())
                        {
                            this.dgvFournisseur.Rows[i].Cells["ColSelectionnerFourn"] = new System.Windows.Forms.DataGridViewTextBoxCell();

                            foreach (System.Windows.Forms.DataGridViewCell cell in this.dgvFournisseur.Rows[i].Cells)
                                cell.Style.BackColor = System.Drawing.Color.LightGreen;
                        }
                    }
                }

                this.dgvFournisseur.ClearSelection();
            }
            else
                this.qTabAReserveChezFourn.Image = null;

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private bool EstModeProduitATransferer() { return mode == Mode.ATransferer; }

        private void InitialiserFiltresTransfert()
        {
            this.cmbSituation.SelectedIndexChanged -= this.cmbFiltreTransfert_SelectedIndexChanged;
            this.cmbSuccursaleDepart.SelectedIndexChanged -= this.cmbFiltreTransfert_SelectedIndexChanged;
            this.cmbSuccursaleDestination.SelectedIndexChanged -= this.cmbFiltreTransfert_SelectedIndexChanged;

            bool lbModeTransfert = this.EstModeProduitATransferer();
            this.qitmExport.Visible = lbModeTransfert;
            this.qitmExportTransfertFiltrer.Visible = lbModeTransfert;
            this.qitmExportTransfertSelectionner.Visible = lbModeTransfert;
            if (!lbModeTransfert) return;

            this.cmbSituation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursaleDepart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSuccursaleDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            this.cmbSituation.SelectedIndexChanged += this.cmbFiltreTransfert_SelectedIndexChanged;
            this.cmbSuccursaleDepart.SelectedIndexChanged += this.cmbFiltreTransfert_SelectedIndexChanged;
            this.cmbSuccursaleDestination.SelectedIndexChanged += this.cmbFiltreTransfert_SelectedIndexChanged;
        }
    }
}
