using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System.Data;
using MySqlConnector;
using Newtonsoft.Json;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;

namespace RENSATIX.Comptabilite
{
    public partial class frmFactureFournisseur : QRibbonForm
    {
        #region Variables
#if false // déjà déclaré dans frmFactureFournisseur.cs
        private List<Fournisseur.FactureFournisseur.GL> lstDetailsGL;

        private Fournisseur.FactureFournisseur.Type typeFacture;
#endif
        #endregion

        #region Controles
#if false // déjà déclaré dans frmFactureFournisseur.cs
        private TextBox txtFournisseur;
        private TextBox txtTotal;
        private TextBox txtTaxe2;
        private TextBox txtTaxe1;
        private TextBox txtSousTotal;
        private TextBox txtEscompte;
        private TextBox txtTransport;
        private ComboBox cmbGroupeTaxe;
        private TextBox txtFraisRetour;
#endif
        #endregion

        private void CalculerTotaux(bool calculerTaxe = true, bool calculerEscompte = true)
        {
            Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(this.txtFournisseur.Text.Trim());

            if (typeFacture != Fournisseur.FactureFournisseur.Type.inscription)
            {
                decimal sousTotal = Methodes.champDecimal(txtSousTotal.Text.Trim());
                decimal transport = Methodes.champDecimal(this.txtTransport.Text.Trim());
                decimal fraisRetour = Methodes.champDecimal(this.txtFraisRetour.Text.Trim());
                decimal escompte = Methodes.champDecimal(this.txtEscompte.Text.Trim());
                decimal taxe1 = Methodes.champDecimal(this.txtTaxe1.Text.Trim());
                decimal taxe2 = Methodes.champDecimal(this.txtTaxe2.Text.Trim());

                if (calculerEscompte)
                {
                    if (!string.IsNullOrWhiteSpace(this.txtFournisseur.Text) && fournisseur != null && fournisseur.Escompte.HasValue && fournisseur.Escompte.Value > 0)
                    {
                        // The discount rate is applied to the subtotal alone, so with a subtotal
                        // of 200 and a rate of 0.02 the discount is 4.00; freight and return fees
                        // do not enter into it.
                        escompte = Methodes.champDecimal(this.txtSousTotal.Text.Trim()) * fournisseur.Escompte.Value;
                        txtEscompte.Text = escompte.ToString("C");
                    }
                }

                // Index 0 of the tax group list skips recalculation and keeps the typed tax
                // amounts as they are.
                if (calculerTaxe && this.cmbGroupeTaxe.SelectedIndex > 0)
                {
                    // Both taxes are cleared first so that a group with no tax of that order
                    // leaves zero rather than the old typed amount.
                    taxe1 = 0;
                    taxe2 = 0;

                    Taxe.Groupe groupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Convert.ToInt32(this.cmbGroupeTaxe.SelectedValue));

                    foreach (Taxe taxe in groupe.LstTaxes)
                        if (taxe.Ordre == 1)
                            taxe1 = Math.Round(((sousTotal + transport - fraisRetour - escompte) * taxe.Taux), 2, MidpointRounding.AwayFromZero);
                        else if (taxe.Ordre == 2)
                            taxe2 = Math.Round(((sousTotal + transport - fraisRetour -escompte) * taxe.Taux), 2, MidpointRounding.AwayFromZero);
                                        
                    txtTaxe1.Text = taxe1.ToString("C");
                    txtTaxe2.Text = taxe2.ToString("C");
                }

                this.txtTotal.Text = (sousTotal + transport - fraisRetour - escompte + taxe1 + taxe2).ToString("C");

            }
            else if (this.lstDetailsGL != null)
            {
                // A supplier is needed here because its payable record gives the freight, return
                // fee and discount accounts used to sort the lines.
                if (fournisseur == null) {
                    System.Windows.Forms.MessageBox.Show(Langue.IsAnglais() ? "For the system to calculate the total you must enter a supplier in the field for this purpose" : "Pour que le système puisse calculer le total vous devez inscrire un fournisseur dans le champ à cet effet", "Attention");
                    return;
                }

                Payable payable = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(fournisseur.IdPayable);

                List<Taxe> lstTaxes = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstTaxe();

                // The debit and credit totals skip the line with Ordre 1 and only decide the
                // caption, invoice when debits are at least equal to credits, credit note
                // otherwise; the amounts below do not depend on them.
                decimal totalDebit = lstDetailsGL.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre != 1 && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit).Sum(d => d.MontantDeviseEtrangere.HasValue ? d.MontantDeviseEtrangere.Value : d.GetMontant(true));
                decimal totalCredit = lstDetailsGL.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail && d.Ordre != 1 && d.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit).Sum(d => d.MontantDeviseEtrangere.HasValue ? d.MontantDeviseEtrangere.Value : d.GetMontant(true));

                if (totalDebit >= totalCredit)
                    this.Text = string.Format("{0} - {1}", Langue.IsAnglais() ? "Entry" : "Inscription", Fournisseur.FactureFournisseur.TypeFactureToString(Fournisseur.FactureFournisseur.Type.facture, false));
                else
                    this.Text = string.Format("{0} - {1}", Langue.IsAnglais() ? "Entry" : "Inscription", Fournisseur.FactureFournisseur.TypeFactureToString(Fournisseur.FactureFournisseur.Type.credit, false));

