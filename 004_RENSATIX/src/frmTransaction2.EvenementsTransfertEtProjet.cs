/*
 * Handles the transaction form's events for transferring detail lines, editing detailed
 * installations and manufacturing procedures, choosing a customer or contractor project, and
 * opening balance, reservation and stock-order dialogs. Most handlers find the current line
 * through detailEnCours or through the selected row of dgvDetail, which indexes lstDetail
 * directly. They then open a modal dialog and push its result back into the entry text boxes or
 * into the grid rows. After some dialogs the handler invokes qitmRafraichir_MenuItemActivated.
 * When a price is written into a grid row, CalculerTotal follows. The chosen project's id is kept
 * in txtProjet.Tag and is only accepted when the project belongs to the customer typed in
 * txtClient.
 */
using Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Qios.DevSuite.Charting.Win;
using System.Reflection;
using RENSATIX.Comptabilite;
using Qios.DevSuite.PersistSettings;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using DevExpress.XtraReports.UI;
using Google.Apis.Storage.v1.Data;
using RENSATIX.Ensemble_produits;
using System.Windows.Automation;
using RENSATIX.CustomCtrl;
using DevExpress.XtraNavBar;
using static RENSATIX.Entites.Transaction;
using DevExpress.Charts.Native;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraReports.Native.Command;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        #region Événements

        #region Qtoolitem
        /// <summary>
        /// Collects the lines flagged Transferer, replaces product-set header lines by their
        /// component detail lines, and hands the result to frmTransfertBV.
        /// </summary>
        private void qitmTransfert_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Commits a pending cell edit first so that a checkbox just ticked in the grid is
            // already written into lstDetail's Transferer flags before they are read.
            if (dgvDetail.IsCurrentCellDirty) dgvDetail.EndEdit();

            // Builds a separate list so that adding component lines and removing header lines
            // below leaves lstDetail itself untouched.
            List<Transaction.Detail> lst = new List<Detail>();
            lst.AddRange(lstDetail.FindAll(d => d.Transferer));

            // For each flagged set header, component lines are pulled from lstLignesEnsembleDetail
            // by matching IdTransactionEnsemble. For example, a ticked header with set id 12
            // brings in every detail-type line carrying id 12.
            foreach (var dtl in lst.FindAll(d => d.TypeLigne == Detail.TypeDeLigne.ensemble && d.Transferer && d.IdTransactionEnsemble.HasValue))
            {
                // Sets whose id is in lstIdTransactionEnsembleOuvert are skipped here, so their
                // detail lines come only from the flagged rows of lstDetail gathered above.
                if (!lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value))
                {
                    lstLignesEnsembleDetail.FindAll(dt => dt.IdTransactionEnsemble == dtl.IdTransactionEnsemble
                    && dt.TypeLigne == RENSATIX.Entites.Transaction.Detail.TypeDeLigne.detail)
                        .ForEach(d =>
                        {
                            // Only component lines that PeutSelectionne allows in the transfer
                            // column are added. A flagged header does not force every one of its
                            // lines into the transfer.
                            if (PeutSelectionne(d, ColTransfert.Name))
                           {
                                lst.Add(d);
                            }
                        });
                }
            }
            // Header lines are dropped once expanded, so only detail lines reach the transfer
            // dialog. If only headers were ticked and none of their lines qualified, the list ends
            // up empty.
            lst.RemoveAll(d => d.TypeLigne == Detail.TypeDeLigne.ensemble);

            // An empty selection is passed as null rather than as an empty list.
            if (lst.Count > 0)
            {
                frmTransfertBV frm = new frmTransfertBV(this.transactionEnCours, lst);
                frm.ShowDialog();
            }
            else
            {
                frmTransfertBV frm = new frmTransfertBV(this.transactionEnCours,null);
                frm.ShowDialog();
            }
            
            // The refresh runs after the dialog closes, whatever was done in it.
            qitmRafraichir_MenuItemActivated(null, null);
        }
        #endregion
        #region Bouton
        /// <summary>
        /// Chooses one of four paths in order. Path one is a detailed installation for a submission
        /// or sale voucher whose category is an installation. Path two reopens a line already
        /// stored as detailed. Path three edits manufacturing procedures. Path four opens the
        /// product-set search when no other path applies.
        /// </summary>
        private void btnInstallationDetaille_Click(object sender, EventArgs e)
        {
            Produit prod = null;
            Stock stock = null;
            Categories categorie = null;
            Ensemble_produits.EnsembleProduit ensemble = null;
            // Fills prod, stock, categorie and ensemble through ref arguments from the product
            // being entered or edited.
            IdentifierProduitEnCoursInclureEnsembleProduit(ref prod, ref stock, ref categorie, true, ref ensemble);

            // prixSeraModifie becomes true when the line belongs to a product set whose header
            // line has a PrixVente above zero. In that case several branches leave the price and
            // discount fields locked and do not write a new price into the grid row.
            bool prixSeraModifie = false;
            if (detailEnCours != null && detailEnCours.IdTransactionEnsemble.HasValue)
            {
                Detail dEnsemble = lstDetail.Find(d => d.IdTransactionEnsemble == detailEnCours.IdTransactionEnsemble
                    && d.TypeLigne == Detail.TypeDeLigne.ensemble);
                if (dEnsemble != null && dEnsemble.PrixVente > 0)
                    prixSeraModifie = true;
            }
            else if (idTransactionEnsembleMenuEnCours.HasValue && !this.dgvDetail.Enabled)
            {
                Detail dEnsemble = lstDetail.Find(d => d.IdTransactionEnsemble == idTransactionEnsembleMenuEnCours.Value
                    && d.TypeLigne == Detail.TypeDeLigne.ensemble);
                if (dEnsemble != null && dEnsemble.PrixVente > 0)
                    prixSeraModifie = true;
            }

            // The first path also requires that GetControleInstallation does not report the
            // control as used for this transaction.
            if (categorie != null
                && (typeEnCours == TypeDeTransaction.soumission || typeEnCours == TypeDeTransaction.bonDeVente)
                && categorie.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.installation
                && !Singleton.GetInstance.GetDatabase.GetControleInstallation.UtiliseLeControle(transactionEnCours.IdTransaction))
            {

                // A new line has no id yet, so the dialog receives 0, the typed description and
                // the in-memory lstInstallationDetaille. That list is then replaced by whatever
                // the dialog returns.
                if (detailEnCours == null)
                {
                    //Pour les nouvelles installations
                    frmInstallationDetaille frm = new frmInstallationDetaille(transactionEnCours, 0, txtDescription.Text.Trim(), lstInstallationDetaille);
                    frm.ShowDialog();
                    lstInstallationDetaille = frm.lstInstallations;
                    // With installations present, the line is locked to quantity 1, and its cost
                    // and price become sums of per-item amounts rounded away from zero. For
                    // example, 3 × 1.335 = 4.005 rounds to 4.01, and adding 1 × 5.00 gives 9.01.
                    // An item with no Prix counts as 0.
                    if (lstInstallationDetaille != null && lstInstallationDetaille.Count > 0)
                    {
                        txtEscompte.Enabled = false;

                        txtQte.Enabled = false;
                        txtQte.Text = 1.ToString("N2");
                        
                        txtCout.Enabled = false;
                        txtCout.Text = lstInstallationDetaille.Sum(i => Math.Round(i.Quantite * i.Cout, 2, MidpointRounding.AwayFromZero)).ToString("C");
                        txtPrix.Enabled = false;
                        txtPrix.Text = lstInstallationDetaille.Sum(i => Math.Round(i.Quantite * (i.Prix.HasValue ? i.Prix.Value : 0), 2, MidpointRounding.AwayFromZero)).ToString("C");
                        // The price label's click is disabled along with txtPrix so the price
                        // cannot be changed through the label either.
                        EnableLblPrixClick(false);
                        txtNote.Focus();
                    }
                    else
                    {
                        // Without installations, quantity and cost are reopened. Price and
                        // discount are reopened only when the set price does not govern the line.
                        txtQte.Enabled = true;
                        txtCout.Enabled = true;
                        if (!prixSeraModifie)
                        {
                            txtPrix.Enabled = true;
                            EnableLblPrixClick(true);
                            txtEscompte.Enabled = true;
                        }
                    }
                }
                else
                {
                    //Pour modifier ligne détaillée
                    frmInstallationDetaille frm = new frmInstallationDetaille(transactionEnCours, detailEnCours.IdLigneTransaction, detailEnCours.Description,
                        Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(detailEnCours.IdLigneTransaction, false));
                    // For an existing line, the dialog is loaded from the stored installations of
                    // IdLigneTransaction. The list is read again from the database after it
                    // closes, so the totals reflect what the dialog saved.
                    frm.ShowDialog();
                    List<InstallationDetaille> lstInstallations = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(detailEnCours.IdLigneTransaction, false);
                    if (lstInstallations != null && lstInstallations.Count > 0)
                    {
                        txtEscompte.Enabled = false;

                        txtQte.Enabled = false;
                        txtQte.Text = 1.ToString("N2");
                        
                        txtCout.Enabled = false;
                        txtCout.Text = lstInstallations.Sum(i => Math.Round(i.Quantite * i.Cout, 2, MidpointRounding.AwayFromZero)).ToString("C");
                        if (!prixSeraModifie)
                        {
                            txtPrix.Enabled = false;
                            txtPrix.Text = lstInstallations.Sum(i => Math.Round(i.Quantite * (i.Prix.HasValue ? i.Prix.Value : 0), 2, MidpointRounding.AwayFromZero)).ToString("C");
                            EnableLblPrixClick(false);
                            //MAJ de la grille (Pour changer la couleur des cellules)
                            lstDetail[dgvDetail.CurrentCell.RowIndex].Prix = Methodes.champDecimal(txtPrix.Text);
                            // The same price goes into PrixVente, PrixRegulier and Total of the
                            // row under the current cell, matching the quantity forced to 1. This
                            // assumes dgvDetail.CurrentCell is set and that its row index matches
                            // the lstDetail index.
                            lstDetail[dgvDetail.CurrentCell.RowIndex].PrixVente = Methodes.champDecimal(txtPrix.Text);
                            lstDetail[dgvDetail.CurrentCell.RowIndex].PrixRegulier = Methodes.champDecimal(txtPrix.Text);
                            lstDetail[dgvDetail.CurrentCell.RowIndex].Total = Methodes.champDecimal(txtPrix.Text);
                        }
                        txtNote.Focus();
                        dgvDetail.Refresh();
                        // Totals are recomputed only after the grid row has received the new
                        // price.
                        CalculerTotal();
                    }
                    else
                    {
                        // Cost is reopened in every case. Quantity, price and discount are
                        // reopened only when the set price does not govern the line.
                        txtCout.Enabled = true;
                        if (!prixSeraModifie)
                        {
                            txtQte.Enabled = true;
                            txtPrix.Enabled = true;
                            txtEscompte.Enabled = true;
                            EnableLblPrixClick(true);
                        }
                    }
                }
            }
            else if (detailEnCours != null && RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetInstallationDetaille.EstDetaille(detailEnCours.IdLigneTransaction))
            {
                //pour les installations modifiées
                frmInstallationDetaille frm = new frmInstallationDetaille(transactionEnCours, detailEnCours.IdLigneTransaction, detailEnCours.Description,
                    Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(detailEnCours.IdLigneTransaction, false));
                // This path is reached for any line already stored as detailed, even when the
                // transaction type or category would not have opened the first path.
                frm.ShowDialog();
                List<InstallationDetaille> lstInstallations = Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(detailEnCours.IdLigneTransaction, false);
                if (lstInstallations != null && lstInstallations.Count > 0)
                {
                    txtEscompte.Enabled = false;

                    txtQte.Enabled = false;
                    txtQte.Text = 1.ToString("N2");
                    
                    txtCout.Enabled = false;
                    txtCout.Text = lstInstallations.Sum(i => Math.Round(i.Quantite * i.Cout, 2, MidpointRounding.AwayFromZero)).ToString("C");
                    // Unlike the previous path, txtPrix and the price label are locked whatever
                    // prixSeraModifie is. Only the price text and the grid update depend on it.
                    txtPrix.Enabled = false;
                    EnableLblPrixClick(false);
                    if (!prixSeraModifie)
                    {
                        txtPrix.Text = lstInstallations.Sum(i => Math.Round(i.Quantite * (i.Prix.HasValue ? i.Prix.Value : 0), 2, MidpointRounding.AwayFromZero)).ToString("C");
                        //MAJ de la grille (Pour changer la couleur des cellules)
                        lstDetail[dgvDetail.CurrentCell.RowIndex].Prix = Methodes.champDecimal(txtPrix.Text);
                        // This path writes Prix, PrixVente and Total to the current row.
                        lstDetail[dgvDetail.CurrentCell.RowIndex].PrixVente = Methodes.champDecimal(txtPrix.Text);
                        lstDetail[dgvDetail.CurrentCell.RowIndex].Total = Methodes.champDecimal(txtPrix.Text);
                    }
                    txtNote.Focus();
                    dgvDetail.Refresh();
                    CalculerTotal();
                }
                else
                {
                    txtCout.Enabled = true;
                    if (!prixSeraModifie)
                    {
                        txtQte.Enabled = true;
                        txtPrix.Enabled = true;
                        txtEscompte.Enabled = true;
                        EnableLblPrixClick(true);
                    }
                }
            }
            else if (Singleton.GetInstance.GetModuleFabricationActif && (typeEnCours == Transaction.TypeDeTransaction.soumission || typeEnCours == Transaction.TypeDeTransaction.bonDeVente) && (categorie != null
                && (categorie.ModeDeReservation != Categories.ModeReservation.nonApplicable || categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)))
            {
                // The third path needs the manufacturing module, a submission or sale voucher, and
                // a category that either has a reservation mode or is marked nonGestionInventaire.
                List<Detail.DetailProcedeFabrication> lstproc = new List<Detail.DetailProcedeFabrication>();

                if (detailEnCours != null)
                {
                    // The cached lstProcedes is reused when it already holds procedures for this
                    // line. Otherwise the procedures are loaded from the database and replace the
                    // cache, so a second click skips the query.
                    if (lstProcedes != null && lstProcedes.Count(p => p.IdTransactionDetail == (detailEnCours == null ? 0 : detailEnCours.IdLigneTransaction)) > 0)
                    {
                        lstproc.AddRange(lstProcedes);
                    }
                    else
                    {
                        // A dedicated connection is opened for this single query and is closed and
                        // disposed right after it.
                        Connexion connexion = new Connexion();
                        connexion.MySqlCommande.Connection.Open();

                        lstproc = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProcedeParIdTransactionDetail(connexion.MySqlCommande,
                            detailEnCours.IdLigneTransaction, Langue.IsAnglais(), true);

                        lstProcedes = new List<Transaction.Detail.DetailProcedeFabrication>();
                        lstProcedes.AddRange(lstproc);
                        connexion.MySqlCommande.Connection.Close();
                        connexion.Dispose();
                    }
                }
                else if (lstProcedes != null)
                    lstproc.AddRange(lstProcedes);

                // Sums the cost and price of the procedures already counted in the line, matched
                // by line id (0 for a new line), so that the dialog's totals replace them instead
                // of adding to them.
                decimal coutactuel = 0, prixactuel = 0;

                if (lstproc != null)
                {
                    lstproc.ForEach(p =>
                    {
                        if (p.IdTransactionDetail == (detailEnCours == null ? 0 : detailEnCours.IdLigneTransaction))
                        {
                            coutactuel += p.Cout;
                            prixactuel += p.Prix;
                        }
                    });
                }
                // The dialog receives the shared lstProcedes list. On confirmation it hands back
                // its own list, which becomes the new cache.
                frmProcedeTransaction frm = new frmProcedeTransaction(detailEnCours == null ? 0 : detailEnCours.IdLigneTransaction,
                    prod.id, lstProcedes);
                frm.ShowDialog();
                if (frm.ConfirmerClicked)
                {
                    lstProcedes = frm.lstProcedes;
                    // The new amount equals the current field, plus the dialog's total, minus the
                    // old procedure total. For example, a cost of 150 with old procedures of 40
                    // and a new total of 55 gives 150 + 55 − 40 = 165.
                    txtCout.Text = (Methodes.champDecimal(txtCout.Text) + frm.CoutTotal - coutactuel).ToString("C");
                    txtPrix.Text = (Methodes.champDecimal(txtPrix.Text) + frm.PrixTotal - prixactuel).ToString("C");

                    // An existing line whose cost or price changed is saved at once, but only when
                    // it still holds the same product.
                    if (detailEnCours != null && (detailEnCours.Cout.GetValueOrDefault() != Methodes.champDecimal(txtCout.Text)
                        || detailEnCours.Prix.GetValueOrDefault() != Methodes.champDecimal(txtPrix.Text)) && detailEnCours.IdProduit.GetValueOrDefault() == prod.id)
                    {
                        btnEnregistrerLigneDetail_Click(null, null);
                    }
                }
                else
                {
                    // On cancel the form is refreshed.
                    qitmRafraichir_MenuItemActivated(null, null);
                }
            }
            else
            {
                //Si la catégorie n'utilise pas l'installation détaillée ouvre la recherche d'ensemble produit
                frmRechercheEnsembleProduits frm = new frmRechercheEnsembleProduits();
                frm.ShowDialog();
                // A blank or whitespace code means the search was closed without a choice, and
                // nothing changes.
                if (String.IsNullOrWhiteSpace(frm.CodeEnsembleSelectionne)) return;
                else
                {
                    // The chosen code is put in txtProduit and flagged as Modified, as a typed
                    // change would be. The validating handler is then called directly so the
                    // chosen set goes through the same product lookup as a typed entry.
                    txtProduit.Text = frm.CodeEnsembleSelectionne;
                    txtProduit.Modified = true;
                    txtProduit_Validating(null, null);
                }
            }
        }
        private void btnCreerModifierClient_Click(object sender, EventArgs e)
        {
            // Stops without opening the customer form when frmAutorisation.Autoriser refuses
            // "FicheClient".
            if (!frmAutorisation.Autoriser("FicheClient", "")) return;

            Comptabilite.frmClient frm;
            // With an online order, the customer form is built from that order. Otherwise it
            // starts from the customer number typed in txtClient.
            if (CommandeEnLigne != null)
            {
                frm = new Comptabilite.frmClient(CommandeEnLigne, Comptabilite.frmClient.ActionApresEnregistrement.fermer);
                frm.ShowDialog();
            }
            else
            {
                frm = new Comptabilite.frmClient(Comptabilite.frmClient.Module.client, txtClient.Text.Trim(),Comptabilite.frmClient.ActionApresEnregistrement.fermer);
                frm.ShowDialog();
            }

            // An empty number means no customer was chosen, and the current customer stays.
            if (String.IsNullOrWhiteSpace(frm.NumeroClientSelectionne)) return;

            txtClient.Text = frm.NumeroClientSelectionne;
            txtClient.Modified = true;
            // The customer validation runs before the sale type is set.
            txtClient_Validating(null, null);
            // For online orders, the default sale type from the online parameters is applied last,
            // so it takes precedence over any value the customer validation chose. A missing or
            // non-positive id leaves the type as is.
            if (CommandeEnLigne != null && Singleton.GetInstance.Parametre.GetParamEnLigne.IdTypeVenteDefaut.HasValue
                       && Singleton.GetInstance.Parametre.GetParamEnLigne.IdTypeVenteDefaut.Value > 0)
                cmbTypeVente.SelectedValue = Singleton.GetInstance.Parametre.GetParamEnLigne.IdTypeVenteDefaut.Value;
           
        }
        private void mnuReserveUlterieure_Click(object sender, EventArgs e)
        {
            // Works only when exactly one cell is selected. Its row index picks the line in
            // lstDetail.
            if (dgvDetail.SelectedCells.Count != 1) return;
            Transaction.Detail d = lstDetail[dgvDetail.SelectedCells[0].RowIndex];
            frmRappelTransaction frm = new frmRappelTransaction(transactionEnCours.IdTransaction, d);
            frm.ShowDialog();
            qitmRafraichir_MenuItemActivated(null, null);
        }  
        private void btnRechercherProjet_Click(object sender, EventArgs e)
        {
            if (transactionEnCours == null)
                return;

            
            Client client = null;
            
            // A blank customer field, or a number with no match, leaves client null and stops with
            // a message.
            if(!String.IsNullOrWhiteSpace(txtClient.Text))
                client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
            if (client == null)
            {
                string msg = Langue.IsAnglais()?"You must first select a customer for this transaction" : "Vous devez en premier lieu sélectionner un client pour cette transaction"; 
                MessageBox.Show(msg, "Attention");
                return;
            }
            // The search is limited to contractor projects for this customer and transaction. The
            // using block disposes the dialog after its choice is read.
            using (frmRechercheProjet frm = new frmRechercheProjet(BO.ProjetClientRecherche.TypeProjet.contracteur, client.IdClient, transactionEnCours.IdTransaction))
            {
                frm.ShowDialog();
                // An IdProjet of zero or less means no project was chosen.
                if (frm.IdProjet <= 0)
                    return;

                ProjetContracteur projet = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(frm.IdProjet);

                // The project's name goes into txtProjet.Text and its id into Tag. A project from
                // another customer is refused and the fields keep their previous values.
                if (projet != null && projet.IdClient == client.IdClient)
                {
                    txtProjet.Text = projet.Nom;
                    txtProjet.Tag = projet.Id;
                }
                else if (projet != null && projet.IdClient != client.IdClient)
                {
                    string msg = Langue.IsAnglais() ? "The customer of the project and the transaction must be the same" : "Le client du projet et de la transaction doit être le même";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
            }
        }
        private void txtProjet_Validating(object sender, CancelEventArgs e)
        {
            
            // An empty field clears the stored project id, so the transaction no longer holds a
            // project.
            if (String.IsNullOrWhiteSpace(txtProjet.Text))
            {
                txtProjet.Tag = null;
                return;
            }
            Client client = null;
            if (!String.IsNullOrWhiteSpace(txtClient.Text))
                client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());

            if (client == null)
            {
                string msg = Langue.IsAnglais() ? "You must first select a customer for this transaction" : "Vous devez en premier lieu sélectionner un client pour cette transaction";
                MessageBox.Show(msg, "Attention");
                return;
            }
            

            // Looks up contractor projects by the typed text. The number of matches decides
            // whether a choice dialog opens, the single match is taken, or the field is cleared.
            List<ProjetContracteur> lstProjet = Singleton.GetInstance.GetDatabase.GetFacturation.GetListeProjetContracteurParNumeroEtNom(txtProjet.Text.Trim());

            if (lstProjet.Count > 1)
            {
                // With several matches, the search dialog is filtered by the typed text rather
                // than by customer. The customer check is applied only after a project is chosen.
                using (frmRechercheProjet frm = new frmRechercheProjet(BO.ProjetClientRecherche.TypeProjet.contracteur, txtProjet.Text.Trim()))
                {
                    frm.ShowDialog();
                    if (frm.IdProjet <= 0)
                        return;

                    ProjetContracteur projet = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(frm.IdProjet);

                    if (projet != null && projet.IdClient == client.IdClient)
                    {
                        txtProjet.Text = projet.Nom;
                        txtProjet.Tag = projet.Id;
                    }
                    else if (projet != null && projet.IdClient != client.IdClient)
                    {
                        string msg = Langue.IsAnglais() ? "The customer of the project and the transaction must be the same" : "Le client du projet et de la transaction doit être le même";
                        MessageBox.Show(msg, "Attention");
                        return;
                    }
                }
            }
            else if (lstProjet.Count == 1)
            {
                // A single match is taken directly when the project belongs to the customer.
                if (lstProjet[0].IdClient != client.IdClient)
                {
                    string msg = Langue.IsAnglais() ? "The customer of the project and the transaction must be the same" : "Le client du projet et de la transaction doit être le même";
                    MessageBox.Show(msg, "Attention");
                    return;
                }
                txtProjet.Text = lstProjet[0].Nom;
                txtProjet.Tag = lstProjet[0].Id;
            }
            else
            {
                // With no match, the text and the stored id are both cleared, and focus returns to
                // the field for a new entry.
                string msgg = "Aucun projet trouvé";
                if (Langue.IsAnglais())
                    msgg = "No project found";

                MessageBox.Show(msgg, "Attention");
                
                txtProjet.ResetText();
                txtProjet.Tag = null;
                txtProjet.Focus();
            }
        }


        private void qitmSoumissionMultiple_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            frmProjetGestion frm = new frmProjetGestion(frmProjetGestion.AppelePar.soumissionMultiple, transactionEnCours.IdTransaction, frmProjetGestion.ActionApresEnregistrement.aucun);
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }
        /// <summary>
        /// Normalizes the door count only when the user changed the field. A negative value becomes
        /// 0, and the value is shown with no decimals, so 2.6 displays as 3.
        /// </summary>
        private void txtNbrePorte_Validating(object sender, CancelEventArgs e)
        {
            if (!txtNbrePorte.Modified) return;

            decimal result = Methodes.champDecimal(txtNbrePorte.Text.Trim());

            if (result < 0) result = 0;
            txtNbrePorte.Text = result.ToString("N0");
            // Any accepted change enables saving and marks the transaction as modified.
            qitmEnregistrer.Enabled = true;
            isModify = true;
        }
        /// <summary>
        /// Shows the customer's balance. Under Acomba accounting it opens the balance form.
        /// Otherwise it builds an account statement report for this customer as of now.
        /// </summary>
        private void label36_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(txtClient.Text)) return;

            Entites.Parametre param = new Entites.Parametre();
            if (param.GestionDeLaComptabilite == RENSATIX.Entites.Parametre.GestionComptabilite.acomba)
            {         
                frmSoldeClient frm = new frmSoldeClient(txtClient.Text.Trim());
                frm.ShowDialog();
            }
            else
            {
                // The waiting cursor stays on while the report is built and is reset before the
                // print dialog opens.
                Cursor = Cursors.AppStarting;
                Entites.Parametre.InfoCompagnie info = new Entites.Parametre.InfoCompagnie();
                Rapports.ReportHeader header = new Rapports.ReportHeader();

                header.Title = RENSATIX.Comptabilite.Client.RapportClient.RapportsToString(RENSATIX.Comptabilite.Client.RapportClient.Rapports.etatDeCompte).ToUpper();
                header.Company = info.Nom;
                header.CompanyAddress1 = info.Adresse;
                header.CompanyAddress2 = string.Format("{0} ({1}) {2}", info.Ville, info.GetProvince().NomAn,
                    info.CodePostal);
                header.CompanyPhone = info.GetTelephonePrincipal();
                header.FromDate = DateTime.Now;

                // The same customer number is passed as both bounds of the customer range, which
                // limits the statement to this customer.
                List<Client.RapportClient> list = Singleton.GetInstance.GetDatabase.GetRapportClient.GetEtatDeCompte(DateTime.Now, txtClient.Text.Trim(), txtClient.Text.Trim(), Client.RapportClient.TriePar.numero,0,false, 0);

                DevExpress.XtraReports.UI.XtraReport rapport = new Comptabilite.XtraRapportClient.Rapport.XtraEtatDeCompte(header, list, 30);
                //On supprime le groupe des projets
                ((Comptabilite.XtraRapportClient.Rapport.XtraEtatDeCompte)rapport).RemoveGroupProjet();
                
                // The document is generated before it is handed to frmPrint for display.
                rapport.CreateDocument();

                RENSATIX.frmPrint frm = new RENSATIX.frmPrint(rapport);
                Cursor = Cursors.Default;
                frm.ShowDialog();
            }
        }
        #endregion

        #region DGV
        private void dgvInventaire_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to clicks in the ColQteComm column of a data row. Header clicks arrive
            // with a row index of -1.
            if (e.RowIndex <= -1 || dgvInventaire.Columns[e.ColumnIndex].Name != ColQteComm.Name) return;

            Produit prod = null;
            Stock stock = null;
            // Takes the product from the row of the last selected detail cell. A line with no
            // product id leaves prod null. With no selection, the product is taken from the entry
            // fields.
            if (dgvDetail.SelectedCells.Count > 0)
            {
                int indexLigne = dgvDetail.SelectedCells[dgvDetail.SelectedCells.Count - 1].RowIndex;
                Transaction.Detail detail = lstDetail[indexLigne];
                if (detail.IdProduit.HasValue && detail.IdProduit.Value > 0)
                    prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(detail.IdProduit.Value, null, null, true, 0, null, null);
            }
            else
            {
                Categories categorie = null;
                IdentifierProduitEnCours(ref prod, ref stock, ref categorie, false);
            }

            // The stock order dialog opens only when a product was found, and it is opened for
            // that product's id.
            if (prod != null)
            {
                frmCommandePourStock frm = new frmCommandePourStock(0, prod.id, 0, true);
                frm.ShowDialog();
            }
        }

        #endregion
        #endregion
    }
}
