/*
 * Rescales the unit prices of a set of transaction lines so that their total moves from totalPrix
 * toward prixActuel. When the set's price is frozen, any rounding remainder is booked on a
 * dedicated adjustment line. Each line's price is shifted by one shared percentage and passed
 * through Methodes.ValiderPrixSansAuthorization. The result is then either saved with journal
 * (DuJour) and audit (SuiviTransaction) records, or only staged in PrixModifiable for preview. The
 * adjustment line, found by the product id held in Parametre, is pulled out of the list before the
 * loop so it is not rescaled. It is then created, updated or emptied, and appended back at the
 * end, using the form's transactionEnCours, typeEnCours and Auth.Usager.
 */
using System;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using WELMEVEX;
using System.Linq;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.Spreadsheet;
using DevExpress.XtraBars;
using DevExpress.XtraPdfViewer;
using DevExpress.Pdf;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Mask;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrintingLinks;
using Telerik.WinControls.UI;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
using Microsoft.VisualBasic.PowerPacks;
using MySqlConnector;
using DevExpress.XtraPrinting;
using System.Security.Policy;
using System.Net.Mail;
using System.Net.NetworkInformation;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using System.Collections.Immutable;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraPdfViewer.Localization;
using Microsoft.VisualBasic.CompilerServices;
using Google.Cloud.Storage.V1;
using System.Xml.Serialization;
using System.Windows.Forms.DataVisualization.Charting;
using DevExpress.DashboardCommon;
using DevExpress.XtraCharts;
using System.ServiceModel;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraExport.Helpers;
using System.Xml.Linq;
using DevExpress.XtraCharts.Designer.Native;
using static DevExpress.XtraEditors.Mask.MaskSettings;
using Microsoft.VisualBasic.CompilerServices;
using DevExpress.XtraPrinting.Native;
using DevExpress.Utils.Extensions;
using DevExpress.XtraRichEdit.Fields;
using System.Data.Odbc;
using DevExpress.XtraTab.ViewInfo;
using System.Diagnostics.PerformanceData;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.IdentityModel.Tokens;
using DocumentFormat.OpenXml.EMMA;
using System.Windows.Forms.VisualStyles;
using ControlesRensatix;
using System.Drawing.Drawing2D;
using NonInvasiveKeyboardHookLibrary;
using ShopifySharp;
using DevExpress.XtraGrid.Views.Layout;
using ShopifySharp.GraphQL;
using DevExpress.XtraPrinting.Native.Navigation;
using System.Net.Sockets;

