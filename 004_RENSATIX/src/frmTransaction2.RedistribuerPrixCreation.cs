using ControlesRensatix;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Ensemble_produits;
using RENSATIX.Entites;
using RENSATIX.Impression;
using Syncfusion.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
#if false // déjà déclaré dans frmTransaction2.cs
        private List<EnsembleProduit.Detail> lstEnsembleDetails;
        private QTextBox txtPrix;
        private QTextBox txtQte;
#endif

        private void SoumABVProfitabilite(MySqlCommand commande, Entites.Transaction.Detail dtl)
        {
            decimal qteVendue = dtl.QteVendue ?? 0;
            decimal cout = dtl.Cout ?? 0;
            decimal provisionTransport = dtl.ProvisionTransport ?? 0;

            // The line budget is sold quantity × (cost + transport provision), rounded to 2
            // places; a missing value counts as 0. Example: 3 × (12.40 + 0.85) = 39.75.
            dtl.UpdateBudget(commande, Math.Round(qteVendue * (cout + provisionTransport),2, MidpointRounding.AwayFromZero));

            // Only lines tied to stock are checked for installation parts.
            if (dtl.IdStock.HasValue == true && dtl.IdStock.Value > 0)
            {
                Produit prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, dtl.IdProduit.Value);

                // The product's category must be in the cached list, otherwise this line throws.
                Categories cat = Singleton.GetInstance.LstCategories2.Find(ca => ca.IdCategorie == prod.categorie);
                if (cat.AucuneIncidenceEnInv == RENSATIX.Entites.Categories.AucuneIncidenceInv.installation)
                {
                    List<RENSATIX.Entites.Transaction.InstallationDetaille> lstInstallDetail = Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(commande, dtl.IdLigneTransaction, false);
                    foreach (Entites.Transaction.InstallationDetaille inst in lstInstallDetail)
                    {
                        // Each installation part gets its own budget of quantity × cost, apart
                        // from the line budget above.
                        inst.UpdateBudget(commande, Math.Round(inst.Quantite * inst.Cout,2, MidpointRounding.AwayFromZero));
                    }
                }
            }
        }

        private void RedistribuerPrixCreation(decimal? prixActuel = null, bool modifierPrixDtl = true)
        {
            // The current total takes discounts into account but no rounding, so even a small gap
            // from the entered price triggers a redistribution.
            decimal totalValeur = lstEnsembleDetails.Sum(d => (d.PrixDetail - ((d.PrixDetail * (d.Escompte / 100)))) * d.Quantite);
            if (Methodes.champDecimal(txtPrix.Text) != totalValeur)
            {
                if (prixActuel == null)
                    prixActuel = Methodes.champDecimal(this.txtPrix.Text);

                // A positive gap means the bundle is above the requested price and every component
                // is lowered; a negative gap raises them.
                decimal ecart = (totalValeur - prixActuel.Value);

                decimal pourcentage = 0;
                // With a zero or negative total there is nothing to scale, so the rate stays 0 and
                // prices only go through validation.
                if (totalValeur > decimal.Zero)
                    pourcentage = Math.Round(100 * ecart / totalValeur, 2, MidpointRounding.AwayFromZero);
                pourcentage = pourcentage / 100;

                bool positif = true;
                if (pourcentage < decimal.Zero)
                {
                    positif = false;
                    pourcentage = Math.Abs(pourcentage);
                }

                foreach (EnsembleProduit.Detail prod in lstEnsembleDetails)
                {
                    Entites.Produit produit = null;
                    Entites.Stock stock = null;
                    Entites.Categories cat = null;


                    // Lines with no product, or with a product that is not found, are still
                    // repriced, but with no stock or category for the validation.
                    if (prod.IdProduit > 0)
                        produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(prod.IdProduit);
                    if (produit != null)
                    {
                        if (prod.IdStock > 0)
                            stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(prod.IdStock);
                        else
                            stock = Singleton.GetInstance.GetDatabase.GetStock.GetDernierStockPourUnProduit(produit.id);

                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                    }


                    decimal prixDetail = 0;
                    if (positif)
                        prixDetail = Math.Round(prod.PrixDetail - (prod.PrixDetail * pourcentage), 2, MidpointRounding.AwayFromZero);
                    else
                        prixDetail = Math.Round(prod.PrixDetail + (prod.PrixDetail * pourcentage), 2, MidpointRounding.AwayFromZero);


                    // The validation may change the computed price through the ref argument to
                    // keep it within the price rules, so the final total may differ from the
                    // requested price.
                    Methodes.ValiderPrixSansAuthorization(stock, prod.Cout, ref prixDetail, prod.Escompte, cat, prod.PrixDetail, prod.Provision, null);

                    // Either the stored price or only the displayed price is replaced; when only
                    // the display changes, later calls still start from the original prices.
                    if (modifierPrixDtl)
                        prod.PrixDetail = prixDetail;
                    else
                        prod.PrixDetailAffichage = prixDetail;
                }
            }
        }

        /// <summary>
        /// Same distribution as the overload without a command, but every read goes through the
        /// given command so that it stays on that command's connection.
        /// </summary>
        private void RedistribuerPrixCreation(MySqlCommand commande, decimal? prixActuel = null, bool modifierPrixDtl = true)
        {
            decimal totalValeur = lstEnsembleDetails.Sum(d => (d.PrixDetail - ((d.PrixDetail * (d.Escompte / 100)))) * d.Quantite);
            if (Methodes.champDecimal(txtPrix.Text) != totalValeur)
            {
                if (prixActuel == null)
                    prixActuel = Methodes.champDecimal(this.txtPrix.Text);

                decimal ecart = (totalValeur - prixActuel.Value);

                decimal pourcentage = 0;
                if (totalValeur > decimal.Zero)
                    pourcentage = Math.Round(100 * ecart / totalValeur, 2, MidpointRounding.AwayFromZero);
                pourcentage = pourcentage / 100;

                bool positif = true;
                if (pourcentage < decimal.Zero)
                {
                    positif = false;
                    pourcentage = Math.Abs(pourcentage);
                }

                foreach (EnsembleProduit.Detail prod in lstEnsembleDetails)
                {
                    Entites.Produit produit = null;
                    Entites.Stock stock = null;
                    Entites.Categories cat = null;


                    if (prod.IdProduit > 0)
                        produit = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, prod.IdProduit);
                    if (produit != null)
                    {
                        if (prod.IdStock > 0)
                            stock = Singleton.GetInstance.GetDatabase2.GetStock.GetStockParId(commande, prod.IdStock);
                        else
                            stock = Singleton.GetInstance.GetDatabase2.GetStock.GetDernierStockPourUnProduit(commande, produit.id);

                        cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
                    }


                    decimal prixDetail = 0;
                    if (positif)
                        prixDetail = Math.Round(prod.PrixDetail - (prod.PrixDetail * pourcentage), 2, MidpointRounding.AwayFromZero);
                    else
                        prixDetail = Math.Round(prod.PrixDetail + (prod.PrixDetail * pourcentage), 2, MidpointRounding.AwayFromZero);


                    Methodes.ValiderPrixSansAuthorization2(commande, stock, prod.Cout, ref prixDetail, prod.Escompte, cat, prod.PrixDetail, prod.Provision, null);

                    if (modifierPrixDtl)
                        prod.PrixDetail = prixDetail;
                    else
                        prod.PrixDetailAffichage = prixDetail;
                }
            }
        }


        private void AjusterPrixCreationEnsembleGelee(decimal prixDesiree, EnsembleProduit ensemble)
        {
            // The quantity field is cut to a whole number before use; if it is zero or negative,
            // it counts as 1, both for the total below and for the requested price.
            decimal qteEnsemble = Math.Max(1, Convert.ToInt32(Methodes.champDecimal(txtQte.Text)));

            //Faire le total de tous les produit « qté × ((prix - (prix × %escompte)) rounde 2 » pour obtenir le total actuel 
            decimal totalValeur = lstEnsembleDetails.Sum(d => Math.Round((Math.Round(d.PrixDetail - ((d.PrixDetail * (d.Escompte / 100))), 2, MidpointRounding.AwayFromZero) * (d.Quantite * qteEnsemble)), 2, MidpointRounding.AwayFromZero));

            // Valeur ajustement = ( prixDesiree * Qté ) - Total des produits ( qté×((prix - (prix × %escompte)) rounde 2 )
            decimal valeurAjustement = Math.Round(prixDesiree * qteEnsemble - totalValeur, 2, MidpointRounding.AwayFromZero);

           

            Parametre param = new Parametre();
            Entites.Produit prodAjustement = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(param.IdProduitAjustementEnsembleProduit);

            // No line is added when the total already matches or when the configured adjustment
            // product does not exist.
            if (valeurAjustement != 0 && prodAjustement != null)
            {
                // The balancing line always carries a positive unit price; the sign of the gap is
                // carried by the quantity of 1 or -1. Example: desired 100, bundle quantity 2,
                // total 203.50 gives a gap of -3.50, so the line is 3.50 × -1.
                decimal positifDbl = Math.Abs(valeurAjustement);
                decimal qte = 1;
                if (valeurAjustement < 0)
                {
                    qte = -1;
                }
                EnsembleProduit.Detail ensembleDetail = new EnsembleProduit.Detail(ensemble.IdEnsemble, prodAjustement.id, qte, positifDbl, 0);
                ensembleDetail.CodeProduit = prodAjustement.numero;
                ensembleDetail.Description = prodAjustement.Description;

                // The returned stock is used without a null check, so the adjustment product must
                // have a stock row.
                ensembleDetail.IdStock = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(prodAjustement.id)
                    .id;

                Mesure unite = Singleton.GetInstance.LstMesures.Find(u => u.Id == prodAjustement.uniteMesure);
                if (unite != null)
                {
                    if (Langue.IsAnglais())
                        ensembleDetail.UM = unite.CodeAn;
                    else
                        ensembleDetail.UM = unite.Code;
                }


                // Cost, provision and discount are zeroed so the balancing line changes only the
                // price and adds nothing to cost or discount.
                ensembleDetail.Cout = 0;
                ensembleDetail.Provision = 0;
                ensembleDetail.Escompte = 0;
                ensembleDetail.PrixDetailAffichage = positifDbl;

                lstEnsembleDetails.Add(ensembleDetail);
            }
        }

        private void AjusterPrixCreationEnsembleGelee(MySqlCommand commande, decimal prixDesiree, EnsembleProduit ensemble)
        {
            decimal qteEnsemble = Math.Max(1, Convert.ToInt32(Methodes.champDecimal(txtQte.Text)));

            //Faire le total de tous les produit « qté × ((prix - (prix × %escompte)) rounde 2 » pour obtenir le total actuel 
            decimal totalValeur = lstEnsembleDetails.Sum(d => Math.Round((Math.Round(d.PrixDetail - ((d.PrixDetail * (d.Escompte / 100))), 2, MidpointRounding.AwayFromZero) * (d.Quantite * qteEnsemble)), 2, MidpointRounding.AwayFromZero));

            // Valeur ajustement = ( prixDesiree * Qté ) - Total des produits ( qté×((prix - (prix × %escompte)) rounde 2 )
            decimal valeurAjustement = Math.Round(prixDesiree * qteEnsemble - totalValeur, 2, MidpointRounding.AwayFromZero);



            Parametre param = new Parametre(commande);
            Entites.Produit prodAjustement = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(commande, param.IdProduitAjustementEnsembleProduit);

            if (valeurAjustement != 0 && prodAjustement != null)
            {
                decimal positifDbl = Math.Abs(valeurAjustement);
                decimal qte = 1;
                if (valeurAjustement < 0)
                {
                    qte = -1;
                }
                EnsembleProduit.Detail ensembleDetail = new EnsembleProduit.Detail(ensemble.IdEnsemble, prodAjustement.id, qte, positifDbl, 0);
                ensembleDetail.CodeProduit = prodAjustement.numero;
                ensembleDetail.Description = prodAjustement.Description;

                ensembleDetail.IdStock = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetStock.GetStockParIdProduit(commande, prodAjustement.id)
                    .id;

                Mesure unite = Singleton.GetInstance.LstMesures.Find(u => u.Id == prodAjustement.uniteMesure);
                if (unite != null)
                {
                    if (Langue.IsAnglais())
                        ensembleDetail.UM = unite.CodeAn;
                    else
                        ensembleDetail.UM = unite.Code;
                }


                ensembleDetail.Cout = 0;
                ensembleDetail.Provision = 0;
                ensembleDetail.Escompte = 0;
                ensembleDetail.PrixDetailAffichage = positifDbl;

                lstEnsembleDetails.Add(ensembleDetail);
            }
        }
    }
}
