/*
 * Handles the bulk actions and the closing check of the delivery form. Both bulk handlers read and
 * rebuild lstDetails, the list of VmLivraison header (entete) and detail rows, for the delivery
 * idLivraison. Each one re-sorts that list so every header comes right before its own detail rows,
 * then calls RemplirTbl to redraw dgvDetail. Cancel-all uses the GetDatabase accessors.
 * Deliver-all does its reads and writes on one connection that it opens itself and closes after
 * the grid is refilled. The closing handler uses appelePar to choose a check, and it can cancel
 * the close.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.VirtualMode;
using ApplicationException = System.ApplicationException;
using Exception = System.Exception;
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        private void txtQuantite_TextChanged(object sender, EventArgs e)
        {
            // Any background colour set on the quantity box goes back to the normal window colour
            // as soon as the user edits the text.
            this.txtQuantite.BackColor = SystemColors.Window;
        }

        private void btnAnnulerTout_Click(object sender, EventArgs e)
        {
            // Nothing happens unless frmAutorisation grants the "FactureBonDeLivraison"
            // authorization.
            if (!frmAutorisation.Autoriser("FactureBonDeLivraison", ""))
                return;
            dgvDetail.ClearSelection();
            string msg;
            if (Langue.IsAnglais()) msg = "Do you want to cancel all retail lines delivered?";
            else msg = "Désirez-vous annuler toutes les lignes de détail livrées?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            Cursor = Cursors.AppStarting;
            // When the delivery is not found, statutLiv stays null.
            Livraisons liv = Singleton.GetInstance.GetDatabase.GetLivraison.GetLivraisonParId(idLivraison);
            TypeEntite statutLiv = null;
            if (liv != null)
                statutLiv = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == liv.Statut);
            // Detail rows that still hold a pending quantity to deliver are dropped first, so only
            // rows already shipped (QteExp) are left for cancelling.
            lstDetails.RemoveAll(d => d.TypeDeLigne == VmLivraison.TypeLigne.detail && d.QteALiv != decimal.Zero);
            // Rows to remove and rows to add are collected here and applied to lstDetails only
            // after each loop ends.
            List<VmLivraison> lstARetirer = new List<VmLivraison>();
            List<VmLivraison> lstAAjouter = new List<VmLivraison>();
            foreach (VmLivraison vmLiv in
                lstDetails.FindAll(l => l.TypeDeLigne == VmLivraison.TypeLigne.entete))
            {
                Detail dtl = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vmLiv.IdLigneTransaction);
                Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit.Value);
                Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                decimal QteDejaRetour =
                    Singleton.GetInstance.GetDatabase.GetRetour.GetTotalRetourne(dtl.IdLigneTransaction);
                // Transaction lines that are already invoiced (IdFacture > 0), that have returned
                // quantities, or that have a flat-rate tax detail are left as they are.
                if ((dtl.IdFacture.HasValue && dtl.IdFacture.Value > 0) || QteDejaRetour > decimal.Zero ||
                    TaxeFacture.DetailForfaitaire.ExistParIdLigneTransac(dtl.IdLigneTransaction))
                    continue;
                // A line is also skipped when its category is not found, or when the category uses
                // no reservation and is not an ordered service.
                if (cat == null || ((cat.ModeDeReservation == Categories.ModeReservation.nonApplicable) &&
                                    (cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee)))
                    continue;
                // For categories whose returns go back into stock, nothing is cancelled while the
                // delivery status has number 3.
                if (cat != null && (cat.RetourEnInv == Categories.Retour.genereStock && statutLiv.Numero == 3))
                    continue;
                // Each detail row of this line with a non-zero shipped quantity is undone in the
                // database and then marked for removal.
                foreach (VmLivraison vd in lstDetails.FindAll(l => ((l.IdLigneTransaction == vmLiv.IdLigneTransaction) && (l.TypeDeLigne == VmLivraison.TypeLigne.detail) && (l.QteExp.HasValue) && (l.QteExp.Value != decimal.Zero))))
                {
                    // The category is known at this point, because of the check above.
                    // Ordered-service categories are undone through
                    // SupprimerDtlLivreServiceCommande, and all other categories through
                    // SupprimerDtlLivre.
                    if (cat == null || (cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee))
                        SupprimerDtlLivre(dtl, vd);
                    else if (cat != null && (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee))
                        SupprimerDtlLivreServiceCommande(dtl, vd);
                    lstARetirer.Add(vd);
                }
            }
            foreach (VmLivraison ligne in lstARetirer)
                lstDetails.Remove(ligne);

            // This second pass builds new automatic detail rows for every remaining header. It
            // skips only headers whose category is missing or non-reservable. Lines skipped above
            // for invoicing, returns or flat-rate tax go through this pass too.
            foreach (var vmLiv in lstDetails.FindAll(l => l.TypeDeLigne == VmLivraison.TypeLigne.entete))
            {
                Detail dtl = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(vmLiv.IdLigneTransaction);
                Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.IdProduit.Value);
                Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                if (cat == null || ((cat.ModeDeReservation == Categories.ModeReservation.nonApplicable) &&
                                    (cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee)))
                    continue;
                if (cat == null || (cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee))
                    GetDetailAutomatique(dtl, vmLiv, ref lstAAjouter);
                else
                    GetDetailAutomatiqueServiceCommande(dtl, vmLiv, ref lstAAjouter);
            }

            lstDetails.AddRange(lstAAjouter);
            try
            {
                // The rows are sorted by transaction line, then line id, then line type as a
                // number. If a FormatException is thrown, the assignment is skipped and the list
                // keeps its order from before the sort.
                lstDetails = lstDetails.OrderBy(dtl => dtl.LigneTransaction).ThenBy(t => t.IdLigneTransaction).ThenBy(dtl => Convert.ToInt16(dtl.TypeDeLigne)).ToList();
            }
            catch (FormatException)
            {
            }
            Cursor = Cursors.Default;
            // The grid is rebuilt from the reordered lstDetails.
            RemplirTbl();
        }

        private void btnLivrerTout_Click(object sender, EventArgs e)
        {
            if (!frmAutorisation.Autoriser("FactureBonDeLivraison", ""))
                return;
            dgvDetail.ClearSelection();
            string msg;
            if (Langue.IsAnglais()) msg = "Do you want to deliver all deliverables retail lines?";
            else msg = "Désirez-vous livrer toutes les lignes de détail livrables?";
            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
          
            Cursor = Cursors.Default;
            
            // The connection opened here is passed as cnx.MySqlCommande to every read and write
            // below. It is closed only at the end of the method.
            Connexion cnx = new Connexion(true);
            cnx.MySqlCommande.Connection.Open();
            // Only detail rows with nothing shipped yet are processed: QteExp is null or zero.
            foreach (VmLivraison VmT in
                lstDetails.FindAll(l => l.TypeDeLigne == VmLivraison.TypeLigne.detail && (!l.QteExp.HasValue || l.QteExp == 0)))
            {
                Detail dtl = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(cnx.MySqlCommande, VmT.IdLigneTransaction);
                Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(cnx.MySqlCommande, dtl.IdProduit.Value);
                Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                // quiAReserve is the ceiling on what this row may deliver.
                decimal quiAReserve = 0;
                if (!prod.IgnorerReserve)
                {
                    // For products that respect reservations, the ceiling is the quantity in hand
                    // plus on order plus in transfer, as reserved for this transaction line.
                    Entites.GetDatabase.StructPriorite priorite = Singleton.GetInstance.GetDatabase2.GetFacturation.GetPrioriteParIdLigneTransac(cnx.MySqlCommande, dtl.IdLigneTransaction);
                    quiAReserve = priorite.enmain + priorite.encommande + priorite.entransfert;
                }
                else
                {
                    // For products that ignore reservations, the ceiling is the quantity sold
                    // minus the quantity already shipped, with null counted as zero. For example,
                    // 10 sold and 4 shipped gives 6.
                    quiAReserve = ((dtl.QteVendue == null) ? decimal.Zero : dtl.QteVendue.Value) - ((dtl.QteExpedie == null) ? decimal.Zero : dtl.QteExpedie.Value);
                }

                // Except for ordered services, the quantity to deliver is lowered to the ceiling.
                // For example, QteALiv 8 with a ceiling of 6 becomes 6. Ordered services keep the
                // quantity they already have.
                if ((cat == null || cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee) && (VmT.QteALiv > quiAReserve))
                    VmT.QteALiv = quiAReserve;

                // Rows left with nothing positive to deliver are skipped and are not saved.
                if (VmT.QteALiv <= decimal.Zero)
                    continue;

                // The position in lstDetails is used as the grid row index, so this assumes the
                // grid shows rows in list order. The row is selected only when that index exists
                // in the grid.
                int index = lstDetails.IndexOf(VmT);
              
                if (index < dgvDetail.RowCount)
                    dgvDetail.Rows[index].Selected = true;

                // Ordered-service lines are saved with EnregistrerDtlServiceCommande and all other
                // lines with EnregistrerDtl. Both get the stock location loaded from the row's
                // IdLocStock.
                if (cat != null && (cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee))
                    EnregistrerDtlServiceCommande(cnx.MySqlCommande, VmT.QteALiv.Value, dtl, Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(cnx.MySqlCommande, VmT.IdLocStock));
                else
                    EnregistrerDtl(cnx.MySqlCommande, VmT.QteALiv.Value, dtl, Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetLocalisationStockParId(cnx.MySqlCommande, VmT.IdLocStock));
            }

            if (idLivraison > 0)
            {
                Livraisons livraison = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(cnx.MySqlCommande, idLivraison);
                Transaction transaction = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(cnx.MySqlCommande, livraison.IdTransaction);
                // The flag becomes false as soon as one header has no detail rows, and once false
                // it stays false. In that case a single warning is shown that some lines must be
                // prepared by hand.
                bool ligneEntierementLivre = true;
                lstDetails.FindAll(l => l.TypeDeLigne == VmLivraison.TypeLigne.entete).ForEach(et =>
                {
                    if (ligneEntierementLivre && lstDetails.Count(dt => dt.TypeDeLigne == VmLivraison.TypeLigne.detail && dt.IdLigneTransaction ==et.IdLigneTransaction) == 0)
                    {
                        ligneEntierementLivre = false;
                    }
                });
                if (!ligneEntierementLivre)
                {
                    string msgPreparation = "Certaines lignes n'ont pas été préparées car leur quantité disponible est présente dans plus qu'une localisation. Veuillez vous assurer de les préparer manuellement.";
                    if (Langue.IsAnglais())
                        msgPreparation = "Some items have not been prepared because their available quantity is in more than one location. Please make sure to prepare them manually.";
                    MessageBox.Show(msgPreparation, "Attention");
                }
                // The Shopify status is updated only for transactions with an online order id,
                // only for delivery types livraison or livraisonAvantInstallation, and only when
                // LigneTousLivre2 confirms every line is delivered.
                if (transaction.IdCommandeEnLigne.HasValue && transaction.IdCommandeEnLigne.Value > 0 && (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraison || livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation) && LigneTousLivre2(cnx.MySqlCommande, false, typeLivraisonEnCours))
                {
                    Singleton.GetInstance.GetDatabase2.GetShopifyAPI.UpdateScheduledShopifyStatus(cnx.MySqlCommande, livraison, transaction);
                }

                Parametre param = new Parametre(cnx.MySqlCommande, null, null, true);
                // When the parameters set online sales to go through the grouping service, the
                // grouping pickup/delivery date is updated. This covers a wider set of delivery
                // types than the Shopify update does, under the same all-delivered condition.
                if (param.EnLigne == Parametre.VentesEnLigne.parLeRegroupement && transaction.IdCommandeEnLigne.HasValue && transaction.IdCommandeEnLigne.Value > 0 && (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraison || livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation || livraison.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur || livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParVous || livraison.TypeDeLivraison == Livraisons.TypeLivraison.remisParEntrepot) && LigneTousLivre2(cnx.MySqlCommande, false, typeLivraisonEnCours))
                {
                    // The delivery's own date is used, except that a delivery before installation
                    // tries the date shown in lblDateLivraison2. If that text cannot be converted,
                    // the delivery date is kept.
                    DateTime dateRegroupement = livraison.Date;
                    if (livraison.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                    {
                        try
                        {
                            dateRegroupement = Convert.ToDateTime(lblDateLivraison2.Text);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    RegroupementApi.UpdateDateLivCueillette(transaction.IdCommandeEnLigne.Value, dateRegroupement);
                }
            }

            // Detail rows where both the shipped quantity and the quantity to deliver are exactly
            // zero are removed. Rows where either value is null stay in the list.
            lstDetails.RemoveAll(dr =>
                {
                    var qteExp = dr.QteExp ?? null;
                    var qteALiv = dr.QteALiv ?? null;

                    return dr.TypeDeLigne == VmLivraison.TypeLigne.detail
                        && qteExp.HasValue && qteExp.Value == 0
                        && qteALiv.HasValue && qteALiv.Value == 0;
                }
            );
            try
            {
                lstDetails = lstDetails.OrderBy(dtl => dtl.LigneTransaction).ThenBy(t => t.IdLigneTransaction).ThenBy(dtl => Convert.ToInt16(dtl.TypeDeLigne)).ToList();
            }
            catch (FormatException)
            {
            }
            Cursor = Cursors.Default;

            // For hand-delivered ("remisParVous") deliveries that are saved and still have rows,
            // preparation and shipping are recorded once the status has number 4 or 7.
            if (typeLivraisonEnCours == Livraisons.TypeLivraison.remisParVous && lstDetails.Count > 0 && idLivraison > 0)
            {
                Livraisons liv = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLivraisonParId(cnx.MySqlCommande, idLivraison);
                Livraisons.Information infLiv = Singleton.GetInstance.GetDatabase2.GetLivraison.GetInformationLivraison(cnx.MySqlCommande, liv.IdLivraison);
                if (liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 4).Id || liv.Statut == Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == 7).Id)
                {
                    // With no information record yet, a new one is inserted, stamped with the
                    // current user and time. Otherwise the existing record gets the current user
                    // and time for both preparation and shipping.
                    if (infLiv == null)
                    {
                        infLiv = new Livraisons.Information(liv.IdLivraison, Auth.Usager.Id, DateTime.Now, 0, null, Auth.Usager.Id, DateTime.Now);
                        infLiv.Insert2(cnx.MySqlCommande);
                    }
                    else
                    {
                        infLiv.IdUsagerExpedie = infLiv.IdUsagerPreparation = Auth.Usager.Id;
                        infLiv.DateExpedie = infLiv.DatePreparation = DateTime.Now;
                        infLiv.Update2(cnx.MySqlCommande);
                    }
                }
            }

            // The grid is refilled while the connection is still open, and the connection is
            // closed and disposed right after.
            RemplirTbl();

            cnx.MySqlCommande.Connection.Close();
            cnx.Dispose();
        }

        private void frmLivraison2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the form was opened from a reservation for a saved delivery, closing is
            // cancelled whenever LigneTousLivre reports that not every line is delivered.
            if (appelePar == AppelePar.reservation && idLivraison > 0)
            {
                if (!LigneTousLivre(false, typeLivraisonEnCours, true))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (appelePar == AppelePar.transfertBv && idLivraison > 0)
            {
                // In transfer mode, each header line that was not transferred is added to the
                // message, and the close is cancelled if there is at least one.
                bool touteLoIgneNonTransfere = false;
                string msg;
                if (Langue.IsAnglais()) msg = "You can not leave this transfer because some lines were not transfered in full : \n";
                else msg = "Vous ne pouvez pas quitter ce bon de transfert puisque certaines lignes n'ont pas été transféré en entier : \n";
                foreach (VmTransfert vmTr in lstTransferts.FindAll(dtl => dtl.TypeDeLigne == VmTransfert.TypeLigne.entete))
                {
                    List<VmTransfert> lstTrDtl = lstTransferts.FindAll(dtl => (dtl.IdLigneTransaction == vmTr.IdLigneTransaction) && (dtl.TypeDeLigne == VmTransfert.TypeLigne.detail));
                    // A header counts as not transferred when it has no detail rows, or when every
                    // detail row has a QteTransfere of zero. For example, two detail rows that
                    // both transferred 0 put the line in the list.
                    if ((lstTrDtl.Count <= 0) || (lstTrDtl.Count(dtl => dtl.QteTransfere != decimal.Zero) == 0))
                    {
                        if (Langue.IsAnglais()) msg += "\nLine : " + vmTr.Ligne + " | " + vmTr.Description;
                        else msg += "\nLigne : " + vmTr.Ligne + " | " + vmTr.Description;
                        touteLoIgneNonTransfere = true;
                    }
                }
                if (touteLoIgneNonTransfere)
                {
                    MessageBox.Show(msg, "Attention");
                    e.Cancel = true;
                    return;
                }
            }
        }
    }
}