namespace RENSATIX
{
public partial class frmTransaction2 : QRibbonForm
{
    /// <summary>
    /// lstdtls is changed in place: the adjustment line is removed, the other lines are repriced,
    /// and the adjustment line is added back. prixActuel is the target total for the set and
    /// totalPrix its current total. prixGeler turns on adjustment-line handling. enregistrerPrix
    /// chooses between persisting prices with logs and only filling PrixModifiable.
    /// </summary>
    public void RedistribuerPrixUpdate(ref List<Transaction.Detail> lstdtls, decimal prixActuel, decimal totalPrix, bool prixGeler, bool enregistrerPrix = true)
    {
        // col is read only when a leftover adjustment line is emptied, where it becomes that
        // line's quantity.
        int col = 1;
        {
            decimal difference = totalPrix - prixActuel;
            decimal ajustementPourcentage; // En pourcentage, ex. : 0.05 pour 5%
            ajustementPourcentage = 0;
            // Guards the division: with totalPrix zero or negative the factor stays 0, so every
            // price is only revalidated. Example: totalPrix 200.00 and prixActuel 180.00 give
            // difference 20.00, then 100*20/200 = 10.00, then 0.10 after the division below.
            if (totalPrix > 0)
                ajustementPourcentage = Math.Round(100 * difference / totalPrix, 2, MidpointRounding.AwayFromZero);
            ajustementPourcentage = ajustementPourcentage / 100;
            // The sign is split off so the factor is never negative from here on. A positive
            // difference means prices must come down; a negative one (prixActuel above totalPrix)
            // means they go up.
            bool ajustementPositif = true;
            if (ajustementPourcentage < 0)
            {
                ajustementPositif = false;
                ajustementPourcentage = Math.Abs(ajustementPourcentage);
            }
            Transaction.Detail lgIAjust = null;
            var param = new Parametre();
            // With a frozen set, the existing adjustment line is taken out so the loop neither
            // rescales nor revalidates it; lgIAjust keeps it for reuse below. Only the first match
            // is removed. Without prixGeler, lgIAjust stays null and any adjustment line is priced
            // like an ordinary line.
            if (prixGeler)
            {
                lgIAjust = lstdtls.Find(d => d.IdProduit.HasValue && d.IdProduit.Value == param.IdProduitAjustementEnsembleProduit);
                if (lgIAjust != null)
                    lstdtls.Remove(lgIAjust);
            }
            foreach (var ligne in lstdtls)
            {
                Produit prod = null;
                Stock stk = null;
                Entites.Categories cat = null;
                // Product, stock and category are looked up only for lines with a positive product
                // id. Lines without one pass null stock and category to the validation.
                if (ligne.IdProduit.HasValue && ligne.IdProduit > 0)
                {
                    prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(ligne.IdProduit.Value);
                }
                if (prod != null)
                {
                    // A line without its own stock id falls back on the product's latest stock
                    // record.
                    if (ligne.IdStock.HasValue && ligne.IdStock > 0)
                    {
                        stk = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(ligne.IdStock.Value);
                    }
                    else
                        stk = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(prod.id);
                    cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                }
                decimal prixAvant = 0;

                var prixObj = ligne.Prix;
                // A missing price counts as 0, so such a line scales to 0 before validation.
                decimal prixLocal = prixObj.HasValue ? prixObj.Value : 0;

                prixAvant = prixLocal;
                // Example with factor 0.10: 50.00 becomes 45.00 when prices go down and 55.00 when
                // they go up. Each line is rounded to cents on its own, which is why the scaled
                // total can miss the target by a few cents.
                if (ajustementPositif)
                    prixAvant = Math.Round(prixAvant - (prixAvant * ajustementPourcentage), 2, MidpointRounding.AwayFromZero);
                else
                    prixAvant = Math.Round(prixAvant + (prixAvant * ajustementPourcentage), 2, MidpointRounding.AwayFromZero);

                // prixAvant is passed by ref, so the validation may replace the scaled price. The
                // unscaled prixLocal, the cost, the discount and the transport provision are
                // passed alongside it, with 0 standing in for missing values.
                Methodes.ValiderPrixSansAuthorization(stk, (ligne.Cout.HasValue ? ligne.Cout.Value : 0), ref prixAvant, (ligne.Escompte.HasValue ? ligne.Escompte.Value : 0), cat, prixLocal, (ligne.ProvisionTransport.HasValue ? ligne.ProvisionTransport.Value : 0), null);

                //eviter un premier enregistrement de regul
                if (enregistrerPrix)
                {
                    // Lines already linked to an invoice keep their price and get no log entries.
                    // They still count, at their current price, in the remainder computed after
                    // the loop.
                    if (ligne.IdFacture > 0)
                    {
                        continue;
                    }
                    // The logs below are built before Prix is overwritten, because they read the
                    // old price from ligne.Prix.
                    if (ligne.Prix.GetValueOrDefault() != prixAvant)
                    {
                        // Quotes (soumission) get no DuJour entry, only the audit record.
                        if (!(transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission))
                        {

                            // A line total is quantity times the price net of its percentage
                            // discount, rounded to cents twice. The journaled amount is the new
                            // total minus the current one: quantity 2, old 50.00, new 45.00 and no
                            // discount give 90.00 − 100.00 = −10.00.
                            decimal totalavant = Math.Round(ligne.QteVendue.GetValueOrDefault() * Math.Round(prixAvant - (prixAvant * (ligne.Escompte.GetValueOrDefault() / 100)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                            decimal totalapres = Math.Round(ligne.QteVendue.GetValueOrDefault() * Math.Round(ligne.Prix.GetValueOrDefault() - (ligne.Prix.GetValueOrDefault() * (ligne.Escompte.GetValueOrDefault() / 100)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                            var duJour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, totalavant - totalapres,
                                                                transactionEnCours.TypeTransaction,
                                                                Transaction.DuJour.ActionPosee.modificationPrix,
                                                                transactionEnCours.IdSuccursale);
                            duJour.Insert();
                        }
                        SuiviTransaction.Detail modif = new SuiviTransaction.Detail(DateTime.Now, ligne.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementPrix,
                        transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                        // ValeurModifie holds the per-unit change, e.g. 45.00 − 50.00 = −5.00.
                        modif.ValeurModifie = prixAvant - (ligne.Prix.HasValue ? ligne.Prix.Value : 0);
                        modif.Insert();
                    }


                    // Reached even when the price did not change, so every non-invoiced line is
                    // saved again.
                    ligne.Prix = prixAvant;
                    // PrixRegulier is rewritten only when it differs from the new price.
                    if (ligne.PrixRegulier != ligne.Prix)
                        ligne.UpdatePrixRegulier(prixAvant);
                    ligne.UpdatePrix();
                }
                else
                {
                    // Preview mode writes nothing to the database. Invoiced lines show their
                    // current price and the others show the scaled and validated one.
                    if (ligne.IdFacture > 0)
                    {
                        ligne.PrixModifiable = ligne.Prix.GetValueOrDefault();
                    }
                    else
                    {
                        ligne.PrixModifiable = prixAvant;
                    }

                }

            }
            //ajout de la ligne ajustement prix

            if (prixGeler)
            {
                // Without enregistrerPrix nothing is rebalanced, and the removed adjustment line
                // is added back unchanged at the end.
                if (enregistrerPrix)//si on enregistre le prix on ajoute une ligne
                {
                    //Ramasser le montant avant ajustement produit
                    decimal MontantSansLigne4 = lstdtls.FindAll(d => !((d.IdProduit.HasValue ? d.IdProduit.Value : 0) == param.IdProduitAjustementEnsembleProduit)).Sum(t =>
                                        Math.Round((t.QteVendue.HasValue ? t.QteVendue.Value : 0) * Math.Round((t.Prix.HasValue ? t.Prix.Value : 0) - ((t.Prix.HasValue ? t.Prix.Value : 0) * ((t.Escompte.HasValue ? t.Escompte.Value / 100 : 0))), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero));

                    decimal MontantAAjuste = prixActuel;//le prix de l'ensemble au debut.

                    // The remainder is what the frozen set price still needs beyond the rounded
                    // line totals. Example: a target of 180.00 with lines summing to 179.97 gives
                    // 0.03; lines summing to 180.02 give −0.02.
                    decimal PrixLeft = Math.Round(MontantAAjuste - MontantSansLigne4, 2, MidpointRounding.AwayFromZero);

                    var prodAjuste = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(param.IdProduitAjustementEnsembleProduit);

                    // A zero remainder, or an adjustment product that cannot be loaded, leads to
                    // the else branch, which empties any existing adjustment line instead.
                    if (PrixLeft != 0 && prodAjuste != null)
                    {
                        decimal PrixTemp = Math.Abs(PrixLeft);

                        decimal ligne4QteTemp = 1;
                        // The amount is stored as a positive price and the sign moves to the
                        // quantity: −0.02 becomes price 0.02 with quantity −1.
                        if (PrixLeft < 0)
                        {
                            ligne4QteTemp = -1;
                        }
                        if (lgIAjust == null)//on doit creer la ligne ajustement
                        {
                            // Creating the line needs at least one line left in lstdtls, since
                            // First() and lstdtls[0] supply its Ligne, set id and group.
                            lgIAjust = new Transaction.Detail(0, transactionEnCours.IdTransaction, null, lstdtls.First().Ligne);
                            lgIAjust.Description = prodAjuste.Description;
                            lgIAjust.QteVendue = ligne4QteTemp;
                            lgIAjust.Prix = PrixTemp;
                            lgIAjust.IdProduit = param.IdProduitAjustementEnsembleProduit;
                            lgIAjust.IdTransactionEnsemble = lstdtls[0].IdTransactionEnsemble;
                            lgIAjust.IdGroupe = lstdtls[0].IdGroupe;
                            lgIAjust.IdStock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(prodAjuste.id).id;
                            lgIAjust.IdUniteMesure = prodAjuste.uniteMesure;
                            lgIAjust.PrixRegulier = PrixTemp;

                            // Insert runs first, and the audit records built below read
                            // lgIAjust.IdLigneTransaction afterwards.
                            lgIAjust.Insert();
                            if (!(transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission))
                            {
                                // The whole new line total is journaled under the quantity-change
                                // action, e.g. quantity −1 at 0.02 gives −0.02.
                                decimal totalLg = Math.Round(lgIAjust.QteVendue.GetValueOrDefault() * Math.Round(lgIAjust.Prix.GetValueOrDefault() - (lgIAjust.Prix.GetValueOrDefault() * (lgIAjust.Escompte.GetValueOrDefault() / 100)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                                var duJour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, totalLg,
                                                                         transactionEnCours.TypeTransaction,
                                                                         Transaction.DuJour.ActionPosee.modificationQte,
                                                                         transactionEnCours.IdSuccursale);
                                duJour.Insert();
                            }

                            Transaction.Facture factureTransaction = null;
                            // Invoice handling follows typeEnCours, while the journal checks
                            // transactionEnCours.TypeTransaction. For a direct invoice the line is
                            // also marked as fully shipped.
                            if (typeEnCours == Transaction.TypeDeTransaction.facture || typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                            {
                                Parametre.Comptabilite paramComptable = new Parametre.Comptabilite();
                                factureTransaction = Singleton.GetInstance.GetDatabase.GetFacturation.GetFactureParIdTransaction(transactionEnCours.IdTransaction);
                                if (factureTransaction != null)
                                    lgIAjust.UpdateFacture(factureTransaction.IdFacture);
                                if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                                {
                                    lgIAjust.QteExpedie = lgIAjust.QteVendue;
                                    lgIAjust.UpdateExpedie();
                                }
                            }

                            /*suivi transaction*/
                            SuiviTransaction.Entete suivi = null;
                            SuiviTransaction.Detail suiviLigne = null;
                            // Without an invoice, both records use nouvelleLigne. With one, the
                            // header carries the invoice number and the line record uses
                            // venteDirecte.
                            if (factureTransaction == null)
                            {
                                suivi = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id,
                                                                     SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale);
                                suiviLigne = new SuiviTransaction.Detail(DateTime.Now, lgIAjust.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                            }
                            else
                            {
                                suivi = new SuiviTransaction.Entete(DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id,
                                                                    SuiviTransaction.ActionPosee.nouvelleLigne, transactionEnCours.IdSuccursale, factureTransaction.Numero);
                                suivi.Facture = factureTransaction.Numero;
                                suiviLigne = new SuiviTransaction.Detail(DateTime.Now, lgIAjust.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.venteDirecte, transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                            }
                            suivi.Insert();
                            suiviLigne.Insert();
                        }
                        else
                        {
                            // For an existing line, totalAvant is the total it will have (new
                            // quantity and price, its own discount) and totalApres its current
                            // total, so the journaled amount is new minus current.
                            decimal totalAvant = Math.Round(ligne4QteTemp * Math.Round(PrixTemp - PrixTemp * (lgIAjust.Escompte.GetValueOrDefault() / 100), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);
                            decimal totalApres = Math.Round(lgIAjust.QteVendue.GetValueOrDefault() * Math.Round(lgIAjust.Prix.GetValueOrDefault() - lgIAjust.Prix.GetValueOrDefault() * (lgIAjust.Escompte.GetValueOrDefault() / 100), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                            // Only one journal entry is written: a quantity change takes
                            // precedence, and its amount already includes any price change. Both
                            // audit records below can still be written, one for each changed
                            // field.
                            if (lgIAjust.QteVendue.GetValueOrDefault() != ligne4QteTemp)
                            {
                                if (!(transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission))
                                {
                                    var duJour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, totalAvant - totalApres,
                                                                transactionEnCours.TypeTransaction,
                                                                Transaction.DuJour.ActionPosee.modificationQte,
                                                                transactionEnCours.IdSuccursale);
                                    duJour.Insert();
                                }
                            }
                            else if (PrixTemp != lgIAjust.Prix.GetValueOrDefault())
                            {
                                if (!(transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission))
                                {
                                    var duJour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, totalAvant - totalApres,
                                                                  transactionEnCours.TypeTransaction,
                                                                  Transaction.DuJour.ActionPosee.modificationPrix,
                                                                  transactionEnCours.IdSuccursale);
                                    duJour.Insert();
                                }
                            }

                            if (lgIAjust.QteVendue.GetValueOrDefault() != ligne4QteTemp)
                            {
                                SuiviTransaction.Detail modif = new SuiviTransaction.Detail(DateTime.Now, lgIAjust.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementQte,
                                    transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                                modif.ValeurModifie = ligne4QteTemp - (lgIAjust.QteVendue.HasValue ? lgIAjust.QteVendue.Value : 0);
                                modif.Insert();
                            }
                            if (PrixTemp != lgIAjust.Prix.GetValueOrDefault())
                            {
                                SuiviTransaction.Detail modif = new SuiviTransaction.Detail(DateTime.Now, lgIAjust.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementPrix,
                                transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                                modif.ValeurModifie = PrixTemp - (lgIAjust.Prix.HasValue ? lgIAjust.Prix.Value : 0);
                                modif.Insert();
                            }

                            // The cost is cleared and the signed quantity applied before
                            // UpdateVendueCoutEtPrix saves all three values.
                            lgIAjust.Prix = PrixTemp;
                            lgIAjust.Cout = null;
                            lgIAjust.QteVendue = ligne4QteTemp;

                            if (lgIAjust.PrixRegulier != lgIAjust.Prix)
                                lgIAjust.UpdatePrixRegulier(lgIAjust.Prix);

                            lgIAjust.UpdateVendueCoutEtPrix();
                            if (typeEnCours == Transaction.TypeDeTransaction.factureDirecte)
                            {
                                lgIAjust.QteExpedie = lgIAjust.QteVendue;
                                lgIAjust.UpdateExpedie();
                            }
                        }
                    }
                    else // on doit supprimer la ligne si on a plus besoin
                    {
                        // A leftover adjustment line is emptied rather than deleted. The journal
                        // gets minus its current total, e.g. 0 − 0.03 = −0.03 for quantity 1 at
                        // 0.03.
                        if (lgIAjust != null)
                        {
                            decimal totalApres = 0;
                            decimal totalLg = Math.Round(lgIAjust.QteVendue.GetValueOrDefault() * Math.Round(lgIAjust.Prix.GetValueOrDefault() - (lgIAjust.Prix.GetValueOrDefault() * (lgIAjust.Escompte.GetValueOrDefault() / 100)), 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                            // Quantity 1 is the target here, so a quantity-change entry wins over
                            // a price-change entry, as in the branch above.
                            if (lgIAjust.QteVendue.GetValueOrDefault() != 1)
                            {
                                if (!(transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission))
                                {
                                    var duJour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, totalApres - totalLg,
                                                                transactionEnCours.TypeTransaction,
                                                                Transaction.DuJour.ActionPosee.modificationQte,
                                                                transactionEnCours.IdSuccursale);
                                    duJour.Insert();
                                }
                            }
                            else if (decimal.Zero != lgIAjust.Prix.GetValueOrDefault())
                            {
                                if (!(transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission))
                                {
                                    var duJour = new Transaction.DuJour(0, transactionEnCours.IdTransaction, DateTime.Now, 0, totalApres - totalLg,
                                                                  transactionEnCours.TypeTransaction,
                                                                  Transaction.DuJour.ActionPosee.modificationPrix,
                                                                  transactionEnCours.IdSuccursale);
                                    duJour.Insert();
                                }
                            }

                            if (lgIAjust.QteVendue.GetValueOrDefault() != 1)
                            {
                                SuiviTransaction.Detail modif = new SuiviTransaction.Detail(DateTime.Now, lgIAjust.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementQte,
                                    transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                                modif.ValeurModifie = 1 - (lgIAjust.QteVendue.HasValue ? lgIAjust.QteVendue.Value : 0);
                                modif.Insert();
                            }
                            if (decimal.Zero != lgIAjust.Prix.GetValueOrDefault())
                            {
                                SuiviTransaction.Detail modif = new SuiviTransaction.Detail(DateTime.Now, lgIAjust.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.changementPrix,
                                transactionEnCours.IdSuccursale, transactionEnCours.IdTransaction);
                                modif.ValeurModifie = decimal.Zero - (lgIAjust.Prix.HasValue ? lgIAjust.Prix.Value : 0);
                                modif.Insert();
                            }

                            // Prix becomes null and PrixRegulier follows it when it differs, while
                            // the quantity is forced to col, which is 1.
                            lgIAjust.Prix = null;
                            lgIAjust.Cout = null;
                            lgIAjust.QteVendue = col; // pour ne pas que la suppression de la ligne arrive
                            if (lgIAjust.PrixRegulier != lgIAjust.Prix)
                                lgIAjust.UpdatePrixRegulier(lgIAjust.Prix);
                            lgIAjust.UpdateVendueCoutEtPrix();
                        }
                    }
                }
                // Whatever state the adjustment line ends in, it is marked as a detail line and
                // appended last, so callers find it at the end of lstdtls.
                if (lgIAjust != null)
                {
                    lgIAjust.TypeLigne = Transaction.Detail.TypeDeLigne.detail;
                    lstdtls.Add(lgIAjust);
                }
            }

            //fin de la regulation...
        }
    }
}
}
