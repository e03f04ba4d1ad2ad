/*
 * Pulls a supplier's product catalogue into the inventory update that is currently open, when the
 * user picks that supplier from the catalogue menu. The handler first checks that an update is
 * open, that the supplier has the access settings its catalogue type needs, and that the update is
 * not a withdrawal. A dialog then asks which columns to sync. Each product in lstProduits is
 * matched to a catalogue entry by code, and the chosen fields are compared with the product's
 * pending values. Products with a change get an insert or update statement added to one text
 * batch, which runs once at the end before the product grid is refilled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Runs when a supplier entry of the catalogue menu is chosen. It uses the form's state
        /// (inventaireEnCours, lstProduits, lstProduitUpdate) and touches the database only through
        /// the batch built near its end.
        /// </summary>
        private void qitmCatalogueFournisseur_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            // All later steps read the open update's id and type, so nothing can be synced until
            // an update is selected or created.
            if (inventaireEnCours == null)
            {
                string message = "Veuillez sélectionner ou créer une mise à jour";
                if (Langue.IsAnglais()) message = "Please select or create an update";
                System.Windows.Forms.MessageBox.Show(message, "Attention");
                return;
            }

            // The supplier name is taken from the menu item's name by removing its prefix, so an
            // item named "qitmCatalogueFournisseurABC" gives "ABC". That name selects both the
            // supplier type and its stored catalogue settings.
            string nomFournisseur = ((Qios.DevSuite.Components.QCommand)e.MenuItem).ItemName.Replace("qitmCatalogueFournisseur", "");
            RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType type = Comptabilite.Fournisseur.CatalogueFournisseur.GetTypeFournisseurParCompagnie(nomFournisseur);
            Comptabilite.Fournisseur.CatalogueFournisseur catalogueFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(nomFournisseur, type);

            // The two catalogue kinds need different settings. When FournisseurLumen(type) is
            // true, a username, password and customer number are required; for every other type
            // only the activation key is needed. If a setting is missing the user gets a message
            // and the handler stops before any catalogue is fetched.
            if (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(type))
            {
                if (catalogueFournisseur == null || string.IsNullOrWhiteSpace(catalogueFournisseur.UsernameFournisseur) || string.IsNullOrWhiteSpace(catalogueFournisseur.PasswordFournisseur) || string.IsNullOrWhiteSpace(catalogueFournisseur.NumeroClientFournisseur))
                {
                    string message = "Ce fournisseur n'a pas été configuré pour le catalogue de produits. Veuillez vous rendre dans sa fiche fournisseur, onglet « Catalogue de produit », et entrer les informations d'accès Lumen (usager, mot de passe et numéro client).";

                    if (Langue.IsAnglais())
                    {
                        message = "This supplier has not been configured for the product catalog. Please go to the supplier record, \"Product Catalog\" tab, and enter the Lumen access information (username, password and customer number).";
                    }

                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }
            }
            else
            {
                if (catalogueFournisseur == null || string.IsNullOrWhiteSpace(catalogueFournisseur.CleActivation))
                {
                    string message = "Vous n'avez pas configuré la clé d'activation pour le fournisseur sélectionné. Veuillez communiquer avec le fournisseur pour obtenir votre clé d'activation et l'activer dans sa fiche fournisseur, onglet « Catalogue de produit »";

                    if (Langue.IsAnglais()) message = "You have not configured the activation key for the selected supplier. Please contact the supplier to obtain your activation key and activate it in their supplier record, \"Product Catalog\" tab";
                    System.Windows.Forms.MessageBox.Show(message, "Attention");
                    return;
                }
            }
            // Withdrawal updates are refused here, before the field-selection dialog opens.
            if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.retrait)
            {
                string message = "Cette fonctionnalité n'est présentement pas pris disponible pour les retraits de produits";
                if (Langue.IsAnglais()) message = "This feature is currently not supported for product withdrawal";
                System.Windows.Forms.MessageBox.Show(message, "Attention");
                return;
            }

            // The dialog is built from the update type and the supplier type, and it is shown
            // modally. After it closes, LstChampAMettreAJour holds the columns the user chose to
            // sync.
            frmSynchroDuCatalogueFournisseur frmSynchroDuCatalogueFournisseur = new frmSynchroDuCatalogueFournisseur(inventaireEnCours.Type, type);
            frmSynchroDuCatalogueFournisseur.ShowDialog();

            // A null or empty selection means the user chose nothing or cancelled, so no catalogue
            // is downloaded and no product is touched.
            if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour != null && frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Count > 0)
            {
                // The whole catalogue is fetched once, with the same credentials that were checked
                // above, so products can then be matched in memory.
                List<CatalalogueProduitFournisseur.CatalogueProduit.Product> lstCatalogueProduitFournisseur = null;
                if (Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurLumen(type))
                {
                    lstCatalogueProduitFournisseur = CatalalogueProduitFournisseur.CatalogueProduit.GetListingAllProduitLumen(catalogueFournisseur.UsernameFournisseur, catalogueFournisseur.PasswordFournisseur, catalogueFournisseur.NumeroClientFournisseur, string.Empty);
                }
                else
                {
                    lstCatalogueProduitFournisseur = CatalalogueProduitFournisseur.CatalogueProduit.GetListingAllProduitRensatix(nomFournisseur, catalogueFournisseur.CleActivation, string.Empty);
                }

                Cursor = Cursors.AppStarting;
                pbQuantite.Visible = true;
                int i = 0;
                // The progress bar runs from 1 to the number of products in lstProduits. Each one
                // is counted, whether or not it has a catalogue match.
                SetMax(lstProduits.Count);
                // Statements for every changed product are appended here and then run together in
                // one call after the loop.
                string query = string.Empty;

                foreach (Produit item in lstProduits)
                {
                    i++;
                    SetProgress(i);
                    // Product codes are matched without regard to case by upper-casing both sides,
                    // so "ab-12" matches "AB-12". If several catalogue entries share a code, only
                    // the first one is used.
                    CatalalogueProduitFournisseur.CatalogueProduit.Product p = lstCatalogueProduitFournisseur.Find(x => x.CodeProduit.ToUpper() == item.numero.ToUpper());

                    if (p != null)
                    {
                        // Each field starts from the product's pending value. Fields that are not
                        // selected, or that have no usable catalogue value, are written back
                        // unchanged if another field triggers a save.
                        string descriptionFr = item.DescriptionFrModifie;
                        string descriptionAn = item.DescriptionAnModifie;
                        string cup = item.CupModifie;
                        decimal prixDetail = item.PrixModifie;
                        string couleur = item.CouleurModifie;
                        string collection = item.CollectionModifie;
                        string style = item.StyleModifie;
                        float largeur = item.LargeurModifie;
                        float longueur = item.LongueurModifie;
                        decimal nbrUnite = item.NbrUniteModifie;
                        decimal totalContenant = item.ContenantTotalModifie;
                        decimal nbrBoiteParPalette = item.BoiteParPaletteModifie;
                        // The discontinued flag starts from item.Discontinue, not from a pending
                        // value as the other fields do.
                        Boolean discontinue = item.Discontinue;
                        decimal poids = item.PoidsModifie;
                        decimal epaisseur = item.EpaisseurModifie;
                        Produit.MesurePoid? um_poids = item.UniteMesurePoidsModifie;
                        decimal pdsf = item.PDSFModifie;

                        // Becomes true as soon as any selected field differs, and only then is a
                        // row written for this product.
                        bool hasUpdate = false;

                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.descriptionfr))
                        {
                            // A blank catalogue title never overwrites the local one. Only the
                            // catalogue side is trimmed before the lower-case comparison, so
                            // "Tapis gris " and "TAPIS GRIS" are treated as equal. A different
                            // title is stored in upper case.
                            if (! string.IsNullOrEmpty( p.TitleFr) && p.TitleFr.ToLower().Trim() != descriptionFr.ToLower())
                            {
                                descriptionFr = p.TitleFr.ToUpper(); hasUpdate = true;
                            }
                        }

                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.descriptionan))
                        {
                            if (!string.IsNullOrEmpty(p.TitleAn) && p.TitleAn.ToLower().Trim() != descriptionAn.ToLower())
                            {
                                descriptionAn = p.TitleAn.ToUpper(); hasUpdate = true;
                            }
                        }

                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.prixUnitaire))
                        {
                            // The product's pending unit of measure is looked up by id. When its
                            // measure type differs from the catalogue's, GetReelCostEtPrix
                            // receives p by reference, with the container total and width, so the
                            // catalogue figures are converted before MSRP is compared.
                            Mesure m2 = Singleton.GetInstance.LstMesures.Find(m => m.Id == item.IdUniteMesureModifie);
                            if (m2 != null)
                            {
                                if (m2.TypeMesure != p.TypeMesure)
                                    Methodes.GetReelCostEtPrix(ref p, p.CodeUM, m2, item.ContenantTotalModifie, Convert.ToDecimal( item.LargeurModifie), p.TypeMesure);
                            }

                            // The catalogue price must be positive. It is compared with the
                            // pending price when one is set, and otherwise with PrixUpdate. For
                            // example, with PrixModifie 0, PrixUpdate 12.50 and MSRP 13.00, the
                            // price becomes 13.00 and the product is marked as changed.
                            if ((p.MSRP > 0 && ((prixDetail > 0) ? p.MSRP != prixDetail : p.MSRP != item.PrixUpdate)))
                            {
                                prixDetail = p.MSRP; hasUpdate = true;
                            }
                        }

                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.cup))
                        {
                            // The barcode, colour, collection and style blocks below follow the
                            // same rule as the titles: a blank catalogue value is skipped, the
                            // comparison ignores case, and the stored value is upper-cased.
                            if (!string.IsNullOrEmpty(p.CodeBarre) && p.CodeBarre.ToLower().Trim() != cup.ToLower())
                            {
                                cup = p.CodeBarre.ToUpper(); hasUpdate = true;
                            }
                        }

                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.couleur))
                        {
                            if (!string.IsNullOrEmpty(p.Couleur) && p.Couleur.ToLower().Trim() != couleur.ToLower())
                            {
                                couleur = p.Couleur.ToUpper(); hasUpdate = true;
                            }
                        }

                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.collection))
                        {
                            if (!string.IsNullOrEmpty(p.Collection) && p.Collection.ToLower().Trim() != collection.ToLower())
                            {
                                collection = p.Collection.ToUpper(); hasUpdate = true;
                            }
                        }

                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.style))
                        {
                            if (!string.IsNullOrEmpty(p.Style) && p.Style.ToLower().Trim() != style.ToLower())
                            {
                                style = p.Style.ToUpper(); hasUpdate = true;
                            }
                        }

                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.largeur))
                        {
                            // Width and length are held as float locally but as decimal in the
                            // catalogue. The local value is converted to decimal for the
                            // comparison and the catalogue value back to float for storage. A zero
                            // or negative catalogue value is ignored.
                            if (p.Largeur > 0 && p.Largeur != Convert.ToDecimal(largeur))
                            {
                                largeur = Convert.ToSingle(p.Largeur); hasUpdate = true;
                            }
                        }

                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.longueur))
                        {
                            if (p.Longueur > 0 && p.Longueur != Convert.ToDecimal(longueur))
                            {
                                longueur = Convert.ToSingle(p.Longueur); hasUpdate = true;
                            }
                        }
                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.nbreUniteParEmballage))
                        {
                            // For the numeric fields that follow, the catalogue value is taken
                            // only when it is greater than zero, so a missing catalogue figure
                            // never clears a local quantity or measure.
                            if (p.NbreUnite > 0 && p.NbreUnite != nbrUnite)
                            {
                                nbrUnite = p.NbreUnite; hasUpdate = true;
                            }
                        }
                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.totalParEmballage))
                        {
                            if (p.QteTotal > 0 && p.QteTotal != totalContenant)
                            {
                                totalContenant = p.QteTotal; hasUpdate = true;
                            }
                        }
                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.nbreBoiteParPalette))
                        {
                            if (p.NbreBoiteParPalette > 0 && p.NbreBoiteParPalette != nbrBoiteParPalette)
                            {
                                nbrBoiteParPalette = p.NbreBoiteParPalette; hasUpdate = true;
                            }
                        }
                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.poids))
                        {
                            if (p.Poids > 0 && p.Poids != poids)
                            {
                                poids = p.Poids; hasUpdate = true;
                            }
                        }
                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.poids_um))
                        {
                            // The weight unit is nullable. A catalogue entry without a unit leaves
                            // the local one as it is, while any other difference, including a null
                            // local unit, is replaced.
                            if (p.UniteMesurePoids != null && p.UniteMesurePoids != um_poids)
                            {
                                um_poids = p.UniteMesurePoids; hasUpdate = true;
                            }
                        }
                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.epaisseur))
                        {
                            if (p.Epaisseur > 0 && p.Epaisseur != epaisseur)
                            {
                                epaisseur = p.Epaisseur; hasUpdate = true;
                            }
                        }
                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.discontinue))
                        {
                            // The catalogue can only turn the discontinued flag on. A catalogue
                            // entry that is not discontinued never clears a product that is
                            // already marked.
                            if (p.Discontinue && !discontinue)
                            {
                                discontinue = p.Discontinue; hasUpdate = true;
                            }
                        }
                        if (frmSynchroDuCatalogueFournisseur.LstChampAMettreAJour.Contains(Usager.RapportColonne.ListeInventaire.pdsf))
                        {
                            // This block performs the same unit conversion as the price block
                            // before the MSRP value is read.
                            Mesure m2 = Singleton.GetInstance.LstMesures.Find(m => m.Id == item.IdUniteMesureModifie);
                            if (m2 != null)
                            {
                                if (m2.TypeMesure != p.TypeMesure)
                                    Methodes.GetReelCostEtPrix(ref p, p.CodeUM, m2, item.ContenantTotalModifie, Convert.ToDecimal( item.LargeurModifie), p.TypeMesure);
                            }
                            // MSRP also feeds PDSF. It is compared with the pending PDSF when that
                            // is above zero, and otherwise with item.PDSF.
                            if (p.MSRP > 0 && (pdsf > 0 ? p.MSRP != pdsf : p.MSRP != item.PDSF))
                            {
                                pdsf = p.MSRP; hasUpdate = true;
                            }
                        }
                       
                        if (hasUpdate)
                        {
                            // Each product has at most one pending row in the update, found by
                            // product id. When no row exists yet, a new one is seeded from the
                            // product's current values, with id 0 and the open update's id.
                            InventaireUpdate.ProduitUpdate produit = lstProduitUpdate.Find(pu => pu.IdProduit == item.id);

                            bool estNouvelleEntree = false;
                            if (produit == null)
                            {
                                estNouvelleEntree = true;
                                produit = new InventaireUpdate.ProduitUpdate(0, inventaireEnCours.IdInventaireUpdate, item.id, item.numero, item.CodeSolvaria, item.descriptionFr, item.descriptionAn, item.actif, 0, 0, 0, 0, item.RetireActuel, item.DiscontinueActuel, false, false, item.Longueur, item.Largeur, item.Couleur, item.Style, item.NbrUnite, item.ContenantTotal, item.categorie, item.uniteMesure, item.NumeroFournisseur, item.IdUniteAchat,
                                                item.marquePriveeFr, item.marquePriveeAn, item.DescriptionFrAcomba, item.DescriptionAnAcomba, item.Collection, item.ControleQuantite,
                                                item.CUP, item.BoiteParPalette, item.VenduEnLigne, item.HorsProgramme, item.ConceptF, item.Poid ?? 0, item.UniteMesurePoid, item.Epaisseur ?? 0, item.EnMultipleDe??0, item.EstNonTaxable, item.PDSF??0);
                            }

                            // All synced values are copied onto the row, including the ones that
                            // did not change, so the row reflects the product's full pending
                            // state.
                            produit.DescriptionFr = descriptionFr;
                            produit.DescriptionAn = descriptionAn;
                            produit.Cup = cup;
                            produit.PrixDetail = prixDetail;
                            // The old price is kept as the previous price only when the price
                            // actually changes. With PrixUpdate 12.50 and a new price of 13.00,
                            // PrixPrecedent becomes 12.50.
                            if (prixDetail != item.PrixUpdate)
                            {
                                produit.PrixPrecedent = item.PrixUpdate;
                            }
                            produit.Couleur = couleur;
                            produit.Collection = collection;
                            produit.Style = style;
                            produit.Largeur = largeur;
                            produit.Longueur = longueur;
                            produit.NbrUnite = nbrUnite;
                            produit.PcTotal = totalContenant;
                            produit.BoiteParPalette = nbrBoiteParPalette;
                            produit.Epaisseur = epaisseur;
                            produit.Poids = poids;
                            produit.UniteMesurePoids = um_poids;
                            produit.PDSF = pdsf;

                            // The flag that is set depends on the update type. Modification rows
                            // are marked as a partial selection, new-product updates mark the row
                            // as a new product, and the discontinued flag is set only in the
                            // withdrawal case.
                            if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.modification) produit.SelectionPartiel = true;
                            else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau) produit.NouveauProduit = true;
                            else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.retrait && discontinue) produit.Discontinue = true;

                            // Rows created above need an insert and rows that already exist need
                            // an update. Both produce text that is added to the batch.
                            if (estNouvelleEntree)
                            {
                                query += produit.Insert();
                            }
                            else
                            {
                                query += produit.Update();
                            }

                        }
                    }
                }

                // The batch runs once, and the grid is refilled only when at least one product
                // changed, which avoids a database round trip when nothing differs.
                if (!string.IsNullOrWhiteSpace(query))
                {
                    InventaireUpdate.ProduitUpdate.ExecuteQueryText(query);
                    remplirTblProduit(true);
                }


                // The progress bar and cursor are reset here, after the batch has run.
                pbQuantite.Visible = false;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// This is the standard Windows Forms cleanup. The designer's component container is
        /// disposed only on an explicit dispose, then the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
