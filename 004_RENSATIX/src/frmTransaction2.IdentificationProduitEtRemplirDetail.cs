/*
 * Identifies the product typed on the transaction form and rebuilds the detail grid from the
 * transaction's lines. The identification methods read txtProduit and lblStock to look up the
 * product, its category and its stock. Two of them also try the same text as an ensemble code, and
 * one routes every lookup through a command supplied by the caller. RemplirTblDetail opens one
 * connection and, when asked, reloads lstDetail for the selected invoice or for the whole
 * transaction. It then expands or collapses each ensemble group according to
 * lstIdTransactionEnsembleOuvert, sizes and formats the grid, hides the return-adjustment line and
 * recalculates totals. Grid rows and lstDetail entries stay index-aligned, and the row removal
 * near the end depends on this.
 */
namespace RENSATIX
{
    using MySqlConnector;
    using Qios.DevSuite.Components;
    using Qios.DevSuite.Components.Ribbon;
    using RENSATIX.CustomCtrl;
    using RENSATIX.Ensemble_produits;
    using RENSATIX.Entites;
    using RENSATIX.Strings;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Shared handler that selects a text box's whole content; the sender must be a TextBox or
        /// the cast throws.
        /// </summary>
        private void SelectAllEvent(object sender, EventArgs e)
        {
            TextBox box = (TextBox) sender;
            box.SelectAll();
        }

        /// <summary>
        /// The ref arguments are overwritten only when a lookup runs, so a blank product box or
        /// stock label leaves the caller's incoming value in place. lblStock must hold an integer
        /// string, otherwise Convert.ToInt32 throws.
        /// </summary>
        private void IdentifierProduitEnCours(ref Produit produit, ref Stock stck, ref Categories categorie, bool prendreDernierStckSiNull)
        {
            if (!string.IsNullOrWhiteSpace(this.txtProduit.Text))
            {
                produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(this.txtProduit.Text.Trim(), null, null, true);
            }
            if (!string.IsNullOrWhiteSpace(this.lblStock.Text))
            {
                stck = Singleton.GetInstance.GetDatabase.GetStock.GetStockParNumero(Convert.ToInt32(this.lblStock.Text), null, null);
            }
            if (produit != null)
            {
                int idCat = produit.categorie;
                // The category comes from the cached LstCategories2 list rather than a database
                // query, matched on the product's category id.
                categorie = Singleton.GetInstance.LstCategories2.Find(c => (c.IdCategorie == idCat));
                // With no stock number on screen, any category whose reservation mode is not
                // nonApplicable falls back to the product's last stock from billing.
                if ((stck == null) && (categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable))
                {
                    stck = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(produit.id, null, null, true);
                }
                else if (((stck == null) && (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)) && prendreDernierStckSiNull)
                {
                    stck = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(produit.id, null, null, true);
                }
            }
        }

        /// <summary>
        /// Same lookup as IdentifierProduitEnCours, with one addition: the product box text is also
        /// tried as an ensemble code, so produit and ensemble can both end up set from the same
        /// text.
        /// </summary>
        private void IdentifierProduitEnCoursInclureEnsembleProduit(ref Produit produit, ref Stock stck, ref Categories categorie, bool prendreDernierStckSiNull, ref EnsembleProduit ensemble)
        {
            if (!string.IsNullOrWhiteSpace(this.txtProduit.Text))
            {
                produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(this.txtProduit.Text.Trim(), null, null, true);
            }
            if (!string.IsNullOrWhiteSpace(this.lblStock.Text))
            {
                stck = Singleton.GetInstance.GetDatabase.GetStock.GetStockParNumero(Convert.ToInt32(this.lblStock.Text), null, null);
            }
            if (produit != null)
            {
                int idCat = produit.categorie;
                categorie = Singleton.GetInstance.LstCategories2.Find(c => (c.IdCategorie == idCat));
                if ((stck == null) && (categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable))
                {
                    stck = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(produit.id, null, null, true);
                }
                else if (((stck == null) && (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)) && prendreDernierStckSiNull)
                {
                    stck = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(produit.id, null, null, true);
                }
            }
            // Runs independently of the product result, so an ensemble is searched even when a
            // product with that number was found.
            if (!string.IsNullOrWhiteSpace(this.txtProduit.Text))
            {
                ensemble = Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(this.txtProduit.Text.Trim(), null, null);
            }
        }

