/*
 * Saves the edits made in a transaction's profitability grid and handles the form's other menu
 * toggles and its closing prompt. The save handler walks every modified line inside one MySQL
 * transaction. For each line it reloads the stored line, validates the new values and logs cost
 * and price deltas. It spreads a price change over installation items when the line has them,
 * writes the line and records tracking entries. It then recomputes purchase surcharges and
 * commits. Any validation failure, or a confirmed zero-price warning, rolls back every write made
 * so far, including lines already processed, and leaves the grid unsaved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Properties;
using RENSATIX.CustomCtrl;
using MySqlConnector;
using System.Linq;
using static RENSATIX.Entites.Transaction.Detail;
using static RENSATIX.Entites.Transaction;
using static RENSATIX.Methodes;
using Google.Cloud.Storage.V1;
using Google.Apis.Storage.v1.Data;
using Google;
using Microsoft.IdentityModel;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using Google.Cloud.Storage.V1.Internal.Upload;
using static RENSATIX.Entites.SuiviTransaction;

namespace RENSATIX
{
    public partial class frmProfitabilite : QRibbonForm
    {
        /// <summary>
        /// Commits all modified profitability lines in a single database transaction, then rebuilds
        /// the grid and header from the database. It is also called from the closing handler with
        /// null arguments, which it never reads.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // An imported transaction can be saved here only when it is a sales order and the user
            // holds the permission for imported sales orders. Every other imported type is
            // refused, whatever the permissions.
            if (transactionEnCours.IdEntiteImporte > 0 && (transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.bonDeVente || (!Auth.Usager.Permissions.ModifierBonVenteImporteLogicielEstimation)))
            {
                string message = "Vous ne pouvez pas enregistrer les modifications de profitabilité pour cette transaction car elle a été importée à partir de votre logiciel d'estimation. Veuillez faire les modifications dans votre logiciel d'estimation, puis mettez à jour la transaction de Rensatix.";
                if (Langue.IsAnglais()) message = "You cannot save the profitability changes for this transaction because it was imported from your estimation software. Please make the changes in your estimation software, then update the Rensatix transaction.";
                MessageBox.Show(message, "Attention");
                return;
            }

            // The busy cursor is reset on each early return below and after the final refresh.
            this.Cursor = Cursors.AppStarting;
            using (Connexion maConnexion = new Connexion(true))
            {
                maConnexion.MySqlCommande.Connection.Open();
                MySqlCommand maCommande = maConnexion.MySqlCommande;
                // Attaching the transaction to the shared command makes every later call that
                // receives maCommande part of the same unit of work. A Rollback in any branch
                // therefore undoes the writes for all lines handled before it. Returning from
                // inside these using blocks still disposes the transaction and the connection.
                using (MySqlConnector.MySqlTransaction maMySqlTransaction = maConnexion.MySqlCommande.Connection.BeginTransaction())
                {
                    maCommande.Transaction = maMySqlTransaction;
                    
                    // Only lines flagged as modified are visited, so an unchanged grid reaches the
                    // surcharge step and the commit with no line written.
                    foreach (Entites.Transaction.ProfitabiliteDetail pd in lstDetail.FindAll(p => p.Modifie))
                    {
                        // Extra, note, unavailable-lot and group-total rows have no stored line to
                        // update, so they are skipped even when flagged.
                        if (pd.TypeLigne != TypeDeLigne.extra &&
                            pd.TypeLigne != TypeDeLigne.note &&
                            pd.TypeLigne != TypeDeLigne.lotNonDispo &&
                            pd.TypeLigne != TypeDeLigne.totalGroupe)
                        {
                            // The stored line supplies the quantity, cost and provision from
                            // before the edit. The grid row supplies the new values.
                            Entites.Transaction.Detail d = Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetDetailParId(maCommande, pd.IdLigneTransaction);
                            // Null stored values count as zero, so a line that had no cost or
                            // provision is logged as a change from 0.
                            decimal oldQteVendue = d.QteVendue ?? decimal.Zero;
                            decimal oldCout = d.Cout ?? decimal.Zero;
                            decimal oldProvision = d.ProvisionTransport ?? decimal.Zero;
                            // The old price is taken from the grid row's Prix, not from the
                            // database. Prix stays at the loaded value while PrixModifiable holds
                            // the edit.
                            decimal oldPrix = pd.Prix;

                            // This fires only when a priced line is being set to zero or below.
                            // Answering Yes rolls back the whole save. Answering No keeps the zero
                            // price and goes on validating.
                            if (oldPrix > 0 && pd.PrixModifiable <= 0)
                            {
                                string msg = $"You have a selling price of $0 for line #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. The original price was {oldPrix.ToString("C")}. Do you want to cancel the saving process ?";
                                if (!Langue.IsAnglais()) msg = $"Vous avez un prix de vente à 0 $ pour la ligne #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Le prix original était {oldPrix.ToString("C")}. Désirez-vous annuler l'enregistrement ?";
                                if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                                {
                                    maMySqlTransaction.Rollback();
                                    this.Cursor = Cursors.Default;
                                    return;
                                }
                            }

                            // Each field is checked on its own before any write for this line. The
                            // quantity uses a different validator from the money fields. Each
                            // failure rolls back first, then shows the message, so the dialog
                            // appears after the database state is already restored.
                            if (!Methodes.ValideDecimal104(pd.QteVendue))
                            {
                                maMySqlTransaction.Rollback();
                                this.Cursor = Cursors.Default;
                                string msg = $"The quantity sold exceeds the permitted limit for line #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Quantity sold : {pd.QteVendue.ToString("N")}. The saving process will be cancelled.";
                                if (!Langue.IsAnglais()) msg = $"La quantité vendue dépasse la limite permise pour la ligne #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Quantité vendue : {pd.QteVendue.ToString("N")}. L'enregistrement sera annulé.";
                                MessageBox.Show(msg, "Attention");
                                return;
                            }
                            if (!Methodes.ValideDecimal102(pd.Cout))
                            {
                                maMySqlTransaction.Rollback();
                                this.Cursor = Cursors.Default;
                                string msg = $"The cost exceeds the permitted limit for line #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Cost : {pd.Cout.ToString("C")}. The saving process will be cancelled.";
                                if (!Langue.IsAnglais()) msg = $"Le coût dépasse la limite permise pour la ligne #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Coût : {pd.Cout.ToString("C")}. L'enregistrement sera annulé.";
                                MessageBox.Show(msg, "Attention");
                                return;
                            }
                            if (!Methodes.ValideDecimal102(pd.PrixModifiable))
                            {
                                maMySqlTransaction.Rollback();
                                this.Cursor = Cursors.Default;
                                string msg = $"The price exceeds the permitted limit for line #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Price : {pd.PrixModifiable.ToString("C")}. The saving process will be cancelled.";
                                if (!Langue.IsAnglais()) msg = $"Le prix dépasse la limite permise pour la ligne #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Prix : {pd.PrixModifiable.ToString("C")}. L'enregistrement sera annulé.";
                                MessageBox.Show(msg, "Attention");
                                return;
                            }
                            if (!Methodes.ValideDecimal102(pd.Provision))
                            {
                                maMySqlTransaction.Rollback();
                                this.Cursor = Cursors.Default;
                                string msg = $"The transport provision exceeds the permitted limit for line #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Transport provision : {pd.Provision.ToString("C")}. The saving process will be cancelled.";
                                if (!Langue.IsAnglais()) msg = $"La provision de transport dépasse la limite permise pour la ligne #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Provision de transport : {pd.Provision.ToString("C")}. L'enregistrement sera annulé.";
                                MessageBox.Show(msg, "Attention");
                                return;
                            }

                            // Quotes are checked with the new quantity. Other transaction types
                            // use the stored quantity, because their sold quantity is not taken
                            // from the grid at this point. For example, stored quantity 4, cost 5
                            // and provision 1 give a checked total of 24.00.
                            if ((transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission && !Methodes.ValideDecimal102(Math.Round(pd.QteVendue * (pd.Cout + pd.Provision), 2, MidpointRounding.AwayFromZero))) ||
                                (transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission && !Methodes.ValideDecimal102(Math.Round(oldQteVendue * (pd.Cout + pd.Provision), 2, MidpointRounding.AwayFromZero))))
                            {
                                maMySqlTransaction.Rollback();
                                this.Cursor = Cursors.Default;
                                // The amount shown is the unrounded product, while the check above
                                // used the value rounded to 2 places.
                                decimal totalCector = (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission ? pd.QteVendue : oldQteVendue) * (pd.Cout + pd.Provision);
                                string msg = $"The total cost exceeds the permitted limit for line #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Total cost : {totalCector.ToString("C")}. The saving process will be cancelled.";
                                if (!Langue.IsAnglais()) msg = $"Le coût total dépasse la limite permise pour la ligne #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Coût total : {totalCector.ToString("C")}. L'enregistrement sera annulé.";
                                MessageBox.Show(msg, "Attention");
                                return;
                            }
                            if ((transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission && !Methodes.ValideDecimal102(Math.Round(pd.QteVendue * pd.PrixModifiable, 2, MidpointRounding.AwayFromZero))) ||
                                (transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission && !Methodes.ValideDecimal102(Math.Round(oldQteVendue * pd.PrixModifiable, 2, MidpointRounding.AwayFromZero))))
                            {
                                maMySqlTransaction.Rollback();
                                this.Cursor = Cursors.Default;
                                decimal totalCector = (transactionEnCours.TypeTransaction == Entites.Transaction.TypeDeTransaction.soumission ? pd.QteVendue : oldQteVendue) * pd.PrixModifiable;
                                string msg = $"The total price exceeds the permitted limit for line #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Total price : {totalCector.ToString("C")}. The saving process will be cancelled.";
                                if (!Langue.IsAnglais()) msg = $"Le prix total dépasse la limite permise pour la ligne #{d.Ligne} {Methodes.ToLowerFirstLetterCapitalize(d.Description ?? string.Empty)}. Prix total : {totalCector.ToString("C")}. L'enregistrement sera annulé.";
                                MessageBox.Show(msg, "Attention");
                                return;
                            }
                            // For non-quote transactions, a change of price or cost writes an
                            // entry holding the difference between the line total with the new
                            // value and the line total with the old value. Both totals use the
                            // stored quantity.
                            if (transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission)
                            {
                                decimal escompte = d.Escompte ?? 0;
                                // New price total versus old price total. For example, with stored
                                // quantity 4, old price 10, discount 0.1 and new price 12, the new
                                // total is 48.00 and the old total is 4 × 9.00 = 36.00, so 12.00
                                // is recorded.
                                decimal oldTotalLinePrix = Math.Round(oldQteVendue * pd.PrixModifiable, 2, MidpointRounding.AwayFromZero);
                                // Both cost totals add the old provision, so a provision change
                                // alone never shows in the cost delta. For example, quantity 4,
                                // old cost 4, new cost 5 and provision 1 give 24.00 − 20.00 =
                                // 4.00.
                                decimal oldTotalLineCout = Math.Round(oldQteVendue * (pd.Cout + oldProvision), 2, MidpointRounding.AwayFromZero);
                                decimal oldTotalLignePrix = Math.Round(oldQteVendue * Math.Round(oldPrix - oldPrix * escompte, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                                decimal oldTotalLigneCout = Math.Round(oldQteVendue * (oldCout + oldProvision), 2, MidpointRounding.AwayFromZero);

                                if (transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission && oldPrix != pd.PrixModifiable)
                                {
                                    // The price delta goes in the fifth argument and the cost slot
                                    // is 0. The cost entry below uses the reverse layout.
                                    DuJour markDuJour = new DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, oldTotalLinePrix - oldTotalLignePrix,
                                        transactionEnCours.TypeTransaction, DuJour.ActionPosee.modificationPrix, transactionEnCours.IdSuccursale);
                                    markDuJour.Insert2(maCommande);
                                }
                                if (transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission && oldCout != pd.Cout)
                                {
                                    DuJour markDuJour = new DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, oldTotalLineCout - oldTotalLigneCout, 0,
                                        transactionEnCours.TypeTransaction, DuJour.ActionPosee.modificationCout, transactionEnCours.IdSuccursale);
                                    markDuJour.Insert2(maCommande);
                                }
                            }
                            
                            // Detailed installation takes priority. The installation-control
                            // branch runs only when this one does not. Neither branch runs unless
                            // the price was edited.
                            if (Entites.Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.UtiliseInstallationDetailleParIdLigneTransac(maCommande, pd.IdLigneTransaction) &&
                                pd.PrixModifiable != pd.Prix)
                            {
                                Entites.Produit p = null;
                                Entites.Stock s = null;
                                Entites.Categories c = null;

                                // The stock and category stay null when the line has no stock id
                                // or no product, and those nulls are passed as they are to the
                                // price validation below.
                                if (pd.IdProduit > 0) p = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(maCommande, pd.IdProduit);
                                if (pd.IdStock > 0) s = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(maCommande, pd.IdStock);
                                if (p != null) c = Entites.Singleton.GetInstance.LstCategories2.Find(cat => cat.IdCategorie == p.categorie);

                                //Trouver le % de changement entre prix et prixmodif pour l'appliquer a tous les items de l'inst- det-------------
                                decimal sousTotalDiff = pd.Prix - pd.PrixModifiable;
                                // The ratio is taken against the old price, or against the cost
                                // when the old price is 0. It is rounded to 2 places as a
                                // percentage before being turned into a fraction. For example, a
                                // price of 100 edited to 80 gives 20.00%, so 0.2.
                                decimal pourcentage = 0;
                                if (pd.Prix != 0) pourcentage = Math.Round((100 * sousTotalDiff) / pd.Prix, 2, MidpointRounding.AwayFromZero);
                                else if (pd.Cout != 0) pourcentage = Math.Round((100 * sousTotalDiff) / pd.Cout, 2, MidpointRounding.AwayFromZero);
                                pourcentage = pourcentage / 100;
                                // isPositif means the price went down, because the difference is
                                // old minus new. For example, 100 edited to 130 gives −0.3, which
                                // becomes a 0.3 increase with isPositif false.
                                bool isPositif = true;
                                if (pourcentage < 0)
                                {
                                    isPositif = false;
                                    pourcentage = Math.Abs(pourcentage);
                                }
                                // On a decrease, or when the ratio is taken against the cost
                                // (old price 0), a ratio above 1 has 1 subtracted from it: a price
                                // of 150 on a cost of 50 gives 3, so items priced from their cost
                                // get 2 times it on top. An increase over the old price keeps its
                                // full ratio, so an increase of 250% adds a factor of 2.5 on top.
                                if ((isPositif || pd.Prix == 0) && pourcentage > 1) pourcentage -= 1;


                                // These are the stored sub-items of this line. Each one gets the
                                // same relative change as the line price.
                                List<Entites.Transaction.InstallationDetaille> lstInstallIDet = Entites.Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(maCommande, pd.IdLigneTransaction, false);
                                foreach (Entites.Transaction.InstallationDetaille iDet in lstInstallIDet)
                                {
                                    decimal newPrix;
                                    // Items with no price of their own start from their cost.
                                    if (iDet.Prix.HasValue) newPrix = iDet.Prix.HasValue ? iDet.Prix.Value : decimal.Zero;
                                    else newPrix = iDet.Cout;

                                    // A decrease of 0.2 turns an item price of 50 into 40.00. An
                                    // increase of 0.3 turns it into 65.00.
                                    if (isPositif) newPrix = Math.Round(newPrix - newPrix * pourcentage, 2, MidpointRounding.AwayFromZero);
                                    else newPrix = Math.Round(newPrix + newPrix * pourcentage, 2, MidpointRounding.AwayFromZero);

                                    // The candidate price is passed by reference and may be
                                    // changed by this validation before it is stored. The item's
                                    // previous price, or 0 when it had none, goes in as the
                                    // comparison value.
                                    Methodes.ValiderPrixSansAuthorization2(maCommande, s, iDet.Cout, ref newPrix, 0, c, iDet.Prix.HasValue ? iDet.Prix.Value : decimal.Zero, 0, pd);

                                    iDet.Prix = newPrix;

                                    // Each item is written through the shared command, so the
                                    // rollback in a later line's validation also undoes it.
                                    iDet.UpdatePrix(maCommande);
                                }
                                // The line price is replaced by the sum of the rounded quantity ×
                                // price of the updated items. It is not kept at the typed value,
                                // so the saved price can differ from what was entered. An empty
                                // item list gives 0.
                                pd.PrixModifiable = lstInstallIDet.Sum(id => Math.Round(id.Quantite * (id.Prix.HasValue ? id.Prix.Value : decimal.Zero), 2, MidpointRounding.AwayFromZero));
                            }
                            else if (Entites.Singleton.GetInstance.GetDatabase2.GetControleInstallation.UtiliseLeControleParIdLigneTransac(maCommande, pd.IdLigneTransaction) &&
                                pd.PrixModifiable != pd.Prix)
                            {
                                // Reached only when the line does not use detailed installation.
                                // It runs the same ratio logic over the installation-control
                                // details instead.
                                Entites.Produit p = null;
                                Entites.Stock s = null;
                                Entites.Categories c = null;

                                if (pd.IdProduit > 0) p = Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(maCommande, pd.IdProduit);
                                if (pd.IdStock > 0) s = Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(maCommande, pd.IdStock);
                                if (p != null) c = Entites.Singleton.GetInstance.LstCategories2.Find(cat => cat.IdCategorie == p.categorie);

                                //Trouver le % de changement entre prix et prixmodif pour l'appliquer a tous les items de l'inst- det-------------
                                decimal sousTotalDiff = pd.Prix - pd.PrixModifiable;
                                decimal pourcentage = 0;
                                if (pd.Prix != 0) pourcentage = Math.Round((100 * sousTotalDiff) / pd.Prix, 2, MidpointRounding.AwayFromZero);
                                else if (pd.Cout != 0) pourcentage = Math.Round((100 * sousTotalDiff) / pd.Cout, 2, MidpointRounding.AwayFromZero);
                                pourcentage = pourcentage / 100;
                                bool isPositif = true;
                                if (pourcentage < 0)
                                {
                                    isPositif = false;
                                    pourcentage = Math.Abs(pourcentage);
                                }
                                // This keeps the same above-1 adjustment as the
                                // detailed-installation branch, so both item kinds react the same
                                // way to an extreme edit.
                                if ((isPositif || pd.Prix == 0) && pourcentage > 1) pourcentage -= 1;


                                // Each control detail is re-priced, validated and written one by
                                // one through the shared command.
                                List<Entites.Transaction.ControleIns.Detail> lstControleDetail = Entites.Singleton.GetInstance.GetDatabase2.GetControleInstallation.GetLstDetailParIdLigneTransac(maCommande, pd.IdLigneTransaction);
                                foreach (Entites.Transaction.ControleIns.Detail detailControle in lstControleDetail)
                                {
                                    decimal newPrix;
                                    if (detailControle.Prix.HasValue) newPrix = detailControle.Prix.HasValue ? detailControle.Prix.Value : decimal.Zero;
                                    else newPrix = detailControle.Cout;

                                    if (isPositif) newPrix = Math.Round(newPrix - newPrix * pourcentage, 2, MidpointRounding.AwayFromZero);
                                    else newPrix = Math.Round(newPrix + newPrix * pourcentage, 2, MidpointRounding.AwayFromZero);

                                    Methodes.ValiderPrixSansAuthorization2(maCommande, s, detailControle.Cout, ref newPrix, 0, c, detailControle.Prix.HasValue ? detailControle.Prix.Value : decimal.Zero, 0, pd);

                                    detailControle.Prix = newPrix;
                                    detailControle.UpdatePrix(maCommande);
                                }
                                // As in the other branch, the line price becomes the sum of the
                                // control details' rounded totals, and an empty list yields 0.
                                pd.PrixModifiable = lstControleDetail.Sum(cd => Math.Round(cd.Quantite * (cd.Prix.HasValue ? cd.Prix.Value : decimal.Zero), 2, MidpointRounding.AwayFromZero));
                            }

                            // This runs after any recompute above, so the detail written sees the
                            // summed item price and not the typed one.
                            pd.UpdateDetail(maCommande);

                            // Only when the distributed-catalogue module is active is the line
                            // passed on for modification processing, inside the same transaction.
                            if (Entites.Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                            {
                                Methodes.TraiterDemandeModificationAnnulation(maCommande, true, false, pd.IdLigneTransaction);
                            }

                            // The net price is turned back into a regular price by removing the
                            // discount. For example, 90 with a discount of 0.1 gives 90 / 0.9 =
                            // 100.00. A discount of exactly 1 would divide by zero, so the net
                            // price is kept as it is.
                            decimal regPrice = pd.PrixModifiable;
                            if ((1.0M - pd.Escompte) != 0) regPrice = Math.Round(pd.PrixModifiable / (1.0M - pd.Escompte), 2, MidpointRounding.AwayFromZero);

                            // The flag compares the old price with the regular price, not with the
                            // net price. A line with a discount can therefore be flagged even when
                            // its net price did not change.
                            bool markChangePrice = false;
                            if (oldPrix != regPrice)
                                markChangePrice = true;

                            // Cost, regular price and discount are written together. The flag
                            // tells the call whether the price changed.
                            Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.UpdateCoutEtPrixPourLigneRetourne(maCommande, pd.IdLigneTransaction,
                                pd.Cout, regPrice, pd.Escompte, transactionEnCours.IdTransaction, markChangePrice);

                            // Each tracking entry stores a signed change, new minus old. For
                            // example, a quantity going from 4 to 6 records 2.
                            if (oldQteVendue != pd.QteVendue)
                            {
                                Entites.SuiviTransaction.Detail lfq = new Entites.SuiviTransaction.Detail(System.DateTime.Now, d.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.changementQte, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, maCommande);
                                lfq.ValeurModifie = pd.QteVendue - oldQteVendue;
                                lfq.Insert2(maCommande);
                            }
                            if (oldCout != pd.Cout)
                            {
                                Entites.SuiviTransaction.Detail lfq = new Entites.SuiviTransaction.Detail(System.DateTime.Now, d.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.changementCout, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, maCommande);
                                lfq.ValeurModifie = pd.Cout - oldCout;
                                lfq.Insert2(maCommande);
                            }

                            if (oldProvision != pd.Provision)
                            {
                                Entites.SuiviTransaction.Detail lfq = new Entites.SuiviTransaction.Detail(System.DateTime.Now, d.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.changementFraisTransport, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, maCommande);
                                lfq.ValeurModifie = pd.Provision - oldProvision;
                                lfq.Insert2(maCommande);
                            }
                            // The regular price is rewritten only under the same comparison as the
                            // flag above. The logged change, however, is the net price minus the
                            // old price.
                            if (oldPrix != regPrice)
                            {
                                d.UpdatePrixRegulier(maCommande, regPrice);

                                Entites.SuiviTransaction.Detail lfq = new Entites.SuiviTransaction.Detail(System.DateTime.Now, d.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.changementPrix, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction, maCommande);
                                lfq.ValeurModifie = pd.PrixModifiable - oldPrix;
                                lfq.Insert2(maCommande);
                            }

                            // A header-level entry records that the subtotal changed whenever
                            // quantity or net price moved, in addition to the line-level entries.
                            if (oldQteVendue != pd.QteVendue || oldPrix != pd.PrixModifiable)
                            {
                                Entites.SuiviTransaction.Entete lfq = new Entites.SuiviTransaction.Entete(maCommande, DateTime.Now, transactionEnCours.IdTransaction,
                                    Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.sousTotalModifie, transactionEnCours.IdSuccursale, false);
                                lfq.Insert2(maCommande);
                            }
                        }
                    }
                    // Purchase surcharges are recomputed for the whole transaction once all lines
                    // are written, so they see every edit in this save.
                    Methodes.CalculerSurchargeAchat(maCommande, transactionEnCours.IdTransaction, transactionEnCours, Auth.Usager.Id, Entites.Singleton.GetInstance.LstCategories2, Entites.Singleton.GetInstance.LstStatutInstallation, Langue.IsAnglais());
                    // Quotes skip the stored profitability recalculation, matching the delta
                    // entries above that are also written only for non-quote transactions.
                    if (transactionEnCours.TypeTransaction != Entites.Transaction.TypeDeTransaction.soumission)
                        Methodes.EnregistrerProfitabilite2(maCommande, transactionEnCours.IdTransaction);

                    // The commit is reached only when no line triggered a rollback. The first
                    // failing line aborts the whole save.
                    maMySqlTransaction.Commit();
                }
                maConnexion.MySqlCommande.Connection.Close();
            }

            // The grid and header are rebuilt from the database, so the display picks up the
            // recomputed item sums and surcharges. Disabling save and cancel and clearing isModify
            // marks the form as having no pending edits.
            RemplirTblProfitabilite(true);
            CalculerEntete();
            qitmAnnuler.Enabled = false;
            qitmEnregistrer.Enabled = false;
            isModify = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The close is never cancelled here. Pending edits are either saved or discarded, and then
        /// the form closes.
        /// </summary>
        private void frmProfitabilite_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify)
            {
                string message = "Do you want to save the changes in progress?";
                if (!Langue.IsAnglais())
                    message = "Désirez-vous enregistrer les modifications en cours?";
                // Yes runs the full save. If that save stops on a validation error or a confirmed
                // zero price, its changes are rolled back and the form still closes.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    qitmEnregistrer_MenuItemActivated(null, null);
                else
                {
                    // Declining resets each adjustment line to quantity 1 with null cost, price
                    // and discount, and writes that back. The regular price is cleared only when
                    // it differs from the now-null price.
                    if (lstDtlAjustement != null)
                        lstDtlAjustement.ForEach(d =>
                        {
                            d.QteVendue = 1;
                            d.Cout = null;
                            d.Prix = null;
                            d.Escompte = null;
                            d.UpdateVendueCoutEtPrix();
                            if (d.PrixRegulier != d.Prix)
                            {
                                d.UpdatePrixRegulier(d.Prix, null, null);
                            }
                        });
                }
            }
        }

        /// <summary>
        /// Toggling whether associated transactions are included only changes the display. Nothing
        /// is persisted. The grid and header are rebuilt with the new setting.
        /// </summary>
        private void qitmInclureTransacAssocie_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            qitmInclureTransacAssocie.Checked = !qitmInclureTransacAssocie.Checked;
            RemplirTblProfitabilite(true);
            CalculerEntete();
        }

        /// <summary>
        /// The prompt shown depends on the state before the toggle. Answering No leaves both the
        /// menu check and the stored setting untouched.
        /// </summary>
        private void qitmProfitSurProv_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!qitmProfitSurProv.Checked)
            {
                string message = "Le profit ne sera pas calculé sur le transport. Désirez-vous enregistrer ce paramètre?";
                if (Langue.IsAnglais())
                    message = "The profit will not be calculated on the transport. Do you want to save this setting?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }
            else
            {
                string message = "Le profit sera calculé incluant le transport. Désirez-vous enregistrer ce paramètre?";
                if (Langue.IsAnglais())
                    message = "Profit will be calculated including transportation. Do you want to save this setting?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }

            // The state after the toggle is persisted. The header is recomputed and the grid
            // repainted, because profit figures depend on this setting.
            qitmProfitSurProv.Checked = !qitmProfitSurProv.Checked;
            transactionEnCours.UpdateProfitSurTransport(qitmProfitSurProv.Checked);
            CalculerEntete();
            dgvProduit.Refresh();
        }

        /// <summary>
        /// This uses the same confirm, toggle and persist pattern as the transport-profit setting.
        /// Here only the transaction's setting is stored. No recalculation or refresh follows.
        /// </summary>
        private void qitmProvisionGereProf_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (!qitmProvisionGereProf.Checked)
            {
                string message = "Le transport sera géré par vous à partir de la profitabilité. Les commandes n'auront aucun impactes sur votre provisionnement. Désirez-vous enregistrer ce paramètre?";
                if (Langue.IsAnglais())
                    message = "Transport will be managed by you from profitability. Orders will have no impact on your provisioning. Do you want to save this setting?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }
            else
            {
                string message = "En désactivant ce paramètre, vous permettez à la commande de modifier votre provisionnement. Désirez-vous désactiver ce paramètre?";
                if (Langue.IsAnglais())
                    message = "By disabling this setting, you enable the order to change your provisioning. Would you like to disable this setting?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;
            }

            qitmProvisionGereProf.Checked = !qitmProvisionGereProf.Checked;
            transactionEnCours.UpdateTransportGere(qitmProvisionGereProf.Checked);
        }
    }
}
