using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre.Comptabilite;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Usager = RENSATIX.Entites.Parametre.Comptabilite.Usager;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Client.TransfertClient;
using TTransfertClient = RENSATIX.Comptabilite.Client.TransfertClient;
namespace RENSATIX.Comptabilite
{
    partial class frmTransfertClient
    {
        #region " 'Test"
        private void RemplirTblInscriptionGL(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;
            int oldRowIndx = -1;
            if (dgvInscriptionsGL.CurrentRow != null) oldRowIndx = dgvInscriptionsGL.CurrentRow.Index;
            dgvInscriptionsGL.Rows.Clear();
            if (loadFromDB)
            {
                Nullable<EcritureComptable.TypeInscription> typeInsc = null;
                if (cmbTypeInscription.SelectedIndex > 0) typeInsc = (EcritureComptable.TypeInscription)Convert.ToInt32(cmbTypeInscription.SelectedValue);

                lstInscriptionsGL = new List<InscriptionGL>();
                Usager.TransfererSeulement transfereSeulement = Usager.TransfererSeulement.na;
                if (qitmTransfererSeulementFacture.Checked) transfereSeulement = Usager.TransfererSeulement.seulementFactures;
                else if (qitmTransfererSeulementPaiement.Checked) transfereSeulement = Usager.TransfererSeulement.seulementPaiements;

                if (!chkInclureInscriptionTransaction.Checked && !chkInclureInscriptionPaiement.Checked && !chkInclureReglementEscompte.Checked && !chkInclureGainsPertes.Checked)
                {
                    if (transfereSeulement != Usager.TransfererSeulement.seulementPaiements) lstInscriptionsGL.AddRange(Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstInscriptionTransactionGL(dtpInscription.Date, Convert.ToInt32(cmbRecevableInscription.SelectedValue), typeInsc, txtNumeroInscription.Text.Trim(), txtFactureInscription.Text.Trim(), txtDateInscription.Text.Trim(), txtClientInscription.Text.Trim(), txtNoCompteInscription.Text.Trim(), txtCompteInscription.Text.Trim(), Methodes.champDecimal(txtMontantInscription.Text.Trim()), Convert.ToInt32(cmbDeviseInscription.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue)));
                    if (transfereSeulement != Usager.TransfererSeulement.seulementFactures)
                    {
                        lstInscriptionsGL.AddRange(Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstInscriptionPaiementGL(dtpInscription.Date, Convert.ToInt32(cmbRecevableInscription.SelectedValue), typeInsc, txtNumeroInscription.Text.Trim(), txtFactureInscription.Text.Trim(), txtDateInscription.Text.Trim(), txtClientInscription.Text.Trim(), txtNoCompteInscription.Text.Trim(), txtCompteInscription.Text.Trim(), Methodes.champDecimal(txtMontantInscription.Text.Trim()), Convert.ToInt32(cmbDeviseInscription.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue)));
                        lstInscriptionsGL.AddRange(Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstInscriptionReglementEscomptetGL(dtpInscription.Date, Convert.ToInt32(cmbRecevableInscription.SelectedValue), typeInsc, txtNumeroInscription.Text.Trim(), txtFactureInscription.Text.Trim(), txtDateInscription.Text.Trim(), txtClientInscription.Text.Trim(), txtNoCompteInscription.Text.Trim(), txtCompteInscription.Text.Trim(), Methodes.champDecimal(txtMontantInscription.Text.Trim()), Convert.ToInt32(cmbDeviseInscription.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue)));
                    }
                }
                else
                {
                    if (chkInclureInscriptionTransaction.Checked && transfereSeulement != Usager.TransfererSeulement.seulementPaiements) lstInscriptionsGL.AddRange(Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstInscriptionTransactionGL(dtpInscription.Date, Convert.ToInt32(cmbRecevableInscription.SelectedValue), typeInsc, txtNumeroInscription.Text.Trim(), txtFactureInscription.Text.Trim(), txtDateInscription.Text.Trim(), txtClientInscription.Text.Trim(), txtNoCompteInscription.Text.Trim(), txtCompteInscription.Text.Trim(), Methodes.champDecimal(txtMontantInscription.Text.Trim()), Convert.ToInt32(cmbDeviseInscription.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue)));
                    if (chkInclureInscriptionPaiement.Checked && transfereSeulement != Usager.TransfererSeulement.seulementFactures) lstInscriptionsGL.AddRange(Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstInscriptionPaiementGL(dtpInscription.Date, Convert.ToInt32(cmbRecevableInscription.SelectedValue), typeInsc, txtNumeroInscription.Text.Trim(), txtFactureInscription.Text.Trim(), txtDateInscription.Text.Trim(), txtClientInscription.Text.Trim(), txtNoCompteInscription.Text.Trim(), txtCompteInscription.Text.Trim(), Methodes.champDecimal(txtMontantInscription.Text.Trim()), Convert.ToInt32(cmbDeviseInscription.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue)));
                    if (chkInclureReglementEscompte.Checked && transfereSeulement != Usager.TransfererSeulement.seulementFactures) lstInscriptionsGL.AddRange(Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstInscriptionReglementEscomptetGL(dtpInscription.Date, Convert.ToInt32(cmbRecevableInscription.SelectedValue), typeInsc, txtNumeroInscription.Text.Trim(), txtFactureInscription.Text.Trim(), txtDateInscription.Text.Trim(), txtClientInscription.Text.Trim(), txtNoCompteInscription.Text.Trim(), txtCompteInscription.Text.Trim(), Methodes.champDecimal(txtMontantInscription.Text.Trim()), Convert.ToInt32(cmbDeviseInscription.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue)));
                }
            }
            else if (lstInscriptionsGL != null) lstInscriptionsGL.RemoveAll(ins => ins.TypeDeLigne == InscriptionGL.TypeLigne.entete);

            if (lstInscriptionsGL.Count > 0)
            {
                //Pour ajouter les entetes
                var lstGroupedByRecevableModule = lstInscriptionsGL.GroupBy(ins => ins.ModuleClient);
                foreach (var recevableModuleProp in lstGroupedByRecevableModule)
                {
                    var lstGroupedByInscription = recevableModuleProp.ToList().GroupBy(ins => ins.IdInscription);
                    foreach (var inscriptionProp in lstGroupedByInscription)
                    {
                        int indx = lstInscriptionsGL.IndexOf(inscriptionProp.ToList()[0]);
                        InscriptionGL oldItem = (InscriptionGL)inscriptionProp.ToList()[0];
                        InscriptionGL newItem = new InscriptionGL();
                        newItem.Date = oldItem.Date;
                        newItem.Devise = oldItem.Devise;
                        newItem.Facture = oldItem.Facture;
                        newItem.IdDevise = oldItem.IdDevise;
                        newItem.IdInscription = inscriptionProp.Key;
                        newItem.IdRecevable = oldItem.IdRecevable;
                        newItem.IdReglement = oldItem.IdReglement;
                        newItem.ModuleClient = oldItem.ModuleClient;
                        newItem.NomClient = oldItem.NomClient;
                        newItem.Numero = oldItem.Numero;
                        newItem.Recevable = oldItem.Recevable;
                        newItem.TypeDeLigne = InscriptionGL.TypeLigne.entete;
                        newItem.TypeInscriptionAff = oldItem.TypeInscriptionAff;
                        lstInscriptionsGL.Insert(indx, newItem);
                    }
                }

                dgvInscriptionsGL.Rows.Add(lstInscriptionsGL.Count);

                //Pour ajouter les couleurs
                for (int i = 0; i < dgvInscriptionsGL.RowCount; i++)
                {
                    if (lstInscriptionsGL[i].TypeDeLigne == InscriptionGL.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell item in dgvInscriptionsGL.Rows[i].Cells)
                            item.Style.BackColor = SystemColors.GradientInactiveCaption;
                    }
                    if (i > 0 && lstInscriptionsGL[i - 1].IdInscription != lstInscriptionsGL[i].IdInscription) dgvInscriptionsGL.Rows[i - 1].DividerHeight = 3;
                }
                //On ré-affiche la rangé sélectionnée
                if (oldRowIndx >= 0 && oldRowIndx < dgvInscriptionsGL.RowCount)
                {
                    try
                    {
                        dgvInscriptionsGL.Rows[oldRowIndx].Selected = true;
                        dgvInscriptionsGL.FirstDisplayedScrollingRowIndex = oldRowIndx;
                    }
                    catch (Exception)
                    {
                    }
                }
                else dgvInscriptionsGL.ClearSelection();
            }

