/*
 * Lets the user filter rows of the historique_facture table by product or stock, date range,
 * provenance, user, reference, line, action and branch, then lists them in a virtual-mode grid.
 * Chargement fills the combo boxes and blanks the dates. The Validating handlers, and the F1 and
 * magnifier searches that reuse them, turn user and product entries into known values.
 * btnFGenererHisto_Click builds the SQL by appending "and" clauses, reads the rows into
 * lstAffFacture and gives the grid only a row count; CellValueNeeded then reads each cell from
 * that list by row index. Header clicks reorder the same list, and printing hands it to
 * ImpRapport, so lstAffFacture is the state the grid, sorting and printing all share; it stays
 * null until the first search.
 */
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmHistoriqueFacture : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Connexion.
        /// </summary>
        private ConnexionMySQL connexion;
        /// <summary>
        /// Liste des lignes a afficher.
        /// </summary>
        private List<HistoriqueFacture> lstAffFacture;

        /// <summary>
        /// The order matters: InitializeComponent creates the controls, ChargerTraductions replaces
        /// the designer's label texts, and Chargement then fills controls that must already exist.
        /// </summary>
        public frmHistoriqueFacture()
        {
            this.InitializeComponent();
            this.ChargerTraductions();
            this.Chargement();
        }

        /// <summary>
        /// Chargement du formulaire.
        /// </summary>
        private void Chargement()
        {
            //Connexion a MySQL.
            this.connexion = new ConnexionMySQL();
            // The filter inputs, including the inner text boxes of both date pickers, are handed
            // to EvenementControle; what it attaches to them is defined in that class.
            EvenementControle ctrl = new EvenementControle(this);
            ctrl.ActiverEntree(new Control[] { this.txtFProduit,
                                                 this.dtpFAu.txtDate,
                                                 this.dtpFDu.txtDate,
                                                 this.cmbFProvenance,
                                                 this.txtFUsager,
                                                 this.txtFReference,
                                                 this.txtFLigne,
                                                 this.cmbFAction,
                                                 this.cmbFSuccursale});  
            #region Succursale
            // The "all branches" entry must stay at index 0, because btnFGenererHisto_Click adds a
            // branch clause only when SelectedIndex > 0.
            if (Langue.IsAnglais())
            {
                this.cmbFSuccursale.Items.Add("All branches");
            }
            else 
            {
                this.cmbFSuccursale.Items.Add("Toutes les succursales");
            }
            // Branch names follow index 0. The search turns the selected name back into an id with
            // GetIdSuccursaleParNom, so names are the link between this list and the query.
            List<string> lstSucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetListeNomSuccursale();
            foreach (string s in lstSucc)
            {
                this.cmbFSuccursale.Items.Add(s);
            }
            // Preselects the logged-in user's branch, so a search is limited to that branch unless
            // the user picks the first entry.
            this.cmbFSuccursale.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(Auth.IdSuccursale);
            #endregion
            #region Provenance
            // The blank entry at index 0 means "no provenance filter"; the query filters on the
            // module only when SelectedIndex > 0.
            this.cmbFProvenance.Items.Add(string.Empty);
            // These display names are mapped back to the enum with GetModuleParNom, so each shown
            // string must resolve to its module by name.
            foreach(String s in HistoriqueFacture.LstModuleToString())
            {
                this.cmbFProvenance.Items.Add(s);
            }
            this.cmbFProvenance.SelectedIndex = 0;
            #endregion
            #region ActionPosee
            // Same scheme as provenance: blank at index 0 means no action filter, and the names go
            // back through GetChangementParNom.
            this.cmbFAction.Items.Add(string.Empty);
            foreach (String s in HistoriqueFacture.LstChangementToString())
            {
                this.cmbFAction.Items.Add(s);
            }
            this.cmbFAction.SelectedIndex = 0;
            #endregion
            //Resetter les dates de debut et de fin pour faire comme si rien est entré par le controle, par defaut mets date actuel
            this.dtpFDu.txtDate.ResetText();
            // The designer gives both pickers a Date value, but the search only looks at whether
            // txtDate.Text is empty. Clearing the text therefore means "no date bound", whatever
            // Date holds.
            this.dtpFAu.txtDate.ResetText();
            //
            this.txtFLigne.KeyPress += new KeyPressEventHandler(this.KeyPressEvent);
            this.txtFReference.KeyPress += new KeyPressEventHandler(this.KeyPressEvent);
        }

        /// <summary>
        /// Limite l'usager a entrer juste des chiffres.
        /// </summary>
        private void KeyPressEvent(Object sender, KeyPressEventArgs e)
        {
            // Allow only numeric key presses and the backspace key.
            if (!Char.IsNumber(e.KeyChar) && !(e.KeyChar == (char)Keys.Back))
                e.Handled = true;
        }

        /// <summary>
        /// Se charge de définir la langue courante de l'interface.
        /// </summary>
        private void ChargerTraductions()
        {
            // Labels are read from the RapportHistorique resource strings. These overwrite the
            // French literals set in the designer file.
            this.lblRefTrans.Text = Strings.en_CA.RapportHistorique.Reference;
            this.lblLigne.Text = Strings.en_CA.RapportHistorique.Ligne;
            this.lblUsagerTrans.Text = Strings.en_CA.RapportHistorique.Usager;
            this.lblDuTrans.Text = Strings.en_CA.RapportHistorique.Du;
            this.lblAuTrans.Text = Strings.en_CA.RapportHistorique.Au;
            this.lblProduitStockTrans.Text = Strings.en_CA.RapportHistorique.ProduitStock;
            this.lblActionPoseeTrans.Text = Strings.en_CA.RapportHistorique.ActionPosee;
            this.lblProvenanceTrans.Text = Strings.en_CA.RapportHistorique.Provenance;
            this.lblSuccTrans.Text = Strings.en_CA.RapportHistorique.Succursale;
            // Only the English case replaces the window title; otherwise the designer's French
            // title stays.
            if (Langue.IsAnglais()) this.Text = "Transaction tracking (Obsolete)";
        }

        /// <summary>
        /// Réinitialiser le formulaire.
        /// </summary>
        private void qVider_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Puts the filters back to the state Chargement leaves: empty texts, blank date texts,
            // index 0 in the action and provenance lists, and the user's own branch.
            this.txtFLigne.ResetText();
            this.txtFProduit.ResetText();
            this.txtFReference.ResetText();
            this.txtFUsager.ResetText();
            this.dtpFAu.txtDate.ResetText();
            this.dtpFDu.txtDate.ResetText();
            this.cmbFAction.SelectedIndex = 0;
            this.cmbFProvenance.SelectedIndex = 0;
            this.cmbFSuccursale.SelectedItem = Singleton.GetInstance.GetDatabase.GetSuccursale.GetSuccursaleNomParId(Auth.IdSuccursale);
            // Only the grid rows are cleared and lstAffFacture is kept. Printing still stops
            // afterwards, because it checks the grid's RowCount.
            this.dgvHistoFacture.Rows.Clear();
        }

        /// <summary>
        /// Lorsque l'usager sort du champ texte.
        /// </summary>
        private void txtFUsager_Validating(object sender, CancelEventArgs e)
        {
            // An empty field needs no lookup and means no user filter.
            if (Methodes.IsEmpty(this.txtFUsager)) return;
            // The typed text may be a seller number, as btnFUsager_Click writes, or a name. On
            // success it is replaced by NomUsager, and btnFGenererHisto_Click later passes that
            // name to the same lookup.
            Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtFUsager.Text);
            //On lui affiche le nom du usager souhaité.
            if (usager != null)
                this.txtFUsager.Text = usager.NomUsager;
            else
            {
                // An unknown user empties the field and takes focus back. e.Cancel is not set, so
                // focus is not held by the validation itself.
                this.txtFUsager.ResetText();
                this.txtFUsager.Focus();
            }
        }

        /// <summary>
        /// Lorsque on appuis sur le bouton "Usager".
        /// </summary>
        private void btnFUsager_Click(object sender, EventArgs e)
        {
            frmRechercheUsagers recUsa = new frmRechercheUsagers();
            recUsa.ShowDialog();
            // usagerSelectionne is null when the search dialog closes without a choice, and the
            // field is then left as it was.
            if (recUsa.usagerSelectionne != null)
            {
                this.txtFUsager.Text = recUsa.usagerSelectionne.NoVendeur;
                // Calls the handler directly to turn the number into a name. Passing null
                // arguments works because that handler never reads sender or e.
                this.txtFUsager_Validating(null, null);
            }
        }

        /// <summary>
        /// Gère l'évènement F1 pour le champ texte "Usager".
        /// </summary>
        private void txtFUsager_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 in the field opens the same search as the magnifier button.
            if (e.KeyCode == Keys.F1)
                this.btnFUsager_Click(null, null);
        }

        /// <summary>
        /// Vérifier si le produit/stock existe, sinon retourner le focus sur le champ.
        /// </summary>
        private void txtFProduit_Validating(object sender, CancelEventArgs e)
        {
            // An empty field means no product filter and needs no check.
            if (string.IsNullOrWhiteSpace(this.txtFProduit.Text)) return;
            //Le numero existe-t-il?
            int idProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetIdProduitParNumProduit(this.txtFProduit.Text);
            // The same text may be a product code or a stock number, so both readings are tried.
            int numStock = 0;
            try
            {
                // Non-numeric text such as "ABC-1" throws FormatException, and text too long for
                // an int throws OverflowException; both leave numStock at 0.
                numStock = Convert.ToInt32(this.txtFProduit.Text);
            }
            catch (FormatException)
            {
                //Ne fait rien si il arrive ici, numStock n'est pas un INT parseable.
            }
            catch (OverflowException)
            {
                //Ne fait rien si il arrive ici, numStock depasse la taille d'un INT.
            }
            int idStock = 0;
            // Only numbers greater than 1 are looked up as stock, so "0" and "1" never match a
            // stock, while "12345" does get looked up.
            if(numStock > 1)
                idStock = Stock.GetStockIdParNumero(numStock);

            //Si ni Numéro de Produit ni Numéro de Stock trouvé, on retourne le focus sur le champ Produit/Stock
            if (idProduit <= 0 && !(idStock > 0))
            {
                // If neither a product nor a stock matches, focus returns with the text selected.
                // The text is kept, and the search compares it as typed with his.codeprod.
                this.txtFProduit.Focus();
                this.txtFProduit.SelectAll();
            }
        }

        /// <summary>
        /// Bouton faisant appel au frmRechercheInv pour obtenir la selection du produit à l'aide d'une interface graphique.
        /// </summary>
        private void btnFRechercheProduit_Click(object sender, EventArgs e)
        {
            // Opens the inventory search modally; ProduitSelectionne stays null if nothing was
            // chosen.
            frmRechercheInv3 frmRechInv = new frmRechercheInv3(null);
            frmRechInv.ShowDialog();
            if(frmRechInv.ProduitSelectionne != null)
            {
                // A chosen stock takes precedence, and its number is written. Otherwise the
                // product's code is written.
                if (frmRechInv.StockSelectionne != null)
                {
                    this.txtFProduit.Text = frmRechInv.StockSelectionne.NumeroStock.ToString();
                }
                else
                {
                    this.txtFProduit.Text = frmRechInv.ProduitSelectionne.CodeProduit;
                }
                // Runs the same existence check as leaving the field by hand; e and sender are
                // unused there, so nulls are fine.
                this.txtFProduit_Validating(null, null);
            }
        }

        /// <summary>
        /// Gère l'évènement F1 pour le champ texte "Produit/Stock"
        /// </summary>
        private void txtFProduit_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 in the field opens the inventory search.
            if (e.KeyCode == Keys.F1)
                this.btnFRechercheProduit_Click(null, null);
        }

        /// <summary>
        /// Génère l'historique pour l'affichage.
        /// </summary>
        private void btnFGenererHisto_Click(object sender, EventArgs e)
        {
            // Returns at once when no filter is set. The branch list is not part of this test, so
            // choosing only a branch does not start a search.
            if (string.IsNullOrWhiteSpace(this.txtFLigne.Text) && string.IsNullOrWhiteSpace(this.txtFProduit.Text) &&
                string.IsNullOrWhiteSpace(this.txtFReference.Text) && string.IsNullOrWhiteSpace(this.txtFUsager.Text) &&
                string.IsNullOrWhiteSpace(this.dtpFAu.txtDate.Text) && string.IsNullOrWhiteSpace(this.dtpFDu.txtDate.Text) &&
                this.cmbFAction.SelectedIndex <= 0 && !(this.cmbFProvenance.SelectedIndex > 0)) return;
            // The cursor goes back to Default at the end of this method, once the grid has been
            // filled.
            this.Cursor = Cursors.AppStarting;
            // The left joins keep history rows with no matching product or user. The coalesce
            // calls give '' and '???', so GetString at ordinals 4 and 6 does not receive NULL.
            // "where 1 = 1" lets every filter below begin with "and".
            this.connexion.Commande.CommandText = "select his.id, his.sequenceLigne, his.reference, "
                                                                                + "his.codeprod, coalesce(p.descriptionfr, ''), his.date, "
                                                                                + "coalesce(u.nomusager, '???'), his.typechangement, his.module, "
                                                                                + "his.donneeavant, his.donneeapres, his.commentaire, his.idsuccursale "
                                                                                + "from historique_facture as his "
                                                                                + "left join produit as p on p.numero like his.codeprod left join usager as u on u.id = his.idusager where 1 = 1 ";
            if(!string.IsNullOrWhiteSpace(this.txtFProduit.Text))
            {
                // Parameters are added to the shared connexion.Commande. ViderParametres in the
                // finally block removes them, so the next search starts with none.
                this.connexion.Commande.Parameters.Add("@prod", MySqlConnector.MySqlDbType.String).Value = this.txtFProduit.Text.Trim();
                this.connexion.Commande.CommandText += "and his.codeprod = @prod ";
            }
            if (!string.IsNullOrWhiteSpace(this.dtpFDu.txtDate.Text))
            {
                //on supprime la composante heure de la date la date pour comparer
                this.connexion.Commande.Parameters.Add("@du", MySqlConnector.MySqlDbType.Date).Value = this.dtpFDu.Date.Date; //.Date enleve la composante Time
                // Both sides go through date(), so the time of day is ignored: a row stamped late
                // in the evening of the start day still passes this lower bound.
                this.connexion.Commande.CommandText += "and date(his.date) >= date(@du) ";
            }
            if (!string.IsNullOrWhiteSpace(this.dtpFAu.txtDate.Text))
            {
                // The end bound is inclusive for the whole day, by the same date() comparison.
                this.connexion.Commande.Parameters.Add("@au", MySqlConnector.MySqlDbType.Date).Value = this.dtpFAu.Date.Date; //.Date enleve la composante Time
                this.connexion.Commande.CommandText += "and date(his.date) <= date(@au) ";
            }
            if(this.cmbFProvenance.SelectedIndex > 0)
            {
                // The chosen name is turned back into its module enum, and its integer value is
                // appended to the SQL as a literal.
                this.connexion.Commande.CommandText += "and his.module = " + ((int)HistoriqueFacture.GetModuleParNom((string)this.cmbFProvenance.SelectedItem)).ToString() + " ";
            }
            if(!string.IsNullOrWhiteSpace(this.txtFUsager.Text))
            {
                // The user is looked up again from the displayed text. If no user is found, no
                // user clause is added and the search runs without that filter.
                Usager usa = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(this.txtFUsager.Text);
                if (usa != null)
                {
                    this.connexion.Commande.CommandText += "and his.idusager = " + usa.Id.ToString() + " ";
                }
            }
            if(!string.IsNullOrWhiteSpace(this.txtFReference.Text))
            {
                // The reference goes in as a string parameter; the KeyPress filter limits the
                // field to digits.
                this.connexion.Commande.Parameters.Add("@reference", MySqlConnector.MySqlDbType.String).Value = this.txtFReference.Text.Trim();
                this.connexion.Commande.CommandText += "and his.reference = @reference ";
            }
            if (!string.IsNullOrWhiteSpace(this.txtFLigne.Text))
            {
                this.connexion.Commande.Parameters.Add("@ligne", MySqlConnector.MySqlDbType.String).Value = this.txtFLigne.Text.Trim();
                // The line number is compared with his.sequenceligne in the same way.
                this.connexion.Commande.CommandText += "and his.sequenceligne = @ligne ";
            }
            if (this.cmbFAction.SelectedIndex > 0)
            {
                // The action name is turned back into its enum, and the integer value is appended
                // as a literal.
                this.connexion.Commande.CommandText += "and his.typechangement = " + ((int)Entites.HistoriqueFacture.GetChangementParNom((string)this.cmbFAction.SelectedItem)).ToString() + " ";
            }
            if(this.cmbFSuccursale.SelectedIndex > 0)
            {
                // Index 0 is "all branches", so only a named branch adds a clause; its id is
                // looked up by name.
                this.connexion.Commande.CommandText += "and his.idsuccursale = " + Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)this.cmbFSuccursale.SelectedItem).ToString() + " ";
            }
            // Rows arrive in date order, and the grid keeps that order until a header click sorts
            // the list.
            this.connexion.Commande.CommandText += "order by his.date;";


            //Opération d'execution de requete SQL
            this.connexion.Ouvrir();
            MySqlConnector.MySqlDataReader dr = null;
            try
            {
                // A new list replaces the previous results only once the reader is returned.
                dr = this.connexion.ExecuteReader();
                this.lstAffFacture = new List<HistoriqueFacture>();
                while (dr.Read()) 
                {
                    HistoriqueFacture hf = new HistoriqueFacture();
                    // The ordinals follow the select list in the order it was built. Reordering or
                    // adding columns in the SQL means updating every index here.
                    hf.id = dr.GetInt32(0);
                    hf.SequenceLigne = dr.GetInt32(1);
                    hf.Reference = dr.GetInt32(2);
                    hf.CodeProd = dr.GetString(3);
                    hf.Description = dr.GetString(4);
                    hf.Date = dr.GetDateTime(5);
                    hf.NomUsager = dr.GetString(6);
                    // typechangement and module are read as Int16 and cast straight to the
                    // HistoriqueFacture enums.
                    hf.ActionPosee = (HistoriqueFacture.TypeChangement)dr.GetInt16(7);
                    hf.Provenance = (HistoriqueFacture.Module)dr.GetInt16(8);
                    hf.Avant = dr.GetString(9);
                    hf.Apres = dr.GetString(10);
                    hf.Commentaire = dr.GetString(11);
                    hf.idSuccursale = dr.GetInt32(12);
                    this.lstAffFacture.Add(hf);
                }
            }
            finally
            {
                // Runs even when reading fails: closes the reader and the connection, and clears
                // the parameters added above.
                if (dr != null) dr.Close();
                this.connexion.Fermer();
                this.connexion.ViderParametres();
            }
            //Populer le dgv.
            this.dgvHistoFacture.Rows.Clear();
            // In virtual mode the grid only needs a row count, and its values come from
            // CellValueNeeded. The check skips Rows.Add when there are no results, because
            // Rows.Add(int) rejects a count of 0.
            if (this.lstAffFacture.Count > 0) this.dgvHistoFacture.Rows.Add(this.lstAffFacture.Count);
            // Leaves no row highlighted after a fresh load.
            this.dgvHistoFacture.ClearSelection();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Event lors de l'affichage des cellules du DataGridView.
        /// </summary>
        private void dgvHistoFacture_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Ignores the header row (-1) and any index past the end of the list, so a stale
            // request cannot index out of range.
            if (e.RowIndex == -1 || !(e.RowIndex < this.lstAffFacture.Count)) return;
            switch (e.ColumnIndex)
            {
                // Column 0 is the hidden IdHisto column.
                case 0: e.Value = this.lstAffFacture[e.RowIndex].id; break;
                // A line or reference of 0 or less leaves the cell empty instead of showing the
                // number.
                case 1: if (this.lstAffFacture[e.RowIndex].SequenceLigne > 0) e.Value = this.lstAffFacture[e.RowIndex].SequenceLigne; break;
                case 2: if (this.lstAffFacture[e.RowIndex].Reference > 0) e.Value = this.lstAffFacture[e.RowIndex].Reference; break;
                case 3: e.Value = this.lstAffFacture[e.RowIndex].CodeProd; break;
                case 4: e.Value = this.lstAffFacture[e.RowIndex].Description; break;
                // The date is shown with DateTime.ToString, that is, in the current culture's
                // default format.
                case 5: e.Value = this.lstAffFacture[e.RowIndex].Date.ToString(); break;
                case 6: e.Value = this.lstAffFacture[e.RowIndex].NomUsager; break;
                case 7: e.Value = this.lstAffFacture[e.RowIndex].ActionPoseeToString(); break;
                case 8: e.Value = this.lstAffFacture[e.RowIndex].ProvenanceToString(); break;
                // For the four price-change actions, the stored "before" text is parsed by
                // Methodes.champDouble and shown in the current culture's currency format ("C").
                // Any other action shows the raw text.
                case 9: switch (this.lstAffFacture[e.RowIndex].ActionPosee)
                      {
                        case HistoriqueFacture.TypeChangement.PrixMinimumModifier:
                        case HistoriqueFacture.TypeChangement.PrixNegocierModifier:
                        case HistoriqueFacture.TypeChangement.PrixVenteModifier:
                        case HistoriqueFacture.TypeChangement.PrixDuModifier:
                            e.Value = Methodes.champDouble(this.lstAffFacture[e.RowIndex].Avant).ToString("C"); break;
                        default:
                            e.Value = this.lstAffFacture[e.RowIndex].Avant; break;
                      }
                    break;
                // Same rule as column 9, applied to the "after" value.
                case 10: switch (this.lstAffFacture[e.RowIndex].ActionPosee)
                      {
                        case HistoriqueFacture.TypeChangement.PrixMinimumModifier:
                        case HistoriqueFacture.TypeChangement.PrixNegocierModifier:
                        case HistoriqueFacture.TypeChangement.PrixVenteModifier:
                        case HistoriqueFacture.TypeChangement.PrixDuModifier:
                            e.Value = Methodes.champDouble(this.lstAffFacture[e.RowIndex].Apres).ToString("C"); break;
                        default:
                            e.Value = this.lstAffFacture[e.RowIndex].Apres; break;
                      }
                    break;
                case 11: e.Value = this.lstAffFacture[e.RowIndex].Commentaire; break;
                // The branch is shown by its id, not its name.
                case 12: e.Value = this.lstAffFacture[e.RowIndex].idSuccursale; break;
                default: break;
            }
        }//Assigner la valeur selon la colonne.

        /// <summary>
        /// Pour permettre de d'organiser les donnees en fonction d'une colonne choisie.
        /// </summary>
        private void dgvHistoFacture_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks sort, and only once a search has created lstAffFacture.
            if (e.Button == MouseButtons.Left && this.lstAffFacture != null)
            {
                //Ascending
                Boolean isAsc = false;
                // A header showing None or Descending switches to Ascending; clicking a header
                // already Ascending switches it to Descending.
                if (dgvHistoFacture.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    isAsc = true;
                    dgvHistoFacture.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                //Descending
                else
                {
                    dgvHistoFacture.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }
                //Cleaning
                foreach (DataGridViewColumn col in dgvHistoFacture.Columns)
                {
                    // Every other header loses its glyph, so only the sorted column shows a
                    // direction.
                    if (col.Index == e.ColumnIndex)
                        continue;
                    col.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                //Ordering Data
                switch (e.ColumnIndex)
                {
                    // Column 0 is hidden and has no case here; each listed column sorts its own
                    // property. LINQ's OrderBy is stable, so ties keep their earlier order.
                    case 1:
                        if (isAsc)
                            this.lstAffFacture = this.lstAffFacture.OrderBy(r => r.SequenceLigne).ToList();
                        else
                            this.lstAffFacture = this.lstAffFacture.OrderByDescending(r => r.SequenceLigne).ToList();
                        break;
                    case 2:
                        if (isAsc)
                            this.lstAffFacture = this.lstAffFacture.OrderBy(r => r.Reference).ToList();
                        else
                            this.lstAffFacture = this.lstAffFacture.OrderByDescending(r => r.Reference).ToList();
                        break;
                    case 3:
                        if (isAsc)
                            this.lstAffFacture = this.lstAffFacture.OrderBy(r => r.CodeProd).ToList();
                        else
                            this.lstAffFacture = this.lstAffFacture.OrderByDescending(r => r.CodeProd).ToList();
                        break;
                    case 4:
                        if (isAsc)
                            this.lstAffFacture = this.lstAffFacture.OrderBy(r => r.Description).ToList();
                        else
                            this.lstAffFacture = this.lstAffFacture.OrderByDescending(r => r.Description).ToList();
                        break;
                    // Date sorts by the DateTime value, so the order is chronological, not by the
                    // displayed text.
                    case 5:
                        if (isAsc)
                            this.lstAffFacture = this.lstAffFacture.OrderBy(r => r.Date).ToList();
                        else
                            this.lstAffFacture = this.lstAffFacture.OrderByDescending(r => r.Date).ToList();
                        break;
                    case 6:
                        if (isAsc)
                            this.lstAffFacture = this.lstAffFacture.OrderBy(r => r.NomUsager).ToList();
                        else
                            this.lstAffFacture = this.lstAffFacture.OrderByDescending(r => r.NomUsager).ToList();
                        break;
                    // Action and provenance sort by enum number, which can differ from the
                    // alphabetical order of the displayed names.
                    case 7:
                        if (isAsc)
                            this.lstAffFacture = this.lstAffFacture.OrderBy(r => r.ActionPosee).ToList();
                        else
                            this.lstAffFacture = this.lstAffFacture.OrderByDescending(r => r.ActionPosee).ToList();
                        break;
                    case 8:
                        if (isAsc)
                            this.lstAffFacture = this.lstAffFacture.OrderBy(r => r.Provenance).ToList();
                        else
                            this.lstAffFacture = this.lstAffFacture.OrderByDescending(r => r.Provenance).ToList();
                        break;
                    // Before and after are compared as strings even when they hold prices, so
                    // ascending puts "10" ahead of "9.5".
                    case 9:
                        if (isAsc)
                            this.lstAffFacture = this.lstAffFacture.OrderBy(r => r.Avant).ToList();
                        else
                            this.lstAffFacture = this.lstAffFacture.OrderByDescending(r => r.Avant).ToList();
                        break;
                    case 10:
                        if (isAsc)
                            this.lstAffFacture = this.lstAffFacture.OrderBy(r => r.Apres).ToList();
                        else
                            this.lstAffFacture = this.lstAffFacture.OrderByDescending(r => r.Apres).ToList();
                        break;
                    case 11:
                        if (isAsc)
                            this.lstAffFacture = this.lstAffFacture.OrderBy(r => r.Commentaire).ToList();
                        else
                            this.lstAffFacture = this.lstAffFacture.OrderByDescending(r => r.Commentaire).ToList();
                        break;
                    case 12:
                        if (isAsc)
                            this.lstAffFacture = this.lstAffFacture.OrderBy(r => r.idSuccursale).ToList();
                        else
                            this.lstAffFacture = this.lstAffFacture.OrderByDescending(r => r.idSuccursale).ToList();
                        break;
                }
                //Implementing new data
                this.dgvHistoFacture.Rows.Clear();
                if (this.lstAffFacture.Count > 0) this.dgvHistoFacture.Rows.Add(this.lstAffFacture.Count);
                this.dgvHistoFacture.ClearSelection();
            }
        }

        /// <summary>
        /// Imprimmer l'historique.
        /// </summary>
        private void qImprimer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Does nothing when the grid has no rows, so a cleared screen cannot be printed.
            if (this.dgvHistoFacture.RowCount <= 0) return;
            frmImpressionDialog frmI;
            // The dialog title passed to frmImpressionDialog depends on the interface language.
            if (Langue.IsAnglais()) frmI = new frmImpressionDialog(frmImpressionDialog.quelRapport.historiqueFacture, "Inventory turnover ratio");
            else frmI = new frmImpressionDialog(frmImpressionDialog.quelRapport.historiqueFacture, "Invoice history");
            // The dialog is modal, so SortieSelectionnee is final once this call returns.
            frmI.ShowDialog();
            //Sortie du menu d'impression
            if (frmI.SortieSelectionnee == frmImpressionDialog.Sortie.annule) return;
            // The cursor is set back to Default before the report is built.
            this.Cursor = Cursors.Default;
            // initialization du Impression de rapport avec les listes.
            System.Drawing.Printing.PrinterSettings ps = null;
            // PrinterSettings are built only for printer output, with the chosen printer and copy
            // count; for the screen preview ps stays null.
            if (frmI.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
            {
                ps = new System.Drawing.Printing.PrinterSettings();
                ps.PrinterName = frmI.ImprimanteChoisie;
                ps.Copies = frmI.NbrCopies;
            }
            // The report takes lstAffFacture in its current order, so the last header sort carries
            // into the printout.
            ImpRapport ir = new ImpRapport(ps, ImpRapport.Rapport.historiqueFacture, this.lstAffFacture);
            // Printer output goes straight to ImpRapport.Imprimer, and no preview is shown.
            if (frmI.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante) ir.Imprimer();
            if (frmI.SortieSelectionnee == frmImpressionDialog.Sortie.ecran)
            {
                PrintPreviewDialog pp = new PrintPreviewDialog();
                // Disables the first toolbar button, whichever toolbar type the preview dialog
                // contains.
                foreach (Control c in pp.Controls) if (c is ToolStrip barre) barre.Items[0].Enabled = false; else if (c is System.Windows.Forms.ToolBar barreMono) barreMono.Buttons[0].Enabled = false; // Remove print button
                // The preview opens without blocking, as a child of this form's MDI parent,
                // maximized and at 100% zoom instead of auto zoom.
                pp.MdiParent = this.MdiParent;
                pp.PrintPreviewControl.AutoZoom = false;
                pp.PrintPreviewControl.Zoom = 1.0;
                pp.WindowState = FormWindowState.Maximized;
                // ImpRapport is assigned as the preview's document, so it is the object the
                // preview renders.
                pp.Document = ir;
                pp.Show();
            }
        }

        /// <summary>
        /// Lorsque on appuie sur le bouton quitter.
        /// </summary>
        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Closes the form; the filters and results are not kept.
            this.Close();
        }
    }
}
