/*
 * Saves the supplier invoice shown on the form and writes its general-ledger (GL) lines and detail
 * lines. Validation first resolves the period, supplier, accounts and payable. The invoice record
 * is then loaded or created, filled from the form fields, typed as invoice or credit, linked to an
 * optional return voucher and service call, and inserted or updated. The user may then close those
 * linked documents, which also updates CRM activities. Finally the invoice's GL lines are rebuilt,
 * either computed from the totals or copied from user-entered lines in lstDetailsGL, and its
 * detail rows are persisted. The method reads and writes the form state factureEnCours,
 * typeFacture, lstDetails, lstDetailsGL and lstInstallationDetaille.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using DevExpress.Utils;
using ClosedXML.Excel;
using Interfaces;
using System.Security.AccessControl;

namespace RENSATIX.Comptabilite
{
    public partial class frmFactureFournisseur : QRibbonForm
    {
        /// <summary>
        /// Returns false only when Validation rejects the form, and true after a save. viderEcran
        /// controls whether the screen is cleared afterwards. When it is false and no invoice was
        /// loaded, the saved invoice is kept in factureEnCours, so a later call looks the record up
        /// by its stored number.
        /// </summary>
        private bool Enregistrer(bool viderEcran = true)
        {
            #region Validation
            // Commits the cell still being edited in dgvDetail before anything is read. Without
            // this step the last value typed in the grid would be left out of the save.
            if (dgvDetail.IsCurrentCellDirty)
                dgvDetail.EndEdit();

            Parametre.Comptabilite parametreCompta = new Parametre.Comptabilite();
            bool isMultiDevise = false;
            // The invoice counts as multi-currency whenever the chosen currency differs from the
            // default currency in the accounting parameters. This flag drives the exchange rate
            // and every amount conversion further down.
            if (Convert.ToInt32(cmbDevise.SelectedValue) != parametreCompta.IdDeviseDefaut)
                isMultiDevise = true;

            Fournisseur fournisseurPourFacture = null;
            Fournisseur PayeAFournisseurPourFacture = null;

            CompteGL compteAchatPourFacture = null;
            CompteGL CompteTaxe1Compensation = null;
            CompteGL CompteTaxe2Compensation = null;
            CompteGL compteEcartChange = null;
            Payable payable = null;
            // The tax compensation accounts are loaded only when a tax group other than index 0 is
            // selected. The tax with Ordre 1 feeds the Taxe1 amount and the one with Ordre 2 feeds
            // Taxe2. Other orders are ignored. With no group selected, both accounts stay null
            // when they are passed to Validation.
            if (cmbGroupeTaxe.SelectedIndex > 0)
            {
                Taxe.Groupe groupeTaxes = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Convert.ToInt32(cmbGroupeTaxe.SelectedValue), null, null);
                foreach (Taxe taxe in groupeTaxes.LstTaxes)
                {
                    if (taxe.Ordre == 1)
                        CompteTaxe1Compensation = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxe.IdComptePaye, null, null);
                    else if (taxe.Ordre == 2)
                        CompteTaxe2Compensation = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(taxe.IdComptePaye, null, null);

                }
            }
            Exercice.Periode periodePourFacture = null;
            CompteGL compteAPayerPourFacture = null;

            // Validation fills every ref argument: period, supplier, payee, purchase account,
            // exchange-gap account, payable and payable account. All the code below depends on
            // those values. When Validation returns false, nothing is written and the method
            // returns false.
            if (Validation(ref periodePourFacture, ref fournisseurPourFacture, ref PayeAFournisseurPourFacture, ref compteAchatPourFacture, CompteTaxe1Compensation, CompteTaxe2Compensation, isMultiDevise, ref compteEcartChange, parametreCompta, ref payable, ref compteAPayerPourFacture))
            #endregion
            {
                // The cursor stays AppStarting during the save. Both true returns reset it to
                // Default.
                this.Cursor = Cursors.AppStarting;
                string numeroFacturePourFacture = txtFacture.Text.Trim();
                // For an invoice already loaded on screen, its stored number is used instead of
                // the text box. Editing the number field therefore cannot redirect the lookup to
                // another record.
                if (factureEnCours != null)
                    numeroFacturePourFacture = factureEnCours.Numero;

                // The lookup is by invoice number and supplier id. A null result means the invoice
                // is new.
                Fournisseur.FactureFournisseur factureFournisseur = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFactureFournisseur.GetFacture(numeroFacturePourFacture, fournisseurPourFacture.IdFournisseur);
                #region Facture existe deja
                // An invoice already posted to the GL gets only its comment and Retenir flag
                // updated. Its amounts, GL lines and details stay as they are, and the method
                // still reports success.
                if (factureFournisseur != null && factureFournisseur.InscritGL)
                {
                    factureFournisseur.Commentaire = txtCommentaire.Text.Trim();
                    factureFournisseur.Retenir = chkRetenir.Checked;
                    factureFournisseur.UpdateCommentaireEtRetenir();
                    if (viderEcran)
                        ViderEcran(String.Empty, String.Empty, String.Empty, false, true);
                    this.Cursor = Cursors.Default;
                    return true;
                }
                #endregion
                #region Creation nouvelle facture fournisseur
                // A new invoice starts with id 0. ImpactGL and InscritGL are set at creation only
                // when the accounting parameter says GL impact is immediate. An existing unposted
                // invoice keeps its id and flags.
                if (factureFournisseur == null)
                {
                    factureFournisseur = new Fournisseur.FactureFournisseur(0, numeroFacturePourFacture);
                    if (parametreCompta.ImpactGL == Parametre.Comptabilite.ImpactAuGL.immediat)
                    {
                        factureFournisseur.ImpactGL = true;
                        factureFournisseur.InscritGL = true;
                    }
                }
                factureFournisseur.IdFournisseur = fournisseurPourFacture.IdFournisseur;
                factureFournisseur.IdPayeA = PayeAFournisseurPourFacture.IdFournisseur;
                factureFournisseur.IdPayable = fournisseurPourFacture.IdPayable;
                factureFournisseur.IdPeriode = periodePourFacture.IdPeriode;
                if (cmbTermePaiement.SelectedValue != null)
                    factureFournisseur.IdTermePaiement = Convert.ToInt32(cmbTermePaiement.SelectedValue);
                if (cmbGroupeTaxe.SelectedValue != null)
                    factureFournisseur.IdTaxeGroupe = Convert.ToInt32(cmbGroupeTaxe.SelectedValue);
                if (compteAchatPourFacture != null)
                    factureFournisseur.IdCompteAchat = compteAchatPourFacture.IdCompteGL;
                factureFournisseur.Date = dtpDate.Date;
                // Amounts are stored as absolute values, and the sign lives in TypeFacture. For
                // example, a subtotal typed as -100 is stored as 100 on a credit note.
                factureFournisseur.SousTotal = Math.Abs(Methodes.champDecimal(txtSousTotal.Text.Trim()));
                factureFournisseur.Transport = Math.Abs(Methodes.champDecimal(txtTransport.Text.Trim()));
                factureFournisseur.FraisRetour = Math.Abs(Methodes.champDecimal(txtFraisRetour.Text.Trim()));
                factureFournisseur.Escompte = Math.Abs(Methodes.champDecimal(txtEscompte.Text.Trim()));
                factureFournisseur.Taxe1 = Math.Abs(Methodes.champDecimal(txtTaxe1.Text.Trim()));
                factureFournisseur.Taxe2 = Math.Abs(Methodes.champDecimal(txtTaxe2.Text.Trim()));
                factureFournisseur.LibelleTaxe1 = lblTaxe1.Text.Trim();
                factureFournisseur.LibelleTaxe2 = lblTaxe2.Text.Trim();
                factureFournisseur.Commentaire = txtCommentaire.Text.Trim();
                // The exchange rate is zero for single-currency invoices. Every division by
                // ExchangeRate below sits inside an isMultiDevise check.
                factureFournisseur.ExchangeRate = isMultiDevise ? Methodes.champDecimal(txtTauxChange.Text.Trim()) : decimal.Zero;
                factureFournisseur.Retenir = chkRetenir.Checked;
                factureFournisseur.IdDevise = Convert.ToInt32(cmbDevise.SelectedValue);
                factureFournisseur.IdSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
                // The retention is typed as a percentage and stored as a fraction, so 5 becomes
                // 0.05. It is zero when the checkbox is off.
                factureFournisseur.RetenueContractuelle = chkAppliquerRetenue.Checked ? Methodes.champDecimal(txtRetenue.Text.Trim()) / 100 : decimal.Zero;

                Fournisseur.FactureFournisseur.GL glPourCalculDeFacture;
                // In inscription mode the type comes from the detail GL line with Ordre 1. A debit
                // on that line makes the invoice a credit note, and a credit makes it a regular
                // invoice.
                if (typeFacture == Fournisseur.FactureFournisseur.Type.inscription)
                {
                    factureFournisseur.ModeInscription = true;
                    glPourCalculDeFacture = lstDetailsGL.Find(d => d.TypeDeLigne == RENSATIX.Comptabilite.EcritureComptable.Detail.TypeLigne.detail && d.Ordre == 1);
                    if (glPourCalculDeFacture.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit)
                        factureFournisseur.TypeFacture = Fournisseur.FactureFournisseur.Type.credit;
                    else
                        factureFournisseur.TypeFacture = Fournisseur.FactureFournisseur.Type.facture;

                }
                else
                {
                    // Otherwise the signed form values decide. For example, subtotal -200 plus tax
                    // 1 of -10 gives -210, so a document entered as facture is saved as a credit
                    // note. Any other typeFacture is kept unchanged.
                    decimal sousTotal = Methodes.champDecimal(txtSousTotal.Text.Trim());
                    decimal transport = Methodes.champDecimal(txtTransport.Text.Trim());
                    decimal fraisRetour = Methodes.champDecimal(txtFraisRetour.Text.Trim());
                    decimal escompte = Methodes.champDecimal(txtEscompte.Text.Trim());
                    decimal taxe1 = Methodes.champDecimal(txtTaxe1.Text.Trim());
                    decimal taxe2 = Methodes.champDecimal(txtTaxe2.Text.Trim());
                    decimal totalAvecSignes = sousTotal + transport - fraisRetour - escompte + taxe1 + taxe2;
                    if (typeFacture == Fournisseur.FactureFournisseur.Type.facture && totalAvecSignes < decimal.Zero)
                        factureFournisseur.TypeFacture = Fournisseur.FactureFournisseur.Type.credit;
                    else
                        factureFournisseur.TypeFacture = typeFacture;
                }
                #region Bon de retour
                // Blank text, or text that is not a number, leaves the voucher number at 0 because
                // the FormatException is swallowed. In that case no requisition is looked up.
                Int32 numBonRetour = 0;
                try
                {
                    if (!String.IsNullOrWhiteSpace(txtBonRetour.Text))
                        numBonRetour = Convert.ToInt32(txtBonRetour.Text.Trim());
                }
                catch (FormatException)
                { }
                Requisitions requisition = null;
                if (numBonRetour > 0)
                    requisition = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParNum(numBonRetour);
                // The link is cleared when the number is blank or not found. A previously linked
                // voucher on an existing invoice is therefore detached.
                if (requisition != null)
                    factureFournisseur.IdRequisition = requisition.IdRequisition;
                else
                    factureFournisseur.IdRequisition = null;
                #endregion
                #region Appel de service
                // This follows the same rule as the return voucher. Text that is not a number
                // leaves 0, and no service call is linked.
                Int32 numAppelService = 0;
                try
                {
                    if (!String.IsNullOrWhiteSpace(txtAppelService.Text))
                        numAppelService = Convert.ToInt32(txtAppelService.Text.Trim());
                }
                catch (FormatException)
                { }
                AppelService appelService = null;
                if (numAppelService > 0)
                    appelService = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParNumero(numAppelService);
                // A missing service call clears IdAppelService, replacing any earlier link.
                if (appelService != null)
                    factureFournisseur.IdAppelService = appelService.id;
                else
                    factureFournisseur.IdAppelService = null;

                #endregion
                // The GL and detail lines written below are keyed on factureFournisseur.IdFacture,
                // so the invoice itself must be saved before them.
                if (factureFournisseur.IdFacture == 0)
                    factureFournisseur.Insert();
                else
                    factureFournisseur.Update();

                string msg;
                #region Fermer et Enregistrer Req
                // The prompt is offered only for a linked voucher that is not already closed.
                // Closing it records the invoice number on the voucher.
                if (requisition != null && requisition.StatutDeLaRequisition != Requisitions.Statut.ferme)
                {
                    if (Langue.IsAnglais())
                        msg = string.Format("Do you want to close and save the credit number to the associated merchandise return #{0} ?", requisition.Numero);
                    else
                        msg = string.Format("Désirez-vous fermer et enregistrer le numéro de crédit au bon de retour associé #{0} ?", requisition.Numero);
                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        requisition.Fermer(factureFournisseur.Numero);
                        // With CRM active, the activities tied to this requisition are updated.
                        // When the requisition has a transaction, the client comes from that
                        // transaction. Otherwise 0 is passed as the client id.
                        if (requisition.IdTransaction > 0 && Singleton.GetInstance.GetCrmActif)
                        {
                            Transaction ticket = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(requisition.IdTransaction, null, null, true);

                            List<Client.Activite> lstActivitesAMAJ = Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(ticket.IdClient, requisition.IdRequisition, 4, null, null);
                            if (lstActivitesAMAJ.Count > 0)
                            {
                                foreach (Client.Activite activite in lstActivitesAMAJ)
                                {
                                    // Activity status mirrors the requisition status read after
                                    // Fermer. ferme maps to complete, encours to enCours,
                                    // enTransit to entransit, and any other status to ouvert.
                                    if (requisition.StatutDeLaRequisition == Requisitions.Statut.ferme)
                                        activite.Statut = Client.Activite.Status.complete;
                                    else if (requisition.StatutDeLaRequisition == Requisitions.Statut.encours)
                                        activite.Statut = Client.Activite.Status.enCours;
                                    else if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                                        activite.Statut = Client.Activite.Status.entransit;
                                    else
                                        activite.Statut = Client.Activite.Status.ouvert;
                                    activite.DateModification = DateTime.Now;
                                    activite.Update(null, null, true);
                                }
                            }
                        }
                        else if (Singleton.GetInstance.GetCrmActif)
                        {
                            // This branch handles a requisition without a transaction. It uses the
                            // same status mapping, with 0 passed as the client id.
                            List<Client.Activite> lstActivitesAMAJ = Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(0, requisition.IdRequisition, 4, null, null);
                            if (lstActivitesAMAJ.Count > 0)
                            {
                                foreach (Client.Activite activite in lstActivitesAMAJ)
                                {
                                    if (requisition.StatutDeLaRequisition == Requisitions.Statut.ferme)
                                        activite.Statut = Client.Activite.Status.complete;
                                    else if (requisition.StatutDeLaRequisition == Requisitions.Statut.encours)
                                        activite.Statut = Client.Activite.Status.enCours;
                                    else if (requisition.StatutDeLaRequisition == Requisitions.Statut.enTransit)
                                        activite.Statut = Client.Activite.Status.entransit;
                                    else
                                        activite.Statut = Client.Activite.Status.ouvert;
                                    activite.DateModification = DateTime.Now;
                                    activite.Update(null, null, true);
                                }
                            }
                        }
                    }
                }
                #endregion
                #region Fermer Appel de Service
                // The prompt is skipped when the service call's statut equals 2.
                if (appelService != null && appelService.statut != 2)
                {
                    if (Langue.IsAnglais())
                        msg = string.Format("Do you want to close the associated service call #{0} ?", appelService.numero);
                    else
                        msg = string.Format("Désirez-vous fermer l'appel de service associé #{0} ?", appelService.numero);
                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        appelService.Fermer();
                        if (Singleton.GetInstance.GetCrmActif)
                        {
                            // The client id is resolved from the service call's client number.
                            // Each matching activity is marked complete and its due date cleared.
                            // Only activities outside the rencontre category are saved.
                            List<Client.Activite> lstActivitesAMAJ = Singleton.GetInstance.GetDatabase.GetClient.GetLstActivitesToUpdatePourTransac(Singleton.GetInstance.GetDatabase.GetClient.GetIdClientParNumero(appelService.client), appelService.id, 2, null, null);
                            if (lstActivitesAMAJ.Count > 0)
                            {
                                foreach (Client.Activite active in lstActivitesAMAJ)
                                {
                                    active.Statut = Client.Activite.Status.complete;
                                    active.DateDu = null;
                                    if (active.Categorie != Client.Activite.Category.rencontre)
                                    {
                                        active.DateModification = DateTime.Now;
                                        active.Update(null, null, true);
                                    }
                                }

                            }
                        }
                    }
                }
                #endregion
                // The invoice's existing GL lines are deleted before being rewritten, so re-saving
                // an unposted invoice replaces its lines instead of duplicating them. Detail rows
                // are deleted only when there are details to write back.
                Singleton.GetInstance.GetDatabase.GetFactureFournisseur.DeleteFactureGL(factureFournisseur.IdFacture);
                if (lstDetails != null && lstDetails.Count > 0)
                    Singleton.GetInstance.GetDatabase.GetFactureFournisseur.DeleteFactureDetail(factureFournisseur.IdFacture);
                // In non-inscription mode the GL lines are computed from the form totals. The
                // inscription branch further down copies the user's own lines instead.
                if (typeFacture != Fournisseur.FactureFournisseur.Type.inscription)
                {
                    List<Fournisseur.FactureFournisseur.GL> lstDetailsPourInsert = new List<Fournisseur.FactureFournisseur.GL>();
                    // Values are taken as absolute and then all negated for a credit note. For
                    // example, a credit with subtotal 100 and tax 5 gives sousTotal -100 and taxe1
                    // -5.
                    decimal sousTotal = Math.Abs(Methodes.champDecimal(txtSousTotal.Text.Trim()));
                    decimal transport = Math.Abs(Methodes.champDecimal(txtTransport.Text.Trim()));
                    decimal fraisRetour = Math.Abs(Methodes.champDecimal(txtFraisRetour.Text.Trim()));
                    decimal escompte = Math.Abs(Methodes.champDecimal(txtEscompte.Text.Trim()));
                    decimal taxe1 = Math.Abs(Methodes.champDecimal(txtTaxe1.Text.Trim()));
                    decimal taxe2 = Math.Abs(Methodes.champDecimal(txtTaxe2.Text.Trim()));
                    if (factureFournisseur.TypeFacture == Fournisseur.FactureFournisseur.Type.credit)
                    {
                        sousTotal *= -1;
                        transport *= -1;
                        escompte *= -1;
                        taxe1 *= -1;
                        taxe2 *= -1;
                        fraisRetour *= -1;
                    }

                    // totalFacture is the signed document total. For example, an invoice with 100
                    // subtotal, 10 transport, 5 discount and 15 tax gives 120. Discount and return
                    // fees are then flipped, to -5 in that example, because they reduce the amount
                    // owed when posted as lines.
                    decimal totalFacture = sousTotal + transport - fraisRetour - escompte + taxe1 + taxe2;
                    escompte *= -1;
                    fraisRetour *= -1;
                    // Order 1 is reserved for the payable line, which is inserted after all the
                    // others, so numbering starts at 2.
                    int ordreInsert = 2;
                    #region Details
                    // When detail rows exist, purchase amounts are posted per GL account from the
                    // selected rows instead of as one subtotal line.
                    if (lstDetails != null && lstDetails.Count > 0)
                    {
                        List<CompteGL> lstCompte = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetLstCompteGL();
                        List<Fournisseur.FactureFournisseur.GL> lstPourInsert = new List<Fournisseur.FactureFournisseur.GL>();
                        foreach (Fournisseur.FactureFournisseur.Detail dtl in lstDetails.FindAll(d => d.Selectionner))
                        {
                            // Service rows whose line type is detail contribute nothing here and
                            // are skipped.
                            if (dtl.TypeDeCommande == Fournisseur.FactureFournisseur.Detail.TypeCommande.service &&
                                dtl.TypeDeLigne == Fournisseur.FactureFournisseur.Detail.TypeLigne.detail)
                                continue;
                            CompteGL compte = lstCompte.Find(c => c.IdCompteGL == dtl.IdCompteGLAchat);
                            decimal montant = 0;
                            // For purchases, a positive TotalModifie overrides the computed cost.
                            // Otherwise GetCoutTotal converts between the company and invoice
                            // currencies. Service rows use PaiementEnCours, or 0 when it is null.
                            if (dtl.TypeDeCommande == Fournisseur.FactureFournisseur.Detail.TypeCommande.achat)
                            {
                                if (dtl.TotalModifie != null && dtl.TotalModifie > 0)
                                    montant = (decimal)dtl.TotalModifie;
                                else
                                    montant = dtl.GetCoutTotal(idDeviseDeLaSociete, factureFournisseur.IdDevise);
                            }
                            else if (dtl.TypeDeCommande == Fournisseur.FactureFournisseur.Detail.TypeCommande.service)
                            {
                                montant = dtl.PaiementEnCours ?? 0;
                            }
                            // The amount is negated for accounts that are neither assets nor
                            // expenses. GetDebitCredit then chooses the side from the sign and the
                            // account.
                            if (compte.CategorieDuCompte != CompteGL.Categorie.actif && compte.CategorieDuCompte != CompteGL.Categorie.depenses)
                                montant *= -1;
                            RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit dc = MethodesComptabilite.GetDebitCredit(montant, compte);
                            Fournisseur.FactureFournisseur.GL soustotal = null;
                            // Rows are merged into one GL line per account. The first row for an
                            // account creates that line at the next order. For example, rows on
                            // accounts A, B, A give two lines, A at order 2 and B at order 3.
                            soustotal = lstPourInsert.Find(g => g.IdCompte == compte.IdCompteGL);
                            if (soustotal == null)
                            {
                                soustotal = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, compte.IdCompteGL, ordreInsert, 0, dc);
                                soustotal.MontantDeviseEtrangere = 0;
                                lstPourInsert.Add(soustotal);
                                ordreInsert++;
                            }
                            // For a default-currency account on a multi-currency invoice, the
                            // unconverted amount accumulates in MontantDeviseEtrangere. The posted
                            // amount is divided by the rate and rounded to 2 decimals, away from
                            // zero. For example, 150 at rate 1.25 posts 120.00.
                            if (isMultiDevise && compte.IdDevise == parametreCompta.IdDeviseDefaut)
                            {
                                soustotal.MontantDeviseEtrangere = soustotal.MontantDeviseEtrangere + montant;
                                montant = Math.Round(montant / factureFournisseur.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                            }
                            soustotal.SetMontantConcatene(montant, dc, compte.CategorieDuCompte);
                            // The side is recomputed from the running total after each row.
                            // Amounts of mixed sign on one account can therefore move the line
                            // from debit to credit.
                            soustotal.EcritureDebitCredit = MethodesComptabilite.GetDebitCredit(soustotal.Montant, compte);
                        }
                        // The lines are inserted only after every row has been merged, so each
                        // account's final total is saved once. Each line is also collected for the
                        // balancing step.
                        lstPourInsert.ForEach(g =>
                        {
                            g.Insert(false);
                            lstDetailsPourInsert.Add(g);
                        });

                    }
                    else
                    {
                        //Doit inserer le total 
                        if (compteAchatPourFacture.CategorieDuCompte == CompteGL.Categorie.actif || compteAchatPourFacture.CategorieDuCompte == CompteGL.Categorie.depenses)
                        {
                            Fournisseur.FactureFournisseur.GL ligne = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, compteAchatPourFacture.IdCompteGL, ordreInsert, sousTotal, (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)(factureFournisseur.TypeFacture == Fournisseur.FactureFournisseur.Type.facture ? RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit : RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit));
                            if (isMultiDevise && compteAchatPourFacture.IdDevise == parametreCompta.IdDeviseDefaut)
                            {
                                ligne.MontantDeviseEtrangere = ligne.Montant;
                                ligne.Montant = Math.Round(ligne.Montant / factureFournisseur.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                            }
                            ligne.Insert(false);
                            lstDetailsPourInsert.Add(ligne);
                        }
                        else
                        {
                            // This is the same single line for an account that is neither an asset
                            // nor an expense, so the subtotal is negated first.
                            Fournisseur.FactureFournisseur.GL ligne = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, compteAchatPourFacture.IdCompteGL, ordreInsert, sousTotal * -1, (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)(factureFournisseur.TypeFacture == Fournisseur.FactureFournisseur.Type.facture ? RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit : RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit));
                            if (isMultiDevise && compteAchatPourFacture.IdDevise == parametreCompta.IdDeviseDefaut)
                            {
                                ligne.MontantDeviseEtrangere = ligne.Montant;
                                ligne.Montant = Math.Round(ligne.Montant / factureFournisseur.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                            }
                            ligne.Insert(false);
                            lstDetailsPourInsert.Add(ligne);
                        }
                        // The order advances once after the single purchase line.
                        ordreInsert++;
                    }
                    // Transport is posted to the payable's transport account and skipped when
                    // zero. The sign is flipped for accounts that are neither assets nor expenses,
                    // and the side comes from GetDebitCredit. The same conversion is applied for
                    // default-currency accounts.
                    if (transport != decimal.Zero)
                    {
                        CompteGL compteTransport = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(payable.IdCompteTransport, null, null);
                        if (compteTransport.CategorieDuCompte != CompteGL.Categorie.actif && compteTransport.CategorieDuCompte != CompteGL.Categorie.depenses)
                            transport *= -1;
                        Fournisseur.FactureFournisseur.GL glTransport = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, compteTransport.IdCompteGL, ordreInsert, transport, MethodesComptabilite.GetDebitCredit(transport, compteTransport));
                        if (isMultiDevise && compteTransport.IdDevise == parametreCompta.IdDeviseDefaut)
                        {
                            glTransport.MontantDeviseEtrangere = glTransport.Montant;
                            glTransport.Montant = Math.Round(glTransport.Montant / factureFournisseur.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                        }
                        glTransport.Insert(false);
                        lstDetailsPourInsert.Add(glTransport);
                        ordreInsert++;
                    }
                    // Return fees are already negative on an invoice after the flip above. They go
                    // to the payable's return-fees account under the same sign and conversion
                    // rules.
                    if (fraisRetour != decimal.Zero)
                    {
                        CompteGL compteFraisRetour = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(payable.IdCompteFraisRetour, null, null);
                        if (compteFraisRetour.CategorieDuCompte != CompteGL.Categorie.actif && compteFraisRetour.CategorieDuCompte != CompteGL.Categorie.depenses)
                            fraisRetour *= -1;
                        Fournisseur.FactureFournisseur.GL glFraisRetour = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, compteFraisRetour.IdCompteGL, ordreInsert, fraisRetour, MethodesComptabilite.GetDebitCredit(fraisRetour, compteFraisRetour));
                        if (isMultiDevise && compteFraisRetour.IdDevise == parametreCompta.IdDeviseDefaut)
                        {
                            glFraisRetour.MontantDeviseEtrangere = glFraisRetour.Montant;
                            glFraisRetour.Montant = Math.Round(glFraisRetour.Montant / factureFournisseur.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                        }
                        glFraisRetour.Insert(false);
                        lstDetailsPourInsert.Add(glFraisRetour);
                        ordreInsert++;
                    }
                    if (escompte != decimal.Zero)
                    {
                        CompteGL compteEscompte = null;
                        // Service suppliers use the payable's IdCompteEscomptePose discount
                        // account. All other supplier types use IdCompteEscompte.
                        if (fournisseurPourFacture.TypeFournisseur == Fournisseur.Type.fournisseurService)
                            compteEscompte = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(payable.IdCompteEscomptePose, null, null);
                        else
                            compteEscompte = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(payable.IdCompteEscompte, null, null);
                        if (compteEscompte.CategorieDuCompte != CompteGL.Categorie.actif && compteEscompte.CategorieDuCompte != CompteGL.Categorie.depenses)
                            escompte *= -1;
                        Fournisseur.FactureFournisseur.GL glEscompte = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, compteEscompte.IdCompteGL, ordreInsert, escompte, MethodesComptabilite.GetDebitCredit(escompte, compteEscompte));
                        if (isMultiDevise && compteEscompte.IdDevise == parametreCompta.IdDeviseDefaut)
                        {
                            glEscompte.MontantDeviseEtrangere = glEscompte.Montant;
                            glEscompte.Montant = Math.Round(glEscompte.Montant / factureFournisseur.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                        }
                        glEscompte.Insert(false);
                        lstDetailsPourInsert.Add(glEscompte);
                        ordreInsert++;
                    }
                    // Tax lines use the compensation accounts from the selected tax group. Unlike
                    // the other lines, the sign is flipped only when the account is a liability
                    // (passif).
                    if (taxe1 != decimal.Zero)
                    {
                        if (CompteTaxe1Compensation.CategorieDuCompte == CompteGL.Categorie.passif)
                            taxe1 *= -1;
                        Fournisseur.FactureFournisseur.GL glTaxe1 = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, CompteTaxe1Compensation.IdCompteGL, ordreInsert, taxe1, MethodesComptabilite.GetDebitCredit(taxe1, CompteTaxe1Compensation));
                        if (isMultiDevise && CompteTaxe1Compensation.IdDevise == parametreCompta.IdDeviseDefaut)
                        {
                            glTaxe1.MontantDeviseEtrangere = glTaxe1.Montant;
                            glTaxe1.Montant = Math.Round(glTaxe1.Montant / factureFournisseur.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                        }
                        glTaxe1.Insert(false);
                        lstDetailsPourInsert.Add(glTaxe1);
                        ordreInsert++;
                    }
                    if (taxe2 != decimal.Zero)
                    {
                        if (CompteTaxe2Compensation.CategorieDuCompte == CompteGL.Categorie.passif)
                            taxe2 *= -1;
                        Fournisseur.FactureFournisseur.GL gltaxe2 = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, CompteTaxe2Compensation.IdCompteGL, ordreInsert, taxe2, MethodesComptabilite.GetDebitCredit(taxe2, CompteTaxe2Compensation));
                        if (isMultiDevise && CompteTaxe2Compensation.IdDevise == parametreCompta.IdDeviseDefaut)
                        {
                            gltaxe2.MontantDeviseEtrangere = gltaxe2.Montant;
                            gltaxe2.Montant = Math.Round(gltaxe2.Montant / factureFournisseur.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                        }
                        gltaxe2.Insert(false);
                        lstDetailsPourInsert.Add(gltaxe2);
                        ordreInsert++;
                    }
                    #endregion
                    // When the payable account is in a foreign currency, the balance is summed
                    // from foreign-currency amounts. Otherwise it is summed from posted amounts.
                    decimal totalDebit = decimal.Zero;
                    decimal TotalCredit = decimal.Zero;
                    if (isMultiDevise && compteAPayerPourFacture.IdDevise != parametreCompta.IdDeviseDefaut)
                    {
                        totalDebit = lstDetailsPourInsert.FindAll(gl => gl.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit).Sum(gl => gl.GetMontantDeviseEtrangere(true));
                        TotalCredit = lstDetailsPourInsert.FindAll(gl => gl.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit).Sum(gl => gl.GetMontantDeviseEtrangere(true));
                    }
                    else
                    {
                        totalDebit = lstDetailsPourInsert.FindAll(gl => gl.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit).Sum(gl => gl.GetMontant(true));
                        TotalCredit = lstDetailsPourInsert.FindAll(gl => gl.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit).Sum(gl => gl.GetMontant(true));
                    }
                    // The payable line, at order 1, carries debits minus credits so the entry
                    // balances. For example, debits of 100 purchase plus 20 tax and no credits
                    // give 120. GetDebitCredit chooses the side for the payable account.
                    decimal differenceAPayer = totalDebit - TotalCredit;
                    Fournisseur.FactureFournisseur.GL compteAPayer = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, payable.IdCompteAPayer, 1, differenceAPayer, MethodesComptabilite.GetDebitCredit(differenceAPayer, compteAPayerPourFacture));
                    // When the payable account is in the default currency, its foreign amount is
                    // the signed document total computed earlier.
                    if (isMultiDevise && compteAPayerPourFacture.IdDevise == parametreCompta.IdDeviseDefaut)
                    {
                        compteAPayer.MontantDeviseEtrangere = totalFacture;
                    }
                    compteAPayer.Insert(false);
                    lstDetailsPourInsert.Add(compteAPayer);
                    #region Ecart de Change
                    // After conversion and rounding, the posted amounts may no longer balance. The
                    // gap is rounded to 2 decimals. For example, debits 120.01 and credits 120.00
                    // give 0.01, posted as a credit because the gap is not negative.
                    if (isMultiDevise)
                    {
                        decimal tmpTotalDebit = (lstDetailsPourInsert.FindAll(gl => gl.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit).Sum(gl => gl.GetMontant(true)));
                        decimal tmpTotalCredit = (lstDetailsPourInsert.FindAll(gl => gl.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit).Sum(gl => gl.GetMontant(true)));

                        decimal debitCredit = Math.Round(tmpTotalDebit - tmpTotalCredit, 2, MidpointRounding.AwayFromZero);

                        // A default-currency payable account sends the gap to the chosen
                        // currency's gains/losses account, and only when the gap is non-zero. A
                        // foreign-currency payable account sends it to the exchange-gap account
                        // from Validation, even when the gap is zero.
                        if (compteAPayerPourFacture.IdDevise == parametreCompta.IdDeviseDefaut && debitCredit != decimal.Zero)
                        {
                            Devise devise = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDevise.SelectedValue), null, null);
                            CompteGL compteGainPerte = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(devise.IdCompteGainsPertes.Value, null, null);
                            Fournisseur.FactureFournisseur.GL glEcart = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, compteGainPerte.IdCompteGL,
                                ordreInsert, debitCredit,
                                (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)(debitCredit >= 0 ? RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit : RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit));
                            glEcart.SetMontant(debitCredit, glEcart.EcritureDebitCredit, compteGainPerte.CategorieDuCompte);
                            glEcart.Insert(false);
                        }
                        else if (compteAPayerPourFacture.IdDevise != parametreCompta.IdDeviseDefaut)
                        {
                            Fournisseur.FactureFournisseur.GL glEcart = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, compteEcartChange.IdCompteGL,
                                ordreInsert, debitCredit,
                                (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)(debitCredit >= 0 ? RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit : RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit));
                            glEcart.SetMontant(debitCredit, glEcart.EcritureDebitCredit, compteEcartChange.CategorieDuCompte);
                            glEcart.Insert(false);
                        }
                    }
                    #endregion
                }
                else
                {
                    // In inscription mode the user's lines are written as entered. Total lines and
                    // lines marked supprimer are skipped. Each kept line is attached to the
                    // invoice id and added to the debit or credit total.
                    decimal totalDebit = decimal.Zero;
                    decimal totalCredit = decimal.Zero;
                    foreach (Fournisseur.FactureFournisseur.GL gl in lstDetailsGL.FindAll(d => d.TypeDeLigne != RENSATIX.Comptabilite.EcritureComptable.Detail.TypeLigne.total))
                    {
                        if (gl.TypeDeLigne == RENSATIX.Comptabilite.EcritureComptable.Detail.TypeLigne.supprimer)
                            continue;

                        gl.IdFacture = factureFournisseur.IdFacture;
                        gl.Insert(false);
                        if (gl.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit)
                            totalDebit += gl.GetMontant(true);
                        else if (gl.EcritureDebitCredit == RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit)
                            totalCredit += gl.GetMontant(true);
                    }

                    #region Ecart de Change
                    // The gap follows the same account choice as the computed path. Its order is
                    // one past the highest detail Ordre, so it lands after the user's lines. Its
                    // foreign amount is forced to zero.
                    if (isMultiDevise)
                    {
                        decimal differenceAPayer = totalDebit - totalCredit;
                        if (compteAPayerPourFacture.IdDevise == parametreCompta.IdDeviseDefaut && differenceAPayer != decimal.Zero)
                        {
                            Devise devise = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParId(Convert.ToInt32(cmbDevise.SelectedValue), null, null);
                            CompteGL compteGainPerte = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(devise.IdCompteGainsPertes.Value, null, null);
                            Fournisseur.FactureFournisseur.GL glEcart = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, compteGainPerte.IdCompteGL,
                                (Convert.ToInt32(lstDetailsGL.FindAll(d => d.TypeDeLigne == RENSATIX.Comptabilite.EcritureComptable.Detail.TypeLigne.detail).Max(d => d.Ordre)) + 1), differenceAPayer,
                                (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)(differenceAPayer >= 0 ? RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit : RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit));
                            glEcart.SetMontant(differenceAPayer, glEcart.EcritureDebitCredit, compteGainPerte.CategorieDuCompte);
                            glEcart.MontantDeviseEtrangere = 0;
                            glEcart.Insert(true);
                        }
                        else if (compteAPayerPourFacture.IdDevise != parametreCompta.IdDeviseDefaut)
                        {
                            Fournisseur.FactureFournisseur.GL glEcart = new Fournisseur.FactureFournisseur.GL(0, factureFournisseur.IdFacture, compteEcartChange.IdCompteGL,
                                (Convert.ToInt32(lstDetailsGL.FindAll(d => d.TypeDeLigne == RENSATIX.Comptabilite.EcritureComptable.Detail.TypeLigne.detail).Max(d => d.Ordre)) + 1), differenceAPayer,
                                (RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit)(differenceAPayer >= 0 ? RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.credit : RENSATIX.Comptabilite.EcritureComptable.Detail.DebitCredit.debit));
                            glEcart.SetMontant(differenceAPayer, glEcart.EcritureDebitCredit, compteEcartChange.CategorieDuCompte);
                            glEcart.MontantDeviseEtrangere = 0;
                            glEcart.Insert(true);
                        }
                    }
                    #endregion
                }
                if (lstDetails != null && lstDetails.Count > 0)
                {
                    #region Det + Install + Paye

                    // The order type is read from the Tag of lblNumero and decides whether service
                    // installation rows are split out.
                    Fournisseur.FactureFournisseur.Detail.TypeCommande typeCommande = (Fournisseur.FactureFournisseur.Detail.TypeCommande)this.lblNumero.Tag;
                    // For service orders, detail-type rows are moved out of lstDetails into
                    // lstInstallationDetaille, one transaction line at a time. Rows already held
                    // for that transaction line are replaced, not appended. After the loop,
                    // lstDetails holds no detail-type rows.
                    if (typeCommande == Fournisseur.FactureFournisseur.Detail.TypeCommande.service)
                    {
                        if (lstInstallationDetaille == null)
                            lstInstallationDetaille = new List<Fournisseur.FactureFournisseur.Detail>();

                        foreach (var pair in lstDetails.FindAll(d => d.TypeDeLigne == Fournisseur.FactureFournisseur.Detail.TypeLigne.detail).GroupBy(d => d.IdLigneTransaction))
                        {
                            lstInstallationDetaille.RemoveAll(d => d.TypeDeLigne == Fournisseur.FactureFournisseur.Detail.TypeLigne.detail && d.IdLigneTransaction == pair.Key);
                            lstInstallationDetaille.AddRange(lstDetails.FindAll(d => d.TypeDeLigne == Fournisseur.FactureFournisseur.Detail.TypeLigne.detail && d.IdLigneTransaction == pair.Key));
                            lstDetails.RemoveAll(d => d.TypeDeLigne == Fournisseur.FactureFournisseur.Detail.TypeLigne.detail && d.IdLigneTransaction == pair.Key);
                        }
                    }
                    // Rows are saved when selected or cost-frozen. On a service order, a service
                    // row that is not frozen and has no payment (null or 0) is skipped.
                    foreach (Fournisseur.FactureFournisseur.Detail dtl in lstDetails.FindAll(d => d.Selectionner || d.CoutGeler))
                    {
                        if (typeCommande == Fournisseur.FactureFournisseur.Detail.TypeCommande.service && dtl.TypeDeCommande == Fournisseur.FactureFournisseur.Detail.TypeCommande.service
                            && !dtl.CoutGeler && (dtl.PaiementEnCours == 0 || dtl.PaiementEnCours == null))
                            continue;
                        Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == dtl.IdCategorie);
                        // Purchase rows in categories with no inventory effect (serviceCommandee
                        // or nonGestionInventaire) and no reception location are received
                        // automatically. Today's reception for the order line is reused or
                        // created, and a location entry for the row's quantity is added at the
                        // branch's default location.
                        if (dtl.TypeDeCommande == Fournisseur.FactureFournisseur.Detail.TypeCommande.achat && (categorie != null && (categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee || categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire) && (dtl.IdReceptionLoc == null || dtl.IdReceptionLoc == 0)))
                        {
                            Reception reception = Singleton.GetInstance.GetDatabase.GetReception.GetReceptionParIdLigneEtDate(dtl.IdLigneCommande, DateTime.Now, Reception.TypeReception.commande);
                            if (reception == null)
                            {
                                reception = new Reception(0, dtl.Reference, dtl.IdLigneCommande, dtl.IdStock, Reception.TypeReception.commande);
                                reception.Date = DateTime.Now;
                                reception.Cout = Convert.ToDouble(dtl.Cout ?? decimal.Zero);
                                reception.LotTeinture = String.Empty;
                                reception.Insert();
                            }

                            DetailCommande detailCommande = Singleton.GetInstance.GetDatabase.GetCommande.GetDetailCommandeParId(dtl.IdLigneCommande, null, null, 0, null, null);
                            int idLoc = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParDefault(detailCommande.idSuccursale);
                            ReceptionLoc receptionLoc = new ReceptionLoc(0, reception.IdReception, idLoc);
                            receptionLoc.Quantite = dtl.Quantite;
                            receptionLoc.Insert();
                            dtl.IdReceptionLoc = receptionLoc.IdReceptionLoc;
                            // Received quantity is capped at the ordered quantity. For example,
                            // ordered 10, already received 8, row 5 gives 13, capped to 10, and
                            // the line is flagged as a final reception.
                            detailCommande.qteRecu += dtl.Quantite;
                            if (detailCommande.qteRecu > detailCommande.qteCommande)
                                detailCommande.qteRecu = detailCommande.qteCommande;
                            if (detailCommande.qteRecu >= detailCommande.qteCommande)
                                detailCommande.ReceptionFinale = true;

                            detailCommande.UpdateQteRecuEtReceptionFinale();
                            MouvementInv mouvement = new MouvementInv(detailCommande.idProduit, detailCommande.idStock, reception.Numero, String.Empty, Convert.ToDouble(dtl.Quantite), MouvementInv.Provenance.payable, MouvementInv.ActionPosee.creer, detailCommande.idSuccursale, idLoc);

                        }
                        // The row is saved under this invoice. Purchase rows then have their
                        // reception marked as paid.
                        dtl.IdFacture = factureFournisseur.IdFacture;
                        dtl.Insert();
                        if (dtl.TypeDeCommande == Fournisseur.FactureFournisseur.Detail.TypeCommande.achat)
                            dtl.ReceptionPaye();

                        // A row linked to an installer order detail also records a payment equal
                        // to its PaiementEnCours.
                        if (dtl.idCommandePoseurDetail > 0)
                        {
                            CommandePoseur.Paye cpp = new CommandePoseur.Paye(0, dtl.idCommandePoseurDetail, dtl.IdDetail);
                            cpp.Montant = dtl.PaiementEnCours.Value;
                            cpp.Insert();
                        }
                    }
                    // The selected installation rows split out earlier are saved under this
                    // invoice with their transaction-line link cleared.
                    if (typeCommande == Fournisseur.FactureFournisseur.Detail.TypeCommande.service)
                    {
                        foreach (Fournisseur.FactureFournisseur.Detail dtl in lstInstallationDetaille.FindAll(d => d.Selectionner))
                        {
                            dtl.IdLigneTransaction = null;
                            dtl.IdFacture = factureFournisseur.IdFacture;
                            dtl.Insert();
                        }
                    }

                    #endregion
                }
                // Clearing the screen ends the edit. Otherwise a newly saved invoice becomes
                // factureEnCours, so a later save looks up the same record.
                if (viderEcran)
                    ViderEcran(String.Empty, String.Empty, String.Empty, false, true);
                else if (factureEnCours == null)
                    factureEnCours = factureFournisseur;
                this.Cursor = Cursors.Default;
                return true;

                #endregion
            }
            return false;
        }
    }
}