            this.Cursor = Cursors.Default;
        }
        private void RemplirTblJournalVente(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;
            int oldRowIndx = -1;
            if (dgvJournalVente.CurrentRow != null) oldRowIndx = dgvJournalVente.CurrentRow.Index;
            dgvJournalVente.Rows.Clear();
            if (loadFromDB) lstJournalVente = Singleton.GetInstance.GetDatabase.GetTransfertClient.GetJournalDesVentes(dtpInscription.Date, Convert.ToInt32(cmbRecevableJournalVente.SelectedValue), Convert.ToInt32(cmbCategorieJournalVente.SelectedValue), txtFactureJournalVente.Text.Trim(), txtProduitJournalVente.Text.Trim(), txtStockJournalVente.Text.Trim(), txtVenteJournalVente.Text.Trim(), Methodes.champDecimal(txtVenteMtnJournalVente.Text.Trim()), txtAchatJournalVente.Text.Trim(), Methodes.champDecimal(txtAchatMtnJournalVente.Text.Trim()), Convert.ToInt32(cmbDeviseJournalVente.SelectedValue), Convert.ToInt32(cmbSuccursale.SelectedValue));
            else if (lstJournalVente != null) lstJournalVente.RemoveAll(ins => ins.TypeDeLigne != JournalVente.TypeLigne.detail);

            if (lstJournalVente.Count > 0)
            {
                //Pour ajouter les entetes
                var lstGroupedByRecevable = lstJournalVente.GroupBy(ins => ins.IdRecevable);
                foreach (var recevableProp in lstGroupedByRecevable)
                {
                    int indx = lstJournalVente.IndexOf(recevableProp.ToList()[0]);
                    JournalVente newRecevable = new JournalVente();
                    newRecevable.Coutant = 0;
                    newRecevable.Vendant = 0;
                    newRecevable.Recevable = recevableProp.ToList()[0].Recevable;
                    newRecevable.TypeDeLigne = JournalVente.TypeLigne.recevable;

                    lstJournalVente.FindAll(dtl => dtl.TypeDeLigne == JournalVente.TypeLigne.detail && dtl.IdRecevable == recevableProp.Key).ForEach(dtl =>
                    {
                        newRecevable.Coutant += dtl.Coutant == null ? 0 : dtl.Coutant;
                        newRecevable.Vendant += dtl.Vendant == null ? 0 : dtl.Vendant;
                    });
                    lstJournalVente.Insert(indx, newRecevable);

                    var lstGroupedCat = recevableProp.ToList().GroupBy(p => p.IdCategorie);
                    foreach (var pair in lstGroupedCat)
                    {
                        indx = lstJournalVente.IndexOf(pair.ToList()[0]);
                        JournalVente oldCat = pair.ToList().First();
                        JournalVente newCat = new JournalVente();
                        newCat.Coutant = 0;
                        newCat.Vendant = 0;
                        newCat.IdCategorie = oldCat.IdCategorie;
                        newCat.CodeCategorie = oldCat.CodeCategorie;
                        newCat.DescriptionAnCategorie = oldCat.DescriptionAnCategorie;
                        newCat.DescriptionFrCategorie = oldCat.DescriptionFrCategorie;
                        newCat.TypeDeLigne = JournalVente.TypeLigne.entete;
                        lstJournalVente.FindAll(dtl => dtl.TypeDeLigne == JournalVente.TypeLigne.detail && dtl.IdRecevable == recevableProp.Key && dtl.IdCategorie == pair.Key).ForEach(dtl =>
                        {
                            newCat.Coutant += dtl.Coutant == null ? 0 : dtl.Coutant;
                            newCat.Vendant += dtl.Vendant == null ? 0 : dtl.Vendant;
                        });
                        lstJournalVente.Insert(indx, newCat);
                    }
                }

                dgvJournalVente.Rows.Add(lstJournalVente.Count);

                //Pour ajouter les couleurs
                for (int i = 0; i < dgvJournalVente.RowCount; i++)
                {
                    if (lstJournalVente[i].TypeDeLigne != JournalVente.TypeLigne.detail)
                    {
                        foreach (DataGridViewCell item in dgvJournalVente.Rows[i].Cells)
                            item.Style.BackColor = SystemColors.ButtonHighlight;
                    }
                    if (i > 0 && lstJournalVente[i - 1].IdCategorie != lstJournalVente[i].IdCategorie) dgvJournalVente.Rows[i - 1].DividerHeight = 3;
                    if (i > 0 && lstJournalVente[i].TypeDeLigne == JournalVente.TypeLigne.recevable) dgvJournalVente.Rows[i - 1].DividerHeight = 5;
                }
                //On ré-affiche la rangé sélectionnée
                if (oldRowIndx >= 0 && oldRowIndx < dgvJournalVente.RowCount)
                {
                    try
                    {
                        dgvJournalVente.Rows[oldRowIndx].Selected = true;
                        dgvJournalVente.FirstDisplayedScrollingRowIndex = oldRowIndx;
                    }
                    catch (Exception)
                    {
                    }
                }
                else dgvJournalVente.ClearSelection();
            }
            this.Cursor = Cursors.Default;
        }
        private void RemplirTblPaiement(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;
            int oldRowIndx = -1;
            if (dgvPaiements.CurrentRow != null) oldRowIndx = dgvPaiements.CurrentRow.Index;
            dgvPaiements.Rows.Clear();
            if (loadFromDB)
            {
                Nullable<RENSATIX.Entites.Transaction.Paiement.Type> typeInsc = null;
                if (cmbTypeLstPaiements.SelectedIndex > 0) typeInsc = (RENSATIX.Entites.Transaction.Paiement.Type)Convert.ToInt32(cmbTypeLstPaiements.SelectedValue);

                lstPaiements = Singleton.GetInstance.GetDatabase.GetTransfertClient.GetLstPaiements(dtpInscription.Date, Convert.ToInt32(cmbRecevableLstPaiements.SelectedValue), typeInsc, txtFactureLstPaiements.Text.Trim(), txtReferenceLstPaiements.Text.Trim(), txtDateRefLstPaiements.Text.Trim(), txtNumeroClientPaiement.Text.Trim(), txtClientLstPaiements.Text.Trim(), txtDatePayeLstPaiements.Text.Trim(), Methodes.champDecimal(txtMontantLstPaiements.Text.Trim()), Convert.ToInt32(cmbDeviseLstPaiements.SelectedValue), Convert.ToInt32(cmbModePaiementLstPaiements.SelectedValue), txtUsagerLstPaiements.Text.Trim(), Convert.ToInt32(cmbSuccursale.SelectedValue));
            }
            else if (lstPaiements != null)
            {
                lstPaiements.RemoveAll(ins => ins.TypeDeLigne != TTransfertClient.Paiement.TypeLigne.detail);
                lstPaiements.ForEach(p => p.DividerHeight = 0);
            }

            if (lstPaiements.Count > 0)
            {
                if (!chkTotalPaiementParJour.Checked) AjouterTotauxPaiement();
                else AjouterTotauxPaiementParJour();

                dgvPaiements.Rows.Add(lstPaiements.Count);

                //Pour ajouter les couleurs
                for (int i = 0; i < dgvPaiements.RowCount; i++)
                {
                    if (lstPaiements[i].TypeDeLigne == TTransfertClient.Paiement.TypeLigne.entete)
                    {
                        if (chkTotalPaiementParJour.Checked)
                        {
                            foreach (DataGridViewCell item in dgvPaiements.Rows[i].Cells)
                                item.Style.BackColor = Util.GetCouleurTextbox;
                        }

                        if (i > 0 && !chkTotalPaiementParJour.Checked) dgvPaiements.Rows[i - 1].DividerHeight = 10;
                        else if (i > 0 && chkTotalPaiementParJour.Checked) dgvPaiements.Rows[i - 1].DividerHeight = 50;
                    }
                    else if (lstPaiements[i].DividerHeight > 0) dgvPaiements.Rows[i].DividerHeight = lstPaiements[i].DividerHeight;


                    if (!chkTotalPaiementParJour.Checked && lstPaiements[i].TypeDeLigne != TTransfertClient.Paiement.TypeLigne.detail)
                    {
                        foreach (DataGridViewCell item in dgvPaiements.Rows[i].Cells)
                            item.Style.BackColor = SystemColors.ButtonHighlight;
                    }
                }

                //On ré-affiche la rangé sélectionnée
                if (oldRowIndx >= 0 && oldRowIndx < dgvPaiements.RowCount)
                {
                    try
                    {
                        dgvPaiements.Rows[oldRowIndx].Selected = true;
                        dgvPaiements.FirstDisplayedScrollingRowIndex = oldRowIndx;
                    }
                    catch (Exception)
                    {
                    }
                }
                else dgvPaiements.ClearSelection();
            }

            this.Cursor = Cursors.Default;
        }
        private void RemplirTblGrandLivre(bool loadFromDB)
        {
            this.Cursor = Cursors.AppStarting;
            dgvGrandLivre.Rows.Clear();
            if (loadFromDB)
            {
                Usager.TransfererSeulement transfereSeulement = Usager.TransfererSeulement.na;
                if (qitmTransfererSeulementFacture.Checked) transfereSeulement = Usager.TransfererSeulement.seulementFactures;
                else if (qitmTransfererSeulementPaiement.Checked) transfereSeulement = Usager.TransfererSeulement.seulementPaiements;

                lstGrandLivre = Singleton.GetInstance.GetDatabase.GetTransfertClient.GetGrandLivre(dtpInscription.Date, transfereSeulement, Convert.ToInt32(cmbSuccursale.SelectedValue));
            }
            else if (lstGrandLivre != null) lstGrandLivre.RemoveAll(gl => gl.TypeDeLigne == TTransfertClient.GrandLivre.TypeLigne.entete);

            if (lstGrandLivre.Count > 0)
            {
                var lstGroupedByRecevable = lstGrandLivre.GroupBy(gl => new { gl.IdRecevable, gl.IdSucc });
                foreach (var recevableProp in lstGroupedByRecevable)
                {
                    int indx = lstGrandLivre.IndexOf(recevableProp.ToList()[0]);
                    TTransfertClient.GrandLivre newLigne = new TTransfertClient.GrandLivre();
                    newLigne.Compte = recevableProp.ToList()[0].Recevable;
                    newLigne.TypeDeLigne = TTransfertClient.GrandLivre.TypeLigne.entete;
                    if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot) > 1) newLigne.Compte += " " + Methodes.ToLowerFirstLetterCapitalize(Singleton.GetInstance.LstSuccursales.Find(s => s.numero == recevableProp.Key.IdSucc).nom);

                    lstGrandLivre.FindAll(dtl => dtl.TypeDeLigne == TTransfertClient.GrandLivre.TypeLigne.detail && dtl.IdRecevable == recevableProp.Key.IdRecevable && dtl.IdSucc == recevableProp.Key.IdSucc).ForEach(dtl =>
                    {
                        if (MethodesComptabilite.GetDebitCredit(dtl.Montant, dtl.GetCompte) == EcritureComptable.Detail.DebitCredit.debit) newLigne.TotalDebit += Math.Abs(dtl.Montant);
                        else newLigne.TotalCredit += Math.Abs(dtl.Montant);
                    });
                    lstGrandLivre.Insert(indx, newLigne);
                }

                dgvGrandLivre.Rows.Add(lstGrandLivre.Count);

                //Pour ajouter les couleurs
                for (int i = 0; i < dgvGrandLivre.RowCount; i++)
                {
                    if (lstGrandLivre[i].TypeDeLigne == TTransfertClient.GrandLivre.TypeLigne.entete)
                    {
                        foreach (DataGridViewCell item in dgvGrandLivre.Rows[i].Cells)
                            item.Style.BackColor = SystemColors.ButtonHighlight;
                        if (i > 0) dgvGrandLivre.Rows[i - 1].DividerHeight = 3;  //rajouter la hauteur du divider de la ligne au dessus
                    }
                }
                dgvGrandLivre.ClearSelection();
            }

            this.Cursor = Cursors.Default;
        }
        private void CheckedChangedEvent(object sender, EventArgs e)
        {
            RemplirTblInscriptionGL(true);
        }
        #endregion
    }
}
