/*
 * Fills the inventory tab of the transaction form for a selected product, a selected stock lot, or
 * both. With a stock it builds the branch inventory grid: one summary row per active branch, each
 * followed by indented rows for locations that hold a non-zero quantity. It also builds the
 * reservation priority grid with thicker dividers between groups. Without a stock it shows the
 * product's last stock instead. It then shows product labels, the client's price agreements at
 * product and category level (compared by resulting price), the promotion or product agreement,
 * and finally liquidation and lot-sale text. Order matters: later blocks overwrite lblPromotion
 * and lblPeriodePromotion, and PrixRegulier from the first blocks feeds every percentage
 * calculation.
 */
using DevExpress.Data.Linq.Helpers;
using DevExpress.XtraGrid.Columns;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Entente = RENSATIX.Entites.EntentePrixClient;
using Produit = RENSATIX.Entites.Produit;
using Stock = RENSATIX.Entites.Stock;
using LocalisationStock = RENSATIX.Entites.LocalisationStock;
using Succursale = RENSATIX.Entites.Succursale;
using Localisation = RENSATIX.Entites.Localisation;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        /// <summary>
        /// Every query runs through the supplied command, and either prod or stck may be null. When
        /// both are null no block runs, so labels not written by the branches taken keep whatever
        /// text they already held.
        /// </summary>
        private void ChargerTabInventaire2(MySqlCommand commande, Produit prod, Stock stck)
        {
            // Regular price used as the base of all discount calculations below; it stays 0 when
            // neither stock block runs, so every percentage-based price then comes out as 0.
            decimal PrixRegulier = 0;
            // Only the product block assigns the unit of measure, so the liquidation text further
            // down shows an empty unit code when prod is null.
            Mesure um = null;
            if (stck != null)
            {
                // Location quantities for the whole stock are loaded once, then filtered per
                // branch in memory inside the loop.
                List<LocalisationStock> lstLocStock = Singleton.GetInstance.GetDatabase2.GetLocalisationStock.GetListeLocParIdStock(commande, stck.id);

                // Rows are cleared first so reloading another article rebuilds the grid instead of
                // appending to it.
                dgvInventaire.Rows.Clear();
                // Only branches with statut true get rows, in the order they appear in
                // LstSuccursales.
                foreach (Succursale unSucc in Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true))
                {
                    StructInventaire newInv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStckEtSucc(commande, stck.id, unSucc.numero, false);

                    // Branch summary row, tinted with the textbox colour so it stands apart from
                    // the location rows added under it.
                    int rowNumber = dgvInventaire.Rows.Add();
                    dgvInventaire.Rows[rowNumber].DefaultCellStyle.BackColor = Util.GetCouleurTextbox;
                    dgvInventaire.Rows[rowNumber].Cells[0].Value = unSucc.nom;
                    // Columns 1 to 4 hold on-hand, reserved, on-order and available quantities,
                    // all formatted through DecimalToString.
                    dgvInventaire.Rows[rowNumber].Cells[1].Value = Methodes.DecimalToString(newInv.enmain);
                    dgvInventaire.Rows[rowNumber].Cells[2].Value = Methodes.DecimalToString(newInv.reserve);
                    dgvInventaire.Rows[rowNumber].Cells[3].Value = Methodes.DecimalToString(newInv.encommande);
                    dgvInventaire.Rows[rowNumber].Cells[4].Value = Methodes.DecimalToString(newInv.disponible);

                    // The category is looked up only when a product is given; the check below
                    // therefore never styles cells when prod is null.
                    Categories cat = prod == null ? null : Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                    // When the product ignores reservations or its category is flagged
                    // nonGestionInventaire, the on-order cell of the branch row is drawn in link
                    // font with the HotTrack colour.
                    if (prod != null && (prod.IgnorerReserve || (cat != null && cat.AucuneIncidenceEnInv == Categories.AucuneIncidenceInv.nonGestionInventaire)))
                    {
                        dgvInventaire.Rows[rowNumber].Cells[3].Style.Font = linkFont;
                        dgvInventaire.Rows[rowNumber].Cells[3].Style.ForeColor = System.Drawing.SystemColors.HotTrack;
                    }


                    // Location rows are matched to the current branch by idSuccursale equal to the
                    // branch numero, so each appears directly under its branch row.
                    foreach (LocalisationStock unLocStock in lstLocStock)
                    {
                        if (unLocStock.idSuccursale == unSucc.numero)
                        {
                            // Zero quantities are skipped, so only locations that actually hold
                            // stock are listed.
                            if (unLocStock.quantite != 0)
                            {
                                rowNumber = dgvInventaire.Rows.Add();
                                // One location lookup per displayed row.
                                Localisation unLoc = Singleton.GetInstance.GetDatabase2.GetLocalisation.GetLocalisation(commande, unLocStock.idLocalisation);
                                // Default back colour separates location rows from the tinted
                                // branch rows.
                                dgvInventaire.Rows[rowNumber].DefaultCellStyle.BackColor = Control.DefaultBackColor;
                                // The English name is used only for on-order, in-transfer and
                                // in-manufacturing location types; every other type shows Nom in
                                // both languages. The five leading spaces indent the name under
                                // its branch.
                                if ((unLoc.TypeDeLocalisation == Localisation.Type.enCommande || unLoc.TypeDeLocalisation == Localisation.Type.enTransfert || unLoc.TypeDeLocalisation == Localisation.Type.enfabrication) && Langue.IsAnglais())
                                    dgvInventaire.Rows[rowNumber].Cells[0].Value = "     " + unLoc.Anglais;
                                else
                                    dgvInventaire.Rows[rowNumber].Cells[0].Value = "     " + unLoc.Nom;
                                // Only the quantity column is filled for a location row; the other
                                // columns stay empty.
                                dgvInventaire.Rows[rowNumber].Cells[1].Value = Methodes.DecimalToString(unLocStock.quantite);
                            }

                        }
                    }
                }

                // Leaves no row highlighted after the rebuild.
                dgvInventaire.ClearSelection();

                lblLotTeinture.Text = stck.lotTeinture;
                lblNbreUnite.Text = Methodes.DecimalToString(stck.NbreUnite);
                lblPiedCarreTotal2.Text = Methodes.DecimalToString(stck.ContenantTotal);
                lblPrixRegulier.Text = stck.PrixDetail.ToString("C");
                // The stock's retail price becomes the base for the agreement and promotion
                // discounts computed later.
                PrixRegulier = System.Convert.ToDecimal(stck.PrixDetail);

                //Priorité de réservations
                lstPriorite = Singleton.GetInstance.GetDatabase2.GetPriorite.GetPrioritePourAffichage(commande, stck.id);
                // The priority grid is cleared even when the new list is empty, so a previous
                // article's priorities never remain.
                dgvPriorite.Rows.Clear();
                if (lstPriorite.Count > 0)
                {
                    // Adds one row per priority entry in a single call.
                    dgvPriorite.Rows.Add(lstPriorite.Count);
                    // Group trackers start from the first entry, so row 0 never differs from them
                    // and the i - 1 index below is never negative.
                    string succ = lstPriorite[0].Succursale;
                    // The reserved quantity is truncated to int before comparison, so 2.4 and 2.9
                    // fall in the same group.
                    int qte = (int)lstPriorite[0].QteReserveSur;
                    for (int i = 0; i < dgvPriorite.RowCount; i++)
                    {
                        //Barre de séparation des Succ
                        if (lstPriorite[i].Succursale != succ)
                        {
                            // The thicker divider goes on the previous row, closing the group.
                            // Example: branches A, A, B give row 1 a 3-pixel divider.
                            dgvPriorite.Rows[i - 1].DividerHeight = 3;
                            succ = lstPriorite[i].Succursale;
                        }
                        //Barre de séparation des Qte réservées
                        if ((int)lstPriorite[i].QteReserveSur != qte)
                        {
                            // Same rule for a change of reserved quantity; a row where both branch
                            // and quantity change just gets the divider set twice.
                            dgvPriorite.Rows[i - 1].DividerHeight = 3;
                            qte = (int)lstPriorite[i].QteReserveSur;
                        }
                    }
                    dgvPriorite.ClearSelection();
                }
            }
            else if (prod != null)
            {
                //Infos du dernier Stock du produit
                Stock unStck = Singleton.GetInstance.GetDatabase2.GetFacturation.GetDernierStockPourProduit(commande, prod.id);

                // Without a stock, lot, unit count, total container and regular price come from
                // the product's most recent stock.
                lblLotTeinture.Text = unStck.lotTeinture;
                lblNbreUnite.Text = Methodes.DecimalToString(unStck.NbreUnite);
                lblPiedCarreTotal2.Text = Methodes.DecimalToString(unStck.ContenantTotal);
                lblPrixRegulier.Text = unStck.PrixDetail.ToString("C");
                // PrixRegulier is filled here too, so agreement discounts still have a base when
                // no stock is selected.
                PrixRegulier = Convert.ToDecimal(unStck.PrixDetail);
            }

            if (prod != null)
            {

                // Dimensions shown with two decimals (N2).
                lblLongueur.Text = prod.Longueur.ToString("N2");
                lblLargeur.Text = prod.Largeur.ToString("N2");
                lblCodeProduit.Text = prod.numero;
                lblPrix1.Text = prod.Prix1.ToString("C");
                lblPrix2.Text = prod.Prix2.ToString("C");
                lblPrix3.Text = prod.Prix3.ToString("C");
                // A missing PDSF is displayed as 0 in currency format.
                lblPDSF.Text = (prod.PDSF ?? 0).ToString("C");
                // A positive PDSF is highlighted red and bold; otherwise only the colour changes
                // to HotTrack and the font is left as it was.
                if ((prod.PDSF ?? 0) > 0)
                {
                    lblPDSF.ForeColor = System.Drawing.Color.Red;
                    lblPDSF.Font = fontBold;
                }
                else
                    lblPDSF.ForeColor = System.Drawing.SystemColors.HotTrack;

                // Both quantity-control boxes are unchecked first so at most one ends up checked
                // for the new product.
                chkSeVendABoite.Checked = false;
                chkMultipleDe.Checked = false;

                if (prod.ControleQuantite == Produit.ControleDeLaQuantite.seVendALaBoite)
                    chkSeVendABoite.Checked = true;
                else if (prod.ControleQuantite == Produit.ControleDeLaQuantite.seVendEnMultipleDe)
                {
                    chkMultipleDe.Checked = true;
                    // The multiple is appended to the checkbox's current text, with 0 shown when
                    // EnMultipleDe is null.
                    chkMultipleDe.Text += " " + Methodes.DecimalToString(prod.EnMultipleDe ?? 0);
                }

                // The unit found here is reused by the promotion, agreement and liquidation
                // labels; when none matches, those labels show an empty unit code.
                um = Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure);
                if (um != null)
                    lblPiedCarreTotal.Text = string.Format("{0} TOTAL", um.Code);

                //Infos sur le contenant du produit
                UAchat unContenant = Singleton.GetInstance.LstUAchats.Find(u => u.id == prod.IdUniteAchat);
                // The container label is written only when the purchase unit is found; otherwise
                // it keeps its previous text.
                if (unContenant != null)
                {
                    if (Langue.IsAnglais())
                        lblTypeContenant.Text = unContenant.descriptionAn;
                    else
                        lblTypeContenant.Text = unContenant.descriptionFr;
                }

                Categories unCateg = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
                // Set in both directions, so the box reflects only the current product's category.
                if (unCateg != null && unCateg.CalculQuantite == Categories.CalculDeLaQuantite.ajusterAuMorceau)
                    chkAjusterMorceau.Checked = true;
                else
                    chkAjusterMorceau.Checked = false;

                //libellé Lot du produit
                if (unCateg != null)
                {
                    // Lot caption comes from the category's lot type in the current language.
                    lblLot.Text = Categories.TypeLotToString(unCateg.TypeDeLot, Langue.IsAnglais());
                }

                //Lister les ententes du prix du produit pour le client
                Comptabilite.Client unCli = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transactionEnCours.IdClient);
                // Product-level agreements for the transaction's client.
                List<Entente.Client> lstEntPrix = Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteParProduit(commande, transactionEnCours.IdClient, prod.id);
                // Agreements whose start date is after today are dropped.
                lstEntPrix.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                // An agreement is treated as expired only when its EntenteExpire flag is set and
                // its ValideJusquau date is past; one without an end date stays.
                lstEntPrix.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);
                // Despite its name, this holds the resulting agreement price, not a discount
                // amount; 0 means no product-level price was found, which the category block
                // relies on.
                decimal rabaisEntente = 0;
                // Only one kind is used, in priority order: special price, then percentage
                // discounts, then price level.
                if (lstEntPrix.Count > 0)
                {
                    //Prix special
                    if (lstEntPrix.Count(c => c.PrixSpecial.HasValue && c.PrixSpecial.Value > 0) > 0)
                    {
                        // The lowest positive special price among the agreements wins.
                        decimal newPrix = lstEntPrix.FindAll(c => c.PrixSpecial.HasValue && c.PrixSpecial.Value > 0).Min(c => c.PrixSpecial.Value);
                        rabaisEntente = newPrix;
                        lblRabaisClientEntente.Text = (Langue.IsAnglais() ? "Special Price : " : "Prix spécial : ") + newPrix.ToString("C");
                        lblRabaisClientEntente.Visible = true;
                        lblRabaisClient.Visible = true;
                    }
                    //Escompte
                    else if (lstEntPrix.Count(c => c.Escompte.HasValue && c.Escompte.Value > 0) > 0)
                    {
                        // Discounts are fractions (0.10 shows as 10.00 % with P2). Tiers are
                        // applied one after another on the previous result, each rounded to cents.
                        // Example: 50 at 0.10 gives 45.00; 0.05 then gives 42.75; 0.02 then gives
                        // 41.895, rounded away from zero to 41.90.
                        decimal newEscompte = lstEntPrix.FindAll(c => c.Escompte.HasValue).Max(c => c.Escompte.Value);
                        rabaisEntente = Math.Round(PrixRegulier - PrixRegulier * newEscompte, 2, MidpointRounding.AwayFromZero);
                        lblRabaisClientEntente.Text = (Langue.IsAnglais() ? "Discount of " : "Escompte de ") + newEscompte.ToString("P2");
                        // The second and third tiers each take the highest value found across the
                        // agreements and are applied only when some agreement has that tier
                        // positive.
                        if (lstEntPrix.Count(c => c.Escompte02.HasValue && c.Escompte02.Value > 0) > 0)
                        {
                            decimal newEscompte2 = lstEntPrix.FindAll(c => c.Escompte02.HasValue).Max(c => c.Escompte02.Value);
                            rabaisEntente = Math.Round(rabaisEntente - rabaisEntente * newEscompte2, 2, MidpointRounding.AwayFromZero);
                            lblRabaisClientEntente.Text += Environment.NewLine + (Langue.IsAnglais() ? "Additional discount of " : "Escompte additionnel de ") + newEscompte2.ToString("P2");
                            if (lstEntPrix.Count(c => c.Escompte03.HasValue && c.Escompte03.Value > 0) > 0)
                            {
                                decimal newEscompte3 = lstEntPrix.FindAll(c => c.Escompte03.HasValue).Max(c => c.Escompte03.Value);
                                rabaisEntente = Math.Round(rabaisEntente - rabaisEntente * newEscompte3, 2, MidpointRounding.AwayFromZero);
                                lblRabaisClientEntente.Text += Environment.NewLine + (Langue.IsAnglais() ? "Additional discount of " : "Escompte additionnel de ") + newEscompte3.ToString("P2");
                            }
                        }
                        lblRabaisClientEntente.Visible = true;
                        lblRabaisClient.Visible = true;
                    }
                    //Prix
                    else if (lstEntPrix.Count(c => c.TypePrix != 0) > 0)
                    {
                        // Slots 0 to 2 stand for Prix1 to Prix3; a slot is filled only when some
                        // agreement names that level.
                        decimal[] lstPrix = new decimal[3];
                        if (lstEntPrix.Count(c => c.TypePrix == Entente.TypeDePrix.prix1) > 0)
                            lstPrix[0] = Convert.ToDecimal(prod.Prix1);
                        if (lstEntPrix.Count(c => c.TypePrix == Entente.TypeDePrix.prix2) > 0)
                            lstPrix[1] = Convert.ToDecimal(prod.Prix2);
                        if (lstEntPrix.Count(c => c.TypePrix == Entente.TypeDePrix.prix3) > 0)
                            lstPrix[2] = Convert.ToDecimal(prod.Prix3);

                        if (lstPrix.Count(p => p > 0) > 0)
                        {
                            // The lowest filled price wins. Example: agreements on prix2 and prix3
                            // with Prix2 12 and Prix3 10 give 10.
                            decimal newPrix = lstPrix.ToList().FindAll(p => p > 0).Min(p => p);
                            rabaisEntente = newPrix;
                            if (newPrix > 0)
                            {
                                lblRabaisClientEntente.Text = (Langue.IsAnglais() ? "Agreement price " : "Prix d'entente ") + newPrix.ToString("C");
                                lblRabaisClientEntente.Visible = true;
                                lblRabaisClient.Visible = true;
                            }
                        }
                    }
                }

                //Les ententes du prix sur les Produits de la catégorie de l'article seléctionné (surtout les Escomptes)
                if (unCateg != null)
                {
                    // Category-level agreements for the same client, filtered with the same date
                    // rules as the product-level ones.
                    var lstEntPrixCateg = Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteParCategorie(commande, transactionEnCours.IdClient, unCateg.IdCategorie);
                    lstEntPrixCateg.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                    lstEntPrixCateg.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);
                    // Agreements tied to another manufacturer are removed; those with no
                    // manufacturer are kept as generic.
                    lstEntPrixCateg.RemoveAll(ent => !string.IsNullOrWhiteSpace(ent.Fabricant) && ent.Fabricant != (prod.Fabricant ?? string.Empty));
                    // If some agreement names this product's manufacturer exactly, the generic
                    // ones are removed as well, so the specific agreement takes precedence.
                    if (!string.IsNullOrWhiteSpace(prod.Fabricant) && lstEntPrixCateg.Exists(c => c.Fabricant == prod.Fabricant))
                    {
                        lstEntPrixCateg.RemoveAll(ent => ent.Fabricant != (prod.Fabricant ?? string.Empty));
                    }

                    if (lstEntPrixCateg.Count > 0)
                    {
                        //Escompte
                        if (lstEntPrixCateg.Count(c => c.Escompte.HasValue && c.Escompte.Value > 0) > 0)
                        {
                            // Same tiered discount as the product block, using Escompte, Escompte2
                            // and Escompte3.
                            decimal newEscompte = lstEntPrixCateg.FindAll(c => c.Escompte.HasValue).Max(c => c.Escompte.Value);
                            decimal newPrix = Math.Round(PrixRegulier - PrixRegulier * newEscompte, 2, MidpointRounding.AwayFromZero);
                            // The category result replaces the label only when it gives a lower
                            // price than the product-level one, or when there was none. Example: a
                            // product special price of 40 against 50 at 10 % (45) keeps the
                            // special-price label.
                            if (newPrix < rabaisEntente || rabaisEntente == 0)
                                lblRabaisClientEntente.Text = (Langue.IsAnglais() ? "Discount of " : "Escompte de ") + newEscompte.ToString("P2");
                            if (lstEntPrixCateg.Count(c => c.Escompte2.HasValue && c.Escompte2.Value > 0) > 0)
                            {
                                decimal newEscompteC2 = lstEntPrixCateg.FindAll(c => c.Escompte2.HasValue).Max(c => c.Escompte2.Value);
                                newPrix = Math.Round(newPrix - newPrix * newEscompteC2, 2, MidpointRounding.AwayFromZero);
                                // Each further tier line is appended only if the running price
                                // after that tier beats the product-level price.
                                if (newPrix < rabaisEntente || rabaisEntente == 0)
                                    lblRabaisClientEntente.Text += Environment.NewLine + (Langue.IsAnglais() ? "Additional discount of " : "Escompte additionnel de ") + newEscompteC2.ToString("P2");
                                if (lstEntPrixCateg.Count(c => c.Escompte3.HasValue && c.Escompte3.Value > 0) > 0)
                                {
                                    decimal newEscompteC3 = lstEntPrixCateg.FindAll(c => c.Escompte3.HasValue).Max(c => c.Escompte3.Value);
                                    newPrix = Math.Round(newPrix - newPrix * newEscompteC3, 2, MidpointRounding.AwayFromZero);
                                    if (newPrix < rabaisEntente || rabaisEntente == 0)
                                        lblRabaisClientEntente.Text += Environment.NewLine + (Langue.IsAnglais() ? "Additional discount of " : "Escompte additionnel de ") + newEscompteC3.ToString("P2");
                                }
                            }
                            // The labels are made visible whenever a category discount exists,
                            // even if the text above was not replaced.
                            lblRabaisClientEntente.Visible = true;
                            lblRabaisClient.Visible = true;
                        }
                        //Prix
                        else if (lstEntPrixCateg.Count(c => c.TypePrix != 0) > 0)
                        {
                            decimal[] lstPrix = new decimal[3];
                            if (lstEntPrixCateg.Count(c => c.TypePrix == Entente.TypeDePrix.prix1) > 0)
                                lstPrix[0] = Convert.ToDecimal(prod.Prix1);
                            if (lstEntPrixCateg.Count(c => c.TypePrix == Entente.TypeDePrix.prix2) > 0)
                                lstPrix[1] = Convert.ToDecimal(prod.Prix2);
                            if (lstEntPrixCateg.Count(c => c.TypePrix == Entente.TypeDePrix.prix3) > 0)
                                lstPrix[2] = Convert.ToDecimal(prod.Prix3);

                            if (lstPrix.Count(p => p > 0) > 0)
                            {
                                decimal newPrix = lstPrix.ToList().FindAll(p => p > 0).Min(p => p);
                                // A category price level replaces the label under the same rule:
                                // lower than the product-level price, or no product-level price at
                                // all.
                                if (newPrix > 0 && (newPrix < rabaisEntente || rabaisEntente == 0))
                                {
                                    lblRabaisClientEntente.Text = (Langue.IsAnglais() ? "Agreement price " : "Prix d'entente ") + newPrix.ToString("C");
                                    lblRabaisClientEntente.Visible = true;
                                    lblRabaisClient.Visible = true;
                                }
                            }
                        }
                        //Afficher le libellé du Fabricant pour la promotion
                        if (!string.IsNullOrWhiteSpace(prod.Fabricant))
                            lblRabaisClientEntente.Text += Environment.NewLine + prod.Fabricant;
                    }

                }



                // For clients flagged to apply the discount at invoicing, a note is added, or is
                // used alone when no agreement text was set.
                if (unCli.AppliquerRabaisFacturation)
                {
                    if (string.IsNullOrWhiteSpace(lblRabaisClientEntente.Text))
                        lblRabaisClientEntente.Text = Langue.IsAnglais() ? "(apply to invoicing)" : " (appliquer à la facturation)";
                    else
                        lblRabaisClientEntente.Text += Environment.NewLine + (Langue.IsAnglais() ? "(apply to invoicing)" : " (appliquer à la facturation)");
                }



                //3. Promotion
                bool promoActive = false;
                // new DateTime(1, 1, 1) is treated as an unset date. The promotion is active from
                // DuPromotion onward, with no end when AuPromotion is unset; both bounds are
                // inclusive.
                if (prod.DuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= prod.DuPromotion.Date
                    && (prod.AuPromotion.Date == new DateTime(1, 1, 1).Date || DateTime.Now.Date <= prod.AuPromotion.Date))
                {
                    string uniteCode = string.Empty;
                    if (um != null)
                        uniteCode = um.Code;
                    decimal newPrix = Convert.ToDecimal(prod.PrixPromotion);
                    // A non-zero percentage discount is shown in preference to the promotion price
                    // per unit.
                    if (prod.EscomptePromotion != null && prod.EscomptePromotion != 0)
                        lblPromotion.Text = string.Format("PROMOTION : {0}", Methodes.PourcentageToString(prod.EscomptePromotion.Value));
                    else
                    {
                        lblPromotion.Text = string.Format("PROMOTION : {0} / {1}", newPrix.ToString("C"), uniteCode);
                    }

                    string strDuAu = string.Empty;
                    if (Langue.IsAnglais())
                        strDuAu = string.Format("From {0} to ", prod.DuPromotion.ToLongDateString());
                    else
                        strDuAu = string.Format("Du {0} au ", prod.DuPromotion.ToLongDateString());
                    // An open-ended promotion shows "..." as its end date.
                    if (prod.AuPromotion.Date == new DateTime(1, 1, 1).Date)
                        strDuAu += "...";
                    else
                        strDuAu += prod.AuPromotion.ToLongDateString();
                    lblPeriodePromotion.Text = strDuAu;
                    lblPromotion.Visible = true;
                    lblPeriodePromotion.Visible = true;
                    promoActive = true;
                }

                //2. Entente
                if (prod.DebutEntentePrix.HasValue && DateTime.Now.Date >= prod.DebutEntentePrix.Value.Date
                    && (!prod.FinEntentePrix.HasValue || DateTime.Now.Date <= prod.FinEntentePrix.Value.Date))
                {
                    // Agreement and promotion are compared as final prices. Percentages are
                    // converted using PrixRegulier, and the agreement is hidden when it would cost
                    // more. Example: regular 50 with a 20 % promo gives 40, so an agreement price
                    // of 42 is not shown.
                    bool entenActive = true;
                    decimal newPromo = Convert.ToDecimal(prod.PrixPromotion),
                        escomptePromo = prod.EscomptePromotion ?? 0,
                        newPrix = prod.PrixEntente ?? 0,
                        escompte = prod.EscompteEntente ?? 0;
                    if (promoActive)
                    {
                        // Without a promotion percentage, the comparison uses PrixPromotion as
                        // given.
                        if (escomptePromo > 0)
                            newPromo = Math.Round(PrixRegulier - PrixRegulier * escomptePromo, 2, MidpointRounding.AwayFromZero);
                        if (escompte > 0)
                            newPrix = Math.Round(PrixRegulier - PrixRegulier * escompte, 2, MidpointRounding.AwayFromZero);

                        if (newPrix > newPromo)
                            entenActive = false;
                    }
                    // The raw agreement values are reloaded because newPrix may hold the computed
                    // comparison price; the label shows the percentage or the agreement's own
                    // price.
                    newPrix = prod.PrixEntente ?? 0;
                    escompte = prod.EscompteEntente ?? 0;
                    // When shown, the agreement text overwrites the promotion text and dates set
                    // above.
                    if (entenActive && (newPrix > 0 || escompte > 0))
                    {
                        string uniteCode = string.Empty;
                        if (um != null)
                            uniteCode = um.Code;
                        if (escompte > 0)
                        {
                            lblPromotion.Text = string.Format("ESCOMPTE D'ENTENTE : {0}", Methodes.PourcentageToString(escompte));
                        }
                        else
                        {
                            lblPromotion.Text = string.Format("PRIX D'ENTENTE : {0} / {1}", newPrix.ToString("C"), uniteCode);
                        }
                        string strDuAu = string.Empty;
                        if (Langue.IsAnglais())
                            strDuAu = string.Format("From {0} to ", prod.DebutEntentePrix.Value.Date.ToLongDateString());
                        else
                            strDuAu = string.Format("Du {0} au ", prod.DebutEntentePrix.Value.Date.ToLongDateString());
                        if (prod.FinEntentePrix.HasValue)
                            strDuAu += prod.FinEntentePrix.Value.Date.ToLongDateString();
                        else
                            strDuAu += "...";
                        lblPeriodePromotion.Text = strDuAu;
                        lblPromotion.Visible = true;
                        lblPeriodePromotion.Visible = true;

                    }
                }
            }

            // A positive liquidation price on the stock overrides the promotion or agreement text,
            // while the period label keeps whatever was set before.
            if (stck != null && stck.PrixLiquidation != null && stck.PrixLiquidation > 0)
            {
                string unite = string.Empty;
                if (um != null)
                    unite = um.Code;

                lblPromotion.Text = string.Format("LIQUIDATION : {0} / {1}", stck.PrixLiquidation.Value.ToString("C"), unite);
                lblPromotion.Visible = true;
            }

            // For a stock sold as one lot, the period label is replaced by the on-hand quantity
            // and the unit of the stock's sale measure.
            if (stck != null && stck.SeVendEnLot)
            {
                StructInventaire newInv = Singleton.GetInstance.GetDatabase2.GetInventaire.GetInventaireParStck(commande, stck.id, false);
                Mesure me = Singleton.GetInstance.GetDatabase2.GetUniteVente.GetMesureParIdStock(commande, stck.id);
                if (Langue.IsAnglais())
                    lblPeriodePromotion.Text = string.Format("Sold in one lot of {0} {1}", Methodes.DecimalToString(newInv.enmain), me.Code);
                else
                    lblPeriodePromotion.Text = string.Format("Se vend en un lot de {0} {1}", Methodes.DecimalToString(newInv.enmain), me.Code);
                lblPeriodePromotion.Visible = true;
            }

        }
    }
}
