/*
 * Handles the cheque and follow-up actions of the client payment form: showing the cheque fields,
 * checking cheque numbers, printing a cheque, cancelling a cheque, filtering registrations by
 * branch and emailing a payment notice. The handlers share the form's state, mainly
 * paiementEnCours (the loaded payment, null for a new one), lstInscriptionsClient and isModify.
 * Printing and emailing call Enregistrer first and stop when it returns false. Cancelling a cheque
 * may write a reversal journal entry, then writes cancellation tracking records, and only after
 * that marks the payment cancelled and clears the screen.
 */
using DevExpress.XtraReports.UI;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.SuiviTransaction;
using static RENSATIX.Entites.Transaction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Paiement = RENSATIX.Entites.Transaction.Paiement;
using Facture = RENSATIX.Entites.Transaction.Facture;
using Cheque = RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque.Cheque;
using RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque;

namespace RENSATIX.Comptabilite
{
  public partial class frmPaiementClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
  {
    #region EVENT
    private void cmbModePaiement_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The background is restored before the early return below, so it is reset even when no mode
      // is selected.
      cmbModePaiement.BackColor = System.Drawing.SystemColors.Window;

      if (cmbModePaiement.SelectedValue == null) return;

      // Shows the cheque panel and enables cheque printing only when the selected mode's type is
      // cheque and the amount is negative. For example, -50.00 with a cheque mode shows the panel,
      // while +50.00 hides it and clears the number.
      Recevable.ModePaiement selectedModePaiement = (Recevable.ModePaiement)cmbModePaiement.SelectedItem;

      using (Connexion MyConnexion = new Connexion(true))
      {
        MyConnexion.MySqlCommande.Connection.Open();
        // The mode is read from the database by id, so its payment type comes from the stored
        // record rather than from the combo item.
        ModePaiement mppaiement = Entites.Singleton.GetInstance.GetDatabase2.GetModePaiement.GetModePaiementParId(MyConnexion.MySqlCommande, selectedModePaiement.IdModePaiement);

        if (mppaiement != null && mppaiement.TypeDePaiement == ModePaiement.Type.cheque && Methodes.champDecimal(txtMontant.Text) < 0)
        {
          pnlCheque.Visible = true;
          qitmImprimerCheque.Enabled = true;

          // For a new payment the next cheque number for the mode's GL account is filled in only
          // when the box is empty, so a number already typed is kept. Cancel stays disabled
          // because nothing is saved yet.
          if (paiementEnCours == null)
          {
            if (string.IsNullOrWhiteSpace(txtCheque.Text)) txtCheque.Text = Entites.Singleton.GetInstance.GetDatabase2.GetCompteGL.GetProchainNumeroCheque(MyConnexion.MySqlCommande, selectedModePaiement.IdCompteGL).ToString();
            btnAnnulerCheque.Enabled = false;
          }
          else btnAnnulerCheque.Enabled = true;
        }
        else
        {
          pnlCheque.Visible = false;
          qitmImprimerCheque.Enabled = false;
          // Clearing the number keeps a non-cheque payment from carrying a leftover cheque number.
          txtCheque.ResetText();
        }
        MyConnexion.MySqlCommande.Connection.Close();
      }
    }

