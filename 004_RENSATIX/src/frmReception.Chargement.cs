/*
 * Loads the reception screen's item grid either from the lines of the current order or from the
 * lines of the current transfer, and fills the entry fields and side panels when a line is picked.
 * Order lines are put in a virtual-mode grid, where only row count and colours are set here.
 * Transfer lines are written straight into the cells, each followed by one row per reception
 * location. Row background colour marks line rows and leaves location rows at the default, and
 * VerifierPrixDansBv relies on that to tell them apart. Both header display methods end by
 * reloading the delivery grid through ChargerTblLivraison.
 */
using RENSATIX.Entites;
using RENSATIX.Etiquettes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmReception : QRibbonForm
    {
        /// <summary>
        /// Returns without touching the cursor when no order is open; otherwise the trimmed keyword
        /// is passed to the order-line query, so filtering happens in the database call.
        /// </summary>
        private void RemplirTblCommande(MySqlConnector.MySqlCommand commande)
        {
            if (commandeEnCours == null)
                return;
            this.Cursor = Cursors.AppStarting;
            dgvItem.VirtualMode = true;
            // Convert.ToString returns an empty string for a null EditValue, so Trim does not fail
            // when the keyword box is empty.
            string motCleUnique = Convert.ToString(txtMotsCles.EditValue).Trim();
            details_commande = Singleton.GetInstance.GetDatabase2.GetCommande.GetLstDetailCommandePourReception(commande, commandeEnCours.Id, motCleUnique);
            if (details_commande.Count > 0)
            {
                // In virtual mode the grid asks for cell values through its CellValueNeeded event,
                // so only empty rows are added; row i stays aligned with details_commande[i],
                // which the loop and the IndexOf lookup below depend on.
                dgvItem.Rows.Add(details_commande.Count);
                dgvItem.ClearSelection();
                // Only header lines are coloured; other rows keep the default colour, which is how
                // later code sees them as non-header rows.
                for (int i = 0; i < dgvItem.RowCount; i++)
                {
                    if(details_commande[i].TypeDeLigne == DetailCommande.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell cell in dgvItem.Rows[i].Cells)
                        {
                            // The first test wins: ordered 10 and received 0 gives the textbox
                            // colour even if the line is final; received 4 gives yellow; received
                            // 10, or any amount above 0 with ReceptionFinale set, gives light
                            // green.
                            if (details_commande[i].qteRecu <= 0)
                                cell.Style.BackColor = Util.GetCouleurTextbox;
                            else if (details_commande[i].qteRecu >= details_commande[i].qteCommande || details_commande[i].ReceptionFinale)
                                cell.Style.BackColor = Color.LightGreen;
                            else
                                cell.Style.BackColor = Color.Yellow;
                        }
                    }
                }

                //Si CUP correspond à une entête de bv dans le datagrid, la sélectionner et simuler un double clic
                if (!string.IsNullOrWhiteSpace(motCleUnique) && details_commande.Count(t => t.TypeDeLigne == DetailCommande.TypeLigne.entete) == 1)
                {
                    // The condition above ensures there is exactly one header line, so Find
                    // returns that line. The comparison ignores case: keyword "abc12" matches CUP
                    // "ABC12".
                    DetailCommande dtlcommande = details_commande.Find(t => t.TypeDeLigne == DetailCommande.TypeLigne.entete);
                    if (!string.IsNullOrWhiteSpace(dtlcommande.CUP) && dtlcommande.CUP.ToLower() == motCleUnique.ToLower())
                    {
                        // IndexOf gives the grid row index because rows were added in list order;
                        // the handler is then called with null sender and arguments.
                        dgvItem.Rows[details_commande.IndexOf(dtlcommande)].Selected = true;
                        dgvItem_DoubleClick(null, null);
                    }
                }
                
            }
            
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns early when no transfer is open. Virtual mode is turned off because this loader
        /// writes every cell value itself, one product and stock lookup per transfer line.
        /// </summary>
        private void ChargerTblItemTransfert(MySqlConnector.MySqlCommand commande)
        {
            if (transfertEnCours == null)
                return;
            dgvItem.VirtualMode = false;
            List<Transfert.Detail> details = Singleton.GetInstance.GetDatabase2.GetTransfert.GetLstDtlTransfertParIdTransfert(commande, transfertEnCours.IdTransfert);
            string strMotcle = Convert.ToString(txtMotsCles.EditValue).Trim();
            // Splitting on single spaces yields empty tokens for repeated spaces; those are
            // skipped below.
            string[] strTokens = strMotcle.Split(' ');

            foreach (Transfert.Detail dtl in details)
            {
                Stock stock = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, dtl.Idstock);
                Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, stock.idProduit);
                if (prod != null)
                {
                    // A line is kept when the keyword is empty or when any one token matches any
                    // of the five fields. For example, "rouge 42" keeps a product whose French
                    // description contains "Rouge" even without "42". Regex.Escape makes each
                    // token match literally, so "1.5" does not match "105".
                    bool exclure = true;
                    if (!string.IsNullOrWhiteSpace(strMotcle))
                    {
                        foreach (string strMotCleSeparer in strTokens)
                        {
                            string cleSpecial = Regex.Escape(strMotCleSeparer);
                            if (string.IsNullOrWhiteSpace(cleSpecial))
                            {
                                continue;
                            }
                            else if (Regex.IsMatch(prod.numero, cleSpecial, RegexOptions.IgnoreCase)
                                    || Regex.IsMatch(prod.descriptionFr, cleSpecial, RegexOptions.IgnoreCase)
                                    || Regex.IsMatch(prod.descriptionAn, cleSpecial, RegexOptions.IgnoreCase)
                                    || Regex.IsMatch(prod.CUP, cleSpecial, RegexOptions.IgnoreCase)
                                    || Regex.IsMatch(stock.numero.ToString(), cleSpecial, RegexOptions.IgnoreCase))
                            {
                                exclure = false;
                            }
                        }
                    }

                    // When the product is not found, this filter is never reached and the line is
                    // always shown.
                    if (!string.IsNullOrWhiteSpace(strMotcle) && exclure)
                        continue;
                }

                // Rows.Add returns the index of the new row, used for every cell write of this
                // line.
                int ligne = dgvItem.Rows.Add();
                // Column 0 holds the transfer detail id on line rows but the reception-location id
                // on the location rows added below; the row colour is what separates the two.
                dgvItem.Rows[ligne].Cells[0].Value = dtl.IdDetail;
                //Ligne de transfert = la liste des facturation pour les codes barres individuels
                if (dtl.IdLigneTransaction>0)
                {
                    // Column 1 shows the reference of the invoice that owns the linked invoice
                    // line; if that line is not found, the cell is left unset.
                    Transaction.Detail dtlF = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(commande, dtl.IdLigneTransaction);
                    if (dtlF!=null)
                        dgvItem.Rows[ligne].Cells[1].Value = Singleton.GetInstance.GetDatabase2.GetFacturation.GetReferenceParTransac(commande, dtlF.IdTransaction);
                }
                else
                    dgvItem.Rows[ligne].Cells[1].Value = string.Empty;
                
                
                if (prod != null)
                {
                    // In genereStock mode the grid shows the stock number instead of the product
                    // number.
                    Categories categ = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    if(categ.ModeDeReservation != Categories.ModeReservation.genereStock)
                        dgvItem.Rows[ligne].Cells[2].Value = prod.numero;
                    else
                        dgvItem.Rows[ligne].Cells[2].Value = stock.numero;

                    if (Langue.IsAnglais())
                        dgvItem.Rows[ligne].Cells[3].Value = prod.descriptionAn;
                    else
                        dgvItem.Rows[ligne].Cells[3].Value = prod.descriptionFr;
                }

                // Columns 6 and 7 show transferred and received quantities as decimals.
                dgvItem.Rows[ligne].Cells[6].Value = Methodes.DecimalToString(Convert.ToDecimal(dtl.QteTransfere));
                dgvItem.Rows[ligne].Cells[7].Value = Methodes.DecimalToString(Convert.ToDecimal(dtl.QteRecue));
                // Column 8 shows the remaining quantity, for example 12 transferred and 5 received
                // gives 7, or the word Final/Finale once the line is closed.
                if (dtl.Finale)
                {
                    if (Langue.IsAnglais())
                        dgvItem.Rows[ligne].Cells[8].Value = "Final";
                    else
                        dgvItem.Rows[ligne].Cells[8].Value = "Finale";
                }
                else
                {
                    dgvItem.Rows[ligne].Cells[8].Value = Methodes.DecimalToString(Convert.ToDecimal(dtl.QteTransfere - dtl.QteRecue));
                }
                
                // Column 9 starts with the stock's purchase cost and is replaced by the cost of
                // the last reception when there is one.
                dgvItem.Rows[ligne].Cells[9].Value = stock.coutAchat.ToString("C");
                // Same colour rule as order headers but with no final-flag test: received 0 or
                // less gives the textbox colour, received at least the transferred amount gives
                // light green, anything between gives yellow.
                foreach (DataGridViewCell cell in dgvItem.Rows[ligne].Cells)
                {
                    if (dtl.QteRecue <= 0)
                        cell.Style.BackColor = Util.GetCouleurTextbox;
                    else if (dtl.QteRecue >= dtl.QteTransfere)
                        cell.Style.BackColor = Color.LightGreen;
                    else
                        cell.Style.BackColor = Color.Yellow;
                }

                // Last() takes the last reception in the order the query returns them.
                List<Reception> lstRecepTrans = Reception.GetReceptionParIdLigne(commande, dtl.IdDetail, Reception.TypeReception.transfert);
                if (lstRecepTrans.Count > 0)
                    dgvItem.Rows[ligne].Cells[9].Value = lstRecepTrans.Last().Cout.ToString("C");


                // Each reception location becomes its own row right under its line, with branch
                // name in column 4, location name in 5, quantity in 7 and the delete image in 10.
                // These rows get no background colour.
                foreach (Reception recep in lstRecepTrans)
                {
                    List<ReceptionLoc> lstRecLoc = ReceptionLoc.GetLstReceptionLocParIdReception(commande, recep.IdReception);
                    foreach (ReceptionLoc rl in lstRecLoc)
                    {
                        ligne = dgvItem.Rows.Add(1);
                        dgvItem.Rows[ligne].Cells[0].Value = rl.IdReceptionLoc;
                        dgvItem.Rows[ligne].Cells[4].Value = Singleton.GetInstance.GetDatabase2.GetSuccursale.GetSuccursaleNomParId(commande, Singleton.GetInstance.GetDatabase2.GetLocalisation.GetIdSuccursaleParIdLoc(commande, rl.IdLocalisation));
                        dgvItem.Rows[ligne].Cells[5].Value = Localisation.GetLocalisationNomParId2(commande, rl.IdLocalisation);
                        dgvItem.Rows[ligne].Cells[7].Value = Methodes.DecimalToString(rl.Quantite);
                        dgvItem.Rows[ligne].Cells[10].Value = Properties.Resources.supprimer;
                    }
                }
            }
            // Clears any selection made by adding rows so no line appears picked after loading.
            dgvItem.ClearSelection();
        }

        /// <summary>
        /// One-time set-up of the form's controls, lists, defaults and visibility.
        /// </summary>
        private void Chargement()
        {
            ligne.HeaderCell.ToolTipText = Langue.GetChaine("LigneReserverAuBv");
            EvenementControle _EvenementControle = new EvenementControle(this);
            _EvenementControle.ActiverEntree(txtNoCommande,txtFraisTransport, txtNoTransfert, txtCout, txtLotTeinture, txtQteRecu,cmbSuccursale ,cmboxLocalisation,txtQuantite,chkboxReceptionFinale, dtpDateExpiration,dtpDateExpiration.txtDate);
            // The picker gets a date but its text box is then cleared, so the expiry field starts
            // blank.
            dtpDateExpiration.Date = DateTime.Now;
            dtpDateExpiration.txtDate.ResetText();


            // Font pour les labels des liens cliquables
            fclickable = new Font("Microsoft Sans Serif", 9, FontStyle.Bold | FontStyle.Underline);
            // The three fonts share family and size and differ only in style.
            fLink = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
            fdefault = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);

            toolTip1.SetToolTip(cmdValiderItem, Langue.GetChaine("ItemReceptionne"));
            toolTip1.SetToolTip(cmdViderChampsDetails, Langue.GetChaine("ViderDetailReception"));

            // Branch names fill the branch list before any header display selects a branch by
            // name.
            foreach (string nomSuccursale in Singleton.GetInstance.GetDatabase.GetSuccursale.GetListeNomSuccursale())
            {
                cmbSuccursale.Items.Add(nomSuccursale);
            }

            if (Langue.IsAnglais())
                dgvLivraison.Columns[0].HeaderText = "Number";


            // Setting NullValue to null stops the image column from drawing the default
            // missing-image placeholder on rows with no image, such as line rows.
            DataGridViewImageColumn img = (DataGridViewImageColumn)dgvItem.Columns[10];
            img.DefaultCellStyle.NullValue = null;

            this.txtQteRecu.Click += new System.EventHandler(SelectAllEvent);
            this.txtQuantite.Click += new System.EventHandler(SelectAllEvent);
            txtFraisTransport.Click += new EventHandler(SelectAllEvent);
            txtCout.Click += new EventHandler(SelectAllEvent);

            this.txtCout.TextChanged += new EventHandler(TextChangedEvent);
            this.txtQuantite.TextChanged += new EventHandler(TextChangedEvent);

            this.dtpDateReception.Date = DateTime.Now;

            // Calling the handler once applies the placeholder colour at start, before any edit
            // raises the event.
            txtMotsCles.EditValueChanged += Methodes.TextEditValueChanged_PlaceholderColor;
            Methodes.TextEditValueChanged_PlaceholderColor(txtMotsCles, null);


            foreach (string impri in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                cmbImprimante.Items.Add(impri);
            }
            // The stored default label printer is looked up for the active branch and for the
            // counter user when one is logged in, otherwise for the logged-in user.
            string imprimanteDefaut = Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimanteEtiquetteDefaut(Singleton.GetInstance.SuccursaleActive.numero, Auth.UsagerComptoir == null ? Auth.Usager.Id : Auth.UsagerComptoir.Id);
            if (!string.IsNullOrWhiteSpace(imprimanteDefaut))
                cmbImprimante.SelectedItem = imprimanteDefaut;
            else if(cmbImprimante.Items.Count > 0)
            {
                //imprimante par défaut de l'ordinateur
                System.Drawing.Printing.PrinterSettings impri = new System.Drawing.Printing.PrinterSettings();
                // A new PrinterSettings carries the machine's default printer name, used when no
                // stored default exists.
                cmbImprimante.SelectedItem = impri.PrinterName;
            }

            List<ModeleEtiquette> modeleEtiquettes = Singleton.GetInstance.GetDatabase.GetEtiquette.GetLstModeleEtiquettes();
            foreach (ModeleEtiquette modele in modeleEtiquettes)
            {
                cmbModele.Items.Add(modele.NomModele);
            }

            // The active branch's default label template is selected when found; otherwise the
            // first template is picked so a template is chosen whenever any exists.
            ModeleEtiquette modeleEtiqDefaut = modeleEtiquettes.Find(e => e.IdModele == Singleton.GetInstance.SuccursaleActive.ModeleDefaut);
            if (modeleEtiqDefaut != null)
                cmbModele.SelectedItem = modeleEtiqDefaut.NomModele;
            if (cmbModele.SelectedItem == null && cmbModele.Items.Count > 0)
                cmbModele.SelectedIndex = 0;

            // When label printing on reception is set to manual, the manual option is checked.
            if(Singleton.GetInstance.Parametre.ImpressionEtiquetteReception == Parametre.ImpressionEtiquette.manuelle)
                rdnImpressionManuelle.Checked = true;

            //Gérer l'affichage si la compagnie est mono-succursale
            if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) <= 1)
            {
                // Only branches whose statut is true are counted, so a company with one active
                // branch never sees the transfer search.
                lblNoTransfert.Visible = false;
                txtNoTransfert.Visible = false;
                btnRechercherTransfert.Visible = false;
            }

            if (Auth.Usager.Permissions.VoirCoutProduits == false)
            {
                // Users without permission to see product costs lose both the cost field and the
                // cost column.
                txtCout.Visible = false;
                cout.Visible = false;
            }
        }

        private void calculerFacteur()
        {
            double longu = Methodes.champDouble(lblLongueur.Text);
            double larg = Methodes.champDouble(lblLargeur.Text);
        }

        /// <summary>
        /// Fills the product panel for a stock. A line number of 0 or less leaves the previous line
        /// label, and a null stock returns after that step with the other labels unchanged.
        /// </summary>
        private void RemplirInfoProduit(Stock stock, int ligne, DateTime dateReceptionPrevue, decimal qte)
        {
            if (ligne > 0)
                lblLigne.Text = ligne.ToString();

            if (stock == null)
                return;
            Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stock.idProduit);

            lblCode.Text = produit.numero;
            lblQteParContenant.Text = Methodes.DecimalToString(stock.NbreUnite);
            lblLongueur.Text = produit.Longueur.ToString("F");
            lblLargeur.Text = produit.Largeur.ToString("F");
            lblPrixVenteSugg.Text = stock.PrixDetail.ToString("C");
            lblPiedCarreBoite.Text = Methodes.DecimalToString(stock.ContenantTotal);
            lblDateReceptionPrevue.Text = dateReceptionPrevue.ToLongDateString();
            lblLotTeinture2.Text = stock.lotTeinture;
            lblEpaisseur.Text = Methodes.DecimalToString(produit.Epaisseur.GetValueOrDefault());
            // When the product is in promotion by its dates, the promotion price is shown; if a
            // discount rate is set, it replaces that price with the retail price minus that
            // fraction, for example 20.00 with 0.15 gives 17.00.
            if (Methodes.ProduitEnPromotion(produit.DuPromotion, produit.AuPromotion))
            {
                lblPrixPromo.Text = produit.PrixPromotion.ToString("C");
                if (produit.EscomptePromotion.HasValue)
                {
                    lblPrixPromo.Text = (Convert.ToDecimal(stock.PrixDetail) - ((Convert.ToDecimal(stock.PrixDetail) * produit.EscomptePromotion.Value))).ToString("C");
                }
            }

            calculerFacteur();
            // The second argument selects the French description when true.
            string desc = Langue.IsAnglais() ? Mesure.GetDescParId(produit.uniteMesure, false) : Mesure.GetDescParId(produit.uniteMesure, true);

            if (Langue.IsAnglais())
            {
                lblDescription.Text = produit.descriptionAn;
                lblUVente.Text = desc;
                lblUAchat.Text = UAchat.GetDescParId(produit.IdUniteAchat, false);
            }
            else
            {
                lblDescription.Text = produit.descriptionFr;
                lblUVente.Text = desc;
                lblUAchat.Text = UAchat.GetDescParId(produit.IdUniteAchat, true);
            }

            // A stock number of 0 leaves the stock-number label as it was.
            if (stock.numero != 0)
                lblNoStock.Text = stock.numero.ToString();

            // Cleared first, so the early return for multiple-of products leaves the box label
            // empty.
            lblNbreBoiteEtUnite.ResetText();

            if (produit != null && produit.ControleQuantite == Produit.ControleDeLaQuantite.seVendALaBoite && stock.ContenantTotal > 0)
            {
                // Box-sold products show quantity over container total, rounded to 4 places with
                // midpoints away from zero: 25 over 10 gives 2.5 boxes.
                decimal nbreBoite = Math.Round(qte / Convert.ToDecimal(stock.ContenantTotal), 4, MidpointRounding.AwayFromZero);
                if (!Langue.IsAnglais())
                    lblNbreBoiteEtUnite.Text = string.Format("{0} Boîte(s)", Methodes.DecimalToString(nbreBoite));
                else
                    lblNbreBoiteEtUnite.Text = string.Format("{0} Box(es)", Methodes.DecimalToString(nbreBoite));
            }
            else
            {
                if (produit != null && produit.ControleQuantite == Produit.ControleDeLaQuantite.seVendEnMultipleDe && stock.ContenantTotal > 0)
                {
                    return;
                }
                else
                {
                    if (stock.ContenantTotal > 0 && stock.NbreUnite > 0) //if pour éviter la division par zéro
                    {
                        // Other products show a boxes-and-units split from container total, units
                        // per container and quantity.
                        Methodes.stCalcul calcul = Methodes.CalculDeLaQuantite(stock.ContenantTotal, stock.NbreUnite, qte);

                        if (!Langue.IsAnglais())
                            lblNbreBoiteEtUnite.Text = string.Format("{0} Boîte(s) et {1} unité(s)", calcul.Boite, calcul.Unite);
                        else
                            lblNbreBoiteEtUnite.Text = string.Format("{0} Box(es) and {1} unit(s)", calcul.Boite, calcul.Unite);
                    }
                }
            }
        }

        /// <summary>
        /// Only orders whose number contains "-" are checked. The selected row is read as an order
        /// line when it has a header colour (textbox, yellow or green), otherwise as a reception location. This
        /// relies on the colouring scheme set by the loaders.
        /// </summary>
        private void VerifierPrixDansBv()
        {
            if (commandeEnCours.NoCommande.Contains("-"))
            {
                decimal prixSuggere;
                DetailCommande dtlComm;
                // Reads the colour of the first cell of the first selected row, so a row must be
                // selected before this is called.
                Color couleurLigne = dgvItem.SelectedRows[0].Cells[0].Style.BackColor;
                if (couleurLigne == Util.GetCouleurTextbox || couleurLigne == Color.Yellow || couleurLigne == Color.LightGreen)
                    dtlComm = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId((int)dgvItem.SelectedRows[0].Cells[0].Value);
                else
                {
                    // A location row leads back to its order line through the reception location,
                    // then its reception, whose IdLigne is the order line id.
                    ReceptionLoc recepLoc = Singleton.GetInstance.GetDatabase.GetReception.GetReceptionLocParIdReceptionLoc((int)dgvItem.SelectedRows[0].Cells[0].Value);
                    Reception recep = Singleton.GetInstance.GetDatabase.GetReception.GetReceptionParId(recepLoc.IdReception);
                    dtlComm = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(recep.IdLigne);
                }


                Categories categ = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Singleton.GetInstance.GetDatabase.GetProduit.GetIdCategorieParProduit(dtlComm.idProduit));
                // Both prices start from the cost typed in txtCout: the minimum-profit price is
                // the threshold for the warning, and the normal-profit price is the suggested
                // price shown in the message.
                prixSuggere = Methodes.CalculDetail(Methodes.champDecimal(txtCout.Text.Trim()), categ.ProfitMinimum, Convert.ToDecimal(dtlComm.fraisTransport));
                decimal prixSuggereDetail = Methodes.CalculDetail(Methodes.champDecimal(txtCout.Text.Trim()), categ.CalculProfit, Convert.ToDecimal(dtlComm.fraisTransport));

                // The order line's SequenceBv is used as the id of the linked invoice line.
                Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(dtlComm.SequenceBv);
                // The warning appears only when that invoice line exists, has a price, and the
                // price is below the minimum-profit price.
                if (dtlTransac != null  && dtlTransac.Prix.HasValue && dtlTransac.Prix.Value < prixSuggere)
                {
                    // Answering No skips the notification; Yes sends one to the salesperson of
                    // that invoice.
                    if (MessageBox.Show(Langue.GetChaine("PrixBvInferieurAuPrixReception"), "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        Notification notif = new Notification();
                        // The group is set to none so the notification goes to the single user set
                        // next.
                        notif.AGroupeUsager = Notification.GroupNotification.aucun;
                        Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(dtlTransac.IdTransaction);
                        notif.AUsager = transac.IdUsagerVendeur;
                        if (Langue.IsAnglais())
                        {
                            notif.Commentaire = string.Format("The price of the product : {0} at line {1} is less than the suggested price in the reception order.\nRetail price : {2}\nSuggested price : {3}",
                            Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(dtlComm.idProduit),
                            dtlTransac.Ligne.ToString(),
                            dtlTransac.Prix.Value.ToString("C"),
                            prixSuggereDetail.ToString("C"));
                        }
                        else
                        {
                            notif.Commentaire = string.Format("Le prix du produit : {0} à la ligne {1} est inférieur au prix suggéré dans le bon de réception.\nPrix au détail : {2}\nPrix suggéré : {3}",
                            Singleton.GetInstance.GetDatabase.GetProduit.GetNumProduitParId(dtlComm.idProduit),
                            dtlTransac.Ligne.ToString(),
                            dtlTransac.Prix.Value.ToString("C"),
                            prixSuggereDetail.ToString("C"));
                        }

                        notif.commentaireGlobal = string.Empty;
                        notif.Date = DateTime.Now;
                        notif.DeUsager = Auth.Usager.Id;
                        // The invoice reference and branch are copied so the notification points
                        // back to that invoice.
                        notif.numReference = transac.Reference.ToString();
                        notif.typeNotification = Notification.TypeNotification.prixInferieur;
                        notif.IdSuccursale = transac.IdSuccursale;
                        notif.Insert();
                    }
                }

            }
        }

        /// <summary>
        /// Empties the delivery grid and reloads the delivery entries for either a transfer line or
        /// an order line; both display methods pass exactly one non-null argument.
        /// </summary>
        private void ChargerTblLivraison(Transfert.Detail dtlTransfert, DetailCommande dtlComm)
        {
            dgvLivraison.Rows.Clear();

            if (dtlTransfert != null)
                livraisons = Singleton.GetInstance.GetDatabase.GetReception.GetLstLivLocPourAffichageParTransfert(dtlTransfert.IdDetail, dtlTransfert.IdLigneTransaction);
            else if (dtlComm != null)
                livraisons = Singleton.GetInstance.GetDatabase.GetReception.GetLstLivLocPourAffichageParCommande(dtlComm.idLigneCommande, dtlComm.SequenceBv);

            // One empty row is added per delivery entry.
            if (livraisons.Count > 0)
                dgvLivraison.Rows.Add(livraisons.Count);

            dgvLivraison.ClearSelection();
        }

        /// <summary>
        /// Fills the entry fields for an order line and reloads its deliveries.
        /// </summary>
        private void AfficherEnteteCommande(DetailCommande dtlComm)
        {
            //Calculer la quantité commandé - la quantité reçu pour afficher la quantité restante dans la box quantité
            txtQteRecu.Text = Methodes.DecimalToString(dtlComm.qteCommande - dtlComm.qteRecu);
            // A final line shows 0 instead of the remainder; for example ordered 10 and received 4
            // would otherwise show 6.
            if (dtlComm.ReceptionFinale)
                txtQteRecu.Text = 0.ToString("F");

            cmbSuccursale.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(dtlComm.idSuccursale);
            
            txtCout.Text = dtlComm.cout.ToString("C");
            txtEtiquette.Text = dtlComm.etiquette;
            txtFraisTransport.Text = dtlComm.fraisTransport.ToString("C");
            chkboxReceptionFinale.Checked = dtlComm.ReceptionFinale;
            lblTotalRecu.Text = Methodes.DecimalToString(dtlComm.qteRecu);
            lblQteCommande.Text = Methodes.DecimalToString(dtlComm.qteCommande);

            // The lot label is set only when the line has a product and its category is found.
            if (dtlComm.idProduit > 0)
            {
                Categories categ = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParIdProduit(dtlComm.idProduit);
                if (categ != null)
                {
                    lblLotTeinture.Text = Categories.TypeLotToString(categ.TypeDeLot, Langue.IsAnglais());
                    lblLotTeintureInformation.Text = Categories.TypeLotToString(categ.TypeDeLot, Langue.IsAnglais());
                }
            }
            ChargerTblLivraison(null, dtlComm);
        }

        /// <summary>
        /// Fills the entry fields for the transfer line in the current row and returns false only
        /// when the user declines to reactivate a cancelled transfer; the current row must be a
        /// transfer line row, since column 0 is read as a transfer detail id.
        /// </summary>
        private bool AfficherEnteteTransfert()
        {
            Transfert.Detail dtlTransfert = Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId((int)dgvItem.CurrentRow.Cells[0].Value);
            // A line that is final but not fully received is treated as cancelled and must be
            // reactivated before editing.
            if (dtlTransfert.Finale && dtlTransfert.QteRecue < dtlTransfert.QteTransfere)
            {
                string strMessage;
                if (Langue.IsAnglais())
                    strMessage = "This transfer has been cancelled. Do you wish to reactivate it so that you can make changes ?";
                else
                    strMessage = "Ce transfert a été annulé. Désirez-vous le réactiver pour pouvoir y apporter des modifications ?";

                if (MessageBox.Show(strMessage, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return false;

                ReactiverTransfert(dtlTransfert);
            }

            Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlTransfert.Idstock);
            // Box choice is enabled when the stock has a container total, when the product
            // converts by pmp, or when its unit of measure has pmp conversion.
            if (stock != null && ((stock.ContenantTotal > 0 || Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stock.idProduit).ConversionMetreCarre == Produit.TypeConversion.pmp) ||
                    Methodes.UniteDeMesureAvecConversionPMP(Singleton.GetInstance.LstMesures.Find(m => m.Id == Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(stock.idProduit).uniteMesure))))
            {
                EnableChoixBoite();
            }
            else
            {
                DisableChoixBoite();
            }
            // Remaining quantity is rounded to 4 places with midpoints away from zero, for example
            // 10 transferred and 3.25 received gives 6.75.
            txtQteRecu.Text = Methodes.DecimalToString(Math.Round(Convert.ToDecimal(dtlTransfert.QteTransfere - dtlTransfert.QteRecue), 4, MidpointRounding.AwayFromZero));
            if (dtlTransfert.Finale)
                txtQteRecu.Text = 0.ToString("F");

            // The branch selected is the branch of the transfer's destination location.
            cmbSuccursale.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdSuccursaleParIdLoc(dtlTransfert.IdLocalisationDestination));
            txtCout.Text = stock.coutAchat.ToString("C");
            txtEtiquette.Text = stock.etiquette;
            txtLotTeinture.Text = stock.lotTeinture;
            txtFraisTransport.Text = stock.prixTransport.ToString("C");
            chkboxReceptionFinale.Checked = dtlTransfert.Finale;
            lblTotalRecu.Text = Methodes.DecimalToString(Convert.ToDecimal(dtlTransfert.QteRecue));
            lblQteCommande.Text = Methodes.DecimalToString(Convert.ToDecimal(dtlTransfert.QteTransfere));
            Categories categ = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParIdProduit(stock.idProduit);
            if (categ != null)
            {
                lblLotTeinture.Text = Categories.TypeLotToString(categ.TypeDeLot, Langue.IsAnglais());
                lblLotTeintureInformation.Text = Categories.TypeLotToString(categ.TypeDeLot, Langue.IsAnglais());
            }
            ChargerTblLivraison(dtlTransfert, null);
            return true;
        }
        
    }
}
