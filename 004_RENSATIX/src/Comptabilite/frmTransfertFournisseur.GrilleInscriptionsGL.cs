/*
 * Handles the supplier-transfer form's inscription grid, its general-ledger grid and its consult
 * command. Clicking an inscription column header re-sorts the form's lstInscriptions list and
 * redraws it through RemplirTblInscription. Clicking a document number opens the matching invoice
 * or payment form modally, then reloads the grid. The ledger grid reads each cell's text from
 * lstGrandLivre by row index and bolds header rows, so both lists must stay index-aligned with
 * their grids. The consult menu item builds up to four reports for the chosen date and branch and
 * shows them together in one print window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.Entites;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertFournisseur : QRibbonForm
    {

        /// <summary>
        /// Gérer le click de l'entete dans le datagridview des inscriptions pour pouvoir descendre afficher les lignes en descendeant et en remonte les montrer en ascendant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvInscriptions_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks sort; any other button leaves both the glyphs and the list order
            // unchanged.
            if (e.Button == MouseButtons.Left)
            {
                // Non-sortable columns return before any glyph is touched, so the current sort
                // indicator stays where it was.
                if (dgvInscriptions.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
                    return;

                // bDesc becomes true when the column shows no glyph or a descending one. That case
                // sets the ascending glyph, and the switch below then uses OrderBy. For example,
                // glyph None gives bDesc true, an ascending glyph and an ascending sort; the next
                // click sorts descending.
                bool bDesc = false;
                if (dgvInscriptions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection != SortOrder.Ascending)
                {
                    bDesc = true;
                    dgvInscriptions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                }
                else
                {
                    dgvInscriptions.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                }

                // Every other column's glyph is cleared, so only the clicked column shows an
                // indicator, matching the single primary key the list is now sorted on.
                foreach (DataGridViewColumn c in dgvInscriptions.Columns)
                {
                    if (c.Index == e.ColumnIndex)
                        continue;

                    c.HeaderCell.SortGlyphDirection = SortOrder.None;
                }

                // A column whose name matches no case still gets its glyph changed, but the list
                // keeps its previous order before being redrawn.
                switch (dgvInscriptions.Columns[e.ColumnIndex].Name)
                {
                    // Ties on the primary key are broken by TypeInscriptionAff, IdInscription and
                    // TypeDeLigne, so lines sharing an inscription id stay together in a fixed
                    // order. ToList replaces the field that the grid rows index into.
                    case "ColPayableInscription":
                        if(bDesc)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.Payable).ThenBy(r => r.TypeInscriptionAff).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => r.Payable).ThenBy(r => r.TypeInscriptionAff).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                    // This column sorts on the text returned by TypeInscriptionToString for the
                    // type and modeIns, so the order follows that text rather than the enum
                    // values. No TypeInscriptionAff tiebreak is added because it is already part
                    // of the key.
                    case "ColTypeInscription":
                        if (bDesc)
                            lstInscriptions = lstInscriptions.OrderBy(r => Fournisseur.Transfert.Inscription.TypeInscriptionToString(r.TypeInscriptionAff, r.modeIns)).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => Fournisseur.Transfert.Inscription.TypeInscriptionToString(r.TypeInscriptionAff, r.modeIns)).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                    case "ColNumeroInscription":
                        if (bDesc)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.Numero).ThenBy(r => r.TypeInscriptionAff).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => r.Numero).ThenBy(r => r.TypeInscriptionAff).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                    case "ColDateInscription":
                        if (bDesc)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.Date).ThenBy(r => r.TypeInscriptionAff).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => r.Date).ThenBy(r => r.TypeInscriptionAff).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                        break;
                    case "ColFournisseurInscription":
                        if (bDesc)
                            lstInscriptions = lstInscriptions.OrderBy(r => r.Fournisseur).ThenBy(r => r.TypeInscriptionAff).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                        else
                            lstInscriptions = lstInscriptions.OrderByDescending(r => r.Fournisseur).ThenBy(r => r.TypeInscriptionAff).ThenBy(r => r.IdInscription).ThenBy(r => r.TypeDeLigne).ToList();
                        break;

                }
                

                // Redraws the grid from the reordered list. It is called with false here, whereas
                // the click handler passes true after a document form closes.
                RemplirTblInscription(false);
            }
        }

        /// <summary>
        /// Evenement pour ouvrir la fenêtre de modification de la facture, paiement ou depot ou créditdans le tableau des inscriptions seulement quand on click
        /// sur le livre (numero de piuece de la facture)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvInscriptions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The row index is checked against lstInscriptions, because the grid rows map
            // one-to-one onto this list. Only element lines open a document; header lines and
            // row header clicks (ColumnIndex -1) are ignored.
            if (e.RowIndex > -1 && e.RowIndex < lstInscriptions.Count && e.ColumnIndex > -1 && lstInscriptions[e.RowIndex].TypeDeLigne == Fournisseur.Transfert.Inscription.TypeLigne.detail)
            {
                // On an element line, only the number column acts; clicks in any other column
                // return without opening anything.
                if (dgvInscriptions.Columns[e.ColumnIndex].Name == "ColNumeroInscription")
                {
                    // Invoices and credits both open the invoice form, keyed by the line's
                    // IdInscription.
                    if (lstInscriptions[e.RowIndex].TypeInscriptionAff == Fournisseur.Transfert.Inscription.TypeInscription.facture ||
                           lstInscriptions[e.RowIndex].TypeInscriptionAff == Fournisseur.Transfert.Inscription.TypeInscription.credit)
                    {
                        frmFactureFournisseur frmFk = new frmFactureFournisseur(lstInscriptions[e.RowIndex].IdInscription);
                        // ShowDialog blocks, so the reload below runs only after the form has been
                        // closed and sees any changes made in it.
                        frmFk.ShowDialog();
                    }
                    else if (lstInscriptions[e.RowIndex].TypeInscriptionAff == Fournisseur.Transfert.Inscription.TypeInscription.depot ||
                        lstInscriptions[e.RowIndex].TypeInscriptionAff == Fournisseur.Transfert.Inscription.TypeInscription.paiement ||
                        lstInscriptions[e.RowIndex].TypeInscriptionAff == Fournisseur.Transfert.Inscription.TypeInscription.remboursement)
                    {
                        // Deposits, payments and refunds share the payment form, which also
                        // receives an empty string as its second argument.
                        frmPaiementFournisseur frmPF = new frmPaiementFournisseur(lstInscriptions[e.RowIndex].IdInscription, "");
                        frmPF.ShowDialog();
                    }
                    // The reload runs for every line clicked in the number column, even when its
                    // type matches neither branch and no form was opened.
                    RemplirTblInscription(true);
                }
                else
                    return;
            }
        }
        
        /// <summary>
        /// Evenmenet pour afficher dans le datagridview des données si nécessaire par exemple le total débit pour l'entête de compte fournisseur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGrandLivre_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            
            // Rows outside lstGrandLivre receive no value. Any cell whose case leaves e.Value
            // unset is displayed empty.
            if (e.RowIndex > -1 && e.RowIndex < lstGrandLivre.Count)
            {
                Fournisseur.Transfert.GrandLivre glrw = lstGrandLivre[e.RowIndex];
                switch (dgvGrandLivre.Columns[e.ColumnIndex].Name)
                {
                    case "ColCompteGL":
                        e.Value = glrw.NumeroCompte;
                        break;
                    case "ColDescriptionGL":
                        e.Value = glrw.Compte;
                        break;

                    case "ColDeviseEtrangere":
                        // A zero foreign amount stays blank. A nonzero one is shown as its
                        // absolute value with two decimals, so -125.5 displays as 125.50 with the
                        // culture's separators.
                        if (glrw.DeviseEtrangere != 0)
                            e.Value = Math.Abs(glrw.DeviseEtrangere).ToString("N2");
                        break;

                    // On detail rows, GetDebitCredit decides from the amount and the account
                    // whether this column shows the absolute amount. Header rows show TotalDebit
                    // instead, and any other line type stays blank.
                    case "ColDebitGL":
                        if (glrw.TypeDeLigne == Fournisseur.Transfert.GrandLivre.TypeLigne.detail)
                        {
                            if (MethodesComptabilite.GetDebitCredit(glrw.Montant, glrw.GetCompte) == EcritureComptable.Detail.DebitCredit.debit)
                                e.Value = Math.Abs(glrw.Montant).ToString("N2");
                        }
                        else if (glrw.TypeDeLigne == Fournisseur.Transfert.GrandLivre.TypeLigne.entete)
                            e.Value = glrw.TotalDebit.ToString("N2");

                        break;

                    // Mirrors the debit column: the absolute amount appears here only when
                    // GetDebitCredit returns credit, and header rows show TotalCredit.
                    case "ColCreditGL":
                        if (glrw.TypeDeLigne == Fournisseur.Transfert.GrandLivre.TypeLigne.detail)
                        {
                            if (MethodesComptabilite.GetDebitCredit(glrw.Montant, glrw.GetCompte) == EcritureComptable.Detail.DebitCredit.credit)
                                e.Value = Math.Abs(glrw.Montant).ToString("N2");
                        }
                        else if (glrw.TypeDeLigne == Fournisseur.Transfert.GrandLivre.TypeLigne.entete)
                            e.Value = glrw.TotalCredit.ToString("N2");

                        break; 

                    case "ColDeviseGL":
                        // The currency is shown only when the row's IdDevise differs from
                        // param_comptabilite.IdDeviseDefaut, so default-currency rows leave this
                        // column blank.
                        if (glrw.IdDevise != param_comptabilite.IdDeviseDefaut)
                            e.Value = glrw.Devise;
                        break;
                }
            }
        }

        /// <summary>
        /// Evenement pour changer la police de l'entete 'debit et credit' dans le grand livre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGrandLivre_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only header rows, and only their description, debit and credit cells, get bFont.
            // Every other cell keeps the grid's default style.
            if (e.RowIndex > -1 && e.RowIndex < lstGrandLivre.Count && lstGrandLivre[e.RowIndex].TypeDeLigne == Fournisseur.Transfert.GrandLivre.TypeLigne.entete && (dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColDescriptionGL" || dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColDebitGL" || dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColCreditGL"))
                e.CellStyle.Font = bFont;

        }
 

        private void qitmConsulter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // The cursor shows the busy state while the reports are fetched and built, and is
            // reset as the last step.
            this.Cursor = Cursors.AppStarting;

            Parametre.Comptabilite.Usager.TransfererSeulement transfererSeulement = Parametre.Comptabilite.Usager.TransfererSeulement.na;
            // If both menu items are checked, invoices-only wins. If neither is checked, the value
            // stays na and every section below is included.
            if (qitmTransfererSeulementFacture.Checked) transfererSeulement = Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures;
            else if (qitmTransfererSeulementPaiement.Checked) transfererSeulement = Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements;

            Parametre.InfoCompagnie info = new Parametre.InfoCompagnie(null, null, true);
            // A single header object serves all four reports. Company and FromDate are set once,
            // and Title is overwritten before each report, each CreateDocument running before the
            // next overwrite.
            Rapports.ReportHeader header = new Rapports.ReportHeader();
            if (info != null)
                header.Company = info.Nom;
            header.FromDate = dtpInscription.Date;

            // Either report stays null when its section is filtered out, and is handed as null to
            // the combined report.
            RENSATIX.Comptabilite.XtraRapportFournisseur.XtraListeFacture xListeFacture = null;
            RENSATIX.Comptabilite.XtraRapportFournisseur.XtraListePaiement xListePaiement = null;
            if (transfererSeulement != Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements)
            {
                if (Langue.IsAnglais())
                    header.Title = "LIST OF INVOICES - SUPPLIER";
                else
                    header.Title = "LISTE DES FACTURES - FOURNISSEUR";

                // The branch filter comes from cmbSuccursale's selected value, converted with
                // Convert.ToInt32.
                var lstFactures = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstFactures(dtpInscription.Date, 0, -1, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, 0, 0, 0, 0, 0, Convert.ToInt32(cmbSuccursale.SelectedValue));

                xListeFacture = new RENSATIX.Comptabilite.XtraRapportFournisseur.XtraListeFacture(header, lstFactures, null);
                xListeFacture.CreateDocument();
            }
            if (transfererSeulement != Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures)
            {
                if (Langue.IsAnglais())
                    header.Title = "LIST OF PAYMENTS - SUPPLIER";
                else
                    header.Title = "LISTE DES PAIEMENTS - FOURNISSEUR";

                var lstPaiements = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstPaiements(dtpInscription.Date, 0, -1,string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, 0, 0, string.Empty, Convert.ToInt32(cmbSuccursale.SelectedValue));

                xListePaiement = new RENSATIX.Comptabilite.XtraRapportFournisseur.XtraListePaiement(header, lstPaiements, null);
                xListePaiement.CreateDocument();
            }


            
            if (Langue.IsAnglais())
                header.Title = "ENTRIES - SUPPLIER";
            else
                header.Title = "INSCRIPTIONS - FOURNISSEUR";

            // This local list shadows the form's lstInscriptions field, so the grid's list and its
            // sort order are left untouched.
            List<Fournisseur.Transfert.Inscription> lstInscriptions = new List<Fournisseur.Transfert.Inscription>();
            if (transfererSeulement != Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements)
                lstInscriptions.AddRange(Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstInscriptionsFacture(dtpInscription.Date, 0, -1, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToInt32(cmbSuccursale.SelectedValue)));

            if (transfererSeulement != Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures)
                lstInscriptions.AddRange(Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetLstInscriptionsPaiement(dtpInscription.Date, 0, -1, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0, Convert.ToInt32(cmbSuccursale.SelectedValue)));

            // Header lines are removed, so the inscriptions report receives only the remaining
            // non-header lines from both sources.
            lstInscriptions.RemoveAll(ins => ins.TypeDeLigne == Fournisseur.Transfert.Inscription.TypeLigne.entete);
            RENSATIX.Comptabilite.XtraRapportFournisseur.XtraInscriptions xInscriptions = new RENSATIX.Comptabilite.XtraRapportFournisseur.XtraInscriptions(header, lstInscriptions, null);
            xInscriptions.Landscape = true;
            xInscriptions.CreateDocument();



            if (Langue.IsAnglais())
                header.Title = "GENERAL LEDGER - SUPPLIER";
            else
                header.Title = "GRAND LIVRE - FOURNISSEUR";

            // The ledger report is always built; the transfer filter is passed to GetGrandLivre
            // rather than handled by a branch here.
            var lstGLRW = Singleton.GetInstance.GetDatabase.GetTransfertFournisseur.GetGrandLivre(dtpInscription.Date, transfererSeulement,Convert.ToInt32(cmbSuccursale.SelectedValue));

            RENSATIX.Comptabilite.XtraRapportFournisseur.XtraGrandLivre xGLRW = new RENSATIX.Comptabilite.XtraRapportFournisseur.XtraGrandLivre(header, lstGLRW, null);
            xGLRW.Landscape = true;
            xGLRW.CreateDocument();




            // Combines the invoice, payment, inscription and ledger reports, where the first two
            // may be null.
            RENSATIX.Comptabilite.XtraRapportFournisseur.XtraTransfertFournisseur frplus = new RENSATIX.Comptabilite.XtraRapportFournisseur.XtraTransfertFournisseur(xListeFacture, xListePaiement, xInscriptions, xGLRW);

            frmPrint frmTrf = new frmPrint(frplus);
            // Show is non-modal, so the print window opens while this form stays usable.
            frmTrf.Show();


            this.Cursor = Cursors.Default;
        }

        
    }
}