    private void txtCheque_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Only digits and control keys pass. Text pasted with Ctrl+V can still hold other
      // characters, and the Convert.ToInt32 in the Validating handler rejects those.
      if ((!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))) e.Handled = true;
    }

    private void txtCheque_Validating(object sender, CancelEventArgs e)
    {
      // The check runs only after the user edits the text. Resetting Modified makes it run once
      // per edit rather than on every focus change.
      if (!txtCheque.Modified) return;

      txtCheque.Modified = false;
      if (string.IsNullOrWhiteSpace(txtCheque.Text)) return;

      Recevable.ModePaiement selectedModePaiement = (Recevable.ModePaiement)cmbModePaiement.SelectedItem;

      try
      {
        // Convert.ToInt32 throws FormatException for text such as "12a" and OverflowException for
        // values beyond the int range, such as "9999999999". Both are caught below.
        int NumeroCheque = Convert.ToInt32(txtCheque.Text.Trim());

        //Est-ce que le numéro de chèque existe déjà
        if (Entites.Singleton.GetInstance.GetDatabase.GetEcritureComptable.NumeroChequeUtilise(0, 0, paiementEnCours != null ? paiementEnCours.IdPaiement : 0, selectedModePaiement.IdCompteGL, NumeroCheque))
        {
          string strMessage;
          if (Langue.IsAnglais()) strMessage = "This check has already been used";
          else strMessage = "Ce chèque a déjà été utilisé";
          MessageBox.Show(strMessage, "Attention");
          // e.Cancel is not set here; instead focus goes back to the box with the number selected.
          txtCheque.Focus();
          txtCheque.SelectAll();
        }
      }
      catch (Exception ex) when (ex is OverflowException || ex is FormatException)
      {
        string strMessage;
        if (Langue.IsAnglais()) strMessage = "Invalid check number";
        else strMessage = "Numéro de chèque invalide";
        MessageBox.Show(strMessage, "Attention");
        // Invalid text is replaced with the account's next cheque number, using the lookup
        // overload that opens its own command.
        txtCheque.Text = Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetProchainNumeroCheque(selectedModePaiement.IdCompteGL).ToString();
      }
    }

    private void qitmImprimerCheque_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
      // An existing payment is saved again only when its period is found and is open, so a payment
      // in a closed period prints as stored. A new payment is always saved first, and a failed
      // save stops the printing.
      if (paiementEnCours != null)
      {
        Exercice.Periode périodeFermer = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(paiementEnCours.IdPeriode);
        if (périodeFermer != null && !périodeFermer.Fermer) if (!Enregistrer(false, false)) return;
      }
      else if (!Enregistrer(false, true)) return;

      if (string.IsNullOrWhiteSpace(txtNumero.Text)) return;

      // The payment is reloaded by the number shown on screen, so the cheque prints the stored
      // values.
      Paiement paiementPourTaxe = Singleton.GetInstance.GetDatabase.GetPaiementClient.GetPaiementParNumero(Convert.ToInt32(txtNumero.Text.Trim()));
      Cursor = Cursors.AppStarting;
      Entites.Parametre.Comptabilite p = new Entites.Parametre.Comptabilite();

      Client CLpourAdresse = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(paiementPourTaxe.IdClient, null, null, true);

      Pays pay = Singleton.GetInstance.GetDatabase.GetPays.GetPaysParId(CLpourAdresse.IdPays);
      Province prov = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(CLpourAdresse.IdProvince);

      Cheque myCheque = new Cheque
      {
        Adresse = CLpourAdresse.Adresse,
        Beneficiaire = CLpourAdresse.TypeDeClient == Client.TypeClient.compagnie ? CLpourAdresse.Nom : CLpourAdresse.Prenom + " " + CLpourAdresse.Nom,
        ChequeAnnule = false,
        CodePostal = CLpourAdresse.CodePostal,
        DatePaiement = paiementPourTaxe.Date,
        NumeroCheque = (paiementPourTaxe.NumeroCheque ?? 0).ToString(),
        NumeroPaiement = paiementPourTaxe.Numero.ToString()
      };
      if (pay != null) myCheque.Pays = Langue.IsAnglais() ? pay.NomAn : pay.NomFr;
      // The province prints as its ISO code when it has one, otherwise as its name in the
      // interface language.
      if (prov != null) myCheque.Province = !string.IsNullOrWhiteSpace(prov.IsoCode) ? prov.IsoCode : (Langue.IsAnglais() ? prov.NomAn : prov.NomFr);
      myCheque.Telephone = CLpourAdresse.GetTelephonePrincipal();
      // Refunds are stored as negative amounts, so a payment of -125.50 prints a cheque for
      // 125.50.
      myCheque.TotalCheque = Math.Abs(paiementPourTaxe.Montant);
      myCheque.Ville = CLpourAdresse.Ville;

      XtraReport reportParametre;
      // When the accounting parameters name a default cheque template, the template's language
      // picks the French or English report and its stored XML layout replaces the built-in one.
      // Otherwise the interface language picks the report.
      if (p.IdChequeEcritureDefaut > 0)
      {
        RENSATIX.Comptabilite.Template templateCheque = Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(p.IdChequeEcritureDefaut);

        if (templateCheque.Langue == Entites.Parametre.Langue.anglais) reportParametre = new XtraChequeAn(myCheque);
        else reportParametre = new XtraChequeFr(myCheque);

        using (MemoryStream stream = new MemoryStream(templateCheque.Fichier))
        {
          reportParametre.LoadLayoutFromXml(stream);
        }
      }
      else
      {
        if (Langue.IsAnglais()) reportParametre = new XtraChequeAn(myCheque);
        else reportParametre = new XtraChequeFr(myCheque);
      }

      // The document must be built before the preview form can show its pages.
      reportParametre.CreateDocument();
      frmPrint rapport = new frmPrint(reportParametre);
      rapport.Show();
      
      Cursor = Cursors.Default;
    }

    private void btnAnnulerCheque_Click(object sender, EventArgs e)
    {
      if (paiementEnCours == null) return;

      string strquestion;

      // A cheque already cancelled only triggers a warning. Otherwise the user confirms once, with
      // a message chosen by whether the period is closed, the payment is posted to the GL, or
      // neither.
      if (paiementEnCours.Annule.HasValue && paiementEnCours.Annule.Value)
      {
        if (Langue.IsAnglais()) strquestion = "This check has already been canceled";
        else strquestion = "Ce chèque a déjà été annulé";
        MessageBox.Show(strquestion, "Attention");
      }
      else
      {
        Exercice.Periode périodeFermer = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(paiementEnCours.IdPeriode);

        //L'usager veut retirer le paiement d'une période fermée
        if (périodeFermer.Fermer)
        {
          if (Langue.IsAnglais()) strquestion = "This check will be canceled and you will not be able to reactivate it. A reversal entry will be generated since the accounting period is closed. Do you want to continue?";
          else strquestion = "Ce chèque sera annulé et vous ne pourrez plus le réactiver. Une écriture de renversement sera générée puisque la période est fermée. Désirez-vous continuer?";
          if (MessageBox.Show(strquestion, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
        }
        //L'usager veut retirer un paiement qui est inscrit au grand livre
        else if (paiementEnCours.InscritAuGL)
        {
          if (Langue.IsAnglais()) strquestion = "This check will be canceled and you will not be able to reactivate it. A reversal entry will be generated since this check is transferred to general ledger. Do you want to continue?";
          else strquestion = "Ce chèque sera annulé et vous ne pourrez plus le réactiver. Une écriture de renversement sera générée puisque ce chèque est transféré au grand livre. Désirez-vous continuer?";
          if (MessageBox.Show(strquestion, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
        }

        Cursor = Cursors.AppStarting;

        // A reversal entry is needed only for a closed period or a payment posted to the GL. It
        // uses the payment's own period and date unless the period is closed, in which case it
        // uses today's period and date.
        if (périodeFermer.Fermer || paiementEnCours.InscritAuGL)
        {
          int idPeriodeRenversement = périodeFermer.IdPeriode;
          DateTime dateRenversement = paiementEnCours.Date;

          if (périodeFermer.Fermer)
          {
            Exercice.Periode PeriodeDuJour = Singleton.GetInstance.GetDatabase.GetExercice.GetPeriodeParDate(DateTime.Now);
            idPeriodeRenversement = PeriodeDuJour.IdPeriode;
            dateRenversement = DateTime.Now;
          }

          string DescriptionEntree = Langue.IsAnglais() ? string.Format("Reversal of customer refund # {0}", paiementEnCours.Numero) : string.Format("Renversement du remboursement client # {0}", paiementEnCours.Numero);
          Recevable rec = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(paiementEnCours.IdRecevable);
          // The header carries the receivable's currency, the payment's exchange rate and its
          // branch, so the reversal lines match the original amounts.
          EcritureComptable entree = new EcritureComptable(0, 0, idPeriodeRenversement, rec.IdDevise, dateRenversement, DescriptionEntree, paiementEnCours.ExchangeRate, EcritureComptable.Module.client, EcritureComptable.TypeEcritureComptable.ecriture, false, false, paiementEnCours.IdSuccursale);
          entree.Insert();

          foreach (Paiement.GL gl in Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstGLsParPaiement(paiementEnCours.IdPaiement))
          {
            CompteGL cglEncours = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(gl.IdCompte);
            // Each GL line of the payment is copied with its side flipped: a stored
            // EcritureDebitCredit of 0 becomes 1 and any other value becomes 0, so the new entry
            // offsets the original. SetMontant uses the account's category when setting the
            // amount.
            EcritureComptable.Detail det = new EcritureComptable.Detail(0, entree.IdEcritureComptable, gl.IdCompte, 0, (EcritureComptable.Detail.DebitCredit)(gl.EcritureDebitCredit == 0 ? 1 : 0), gl.Ordre);
            det.SetMontant(gl.GetMontant(false), det.EcritureDebitCredit, cglEncours.CategorieDuCompte);
            det.Insert();
          }
        }
        else
        {
          // This is the only confirmation for a payment in an open period that is not posted. The
          // cursor is restored before the dialog, and answering No stops before anything is
          // written.
          Cursor = Cursors.Default;
          if (Langue.IsAnglais()) strquestion = "This check will be canceled. You will not be able to reactivate this check. Do you want to continue?";
          else strquestion = "Ce chèque sera annulé. Vous ne pourrez plus réactiver ce chèque. Désirez-vous continuer?";
          if (MessageBox.Show(strquestion, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No)) return;
        }
        
        Cursor = Cursors.AppStarting;

        #region SUIVI TRANSACTION
        //Annule le suivi
        foreach (Paiement.Detail pmt in Singleton.GetInstance.GetDatabase.GetPaiementClient.GetLstDetailPaiement(paiementEnCours.IdPaiement))
        {
          // Only payment details linked to a transaction get a tracking record. Each record stores
          // the negated amount, so a detail of 40.00 is tracked as -40.00, with the invoice number
          // when the detail has an invoice id above 0.
          if (!pmt.IdTransaction.HasValue) continue;

          Facture ftTrouver = null;
          if (pmt.IdFacture.HasValue && pmt.IdFacture.Value > 0) ftTrouver = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParId(pmt.IdFacture.Value);

          Entete suiviAnnule = new Entete(DateTime.Now, pmt.IdTransaction.Value, Auth.Usager.Id, ActionPosee.paiementAnnule, paiementEnCours.IdSuccursale);
          if (ftTrouver != null) suiviAnnule.Facture = ftTrouver.Numero;
          suiviAnnule.Paiement = pmt.Montant * -1;
          suiviAnnule.Insert();
        }
        #endregion

        // The payment is marked cancelled only after the reversal and tracking records are
        // written. The form is then cleared and saving is disabled.
        paiementEnCours.AnnulePaiement();
        ViderEcran(string.Empty);
        isModify = false;
        qitmEnregistrer.Enabled = false;
        Cursor = Cursors.Default;
      }
    }

    private void chkFiltrerParSuccursale_CheckedChanged(object sender, EventArgs e)
    {
      Cursor = Cursors.AppStarting;
      // The checkbox state is saved as the user's preference before the lists are reloaded.
      Entites.Parametre.Comptabilite.Usager usager = new Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);
      usager.UpdatePaiementClientFiltrerParSuccursale(chkFiltrerParSuccursale.Checked);
      
      if (paiementEnCours != null)
      {
        // With a payment loaded, the registrations already in the payment are kept. The client's
        // registrations for the filter are then added, skipping any whose IdInscriptionClient is
        // already in the list.
        lstInscriptionsClient = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscriptionClientParPaiement(paiementEnCours.IdPaiement);

        int idSuccursale = 0;
        // When the box is unchecked, 0 is passed as the branch id.
        if (chkFiltrerParSuccursale.Checked) idSuccursale = Convert.ToInt32(cmbSuccursale.SelectedValue);
        List<Client.InscriptionClient> lstICAfficher = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscriptionClientParClientPourPaiement(paiementEnCours.IdClient, idSuccursale);
        foreach (Client.InscriptionClient ins in lstICAfficher)
        {
          if (!lstInscriptionsClient.Exists(p => p.IdInscriptionClient == ins.IdInscriptionClient)) lstInscriptionsClient.Add(ins);
        }

        RemplirTblPaiementExistant(false);
      }
      else if (!string.IsNullOrWhiteSpace(txtClient.Text))
      {
        // With no payment loaded, the table is rebuilt from the client number typed on screen, if
        // that number matches a client.
        Client clientTrouver = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
        if (clientTrouver != null) RemplirTbl(true, clientTrouver.IdClient);
      }
      
      Cursor = Cursors.Default;
    }

    private void cmbTerminalPaiement_SelectedIndexChanged(object sender, EventArgs e)
    {
      // A change of terminal reruns the receivable handler with null arguments.
      cmbRecevable_SelectedIndexChanged(null, null);
    }

    private void qitmCourriel_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
    {
      // The payment is saved first so that paiementEnCours holds the stored payment used for the
      // client, the registrations and the file name.
      if (!Enregistrer(false, true)) return;
      Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(paiementEnCours.IdClient, null, null, true);

      frmCourrielClient courriel = new frmCourrielClient(client);
      courriel.ShowDialog();

      // CourrielSelectionne stays null when the dialog closes without a choice, and the handler
      // stops before changing the cursor.
      if (courriel.CourrielSelectionne == null) return;
      Cursor = Cursors.AppStarting;

      List<Client.InscriptionClient> lstInscription = Singleton.GetInstance.GetDatabase.GetInscriptionClient.GetLstInscriptionClientParPaiement(paiementEnCours.IdPaiement);
      // AppliquerTaxeAuBV is applied to the registrations before they are passed to the report.
      AppliquerTaxeAuBV(lstInscription);

      RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAvisPaiement report = new RENSATIX.Comptabilite.XtraRapportClient.Rapport.XtraAvisPaiement(client, lstInscription, cmbModePaiement.Text);

      // The notice goes by default to the temp folder as pmt-surf-<payment number>.pdf.
      string temporaryFilePath = Path.GetTempPath() + "pmt-surf-" + paiementEnCours.Numero.ToString() + ".pdf";

      PlatformeCourriel platformeCourriel = PlatformeCourriel.usager;
      string[] lstParametreFichier = Methodes.LireFichierCourriel();
      // The platform is read from the second entry only when the first entry of the email settings
      // is not blank. If parsing fails, TryParse sets the value to the enum's default.
      if (!string.IsNullOrWhiteSpace(lstParametreFichier[0]))
      {
        Enum.TryParse(lstParametreFichier[1], out platformeCourriel);
      }

      // With integrated Outlook the user picks where to save the PDF. Cancelling the dialog
      // restores the cursor and stops without exporting.
      if (platformeCourriel == PlatformeCourriel.outlookIntegrer)
      {
        SaveFileDialog saveFileDialog = new SaveFileDialog
        {
          FileName = "pmt-surf-" + paiementEnCours.Numero.ToString() + ".pdf",
          Filter = "PDF files (*.pdf)|*.pdf"
        };

        if (saveFileDialog.ShowDialog().Equals(DialogResult.Cancel))
        {
          Cursor = Cursors.Default;
          return;
        }
        temporaryFilePath = saveFileDialog.FileName;
      }

      report.ExportToPdf(temporaryFilePath);
      // The subject follows the client's language, not the interface language.
      string strRapport = client.LangueDuClient == Entites.Parametre.Langue.anglais ? "Payment notice" : "Avis de paiement";

      Methodes.OuvrirClientDeMessagerie(courriel.CourrielSelectionne, strRapport, temporaryFilePath, false);

      // The screen is cleared once the mail client has been opened with the attachment.
      ViderEcran(string.Empty);
      Cursor = Cursors.Default;
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      // The designer's components are disposed only on an explicit dispose, before the base form
      // releases its own resources.
      if (disposing && (components != null)) components.Dispose();
      base.Dispose(disposing);
    }
  }
}