        /// <summary>
        /// Same steps as IdentifierProduitEnCoursInclureEnsembleProduit, but every query goes
        /// through GetDatabase2 with the caller's command. The caller must therefore supply a
        /// command whose connection is already open.
        /// </summary>
        private void IdentifierProduitEnCoursInclureEnsembleProduit2(MySqlCommand commande, ref Produit produit, ref Stock stck, ref Categories categorie, bool prendreDernierStckSiNull, ref EnsembleProduit ensemble)
        {
            if (!string.IsNullOrWhiteSpace(this.txtProduit.Text))
            {
                produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParNumero(commande, this.txtProduit.Text.Trim());
            }
            if (!string.IsNullOrWhiteSpace(this.lblStock.Text))
            {
                stck = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParNumero(commande, Convert.ToInt32(this.lblStock.Text));
            }
            if (produit != null)
            {
                int idCat = produit.categorie;
                categorie = Singleton.GetInstance.LstCategories2.Find(c => (c.IdCategorie == idCat));
                if ((stck == null) && (categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable))
                {
                    stck = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDernierStockPourProduit(commande, produit.id);
                }
                else if (((stck == null) && (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)) && prendreDernierStckSiNull)
                {
                    stck = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDernierStockPourProduit(commande, produit.id);
                }
            }
            if (!string.IsNullOrWhiteSpace(this.txtProduit.Text))
            {
                ensemble = Singleton.GetInstance.GetDatabase2.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(commande, this.txtProduit.Text.Trim());
            }
        }

