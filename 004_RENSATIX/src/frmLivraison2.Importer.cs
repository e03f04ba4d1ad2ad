/*
 * Handles the import menu command of the delivery form in one of two modes, chosen by appelePar.
 * In delivery mode, an import dialog lists the transaction's lines and each selected line is
 * reloaded from the database. A credit authorization may be asked for on their total. The lines
 * are then either added to lstDetails in memory or, when a delivery already exists, recorded as
 * delivered right away, and the grid is redrawn. In transfer mode, it builds candidate rows from
 * the departure branch's priorities not yet used in lstTransferts, lets the user pick some in a
 * second dialog, and appends them to lstTransferts before redrawing the transfer grid.
 */
using Newtonsoft.Json;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using RENSATIX.VirtualMode;
using static RENSATIX.Entites.Stock;

namespace RENSATIX
{
    public partial class frmLivraison2 : QRibbonForm
    {
        /// <summary>
        /// Any appelePar value other than livraison or transfertBv makes this handler do nothing.
        /// </summary>
        private void qitmImporter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (this.appelePar == AppelePar.livraison)
            {
                frmImporter f = new frmImporter(idTransac, lstDetails);
                f.ShowDialog();
                // Stops only when the dialog returns no rows; rows that are present but unselected
                // still continue, with an empty details list.
                if (f.LstVmImporter == null || !(f.LstVmImporter.Count > 0)) return; 
                List<Entites.Transaction.Detail> details = new List<Entites.Transaction.Detail>();
                // Each selected row is reloaded by IdLigneTransaction, so the sums and deliveries
                // below use database values, not the dialog's copies.
                f.LstVmImporter.FindAll(imp => imp.Selectionner).ForEach(i => details.Add(Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(i.IdLigneTransaction)));
                Entites.Transaction transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(this.idTransac);
                Parametre parametre = new Parametre();
                // The credit check runs unless the setting is nouveauBV, and only when the
                // client's credit is found in LstCredits and is not unlimited.
                if (parametre.VerificationDuCredit != Parametre.VerificationCredit.nouveauBV)
                {
                    var client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient);
                    int idAutorise = 0;
                    var credit = Singleton.GetInstance.LstCredits.Find(cr => cr.IdCredit == client.IdCredit);
                    if (credit != null && credit.TypeDeCredit != Credit.Type.illimite)
                    {
                        var montantTotalProdPourFamille = details.Sum(dd =>
                        {
                            var qteVendue = dd.QteVendue.HasValue ? dd.QteVendue.Value : 0;
                            var prix = dd.Prix.HasValue ? dd.Prix.Value : 0;
                            var escompte = dd.Escompte.HasValue ? dd.Escompte.Value : 0;
                            // The discount is a fraction applied to the unit price, which is
                            // rounded to cents before multiplying, and then the line total is
                            // rounded. Example: quantity 3, price 10.00, discount 0.15 gives 8.50,
                            // so the line is 25.50. Missing values count as 0.
                            return Math.Round((qteVendue * Math.Round((prix - (prix * escompte)), 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);
                        });
                        frmAutoriserCredit f2 = new frmAutoriserCredit(client, idTransac, montantTotalProdPourFamille, Langue.IsAnglais() ? "Total to prepared" : "Total à préparer", true);
                        if (!f2.IsDisposed) f2.ShowDialog();
                        // Cancelling aborts the whole import before anything is added or written.
                        // Otherwise the import goes on, and the tracking header is written only
                        // when someone authorized it (id above 0).
                        if (f2.Action == frmAutoriserCredit.ActionPosee.annule) return;
                        idAutorise = f2.AutorisePar;
                        if (idAutorise > 0)
                        {
                            // CRÉATION de l'entête du suivi de transaction
                            Entites.SuiviTransaction.Entete entete = new Entites.SuiviTransaction.Entete(DateTime.Now, idTransac, idAutorise,
                                Entites.SuiviTransaction.ActionPosee.autorisePar,
                                Auth.IdSuccursale,
                                false, null, null);
                            entete.Insert();
                        }
                    }
                }
                // With idLivraison 0 no delivery exists yet, so the selected lines only become
                // rows in lstDetails and nothing is written to the database.
                if (idLivraison == 0)
                {
                    foreach (var import in f.LstVmImporter.FindAll(imp => imp.Selectionner))
                    {
                        var detail = details.Find(d => d.IdLigneTransaction == import.IdLigneTransaction);
                        lstDetails.Add(detail.ToVmLivraison());
                    }
                    try
                    {
                        // The sort parses LigneTransaction as an integer. If a value is not
                        // numeric, the FormatException is swallowed before the assignment, so
                        // lstDetails keeps its unsorted order.
                        lstDetails = lstDetails.OrderBy(dtl => Convert.ToInt32(dtl.LigneTransaction)).ThenBy(t => t.IdLigneTransaction).ThenBy(dtl => Convert.ToInt16(dtl.TypeDeLigne)).ToList();
                    }
                    catch (FormatException) { }
                } else { 
                    List<VmLivraison> lstDetailsTmp = new List<VmLivraison>();
                    foreach (var import in f.LstVmImporter.FindAll(imp => imp.Selectionner))
                    {
                        var dtlTransac = details.Find(d => d.IdLigneTransaction == import.IdLigneTransaction);
                        Produit prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value);
                        Categories categorie = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                        // Products with no category, or with no reservation mode and no
                        // ordered-service flag, are delivered now. Ordered services get a
                        // cumulative row. All other categories get automatic detail rows.
                        if (categorie == null || (categorie.ModeDeReservation == Categories.ModeReservation.nonApplicable && categorie.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.serviceCommandee))
                        {
                            LivraisonsLocalisation livraison = new LivraisonsLocalisation(idLivraison, dtlTransac.IdLigneTransaction, -1);
                            livraison.DetailCoupe = dtlTransac.Note;
                            livraison.Pieces = dtlTransac.Piece;
                            // Delivers everything still owed, sold minus already shipped. For
                            // example, sold 10 and shipped 4 gives 6. QteVendue must have a value
                            // here.
                            livraison.QteLivree = dtlTransac.QteVendue.Value - (dtlTransac.QteExpedie ?? 0);
                            livraison.Insert();
                            // A null shipped quantity is set to 0 first, because adding to a null
                            // nullable would leave it null.
                            if (dtlTransac.QteExpedie == null) dtlTransac.QteExpedie = 0;
                            dtlTransac.QteExpedie += livraison.QteLivree;
                            // The shipped total is saved after the delivery row is inserted, so
                            // both reflect the same quantity.
                            dtlTransac.UpdateExpedie();
                            // The tracking detail logs the delivered quantity under the current
                            // user and the transaction's branch.
                            Entites.SuiviTransaction.Detail suiviTransac = new Entites.SuiviTransaction.Detail(DateTime.Now, dtlTransac.IdLigneTransaction, Auth.Usager.Id, Entites.SuiviTransaction.ActionPosee.livraison, transac.IdSuccursale, dtlTransac.IdTransaction);
                            suiviTransac.ValeurModifie = livraison.QteLivree;
                            suiviTransac.Insert();
                            RENSATIX.VirtualMode.VmLivraison tmp = dtlTransac.ToVmLivraison();
                            lstDetails.Add(tmp);
                            // A detail-type row follows the line row, holding the delivered
                            // quantity, location -1, the line's unit of measure and the supplier
                            // (0 when there is none).
                            RENSATIX.VirtualMode.VmLivraison vmGarni = new RENSATIX.VirtualMode.VmLivraison(dtlTransac.IdLigneTransaction, -1, dtlTransac.Ligne.ToString(), string.Empty, string.Empty, string.Empty, 0, Convert.ToDecimal(livraison.QteLivree), 0, string.Empty, string.Empty, string.Empty, new DateTime(1, 1, 1), Singleton.GetInstance.GetDatabase.GetFacturation.GetIdSuccursaleParTransac(idTransac), RENSATIX.VirtualMode.VmLivraison.TypeLigne.detail, string.Empty, dtlTransac.IdFournisseur.HasValue ? dtlTransac.IdFournisseur.Value : 0, tmp.UM, RENSATIX.VirtualMode.VmLivraison.Detaille.aucuneVentilation);
                            lstDetails.Add(vmGarni);
                        }
                        else if (categorie != null && categorie.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.serviceCommandee)
                        {
                            RENSATIX.VirtualMode.VmLivraison tmp = dtlTransac.ToVmLivraison();
                            lstDetails.Add(tmp);
                            // The helper may add rows to lstDetails by reference. Find then
                            // returns the first row with this line id, whose quantity to deliver
                            // is set to sold minus shipped.
                            GetDetailAutomatiqueServiceCommande(dtlTransac, tmp, ref lstDetails);
                            var cumulServiceCommandes = lstDetails.Find(d => d.IdLigneTransaction == dtlTransac.IdLigneTransaction);
                            cumulServiceCommandes.QteALiv = (dtlTransac.QteVendue ?? 0) - (dtlTransac.QteExpedie ?? 0); 
                        }
                        else
                        {
                            lstDetails.Add(dtlTransac.ToVmLivraison());
                            // The row added and the one passed to GetDetailAutomatique are two
                            // separate ToVmLivraison results.
                            GetDetailAutomatique(dtlTransac, dtlTransac.ToVmLivraison(), ref lstDetails);
                        }
                    }
                    lstDetails.AddRange(lstDetailsTmp);
                    try
                    {
                        // Unlike the other branch, LigneTransaction is compared without numeric
                        // conversion. Only a FormatException from converting TypeDeLigne is
                        // caught, and it leaves the list unsorted.
                        lstDetails = lstDetails.OrderBy(dtl => dtl.LigneTransaction).ThenBy(t => t.IdLigneTransaction).ThenBy(dtl => Convert.ToInt16(dtl.TypeDeLigne)).ToList();
                    }
                    catch (FormatException) { }
                }
                // Rebuilds the grid from the updated lstDetails.
                RemplirTbl(false);
            }
            else if (this.appelePar == AppelePar.transfertBv)
            {
                // A missing departure branch is highlighted, focused and dropped down, and the
                // import stops. The destination check below works the same way.
                if (this.cmbSuccDepart.SelectedValue == null)
                {
                    this.cmbSuccDepart.BackColor = Util.GetCouleurTextbox;
                    this.cmbSuccDepart.Focus();
                    this.cmbSuccDepart.DroppedDown = true;
                    return;
                }
                if (this.cmbSuccDestination.SelectedValue == null)
                {
                    this.cmbSuccDestination.BackColor = Util.GetCouleurTextbox;
                    this.cmbSuccDestination.Focus();
                    this.cmbSuccDestination.DroppedDown = true;
                    return;
                }
                else
                {
                    // DÉBUT IMPORTATION DES PRIORITÉS
                    var lstDetailsAvecTransfert = new List<Entites.Transaction.ProduitATransferer.Detail>();
                    // Priorities are fetched for this transaction and the chosen departure branch.
                    List<Entites.Transaction.Priorite> lstPriorite = Singleton.GetInstance.GetDatabase.GetTransfert.GetLstPrioritePourSuccDepart(this.idTransac, (int)cmbSuccDepart.SelectedValue); // Chercher toutes les priorités dans la BD
                    // Priorities of detail type are discarded, and the other types stay
                    // candidates.
                    lstPriorite.RemoveAll(p => p.TypeDeLigne == Entites.Transaction.Priorite.TypeLigne.detail); 
                    foreach (var item in this.lstTransferts)  // Faire une soustraction de la liste plus haut avec les priorités déjà utilisées
                    {
                        // Priorities already attached to any transfer in lstTransferts are
                        // removed, so the same priority cannot be imported twice.
                        if (item.LstPriorite != null) item.LstPriorite.ForEach(p => lstPriorite.RemoveAll(d => d.IdPriorite == p.IdPriorite));
                    }
                    foreach (var item in lstPriorite) // Créer les lignes qui doivent apparaître dans le frmProduitACommander
                    {
                        Entites.Transaction.Detail dtlTransac = Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailParId(item.IdLigneTransaction); 
                        Produit pProd = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtlTransac.IdProduit.Value); 
                        Stock pStk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(dtlTransac.IdStock.Value); 
                        Mesure mes = Singleton.GetInstance.LstMesures.Find(m => m.Id == (dtlTransac.IdUniteMesure.HasValue ? dtlTransac.IdUniteMesure.Value : 0));
                        Succursale scrGarni = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == (int)cmbSuccDepart.SelectedValue);
                        
                        // The item number is the stock number when it is positive, else the
                        // product number. The quantity and date come from the priority, not from
                        // the sold line.
                        lstDetailsAvecTransfert.Add(new Entites.Transaction.ProduitATransferer.Detail(0, 0, 0, string.Empty, string.Empty, pStk.numero > 0 ? pStk.numero.ToString() : pProd.numero, dtlTransac.Description, item.Quantite, mes != null ? mes.Code : string.Empty, new DateTime(1, 1, 1), scrGarni != null ? scrGarni.nom : string.Empty, string.Empty, 0, 0, item.Date, (int)cmbSuccDepart.SelectedValue, item.IdLigneTransaction, dtlTransac.Ligne, Entites.Transaction.ProduitATransferer.Detail.TypeLigne.priorite));
                    }
                    frmProduitACommander frmImporter = new frmProduitACommander(lstDetailsAvecTransfert, frmProduitACommander.Mode.importerDansTransfert);
                    frmImporter.ShowDialog();
                    // A cancelled or empty selection leaves lstTransferts unchanged.
                    if (frmImporter.lstTransfertSelectionne == null || !(frmImporter.lstTransfertSelectionne.Count > 0)) return;
                    // FIN IMPORTATION DES PRIORITÉS
                    this.lstTransferts.AddRange(frmImporter.lstTransfertSelectionne);
                    // Sorting by Ligne after appending places the imported rows among the existing
                    // ones before the grid is redrawn.
                    this.lstTransferts = this.lstTransferts.OrderBy(dtl => dtl.Ligne).ToList();
                    RemplirTblTransfert();
                }
            }
        }
    }
}
