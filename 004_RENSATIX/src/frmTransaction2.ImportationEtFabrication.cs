/*
 * Handles menu actions of the transaction form: opening web sub-applications (budget statistics,
 * TPL import, Excel import, geolocation) with the current transaction's id in the query string,
 * and sending checked detail lines to manufacturing. Most handlers do nothing when no transaction
 * is loaded. The manufacturing handler collects the checked lines, including detail lines of
 * checked sets that are not open. It then checks each line against its manufacturing processes and
 * asks the user to confirm a partial send. Over one MySQL connection, it then inserts per line a
 * manufacturing record, its processes, a tracking action and a notification before refreshing the
 * form. The import and geolocation handlers refresh and redisplay the transaction after
 * OuvrirApplicationWeb returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Drawing;


using Syncfusion.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Syncfusion.Pdf.Grid;
using Google.Apis.Storage.v1;
using static Google.Apis.Storage.v1.ObjectsResource;
using System.Security.AccessControl;
using static Google.Apis.Storage.v1.BucketsResource.InsertRequest;
using DevExpress.XtraSpreadsheet;
using RENSATIX.CustomCtrl;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Pdf;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private void qitmStatistique_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // The web page needs the transaction id, so without a loaded transaction there is
            // nothing to show.
            if (transactionEnCours == null)
                return;

            // The transaction id goes to the statistics page as
            // idtransactionpourstatistiquebudget; the boolean flags are passed to
            // OuvrirApplicationWeb as they stand.
            Methodes.OuvrirApplicationWeb("GestionProjet", "GetStatistiquesBudgetOctroyeBureau",
            Langue.IsAnglais() ? "Statistics" : "Statistiques",
            MdiParent, false, true, "idtransactionpourstatistiquebudget=" + transactionEnCours.IdTransaction.ToString(), true);
        }

        private void qitmFabrication_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // Clears the new-line editing state when a line is being edited, then commits any
            // pending cell edit so the Fabriquer flags read below match the grid.
            if (detailEnCours != null)
                ReinitialiserNouvelleLigne(string.Empty, true);

            if (dgvDetail.IsCurrentCellDirty) dgvDetail.EndEdit();

            // The whole action stops when this check fails; its rules live in
            // VerifierDepotMinimalFabricationExpedition.
            if (!VerifierDepotMinimalFabricationExpedition(true))
                return;

            var lstCocher = new List<RENSATIX.Entites.Transaction.Detail>();

            if (lstDetail != null)
                lstCocher = lstDetail.FindAll(d => d.Fabriquer && !d.EstMesurer()).ToList();

            // A checked set header stands for its detail lines. When its set id is not in
            // lstIdTransactionEnsembleOuvert, each detail line of that set in
            // lstLignesEnsembleDetail is added if PeutSelectionne allows it for the manufacturing
            // column.
            foreach (RENSATIX.Entites.Transaction.Detail dtl in lstCocher.FindAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble
            && d.Fabriquer && d.IdTransactionEnsemble.HasValue))
            {
                if (lstIdTransactionEnsembleOuvert.Contains(dtl.IdTransactionEnsemble.Value))
                    continue;

                lstLignesEnsembleDetail.FindAll(dt => dt.IdTransactionEnsemble == dtl.IdTransactionEnsemble
                && dt.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.detail).ForEach(d =>
                {
                    if (PeutSelectionne(d, ColFabrication.Name))
                    {
                        lstCocher.Add(d);
                    }
                });
            }

            // Set headers are never sent themselves. For example, a checked closed set with three
            // selectable detail lines leaves three entries here and no header.
            lstCocher.RemoveAll(d => d.TypeLigne == Entites.Transaction.Detail.TypeDeLigne.ensemble);

            if (lstCocher.Count == 0)
            {
                var msg = "Veuillez sélectionner au moins un produit à envoyer en fabrication";
                if (Langue.IsAnglais())
                    msg = "Please select atleast one item to send to production";
                MessageBox.Show(msg, "Attention");
                return;
            }

            //Vérifications pour afficher les messages d'erreurs
            var lst = new List<Entites.Transaction.Detail>();
            if (lstCocher.Count > 0)
            {
                string msgErreurDemande = string.Empty;
                string msgErreurOptionObligDemande = string.Empty;

                // One connection serves every read and insert below. Each return inside this block
                // closes and disposes it before leaving.
                var helper = new Connexion(true);
                helper.MySqlCommande.Connection.Open();

                foreach (RENSATIX.Entites.Transaction.Detail d in lstCocher)
                {
                    // Lines already in manufacturing, awaiting manufacturing approval or finished
                    // are skipped silently: they reach neither lst nor either error message.
                    if (d.StatutEnCours != null && (d.StatutEnCours.Contains(RENSATIX.Entites.Transaction.Detail.Statut.enfabrication)
                        || d.StatutEnCours.Contains(RENSATIX.Entites.Transaction.Detail.Statut.enAttenteApprobationFabrication)) ||
                        d.FabricationTerminee)
                        continue;

                    List<Entites.Transaction.Detail.DetailProcedeFabrication> lstProcs = null;

                    // A line with a product qualifies when processes are stored for this transaction
                    // line, or when its product has default processes. Lines that meet neither
                    // condition go to the "no processes" message.
                    if (d.IdProduit.HasValue && (RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.ProcedesExistePourLigneTransaction(helper.MySqlCommande, d.IdLigneTransaction)
                        || RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFabrication.ExisteProcedeFabricationDefautParProduit(helper.MySqlCommande, d.IdProduit.Value)))
                    {
                        lstProcs = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProcedeParIdTransactionDetail(helper.MySqlCommande, d.IdLigneTransaction, Langue.IsAnglais(), false);

                        // A process flagged OptionObligatoire whose OptionSupplementaire is blank
                        // rejects the whole line. It is listed as "Ligne: Description", one per
                        // line, in the missing-option message.
                        if (lstProcs.Count(p => p.OptionObligatoire && string.IsNullOrWhiteSpace(p.OptionSupplementaire)) > 0)
                        {
                            if (!string.IsNullOrWhiteSpace(msgErreurOptionObligDemande)) msgErreurOptionObligDemande += Environment.NewLine;
                            msgErreurOptionObligDemande += d.Ligne.ToString() + ": " + d.Description;
                            continue;
                        }
                        else
                        {
                            lst.Add(d);
                        }
                    }
                    else
                    {
                        // Lines without a product, or without stored or default processes, are
                        // listed the same way in the "no processes" message.
                        if (!string.IsNullOrWhiteSpace(msgErreurDemande)) msgErreurDemande += Environment.NewLine;
                        msgErreurDemande += d.Ligne.ToString() + ": " + d.Description;
                        continue;
                    }
                }

                // Builds one message with up to two sections, the no-process list first, separated
                // by a blank line when both are present.
                if (!string.IsNullOrWhiteSpace(msgErreurDemande) || !string.IsNullOrWhiteSpace(msgErreurOptionObligDemande))
                {

                    string msg = string.Empty;
                    if (!string.IsNullOrWhiteSpace(msgErreurDemande))
                    {
                        if (Langue.IsAnglais())
                            msg += "The item(s) below cannot be sent for manufacturing because they do not have any manufacturing processes";
                        else
                            msg += "Le(s) produit(s) ci-dessous ne peuvent pas être envoyés en fabrication car ils ne possèdent aucun procédés de fabrication";
                        msg += Environment.NewLine + msgErreurDemande;
                    }

                    if (!string.IsNullOrWhiteSpace(msgErreurOptionObligDemande))
                    {
                        if (!string.IsNullOrWhiteSpace(msg))
                            msg += Environment.NewLine + Environment.NewLine;

                        if (Langue.IsAnglais())
                            msg += "The item(s) below cannot be sent for manufacturing because additional options have not been specified for certain manufacturing processes.";
                        else
                            msg += "Le(s) produit(s) ci-dessous ne peuvent pas être envoyés en fabrication car des options supplémentaires n'ont pas été spécifiées pour certains procédés de fabrication";
                        msg += Environment.NewLine + msgErreurOptionObligDemande;
                    }



                    // When every candidate was rejected, the message is shown as a warning only.
                    // Otherwise the user chooses with Yes/No whether to send the remaining lines,
                    // and No ends the action.
                    if (lst.Count == 0)
                    {
                        MessageBox.Show(msg, "Attention");
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                        return;
                    }

                    if (Langue.IsAnglais())
                        msg += Environment.NewLine + Environment.NewLine + "Do you still want to send the other items to production?";
                    else
                        msg += Environment.NewLine + Environment.NewLine + "Désirez-vous quand même envoyé les autres produits en fabrication?";

                    if (MessageBox.Show(msg, "Attention",
                        MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    {
                        helper.MySqlCommande.Connection.Close();
                        helper.Dispose();
                        return;
                    }
                }

                // Reached with an empty lst only when no line was rejected, which means every
                // checked line was skipped for its status. An example is all of them already being
                // in manufacturing.
                if (lst.Count == 0)
                {
                    string msg = "Aucun produit ne peut être envoyé pour fabrication";
                    if (Langue.IsAnglais())
                        msg = "No item can be send for production";
                    MessageBox.Show(msg, "Attention");
                    helper.MySqlCommande.Connection.Close();
                    helper.Dispose();
                    return;
                }

                lst.ForEach(d =>
                {
                    // The process list is read again for each accepted line with the same call
                    // used during validation, and it is copied into the new record below.
                    List<Entites.Transaction.Detail.DetailProcedeFabrication> lstProcs = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProcedeParIdTransactionDetail(helper.MySqlCommande, d.IdLigneTransaction, Langue.IsAnglais(), false);

                    // IdProduit.Value is read without a check here. Only lines with a product
                    // were admitted into lst.
                    var produit = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(helper.MySqlCommande, d.IdProduit.Value);



                    // Stock is the line's IdStock, or failing that the id from
                    // GetDernierStockPourUnProduit. The quantity passed is QteVendue minus
                    // QteExpedie with nulls as 0: 10 sold and 4 shipped gives 6. Product
                    // dimensions come from the product just loaded, and the branch from the
                    // transaction.
                    var fabprod = new Entites.Produit.Fabrication(0, d.IdLigneTransaction,
                         d.IdStock.HasValue ? d.IdStock.Value : Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(helper.MySqlCommande, d.IdProduit.Value).id, 0, System.DateTime.Now,
                    null, null, Auth.Usager.Id, null, 0, (d.QteVendue.GetValueOrDefault() - (d.QteExpedie.GetValueOrDefault())), true, 0, Convert.ToDecimal(produit.Largeur), produit.Epaisseur, produit.Couvrance, null, null, null, transactionEnCours.IdSuccursale, null, 0);

                    // Inserted before its processes, which take fabprod.IdFabricationProduit as
                    // read after this insert.
                    fabprod.Insert(helper.MySqlCommande);

                    // Each stored process of the line is copied, keeping its
                    // IdTransactionDetailProcede link and its OptionSupplementaire.
                    lstProcs.ForEach(p =>
                    {
                        var proc = new RENSATIX.Entites.Produit.Fabrication.Procede(fabprod.IdFabricationProduit,
                        p.IdProcedeFabrication, false, p.IdTransactionDetailProcede,
                        p.OptionSupplementaire, null, false, null, false, string.Empty, 0);
                        proc.Insert(helper.MySqlCommande);
                    });

                    var lstProcFabdef = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetCategorie.GetLstProcedeFabricationDefautParProduit(helper.MySqlCommande, d.IdProduit.Value, Langue.IsAnglais());
                    // Default processes of the product are added only when no copied process has
                    // the same IdProcedeFabrication, so a process is not doubled; these rows carry
                    // no line link and no option.
                    lstProcFabdef.ForEach(p =>
                    {
                        if (!lstProcs.Any(pr => pr.IdProcedeFabrication == p.IdProcede))
                        {
                            var pro = new RENSATIX.Entites.Produit.Fabrication.Procede(fabprod.IdFabricationProduit,
                                p.IdProcede, false, null, null, null, false, null, false, string.Empty, 0);
                            pro.Insert(helper.MySqlCommande);
                        }
                    });

                    // Records an envoiPourFabrication tracking action for the line, with the
                    // record's QteAProduire as the changed value.
                    var act = new Entites.SuiviTransaction.Detail(System.DateTime.Now, d.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.envoiPourFabrication, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, helper.MySqlCommande);
                    act.ValeurModifie = fabprod.QteAProduire;
                    act.Insert2(helper.MySqlCommande);

                    // Notifies the manufacturing-manager group with an approbationfabrication
                    // notification pointing at the line and the transaction reference.
                    var notification = new Entites.Notification();
                    if (Langue.IsAnglais())
                        notification.Commentaire = string.Format("A production request has been made for this product.: ({0}) ", d.Ligne.ToString() + ": " + d.Description);
                    else
                        notification.Commentaire = string.Format("Une demande de fabrication a été faîtes sur ce produit: ({0})", d.Ligne.ToString() + ": " + d.Description);
                    notification.AGroupeUsager = Entites.Notification.GroupNotification.responsableFabrication;
                    notification.commentaireGlobal = string.Empty;
                    notification.Date = System.DateTime.Now;
                    notification.DeUsager = Auth.Usager.Id;
                    notification.idLigneTransaction = d.IdLigneTransaction;
                    notification.IdSuccursale = transactionEnCours.IdSuccursale;
                    notification.numReference = transactionEnCours.Reference.ToString();
                    notification.typeNotification = Entites.Notification.TypeNotification.approbationfabrication;
                    notification.Insert2(helper.MySqlCommande);
                });
                helper.MySqlCommande.Connection.Close();
                helper.Dispose();
            }
            // Reached only after at least one line was sent, since every other path returns
            // earlier.
            qitmRafraichir_MenuItemActivated(null, null);
        }

        private void qitmImportationTPL_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (transactionEnCours == null)
                return;
            // Import is refused only when all three hold: subtotal above 0, the transaction not
            // yet imported (IdEntiteImporte null or 0), and the TPL flag active. A subtotal of
            // 12.50 on a never-imported transaction is refused. An already-imported transaction
            // can be imported into at any subtotal.
            if (Methodes.champDecimal(txtSousTotal.Text) > 0 && transactionEnCours.IdEntiteImporte.GetValueOrDefault() == 0 && Entites.Singleton.GetInstance.GetTplActif)
            {
                var msg = "Vous ne pouvez pas importer un nouveau projet si vous avez un sous-total supérieur à 0$ dans la transaction à cours.";
                if (Langue.IsAnglais())
                    msg = "You cannot import a new project if you have a subtotal greater than $0 in the current transaction.";
                MessageBox.Show(msg, "Attention");
                return;
            }

            // The page receives the transaction id and the client number as typed in txtClient.
            Methodes.OuvrirApplicationWeb("Menu", "frmImportationProduitBureau", Langue.IsAnglais() ? "Import from TPL" : "Importer de TPL",
            MdiParent, true, true, "idtransaction=" + transactionEnCours.IdTransaction.ToString() + "&noclient=" + txtClient.Text, true);

            // The transaction is reloaded from the database after the call returns, so the refresh
            // and display below use the imported data.
            transactionEnCours = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(transactionEnCours.IdTransaction, null, null, true);
            qitmRafraichir_MenuItemActivated(null, null);
            AfficherTransaction(transactionEnCours.Reference, true);
        }

        private void qitmImportationExcel_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            if (transactionEnCours == null)
                return;

            Methodes.OuvrirApplicationWeb("Menu", "frmImportationExcelVersTransactionBureau", Langue.IsAnglais() ? "Import from Excel" : "Importer depuis Excel",
            MdiParent, true, true, "idtransaction=" + transactionEnCours.IdTransaction.ToString(), true);

            var t = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(transactionEnCours.IdTransaction, null, null, true);

            // Refreshes the form and redisplays the transaction by the reference of
            // transactionEnCours.
            qitmRafraichir_MenuItemActivated(null, null);

            AfficherTransaction(transactionEnCours.Reference, true);
        }

        private void qitmOuvrirGeoLocTransaction_Click(object sender, EventArgs e)
        {
            if (transactionEnCours == null)
                return;

            // Builds the site address from the two ship-to fields, trimmed and joined by ", " only
            // when both are non-empty. "A" and "B" give "A, B", and only "B" gives "B".
            string adresseChantier = (txtExpedieA1.Text ?? "").Trim();
            string suite = (txtExpedieA2.Text ?? "").Trim();
            if (!string.IsNullOrWhiteSpace(suite))
            {
                if (!string.IsNullOrWhiteSpace(adresseChantier))
                    adresseChantier += ", ";
                adresseChantier += suite;
            }

            // The address is URL-escaped. The punch-zone flag is sent as lowercase "true" or
            // "false", the form the page reads back below.
            var paramGlissiere = "idtransaction=" + transactionEnCours.IdTransaction.ToString() +
            "&GeoLocalisationTransaction=true&GeoLocalisationAdresseClient=false&adressetransaction=" + Uri.EscapeDataString(adresseChantier) +
                        "&poinconzone=" + (transactionEnCours.DoitSePoinconnerDansLaZoneGPS ? "true" : "false");

            var result = Methodes.OuvrirApplicationWeb("Menu", "frmGeoLocalisationDesktopBureau",
                Langue.IsAnglais() ? "Geolocalization" : "Géolocalisation",
                MdiParent, true, false, paramGlissiere, true);
            // The returned text is parsed as JSON, and only poinconZoneTravail is used. A missing
            // or null value leaves the in-memory flag unchanged.
            if (!string.IsNullOrWhiteSpace(result))
            {
                dynamic obj = Newtonsoft.Json.JsonConvert.DeserializeObject(result);
                if ((obj != null) && (obj.poinconZoneTravail != null))
                {
                    transactionEnCours.DoitSePoinconnerDansLaZoneGPS = Convert.ToBoolean(obj.poinconZoneTravail);
                }
            }


            qitmRafraichir_MenuItemActivated(null, null);

            // The icon and status label depend on whether any geolocation is stored for the
            // transaction after the refresh.
            var lstGeoloc = Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetLstGeolocalisationParIdTransaction(transactionEnCours.IdTransaction, null, null, true);

            if (lstGeoloc != null && lstGeoloc.Count > 0)
            {
                qitmOuvrirGeoLocTransaction.Image = RENSATIX.Properties.Resources.map_edit;

                lblZoneTravailStatut.Visible = true;
                if (transactionEnCours.DoitSePoinconnerDansLaZoneGPS)
                {
                    lblZoneTravailStatut.Text = Langue.IsAnglais() ? "Mandatory punch zone enabled" : "Zone de poinçon obligatoire activée";
                }
                else
                {
                    lblZoneTravailStatut.Text = Langue.IsAnglais() ? "Work zone defined"
                : "Zone de travail définie";
                }
            }
            else
            {
                // With no stored geolocation, the punch-zone requirement is forced off in memory
                // and the label is hidden and emptied.
                qitmOuvrirGeoLocTransaction.Image = RENSATIX.Properties.Resources.map_add;
                transactionEnCours.DoitSePoinconnerDansLaZoneGPS = false;
                lblZoneTravailStatut.Visible = false;
                lblZoneTravailStatut.Text = "";
            }
        }

        private void btnInfoPoinconDansLaZone_Click(object sender, EventArgs e)
        {
            // Shows a bilingual information box explaining the punch-zone option; the title is the
            // same in both languages.
            var msg = "Permet de définir si les employés doivent se poinçonner dans la zone de travail autorisée ou non.";
            if (Langue.IsAnglais())
                msg = "Lets you define whether employees must punch in within the authorized working zone or not.";

            MessageBox.Show(msg,
                Langue.IsAnglais() ? "GPS" : "GPS",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }
    }
}