        /// <summary>
        /// Refills dgvDetail from lstDetail. loadFromDb selects whether lstDetail and
        /// lstLignesEnsembleDetail are reloaded or reused as they are; idtransactionensemble is
        /// only passed on to FormaterTblDetail2.
        /// </summary>
        private void RemplirTblDetail(bool loadFromDb, int idtransactionensemble = 0, bool factureprogressive = false)
        {
            // Stays 1 for the whole method; it is read only as the sold quantity of forfait lines
            // that are neither ensemble nor groupe.
            int ligne = 1;
            {
                // One connection serves every query below, including the status, formatting and
                // total helpers. It is closed only after CalculerTotal2 and the title update have
                // run.
                Connexion conne = new Connexion(true);
                conne.MySqlCommande.Connection.Open();
                MySqlCommand commande = conne.MySqlCommande;
                // Raised while the grid is being rebuilt and lowered again only after formatting
                // and selection restore are done.
                this.AfficherTblDetailEnCours = true;
                this.lstLocalisationSelectionne = new
                Dictionary<int, List<frmSelectionnerLocalisation.Selection>>();
                // The selected row index is saved before the rows are cleared so the selection can
                // be put back if that index still exists afterwards.
                int curRow = -1;
                if (this.dgvDetail.CurrentCell != null)
                {
                    curRow = this.dgvDetail.CurrentCell.RowIndex;
                }
                this.dgvDetail.Rows.Clear();
                foreach (DataGridViewColumn colonne in this.dgvDetail.Columns)
                {
                    colonne.ReadOnly = true;
                }
                if (loadFromDb)
                {
                    // A null or non-positive invoice value means no invoice is selected, and the
                    // else branch loads every line of the transaction instead.
                    if ((this.cmbFacture.SelectedValue != null) && (Convert.ToInt32(this.cmbFacture.SelectedValue) > 0))
                    {
                        int noLigne;
                        // Forfait invoices have no stored detail lines, so display lines are built
                        // from the invoice's forfait rows.
                        if ((this.cmbFacture.SelectedItem as Transaction.Facture).Type == Transaction.Facture.TypeDeFacture.forfaitaire)
                        {
                            noLigne = 1;
                            this.lstDetail = new List<Transaction.Detail>();
                            foreach (Transaction.Forfaitaire forfaitaire in Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetLstDtlForfaitaireParFacture(commande, Convert.ToInt32(this.cmbFacture.SelectedValue)))
                            {
                                // Forfait lines are numbered 1, 2, 3… in the order returned.
                                Transaction.Detail detailForfaitaire = new Transaction.Detail(0, this.transactionEnCours.IdTransaction, new int?(forfaitaire.IdFacture), noLigne);
                                detailForfaitaire.Cout = new decimal?(forfaitaire.Cout);
                                detailForfaitaire.Description = forfaitaire.Description;
                                detailForfaitaire.Prix = new decimal?(forfaitaire.Prix);
                                detailForfaitaire.PrixVente = forfaitaire.Prix;
                                detailForfaitaire.TypeLigne = Transaction.Detail.TypeDeLigne.forfaitaire;
                                if ((forfaitaire.TypeForfaitaire == Transaction.Forfaitaire.Type.ensemble) || (forfaitaire.TypeForfaitaire == Transaction.Forfaitaire.Type.groupe))
                                {
                                    detailForfaitaire.QteVendue = forfaitaire.Quantite;
                                    // Rounded to cents away from zero: for example, a quantity of
                                    // 3 at 12.345 gives 37.035, which becomes 37.04.
                                    detailForfaitaire.Total = Math.Round(forfaitaire.Quantite.GetValueOrDefault() * forfaitaire.Prix, 2, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    detailForfaitaire.QteVendue = new decimal?(ligne);
                                    detailForfaitaire.Total = forfaitaire.Prix;
                                }
                                noLigne++;
                                this.lstDetail.Add(detailForfaitaire);
                                if (!string.IsNullOrWhiteSpace(forfaitaire.Note))
                                {
                                    // A forfait's note becomes its own note line placed directly
                                    // after it, with number 0 and without advancing noLigne.
                                    Transaction.Detail detailNote = new Transaction.Detail(0, this.transactionEnCours.IdTransaction, new int?(forfaitaire.IdFacture), 0);
                                    detailNote.Description = forfaitaire.Note;
                                    detailNote.TypeLigne = Transaction.Detail.TypeDeLigne.note;
                                    this.lstDetail.Add(detailNote);
                                }
                            }
                        }
                        else
                        {
                            this.lstDetail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacturePourAffichage(commande, this.transactionEnCours.IdTransaction, Convert.ToInt32(this.cmbFacture.SelectedValue));
                        }
                        // Collects detail and note lines that belong to an ensemble
                        // (IdTransactionEnsemble above 0). This list is kept even when the lines
                        // are removed from lstDetail, so a collapsed group can be re-expanded
                        // later without reloading.
                        this.lstLignesEnsembleDetail = this.lstDetail.FindAll(d => ((d.TypeLigne == Transaction.Detail.TypeDeLigne.detail) || (d.TypeLigne == Transaction.Detail.TypeDeLigne.note)) && (d.IdTransactionEnsemble.HasValue ? (d.IdTransactionEnsemble.Value > 0) : false));
                        // Statuses are computed for ensemble detail lines only, and never on a
                        // quote (soumission).
                        if (this.transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                        {
                            this.lstLignesEnsembleDetail.ForEach(delegate (Transaction.Detail d)
                            {
                                if (d.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
                                {
                                    d.StatutEnCours = d.DeterminerStatut(conne.MySqlCommande);
                                }
                            });
                        }
                        if (Singleton.GetInstance.GetInventaireCamionActif)
                        {
                            this.lstInventaireCamionDtl = Singleton.GetInstance.GetDatabase2.GetInventaireCamion.GetLstInventaireCamionDetailParIdTransactionFinale(commande, this.transactionEnCours.IdTransaction);
                        }
                    }
                    else
                    {
                        this.lstDetail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParTransacPourAffichage(commande, this.transactionEnCours.IdTransaction);
                        if (this.qitmAffLignesNonFact.Checked)
                        {
                            // When the unbilled-lines option is checked, every line already tied
                            // to an invoice (IdFacture above 0) is dropped.
                            this.lstDetail.RemoveAll(dtl => (dtl.IdFacture.HasValue ? (dtl.IdFacture.Value > 0) : false));
                        }
                        this.lstLignesEnsembleDetail = this.lstDetail.FindAll(d => ((d.TypeLigne == Transaction.Detail.TypeDeLigne.detail) || (d.TypeLigne == Transaction.Detail.TypeDeLigne.note)) && (d.IdTransactionEnsemble.HasValue ? (d.IdTransactionEnsemble.Value > 0) : false));
                        if (this.transactionEnCours.TypeTransaction != Transaction.TypeDeTransaction.soumission)
                        {
                            this.lstLignesEnsembleDetail.ForEach(delegate (Transaction.Detail d)
                            {
                                if (d.TypeLigne == Transaction.Detail.TypeDeLigne.detail)
                                {
                                    d.StatutEnCours = d.DeterminerStatut(conne.MySqlCommande);
                                }
                            });
                        }
                        if (Singleton.GetInstance.GetInventaireCamionActif)
                        {
                            this.lstInventaireCamionDtl = Singleton.GetInstance.GetDatabase2.GetInventaireCamion.GetLstInventaireCamionDetailParIdTransactionFinale(commande, this.transactionEnCours.IdTransaction);
                        }
                    }
                }
                // A separate snapshot of the ensemble headers, so the loop can insert into and
                // remove from lstDetail without breaking its own enumeration.
                List<Transaction.Detail> lstEnDtl = this.lstDetail.FindAll(d => ((d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble) && d.IdTransactionEnsemble.HasValue));
                foreach (Transaction.Detail dtl in lstEnDtl)
                {
                    // Header total is the sum of each member detail line's quantity times sale
                    // price, rounded to cents per line. A null quantity counts as 0, and note
                    // lines are excluded.
                    decimal totalEnsemble = this.lstLignesEnsembleDetail.FindAll(d2 => ((d2.TypeLigne == Transaction.Detail.TypeDeLigne.detail) && (d2.IdTransactionEnsemble == dtl.IdTransactionEnsemble))).Sum<Transaction.Detail>(t => Math.Round(((t.QteVendue.HasValue ? t.QteVendue.Value : 0M) * t.PrixVente), 2, MidpointRounding.AwayFromZero));
                    Transaction.Detail detailHeader = this.lstDetail.Find(d => ((d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble) && (d.IdTransactionEnsemble == dtl.IdTransactionEnsemble)));
                    if (detailHeader != null)
                    {
                        detailHeader.Total = totalEnsemble;
                        // With the unbilled filter on, an ensemble that has no member detail lines
                        // left is removed entirely, header included.
                        if (this.qitmAffLignesNonFact.Checked && (this.lstLignesEnsembleDetail.Count<Transaction.Detail>(d => ((d.TypeLigne == Transaction.Detail.TypeDeLigne.detail) && (d.IdTransactionEnsemble == dtl.IdTransactionEnsemble))) == 0))
                        {
                            this.lstDetail.RemoveAll(d => (d.IdTransactionEnsemble == dtl.IdTransactionEnsemble));
                            continue;
                        }
                    }
                    // Collapsed ensemble (no open list, or its id is not in it): its member detail
                    // and note lines and its closing line are removed, leaving the header and any
                    // ensemble note.
                    if ((this.lstIdTransactionEnsembleOuvert == null) || !this.lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value))
                    {
                        this.lstDetail.RemoveAll(d => ((d.TypeLigne == Transaction.Detail.TypeDeLigne.finensemble) && (d.IdTransactionEnsemble == dtl.IdTransactionEnsemble)));
                        this.lstDetail.RemoveAll(d => (((d.TypeLigne == Transaction.Detail.TypeDeLigne.detail) || (d.TypeLigne == Transaction.Detail.TypeDeLigne.note)) && (d.IdTransactionEnsemble == dtl.IdTransactionEnsemble)));
                    }
                    else if ((!loadFromDb && this.lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value)) && (this.lstDetail.Count<Transaction.Detail>(d => (d.IdTransactionEnsemble.HasValue && (d.IdTransactionEnsemble.Value == dtl.IdTransactionEnsemble.Value)) && (d.TypeLigne == Transaction.Detail.TypeDeLigne.detail)) == 0))
                    {
                        // Members are restored in order of IdLigneTransaction, then TypeLigne.
                        List<Transaction.Detail> lstNew = (from dt in this.lstLignesEnsembleDetail.FindAll(d => (d.IdTransactionEnsemble.HasValue && (d.IdTransactionEnsemble.Value == dtl.IdTransactionEnsemble)))
                            orderby dt.IdLigneTransaction, dt.TypeLigne
                            select dt).ToList<Transaction.Detail>();
                        // Offset 1 places the members right after the header. It becomes 2 when an
                        // ensemble note exists for the group, so that note stays between the
                        // header and the members.
                        int noOffset = 1;
                        if (this.lstDetail.Find(d => ((d.TypeLigne == Transaction.Detail.TypeDeLigne.noteensemble) && (d.IdTransactionEnsemble == dtl.IdTransactionEnsemble))) != null)
                        {
                            noOffset++;
                        }
                        this.lstDetail.InsertRange(this.lstDetail.IndexOf(dtl) + noOffset, lstNew);
                        Transaction.Detail item = new Transaction.Detail(0, this.transactionEnCours.IdTransaction, null, dtl.Ligne) {
                            IdTransactionEnsemble = dtl.IdTransactionEnsemble,
                            TypeLigne = Transaction.Detail.TypeDeLigne.finensemble
                        };
                        // A closing line is added after the inserted members. For example, with
                        // the header at index 4, an ensemble note and 3 members, the members go to
                        // 6–8 and the closing line to 4 + 3 + 2 = 9.
                        this.lstDetail.Insert((this.lstDetail.IndexOf(dtl) + lstNew.Count) + noOffset, item);
                    }
                    else
                    {
                        // After a reload the open group's members are already in lstDetail, so
                        // only the closing line is inserted, placed past the member count taken
                        // from lstLignesEnsembleDetail.
                        if (loadFromDb && this.lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value))
                        {
                            Transaction.Detail item = new Transaction.Detail(0, this.transactionEnCours.IdTransaction, null, dtl.Ligne) {
                                IdTransactionEnsemble = dtl.IdTransactionEnsemble,
                                TypeLigne = Transaction.Detail.TypeDeLigne.finensemble
                            };
                            int noOffset = 1;
                            if (this.lstDetail.Find(d => ((d.TypeLigne == Transaction.Detail.TypeDeLigne.noteensemble) && (d.IdTransactionEnsemble == dtl.IdTransactionEnsemble))) != null)
                            {
                                noOffset++;
                            }
                            this.lstDetail.Insert((this.lstDetail.IndexOf(dtl) + this.lstLignesEnsembleDetail.FindAll(d => (d.IdTransactionEnsemble.HasValue && (d.IdTransactionEnsemble.Value == dtl.IdTransactionEnsemble))).Count) + noOffset, item);
                        }
                    }
                }
                if (this.lstDetail.Count > 0)
                {
                    // Creates one grid row per lstDetail entry; filling them is left to
                    // FormaterTblDetail2, which receives the same command and the Parametre loaded
                    // just before.
                    this.dgvDetail.Rows.Add(this.lstDetail.Count);
                }
                Parametre param = new Parametre(commande, null, null, true);
                this.FormaterTblDetail2(commande, param, idtransactionensemble, loadFromDb);
                if (loadFromDb)
                {
                    // A reload forgets any previously hidden return-adjustment line; without a
                    // reload the earlier one is kept unless a new match is found below.
                    this.dtlCodeAjustementRetour = null;
                }
                if (!param.AfficherCodeRetourTransaction)
                {
                    // The hidden line is a returned or credited detail line for the configured
                    // return-adjustment product, with quantity -1 and no price.
                    Transaction.Detail detailAjustementRetour = this.lstDetail.Find(d => (((((d.TypeLigne == Transaction.Detail.TypeDeLigne.detail) && (d.StatutEnCours != null)) && (d.StatutEnCours.Contains(Transaction.Detail.Statut.retourne) || d.StatutEnCours.Contains(Transaction.Detail.Statut.crediter))) && (
                        d.IdProduit == param.IdProduitAjustementRetourMarchandise)) && ((d.QteVendue == -1M) && !d.Prix.HasValue)));
                    if (detailAjustementRetour != null)
                    {
                        this.dtlCodeAjustementRetour = detailAjustementRetour;
                        // The grid row is removed first, because its index is read from lstDetail
                        // before the entry is removed from the list.
                        this.dgvDetail.Rows.Remove(this.dgvDetail.Rows[this.lstDetail.IndexOf(detailAjustementRetour)]);
                        this.lstDetail.Remove(detailAjustementRetour);
                    }
                }
                if ((curRow >= 0) && (curRow < this.dgvDetail.RowCount))
                {
                    // Any exception from selecting or scrolling is ignored, so the refresh still
                    // completes.
                    try
                    {
                        this.dgvDetail.Rows[curRow].Cells[0].Selected = true;
                        this.dgvDetail.FirstDisplayedScrollingRowIndex = curRow;
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    this.dgvDetail.ClearSelection();
                }
                this.qitmFacturer.Title = Strings.en_CA.transaction.Facturation;
                this.AfficherTblDetailEnCours = false;
                this.lstBonDeTravail = null;
                this.lstCommandePoseur = null;
                // Totals are recalculated after the hidden line is removed, while the connection
                // is still open.
                this.CalculerTotal2(commande);
                this.tabControlAdv1.SelectedTab = this.tabEntete;
                this.ChangerTitreSurSelectionLivraison();
                conne.MySqlCommande.Connection.Close();
                conne.Dispose();
            }
        }
    }
}