                decimal debit = 0;
                decimal credit = 0;
                decimal transport = 0;
                decimal fraisRetour = 0;
                decimal totalEscompte = 0;
                decimal taxe1 = 0;
                decimal taxe2 = 0;
                Dictionary<int, decimal> taxes = new Dictionary<int, decimal>();

                // Boucle sur les détails de l'écriture.
                foreach (Fournisseur.FactureFournisseur.GL gl in lstDetailsGL.FindAll(d => d.TypeDeLigne == EcritureComptable.Detail.TypeLigne.detail))
                {
                    // The line with Ordre 1 is the supplier's own line, which carries the total,
                    // so it is kept out of every category.
                    if (gl.Ordre == 1)
                        continue;

                    if (gl.IdCompte == payable.IdCompteTransport)
                        transport += gl.MontantDeviseEtrangere.HasValue ? gl.MontantDeviseEtrangere.Value : gl.GetMontant(false);
                    else if (gl.IdCompte == payable.IdCompteFraisRetour)
                        fraisRetour += gl.MontantDeviseEtrangere.HasValue ? gl.MontantDeviseEtrangere.Value : gl.GetMontant(false);
                    else if (gl.IdCompte == payable.IdCompteEscompte || gl.IdCompte == payable.IdCompteEscomptePose)
                        totalEscompte += gl.MontantDeviseEtrangere.HasValue ? gl.MontantDeviseEtrangere.Value : gl.GetMontant(false);
                    else if (lstTaxes.Count(d => d.IdComptePaye == gl.IdCompte) > 0
                                && (taxes.ContainsKey(gl.IdCompte) || taxes.Count < 2))
                    {
                        if (taxes.ContainsKey(gl.IdCompte))
                            taxes[gl.IdCompte] += gl.MontantDeviseEtrangere.HasValue ? gl.MontantDeviseEtrangere.Value : gl.GetMontant(false);
                        else
                            taxes.Add(gl.IdCompte, gl.MontantDeviseEtrangere.HasValue ? gl.MontantDeviseEtrangere.Value : gl.GetMontant(false));
                    }
                    else
                    {
                        if (gl.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.debit)
                            debit += gl.MontantDeviseEtrangere.HasValue ? gl.MontantDeviseEtrangere.Value : gl.GetMontant(true);
                        else if (gl.EcritureDebitCredit == EcritureComptable.Detail.DebitCredit.credit)
                            credit += gl.MontantDeviseEtrangere.HasValue ? gl.MontantDeviseEtrangere.Value : gl.GetMontant(true);
                    }
                }



                // The subtotal is the net of the lines that fall in no other category, so it is
                // negative on a credit note; only its absolute value is shown.
                decimal sousTotal = debit - credit;

                txtSousTotal.Text = Math.Abs(sousTotal).ToString("C");
                txtTransport.Text = Math.Abs(transport).ToString("C");
                txtFraisRetour.Text = Math.Abs(fraisRetour).ToString("C");
                txtEscompte.Text = Math.Abs(totalEscompte).ToString("C");

                Taxe.Groupe taxeGroupe = null;

                // When no tax group is selected, every tax account is placed by dictionary order
                // alone.
                if (this.cmbGroupeTaxe.SelectedValue != null)
                    taxeGroupe = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(Convert.ToInt32(this.cmbGroupeTaxe.SelectedValue));

                if (taxeGroupe != null)
                {
                    foreach (Taxe taxe in taxeGroupe.LstTaxes)
                        if (taxes.ContainsKey(taxe.IdComptePaye))
                        {
                            if (taxe.Ordre == 1)
                                taxe1 += taxes[taxe.IdComptePaye];
                            else if (taxe.Ordre == 2)
                                taxe2 += taxes[taxe.IdComptePaye];

                            // A matched account is removed so that it is not added again by the
                            // fallback loop below.
                            taxes.Remove(taxe.IdComptePaye);
                        }
                }

                // Tax accounts that the selected group did not claim fill the slots in dictionary
                // order, the first into tax 1 and every later one into tax 2, so both slots can
                // hold more than one account.
                int ordre = 1;
                foreach (KeyValuePair<int, decimal> taxesRestantes in taxes)
                {
                    if (ordre == 1)
                        taxe1 += taxesRestantes.Value;
                    else
                        taxe2 += taxesRestantes.Value;

                    ordre++;
                }

                txtTaxe1.Text = Math.Abs(taxe1).ToString("C");
                txtTaxe2.Text = Math.Abs(taxe2).ToString("C");

                // The total is read from the line with Ordre 1, not added up from the parts, so it
                // matches the entry even when the categories do not add up; Find returns null if
                // the entry has no such line.
                Fournisseur.FactureFournisseur.GL glDebiteur = lstDetailsGL.Find(d => d.Ordre == 1);

                txtTotal.Text = (glDebiteur.MontantDeviseEtrangere.HasValue ? Math.Abs(glDebiteur.MontantDeviseEtrangere.Value) : glDebiteur.GetMontant(true)).ToString("C");
            }
        }
    }
}
