/*
 * Handles printing and transfer editing for the delivery form. For a delivery, printing first
 * checks that every line is delivered and saves the form. It then asks for an output through
 * frmImpressionDialog and builds the delivery report. On printer output it marks the delivery
 * printed and can collect installation lines to build a work order and send an email. For a
 * transfer, printing renders a PDF to the temp folder and opens it. Validating a transfer number
 * loads the transfer into the header, sets appelePar to transfertDirect or transfertBv, and fills
 * lstTransferts before RemplirTblTransfert; the shared fields idLivraison, idTransac, appelePar
 * and lstTransferts link all the handlers, and qitmViderEcran resets them.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System.Data.SqlTypes;
using Ionic.Zip;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        /// <summary>
        /// Prints the current document. Nothing happens unless idLivraison is positive, and
        /// appelePar decides whether a delivery report or a transfer PDF is produced.
        /// </summary>
        private void qitmImprimer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (idLivraison > 0)
            {
                if (appelePar == AppelePar.livraison)
                {
                    // When the first entry of the delivery list is selected, printing stops
                    // without a message.
                    if (cmbListeLivraison.SelectedIndex == 0)
                        return;
                    // LigneTousLivre must succeed before anything is saved; a false result ends
                    // the print with no save.
                    if (!LigneTousLivre(true, typeLivraisonEnCours, true))
                        return;

                    // Saves the form before printing so the report reads stored data; passing
                    // nulls runs the menu handler directly.
                    qitmEnregistrer_MenuItemActivated(null, null);

                    Entites.Livraisons livraison;

                    frmImpressionDialog frmImp = null;

                    // idLivraison is checked again after the save call. When it is zero the user
                    // gets a warning in the current language and nothing is printed.
                    if (idLivraison == 0)
                    {
                        string messErreur;
                        if (Langue.IsAnglais())
                            messErreur = "This delivery has not been well saved. Please check the selected date and service provider.";
                        else
                            messErreur = "Cette livraison n'a pas bien été saisi. Veuillez vérifier la date et le fournisseur de service sélectionné.";

                        MessageBox.Show(messErreur, "Attention");
                    }
                    else
                    {
                        // The delivery is looked up by the number shown in the list when an item
                        // is selected, otherwise by idLivraison.
                        if (cmbListeLivraison.SelectedItem != null)
                            livraison = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParNumero(cmbListeLivraison.SelectedItem.ToString());
                        else
                            livraison = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);

                        // The dialog title follows the interface language, and the delivery's
                        // service provider id is passed to the dialog.
                        if (Langue.IsAnglais())
                            frmImp = new frmImpressionDialog(frmImpressionDialog.quelRapport.livraison, "Delivery slip", livraison.IdFournService);
                        else
                            frmImp = new frmImpressionDialog(frmImpressionDialog.quelRapport.livraison, "Bon de livraison", livraison.IdFournService);
                        frmImp.ShowDialog();

                        // Cancelling the dialog ends the print here, before any report is built.
                        if (frmImp.SortieSelectionnee == frmImpressionDialog.Sortie.annule)
                            return;

                        Entites.Transaction transaction = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);

                        Impression.Client.XtraLivraison reportObject = new Impression.Client.XtraLivraison(transaction, livraison, Impression.Client.XtraLivraison.AppelePar.livraison);
                        // For a delivery not yet printed, the watermark text transparency is set
                        // to 255, which hides it; a delivery already printed keeps the default
                        // watermark on reprints.
                        if (!livraison.Imprime)
                            reportObject.Watermark.TextTransparency = 255;
                        // CreateDocument builds the pages once, and both the printer path and the
                        // preview path use that document.
                        reportObject.CreateDocument();


                        // Only printer output marks the delivery as printed; the preview path
                        // leaves Imprime unchanged.
                        if (frmImp.SortieSelectionnee == frmImpressionDialog.Sortie.imprimante)
                        {
                            // Imprime is set and stored before the job is sent to the printer.
                            livraison.Imprime = true;
                            livraison.UpdateImprime();
                            lblStatut.Text = "Statut : imprimé";

                            // Clearing doitEtreReimprime records that the printed copy matches the
                            // saved delivery.
                            doitEtreReimprime = false;

                            // The print tool sends the job to the printer and copy count chosen in
                            // the dialog, without showing another print dialog.
                            DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(reportObject, false);
                            printTool.PrinterSettings.PrinterName = frmImp.ImprimanteChoisie;
                            printTool.PrinterSettings.Copies = frmImp.NbrCopies;

                            printTool.Print();

                            // Email follows only a printer output. Before sending, each detail
                            // line is scanned for installation work to include in a work order.
                            if (frmImp.EnvoyerParCourriel)
                            {
                                this.Cursor = Cursors.AppStarting;
                                List<VirtualMode.VmLivraison> lstArticleDet = new List<VirtualMode.VmLivraison>();
                                List<Entites.CommandePoseur.Installations> lstInstallations = new List<Entites.CommandePoseur.Installations>();
                                // Only detail rows pass the filter, so header rows never reach the
                                // installation checks.
                                foreach (VirtualMode.VmLivraison vmLiv in lstDetails.FindAll(l => l.TypeDeLigne == VirtualMode.VmLivraison.TypeLigne.detail))
                                {
                                    // Lines that are not split are kept only when their product's
                                    // category is flagged as installation; a line with no product
                                    // or no category is skipped by continue.
                                    if (vmLiv.LivraisonVentile == VirtualMode.VmLivraison.Detaille.aucuneVentilation)
                                    {
                                        Entites.Produit produit = null;
                                        Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vmLiv.IdLigneTransaction);
                                        // IdProduit is nullable. Null or zero means the line has
                                        // no product, so produit stays null and the line is
                                        // skipped.
                                        if (dtlTransac.IdProduit != null && dtlTransac.IdProduit > 0)
                                            produit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
                                        if (produit == null)
                                            continue;
                                        Entites.Categories categ = Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(produit.categorie);
                                        if (categ == null)
                                            continue;
                                        if (categ.AucuneIncidenceEnInv == Entites.Categories.AucuneIncidenceInv.installation)
                                        {
                                            // The installation carries the transaction line id and
                                            // no detailed-installation id.
                                            Entites.CommandePoseur.Installations install = new Entites.CommandePoseur.Installations(dtlTransac.IdLigneTransaction, null);
                                            install.Code = produit.numero;
                                            install.Description = dtlTransac.Description;
                                            install.Ligne = dtlTransac.Ligne.ToString();
                                            // The quantity comes from the shipped quantity on the
                                            // grid row. Cout falls back to 0 when the transaction
                                            // line has no cost.
                                            install.Quantite = Convert.ToDecimal(vmLiv.QteExp);
                                            install.UM = vmLiv.UM;
                                            install.Cout = dtlTransac.Cout.HasValue ? dtlTransac.Cout.Value : 0;
                                            // The grid row gets the product number and description
                                            // so the work order rows match the installation list.
                                            vmLiv.Produit = produit.numero;
                                            vmLiv.Description = dtlTransac.Description;
                                            lstInstallations.Add(install);
                                            lstArticleDet.Add(vmLiv);
                                        }
                                    }
                                    else if (vmLiv.LivraisonVentile == VirtualMode.VmLivraison.Detaille.installationDetaille)
                                    {
                                        Entites.Transaction.BonDeTravail bt = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetBonDeTravail(vmLiv.IdLigneTransaction);
                                        Entites.Transaction.InstallationDetaille insDet = Entites.Singleton.GetInstance.GetDatabase.GetInstallationDetaille.GetInstallationDetaille(bt.IdDetailInstallation);
                                        Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(insDet.IdLigneTransaction);
                                        Entites.CommandePoseur.Installations install = new Entites.CommandePoseur.Installations(dtlTransac.IdLigneTransaction, insDet.IdInsDetaille);
                                        install.Code = vmLiv.Produit;
                                        install.Description = vmLiv.Description;
                                        install.Ligne = string.Format("{0}.{1}", dtlTransac.Ligne.ToString(), insDet.Ordre);
                                        install.Quantite = Convert.ToDecimal(vmLiv.QteExp);
                                        install.UM = vmLiv.UM;
                                        install.Cout = insDet.Cout;
                                        vmLiv.Ligne = install.Ligne;
                                        lstInstallations.Add(install);
                                        lstArticleDet.Add(vmLiv);
                                    }
                                }
                                // fichierPath stays empty unless GenererBonTravail fills it
                                // through ref, which runs only when at least one installation line
                                // was collected.
                                string fichierPath = string.Empty;
                                // The delivery's service providers of the default type are passed
                                // to EnvoyerCourriel together with the report and the work order
                                // path.
                                List<Fournisseur> lstFourni = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLstFournisseursParLivraison(idLivraison, Entites.Livraisons.FournisseurService.Type.defaut);
                                if (lstArticleDet.Count > 0)
                                    GenererBonTravail(transaction, livraison, ref fichierPath, lstArticleDet);

                                EnvoyerCourriel(livraison, lstFourni, lstArticleDet, fichierPath, reportObject);
                                this.Cursor = Cursors.Default;
                            }
                        }

                        else
                        {
                            // Any output other than the printer opens the report modally in
                            // frmPrint.
                            frmPrint frmPrint = new frmPrint(reportObject);
                            frmPrint.ShowDialog();
                        }
                    }
                }
                else if (appelePar == AppelePar.transfertBv || appelePar == AppelePar.transfertDirect)
                {
                    qitmEnregistrer_MenuItemActivated(null, null);
                    // In transfer mode idLivraison holds the transfer id, as set in
                    // txtNoTransfert_Validating.
                    Entites.Transfert transfert = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetTransfertParId(idLivraison);

                    PDF.ImpTransac it = new PDF.ImpTransac(PDF.ImpTransac.AppelePar.transfert);
                    Syncfusion.Pdf.PdfDocument pdfDoc = it.ImprimerTransfert(transfert, Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetLstDtlTransfertParIdTransfert(idLivraison));

                    try
                    {
                        // The temp file is named after the transfer number, and FileMode.Create
                        // overwrites it on each print.
                        string tempFilePath = Path.GetTempPath() + "\\" + transfert.Numero + ".pdf";
                        using (FileStream stream = new FileStream(tempFilePath, FileMode.Create, FileAccess.Write))
                        {
                            pdfDoc.Save(stream);
                            stream.Close();
                        }
                        // Process.Start opens the PDF with the viewer associated with the
                        // extension. Any error while writing or opening is shown as a message box.
                        Process.Start(tempFilePath);
                        
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Clicking the status label reactivates a cancelled delivery; deliveries of any other type
        /// are ignored.
        /// </summary>
        private void lblStatutLivraison_Click(object sender, EventArgs e)
        {
            if (idLivraison > 0)
            {
                Entites.Livraisons livraison = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
                if (livraison.TypeDeLivraison == Entites.Livraisons.TypeLivraison.annule)
                {
                    // Lines are imported again first; if none come back, the delivery stays
                    // cancelled.
                    qitmImporter_MenuItemActivated(null, null);
                    if (lstDetails.Count > 0)
                    {
                        // The user picks a new delivery type, and choosing annule again stops
                        // before anything changes.
                        typeLivraisonEnCours = ChoixLivraison();
                        if (typeLivraisonEnCours == RENSATIX.Entites.Livraisons.TypeLivraison.annule)
                            return;
                        DebloquerChampEntete();
                        lblStatutLivraison.ResetText();
                        // The label is cleared and the status shows unprinted before the
                        // reactivation is stored.
                        lblStatutLivraison.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold);
                        if (Langue.IsAnglais())
                        {
                            lblStatut.Text = "Status : unprinted";
                        }
                        else
                        {
                            lblStatut.Text = "Statut : non-imprimé";
                        }
                        // ReactiverBL stores the chosen type, the save then stores the form, and
                        // import is enabled again.
                        Livraisons.ReactiverBL(idLivraison, typeLivraisonEnCours);
                        qitmEnregistrer_MenuItemActivated(null, null);
                        qitmImporter.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Any change enables saving, but only checking the box saves and opens the attachment
        /// form.
        /// </summary>
        private void chkDocRemisPoseur_CheckedChanged(object sender, EventArgs e)
        {
            qitmEnregistrer.Enabled = true;
            if (chkDocRemisPoseur.Checked)
            {

                qitmEnregistrer_MenuItemActivated(null, null);
                // If no delivery id exists after the save call, the attachment form is not opened.
                if (idLivraison == 0)
                    return;
                Entites.Livraisons livraison = Entites.Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
                // Attachments open in BonPreparation mode for this transaction and delivery
                // number.
                frmTransactionPieceJointe frmPiece = new frmTransactionPieceJointe(idTransac, idLivraison, livraison.Numero, frmTransactionPieceJointe.ModeAppel.BonPreparation, 0);
                frmPiece.ShowDialog();
            }
        }


        /// <summary>
        /// Leaving the product field clears destination, location and quantity so they are filled
        /// again from the newly validated product.
        /// </summary>
        private void txtProduit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Dans le cas d'un transfert direct
            cmbA.SelectedIndex = -1;
            cmbLocalisation.SelectedIndex = -1;
            txtQuantite.ResetText();

            // No preloaded object is passed here, unlike the search button, which passes the stock
            // or product it found.
            ValiderProduit(false, null);
        }

        /// <summary>
        /// Loads a transfer by its number into the header, the detail grid and the mode fields.
        /// </summary>
        private void txtNoTransfert_Validating(object sender, CancelEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtNoTransfert.Text.Trim()))
            {
                // A number typed without a leading T gets one before the lookup; for example
                // "1234" becomes "T1234".
                if (txtNoTransfert.Text.Substring(0, 1) != "T")
                    txtNoTransfert.Text = txtNoTransfert.Text.Insert(0, "T");
                Entites.Transfert transfert = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetTransfertParNumero(txtNoTransfert.Text.Trim());
                // An unknown number clears the field and idLivraison and leaves everything else as
                // it was.
                if (transfert == null)
                {
                    idLivraison = 0;
                    txtNoTransfert.ResetText();
                }
                else
                {
                    // idLivraison receives the transfer id and idTransac its transaction id;
                    // printing and the other handlers read both.
                    idLivraison = transfert.IdTransfert;
                    idTransac = transfert.IdTransaction;
                    if (Langue.IsAnglais())
                        lblNumLivraison.Text = "Transfer : " + transfert.Numero;
                    else
                        lblNumLivraison.Text = "Transfert : " + transfert.Numero;
                    Comptabilite.Fournisseur fourni = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(transfert.IdFournisseurService);

                    dtpDateTransfert.Date = transfert.Date;
                    txtCommentaire.Text = transfert.Commentaire;
                    txtFsTransfert.Text = fourni != null ? fourni.Numero : string.Empty;
                    // The validating handler is called directly so the service provider label
                    // fills as if the number had been typed.
                    txtFsTransfert_Validating(null, null);
                    cmbSuccDepart.SelectedValue = transfert.IdSuccursaleDepart;
                    // The status text comes from the cached transfer status list, in the current
                    // language.
                    Entites.TypeEntite statut = Entites.Singleton.GetInstance.LstStatutTransfert.Find(t => t.Id == transfert.IdStatut);
                    if (Langue.IsAnglais())
                        lblStatut.Text = string.Format("Status : {0}", statut.DescriptionAn);
                    else
                        lblStatut.Text = string.Format("Statut : {0}", statut.DescriptionFr);
                    if (transfert.IdModeLivraison > 0)
                        cmbModeLivraison.SelectedValue = transfert.IdModeLivraison;
                    // A freshly loaded transfer has save disabled, while printing, email and
                    // labels are enabled.
                    qitmEnregistrer.Enabled = false;
                    qitmImprimer.Enabled = true;
                    qitmCourriel.Enabled = true;
                    qitmEtiquette.Enabled = true;
                    // A transfer with a transaction id of zero or less is direct. Products are
                    // entered by hand, import is off, and the client labels are cleared.
                    if (transfert.IdTransaction <= 0)
                    {
                        txtProduit.Enabled = true;
                        btnRechercherProduit.Enabled = true;
                        qitmImporter.Enabled = false;
                        appelePar = AppelePar.transfertDirect;
                        lblReference.ResetText();
                        lblClient1.ResetText();
                        lblClient2.ResetText();
                        lblClient3.ResetText();
                        lblClient4.ResetText();
                    }
                    else
                    {
                        // A transfer tied to a transaction is a BV transfer. Products come from
                        // the transaction, so manual entry is off and import is on.
                        appelePar = AppelePar.transfertBv;
                        txtProduit.Enabled = false;
                        btnRechercherProduit.Enabled = false;
                        qitmImporter.Enabled = true;

                        Entites.Transaction transaction = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(idTransac);

                        lblReference.Text = transaction.Reference.ToString();
                        typeTransac = transaction.TypeTransaction;
                        RENSATIX.Comptabilite.Client client = Entites.Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transaction.IdClient);
                        if (client.TypeDeClient == Client.TypeClient.compagnie)
                            lblClient1.Text = client.Nom;
                        else if (client.TypeDeClient == Client.TypeClient.particulier)
                            lblClient1.Text = client.Prenom + " " + client.Nom;
                        // The transaction's ship-to lines are used over the client's own address
                        // when the first one is filled.
                        if (!string.IsNullOrWhiteSpace(transaction.ExpedieA1))
                        {
                            lblClient2.Text = transaction.ExpedieA1;
                            lblClient3.Text = transaction.ExpedieA2;
                            lblClient4.Text = transaction.ExpedieA3;
                        }
                        else
                        {
                            bool visible = false;
                            // Line breaks are removed from the loaded client object's address so
                            // it fits on one label line; no save is called here.
                            if (client.Adresse.Contains("\r\n"))
                                client.Adresse = client.Adresse.Replace("\r\n", "");
                            lblClient2.Text = client.Adresse + ", " + client.Ville + " " + client.CodePostal;
                            lblClient3.ResetText();
                            lblClient4.ResetText();
                            // The client's phone numbers are joined with commas into the third
                            // label.
                            foreach (Comptabilite.Client.Telephone tel in Entites.Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(client.IdClient))
                            {
                                if (string.IsNullOrWhiteSpace(lblClient3.Text))
                                    lblClient3.Text = Methodes.formatTelephone(tel.Numero, ref visible);
                                else
                                    lblClient3.Text += string.Format(", {0}", Methodes.formatTelephone(tel.Numero, ref visible));
                            }
                        }
                    }
                    // idTransac chooses the loader for lstTransferts. For a direct transfer, rows
                    // that have a transaction line and are not detail rows get their ordered
                    // quantity plus the quantity reserved on inventory at the departure branch.
                    if (idTransac > 0)
                        lstTransferts = VirtualMode.VmTransfert.GetTransfertBV(idLivraison);
                    else
                    {
                        lstTransferts = VirtualMode.VmTransfert.GetTransfertDirect(idLivraison);
                        foreach (VirtualMode.VmTransfert vm in lstTransferts)
                        {
                            if (vm.IdLigneTransaction <= 0 || vm.TypeDeLigne == VirtualMode.VmTransfert.TypeLigne.detail)
                                continue;
                            Entites.Transaction.Detail dtl = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vm.IdLigneTransaction);
                            if (dtl != null)
                            {
                                vm.QteCommande = dtl.QteVendue.HasValue ? dtl.QteVendue.Value : 0;
                                List<Entites.Transaction.Priorite> lstPriorite = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetPriorite.GetPrioriteParIdLigneTransac(vm.IdLigneTransaction, Entites.Transaction.Priorite.ReserveSur.inventaire, transfert.IdSuccursaleDepart);
                                // QteATransferer is the sum of the reservation quantities. For
                                // example, reservations of 2 and 3 give 5, and an empty list gives
                                // 0.
                                vm.QteATransferer = lstPriorite.Sum(p => p.Quantite);
                            }
                        }
                    }

                    // The grid is rebuilt from lstTransferts, so the list must be filled before
                    // this call.
                    RemplirTblTransfert();

                    // When lines exist, both branches are locked and the destination is taken from
                    // the first line. When there are none, both branches are open and product
                    // entry is off.
                    if (lstTransferts.Count > 0)
                    {
                        cmbSuccDepart.Enabled = false;
                        cmbSuccDestination.Enabled = false;
                        cmbSuccDestination.SelectedValue = lstTransferts[0].IdSCible;
                    }
                    else
                    {
                        cmbSuccDepart.Enabled = true;
                        cmbSuccDestination.Enabled = true;
                        txtProduit.Enabled = false;
                        btnRechercherProduit.Enabled = false;
                    }

                    // The number field and the source combo are cleared after loading so the next
                    // entry starts blank.
                    txtNoTransfert.ResetText();
                    cmbDe.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Opens the inventory search with the typed text, then validates the chosen stock or
        /// product.
        /// </summary>
        private void btnRechercherProduit_Click(object sender, EventArgs e)
        {
            //le produit
            cmbA.SelectedIndex = -1;
            cmbLocalisation.SelectedIndex = -1;
            txtQuantite.ResetText();

            frmRechercheInv3 frcInv = new frmRechercheInv3(txtProduit.Text.Trim(), false, false, false);
            frcInv.ShowDialog();
            object resultat = null;
            // A chosen stock takes priority over a chosen product.
            if (frcInv.StockSelectionne != null)
            {
                resultat = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(frcInv.StockSelectionne.IdStock);
                txtProduit.Text = ((Entites.Stock)resultat).numero.ToString();
                // When the stock's numero is not greater than 1, the selected product is used
                // instead of the stock.
                if (!(((Entites.Stock)resultat).numero > 1))
                {
                    Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(frcInv.ProduitSelectionne.IdProduit);
                    Categories categ = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    if (categ == null)
                        return;
                    // A product whose category is genereStock must be picked as a stock. The user
                    // is warned, and the search reopens filtered on the product number; that
                    // recursive call does the validation, so this call returns.
                    if (categ.ModeDeReservation == Categories.ModeReservation.genereStock)
                    {
                        string messErr;
                        if (Langue.IsAnglais())
                            messErr = "Please select a stock";
                        else
                            messErr = "Veuillez sélectionner un stock";
                        MessageBox.Show(messErr, "Attention");
                        txtProduit.Text = prod.numero;
                        btnRechercherProduit_Click(null, null);
                        return;
                    }
                    resultat = prod;
                    txtProduit.Text = ((Entites.Produit)resultat).numero;
                }
            }
            else if (frcInv.ProduitSelectionne != null)
            {
                // With only a product chosen, the same genereStock check applies before the
                // product is validated.
                Entites.Produit prod = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(frcInv.ProduitSelectionne.IdProduit);
                Categories categ = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                if (categ == null)
                    return;
                if (categ.ModeDeReservation == Categories.ModeReservation.genereStock)
                {
                    string messErr;
                    if (Langue.IsAnglais())
                        messErr = "Please select a stock";
                    else
                        messErr = "Veuillez sélectionner un stock";
                    MessageBox.Show(messErr, "Attention");
                    txtProduit.Text = prod.numero;
                    btnRechercherProduit_Click(null, null);
                    return;
                }
                resultat = prod;
                txtProduit.Text = ((Entites.Produit)resultat).numero;
            }
            // ValiderProduit receives the stock or product object. If the search closed with no
            // selection, nothing is validated.
            if (resultat != null)
                ValiderProduit(true, resultat);
        }

        private void txtProduit_TextChanged(object sender, EventArgs e)
        {
            // Typing restores the normal window background on the product field.
            txtProduit.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Clears the screen: ids, the current stock and product, both grids, header labels and
        /// transfer fields. Controls return to their starting state, with the source branch enabled
        /// and the destination, product entry and import disabled.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            lstTransferts = new List<RENSATIX.VirtualMode.VmTransfert>();
            idTransac = 0;
            idLivraison = 0;
            stockEnCours = null;
            produitEnCours = null;
            dgvDetail.Rows.Clear();
            dgvInventaire.Rows.Clear();
            // The detail entry fields are cleared through the same handler as the clear button.
            btnViderDetail_Click(null, null);
            txtCommentaire.ResetText();
            lblDateLivraison2.ResetText();
            cmbListeLivraison.SelectedIndex = -1;
            lblFournisseurService.Tag = null;
            toolTip1.SetToolTip(lblFournisseurService, string.Empty);
            lblLivreur.Tag = null;
            toolTip1.SetToolTip(lblLivreur, string.Empty);
            lblFournisseurService.ResetText();
            lblLivreur.ResetText();
            lblNumLivraison.ResetText();
            lblReference.ResetText();
            lblClient1.ResetText();
            lblClient2.ResetText();
            lblClient3.ResetText();
            lblClient4.ResetText();
            dtpDateTransfert.txtDate.ResetText();
            cmbSuccDepart.SelectedIndex = -1;
            cmbSuccDestination.SelectedIndex = -1;
            txtFsTransfert.ResetText();
            lblFsTransfert.ResetText();
            cmbModeLivraison.SelectedIndex = -1;
            lblStatut.ResetText();
            cmbSuccDestination.Enabled = false;
            cmbSuccDepart.Enabled = true;

            txtProduit.Enabled = false;
            btnRechercherProduit.Enabled = false;
            qitmImporter.Enabled = false;
        }

        /// <summary>
        /// Opens the transfer search; a selected number is loaded through the same validation used
        /// for typed entry.
        /// </summary>
        private void btnRechercherTransfert_Click(object sender, EventArgs e)
        {
            frmRechercheTransfert2 frm = new frmRechercheTransfert2(false);
            frm.ShowDialog();
            if (!string.IsNullOrWhiteSpace(frm.TransfertSelectionne))
            {
                txtNoTransfert.Text = frm.TransfertSelectionne;
                txtNoTransfert_Validating(null, null);
            }
        }

        private void txtNoTransfert_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 in the transfer number field opens the transfer search.
            if (e.KeyCode == Keys.F1)
                btnRechercherTransfert_Click(null, null);
        }        

        /// <summary>
        /// Fills the location combo, and the quantity for the selected row, once a source branch is
        /// chosen; index -1, which clearing produces, is ignored.
        /// </summary>
        private void cmbDe_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cmbDe.SelectedIndex == -1)
                return;
            if (appelePar == AppelePar.transfertBv)
            {
                // BV mode needs a selected grid row. The row index is used directly in
                // lstTransferts, so the grid order must match the list.
                if (dgvDetail.SelectedRows.Count > 0)
                {
                    VirtualMode.VmTransfert vm = lstTransferts[dgvDetail.SelectedRows[0].Index];
                    Entites.Transaction.Detail dtlTransac = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vm.IdLigneTransaction);
                    // The stock starts as the transaction line's stock. If that line has a
                    // transfer stock record, its old stock is used instead and its inventory is
                    // shown.
                    int idStock = dtlTransac.IdStock.Value;
                    Entites.Transfert.Stock tfrStock = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetStock(dtlTransac.IdLigneTransaction);
                    if (tfrStock != null)
                    {
                        idStock = tfrStock.IdVieuxStock;
                        Entites.Stock.AfficherInventaire(dgvInventaire, idStock, -1);
                    }
                    // BV mode reads locations at the departure branch combo rather than at cmbDe's
                    // value. Locations that are in transfer or on order are removed.
                    List<Localisation> lstLoc = GetLstLocalisationTransfert(idStock, Convert.ToInt32(cmbSuccDepart.SelectedValue));
                    lstLoc.RemoveAll(l => l.TypeDeLocalisation == Localisation.Type.enTransfert || l.TypeDeLocalisation == Localisation.Type.enCommande);
                    cmbLocalisation.DisplayMember = "Anglais";
                    cmbLocalisation.ValueMember = "Id";
                    // For an existing detail row, its departure location is added back if it was
                    // filtered out so it can stay selected. Its transferred quantity is shown with
                    // two decimals through the "F" format.
                    if (vm.TypeDeLigne == VirtualMode.VmTransfert.TypeLigne.detail)
                    {
                        Entites.Transfert.Detail dtlTransf = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId(vm.IdDtlTransfert);
                        Localisation loc = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(dtlTransf.IdLocalisationDepart);
                        if (lstLoc.Count(l => l.Id == loc.Id) <= 0)
                            lstLoc.Add(loc);
                        cmbLocalisation.DataSource = lstLoc;
                        cmbLocalisation.SelectedValue = loc.Id;
                        txtQuantite.Text = dtlTransf.QteTransfere.ToString("F");
                    }
                    else
                        cmbLocalisation.DataSource = lstLoc;
                }
            }
            else if (appelePar == AppelePar.transfertDirect)
            {
                // Direct mode works from stockEnCours, and a selected row is optional.
                if (stockEnCours != null)
                {
                    VirtualMode.VmTransfert vm = null;
                    if (dgvDetail.SelectedRows.Count > 0)
                        vm = lstTransferts[dgvDetail.SelectedRows[0].Index];
                    int idStock = stockEnCours.id;
                    if (vm != null && vm.IdLigneTransaction > 0)
                    {
                        Entites.Transfert.Stock tfrStock = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetStock(vm.IdLigneTransaction);
                        if (tfrStock != null)
                            idStock = tfrStock.IdVieuxStock;
                    }
                    // Direct mode reads locations at the branch chosen in cmbDe.
                    List<Localisation> lstLoc = GetLstLocalisationTransfert(idStock, (int)cmbDe.SelectedValue);
                    lstLoc.RemoveAll(l => l.TypeDeLocalisation == Localisation.Type.enTransfert || l.TypeDeLocalisation == Localisation.Type.enCommande);
                    cmbLocalisation.DisplayMember = "Anglais";
                    cmbLocalisation.ValueMember = "Id";
                    // With no selected row, or on a header row, the typed quantity is capped at
                    // the available quantity; for example, 10 typed with 6 available becomes 6.
                    if (vm == null || vm.TypeDeLigne == VirtualMode.VmTransfert.TypeLigne.entete)
                    {
                        Entites.GetDatabase.StructInventaire inv = Entites.Singleton.GetInstance.GetDatabase.GetInventaire.GetInventaireParStckEtSucc(idStock, (int)cmbDe.SelectedValue);
                        if (Methodes.champDecimal(txtQuantite.Text) > inv.disponible)
                            txtQuantite.Text = Methodes.DecimalToString(inv.disponible);
                        cmbLocalisation.DataSource = lstLoc;
                    }
                    else if (vm != null && vm.TypeDeLigne == VirtualMode.VmTransfert.TypeLigne.detail)
                    {
                        Entites.Transfert.Detail dtlTransf = Entites.Singleton.GetInstance.GetDatabase.GetTransfert.GetDetailParId(vm.IdDtlTransfert);
                        Localisation loc = Entites.Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(dtlTransf.IdLocalisationDepart);
                        if (lstLoc.Count(l => l.Id == loc.Id) <= 0)
                            lstLoc.Add(loc);
                        cmbLocalisation.DataSource = lstLoc;
                        cmbLocalisation.SelectedValue = loc.Id;
                        txtQuantite.Text = dtlTransf.QteTransfere.ToString("F");
                    }
                }
            }
        }

        /// <summary>
        /// After authorization, reopens the delivery type choice. The loop repeats until a type
        /// other than annule is chosen, so the choice cannot be cancelled.
        /// </summary>
        private void lblTypeLivraison_Click(object sender, EventArgs e)
        {
            if (!lblTypeLivraison.Visible)
                return;
            if (!frmAutorisation.Autoriser("FactureBonDeLivraison", ""))
                return;
            while (ChoixLivraison() == Entites.Livraisons.TypeLivraison.annule)
            { }
        }
    }
}
