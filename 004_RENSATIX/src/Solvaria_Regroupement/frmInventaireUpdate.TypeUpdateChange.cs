/*
 * Sets up the inventory-update form's product grid for the update type chosen in cmbTypeUpdate. It
 * also works out a product's effective cost, price and promotion status for a given update start
 * date, and counts the rows that the current update would affect. TypeUpdateChange restores the
 * saved grid layout and resets buttons and the loaded configuration. It then takes one branch per
 * type to set column captions, visibility, edit rights and panel positions, and ends by applying a
 * grid configuration. GetCoutReel, EnPromotion and GetPrixReel share one promotion-window test, in
 * which a DuPromotion or AuPromotion equal to DateTime(1,1,1) means that bound is unset.
 * RefreshNumberOfSelectedProducts reads inventaireEnCours and lstProduits to pick its counting
 * rule.
 */
using ClosedXML.Excel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using Google.Cloud.Storage.V1;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using RENSATIX.Solvaria_Regroupement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// The grid is restored from gridState and the stream is then rewound, so the next call
        /// reads the saved layout from its start again; without the Seek, a second restore would
        /// start at the end of the stream. Every branch compares Convert.ToInt16 of SelectedValue
        /// with an enum value, and a value matching none of the five types falls into the final
        /// else.
        /// </summary>
        private void TypeUpdateChange()
        {
            // reprendre le format original de la grid
            dgvProduits.RestoreLayoutFromStream(gridState);

            // reset par défaut
            gridState.Seek(0, SeekOrigin.Begin);

            // liste option selon type update
            btnSelectionneTous.Visible = false;
            // These buttons start hidden and are shown only where needed: modification and nouveau
            // show btnSelectionneTous, retrait shows it together with btnRetireTout, and promotion
            // shows only chkAfficherPromotion.
            btnRetireTout.Visible = false;
            chkAfficherPromotion.Visible = false;
            // Saving a configuration is enabled by default; only the final else branch, reached
            // when no known type is selected, disables it again.
            btnEnregistrerConfiguration.Enabled = true;
            // Starts disabled; the modification, retrait and nouveau branches enable it again,
            // while promotion, changementcode and the else branch leave it off.
            qitmMAJCatalogueFournisseur.Enabled = false;

            // reset cmb
            txtNomConfiguration.ResetText();
            // The current configuration is dropped before RemplirTblConfiguration runs, so a
            // configuration chosen under the previous type does not carry over.
            configEnCours = null;

            // Runs before the type test, so the configuration list is reloaded whichever branch is
            // taken.
            RemplirTblConfiguration(true);
            // informations par tople
            if (Convert.ToInt16(cmbTypeUpdate.SelectedValue) == (int)InventaireUpdate.TypeUpdate.promotion)
            {
                // Choix déjà fait
                DebloquerChamp();

                // Promotion is the only branch that shows the promotion checkbox and pnlPromotion;
                // the other typed branches hide pnlPromotion.
                chkAfficherPromotion.Visible = true;
                pnlPromotion.Visible = true;

                // repositionne le panel description filtres
                pnlDescriptionFiltres.Location = new Point(1, 203);

                // In this branch the date label refers to the start of the promotion, whereas the
                // other branches use it for an effective date or a withdrawal date.
                lblDateDebut.Text = Langue.IsAnglais() ? "Start of the promotion" : "Début de la promotion";

                // Colonne
                ColPrixPromo.Caption = Langue.IsAnglais() ? "Promo price" : "Prix promo";
                ColCout.Caption = Langue.IsAnglais() ? "Promo cost" : "Coût promo";
                ColCoutOriginal.Caption = Langue.IsAnglais() ? "Original cost" : "Coût original";
                ColPrixVente.Caption = Langue.IsAnglais() ? "Orignal price" : "Prix orignal";

                // Each column hidden here is also removed from the customization form, so the user
                // cannot add it back by hand; this pairing is repeated for each column in every
                // branch.
                ColRetire.Visible = false;
                ColRetire.OptionsColumn.ShowInCustomizationForm = false;
                ColDiscontinue.Visible = false;
                ColDiscontinue.OptionsColumn.ShowInCustomizationForm = false;
                ColCout.Visible = true;
                ColCout.OptionsColumn.ShowInCustomizationForm = true;
                ColNouveau.Visible = false;
                ColNouveau.OptionsColumn.ShowInCustomizationForm = false;
                ColSelectionPartiel.Visible = false;
                ColSelectionPartiel.OptionsColumn.ShowInCustomizationForm = false;
                ColNouveauCodeProduit.Visible = false;
                ColNouveauCodeProduit.OptionsColumn.ShowInCustomizationForm = false;
                ColPrixPromo.Visible = true;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = true;
                ColCoutOriginal.Visible = ColPrixVente.Visible = true;
                ColCoutOriginal.OptionsColumn.ShowInCustomizationForm = ColPrixVente.OptionsColumn.ShowInCustomizationForm = true;
                // ColActif is made read-only and non-editable in every branch, including the else
                // branch.
                ColActif.OptionsColumn.ReadOnly = true;
                ColActif.OptionsColumn.AllowEdit = false;
                // A GroupIndex of -1 removes any grouping on ColModifieFiche; every branch
                // ungroups it and hides it.
                ColModifieFiche.GroupIndex = -1;
                ColModifieFiche.Visible = false;
                ColDetails.Visible = false;
                // Called after this branch's own visibility settings, so whatever it changes is
                // not overwritten by the lines above; every branch keeps this order.
                MasquerColonneCoutPrixPourSolvariaMembreAcheteur();
                // Promotion hides the modification columns; only the modification branch calls
                // AfficherColomneModif instead.
                CacherColomneModif();

                // config par défaut de la grille
                SetDefaultConfigurationGrille();

            }
            else if (Convert.ToInt16(cmbTypeUpdate.SelectedValue) == (int)InventaireUpdate.TypeUpdate.modification)
            {
                // Choix déjà fait
                DebloquerChamp();

                // Qit
                qitmMAJCatalogueFournisseur.Enabled = true;

                btnSelectionneTous.Visible = true;
                btnSelectionneTous.Text = Langue.IsAnglais() ? "Select all" : "Sélectionner tous";

                // repositionne le panel description filtres
                pnlPromotion.Visible = false;
                // With pnlPromotion hidden, the filter-description panel moves up to y=146, which
                // is 57 px higher than the y=203 used in promotion mode, where it sits below the
                // promotion panel.
                pnlDescriptionFiltres.Location = new Point(1, 146);
                lblDateDebut.Text = Langue.IsAnglais() ? "Effective date" : "Date d'entrée en vigueur";

                // Colonne
                ColPrixPromo.Caption = Langue.IsAnglais() ? "New price" : "Prix modifié";
                ColCout.Caption = Langue.IsAnglais() ? "New cost" : "Coût modifié";
                ColCoutOriginal.Caption = Langue.IsAnglais() ? "Original cost" : "Coût original";
                ColPrixVente.Caption = Langue.IsAnglais() ? "Orignal price" : "Prix orignal";
                ColRetire.Visible = false;
                ColRetire.OptionsColumn.ShowInCustomizationForm = false;
                ColDiscontinue.Visible = false;
                ColDiscontinue.OptionsColumn.ShowInCustomizationForm = false;
                ColNouveau.Visible = false;
                ColNouveau.OptionsColumn.ShowInCustomizationForm = false;
                // ColSelectionPartiel is shown only in modification mode, which matches
                // RefreshNumberOfSelectedProducts counting SelectionnePartiel rows for that type.
                ColSelectionPartiel.Visible = true;
                ColSelectionPartiel.OptionsColumn.ShowInCustomizationForm = true;
                ColNouveauCodeProduit.Visible = false;
                ColNouveauCodeProduit.OptionsColumn.ShowInCustomizationForm = false;
                ColCout.Visible = true;
                ColCout.OptionsColumn.ShowInCustomizationForm = true;
                ColPrixPromo.Visible = true;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = true;
                ColActif.OptionsColumn.ReadOnly = true;
                ColActif.OptionsColumn.AllowEdit = false;
                ColModifieFiche.GroupIndex = -1;
                ColModifieFiche.Visible = false;
                // Modification is the only branch that shows ColDetails.
                ColDetails.Visible = true;
                MasquerColonneCoutPrixPourSolvariaMembreAcheteur();
                AfficherColomneModif();

                // config par défaut de la grille
                SetDefaultConfigurationGrille();
            }
            else if (Convert.ToInt16(cmbTypeUpdate.SelectedValue) == (int)InventaireUpdate.TypeUpdate.retrait)
            {
                // Choix déjà fait
                DebloquerChamp();

                // Qit
                qitmMAJCatalogueFournisseur.Enabled = true;

                btnSelectionneTous.Visible = true;
                btnRetireTout.Visible = true;

                // In retrait mode the same select-all button is relabelled to discontinue all
                // products.
                btnSelectionneTous.Text = Langue.IsAnglais() ? "Discontinue all" : "Discontinuer tous";

                // repositionne le panel description filtres
                pnlPromotion.Visible = false;
                pnlDescriptionFiltres.Location = new Point(1, 146);
                lblDateDebut.Text = Langue.IsAnglais() ? "Withdrawal date" : "Date de retrait";

                // Colonne
                ColCoutOriginal.Caption = Langue.IsAnglais() ? "Cost" : "Coût";
                ColPrixVente.Caption = Langue.IsAnglais() ? "Retail price" : "Prix détail";
                ColRetire.Visible = true;
                ColRetire.OptionsColumn.ShowInCustomizationForm = true;
                ColDiscontinue.Visible = true;
                ColDiscontinue.OptionsColumn.ShowInCustomizationForm = true;
                // Retrait is the only branch that makes ColRetire and ColDiscontinue editable;
                // these are the flags that RefreshNumberOfSelectedProducts counts for this type.
                ColRetire.OptionsColumn.ReadOnly = ColDiscontinue.OptionsColumn.ReadOnly = false;
                ColRetire.OptionsColumn.AllowEdit = ColDiscontinue.OptionsColumn.AllowEdit = true;
                ColNouveau.Visible = false;
                ColNouveau.OptionsColumn.ShowInCustomizationForm = false;
                ColSelectionPartiel.Visible = false;
                ColSelectionPartiel.OptionsColumn.ShowInCustomizationForm = false;
                ColNouveauCodeProduit.Visible = false;
                ColNouveauCodeProduit.OptionsColumn.ShowInCustomizationForm = false;
                ColActif.OptionsColumn.ReadOnly = true;
                ColActif.OptionsColumn.AllowEdit = false;
                // A withdrawal shows no new price or cost, so both target columns are hidden and
                // only the original cost and retail price remain.
                ColPrixPromo.Visible = false;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = false;
                ColCout.Visible = false;
                ColCout.OptionsColumn.ShowInCustomizationForm = false;
                ColModifieFiche.GroupIndex = -1;
                ColModifieFiche.Visible = false;
                ColDetails.Visible = false;
                MasquerColonneCoutPrixPourSolvariaMembreAcheteur();
                CacherColomneModif();

                // config par défaut de la grille
                SetDefaultConfigurationGrille();

            }
            else if (Convert.ToInt16(cmbTypeUpdate.SelectedValue) == (int)InventaireUpdate.TypeUpdate.nouveau)
            {
                // Choix déjà fait
                DebloquerChamp();

                btnSelectionneTous.Visible = true;
                qitmMAJCatalogueFournisseur.Enabled = true;

                btnSelectionneTous.Text = Langue.IsAnglais() ? "Select all" : "Sélectionner tous";
                lblDateDebut.Text = Langue.IsAnglais() ? "Effective date" : "Date d'entrée en vigueur";

                // repositionne le panel description filtres
                pnlPromotion.Visible = false;

                // Colonne
                ColPrixPromo.Caption = Langue.IsAnglais() ? "New price" : "Prix modifié";
                ColCout.Caption = Langue.IsAnglais() ? "New cost" : "Coût modifié";
                ColCoutOriginal.Caption = Langue.IsAnglais() ? "Cost" : "Coût";
                ColPrixVente.Caption = Langue.IsAnglais() ? "Retail price" : "Prix détail";
                pnlDescriptionFiltres.Location = new Point(1, 146);
                ColRetire.Visible = false;
                ColRetire.OptionsColumn.ShowInCustomizationForm = false;
                ColDiscontinue.Visible = false;
                ColDiscontinue.OptionsColumn.ShowInCustomizationForm = false;
                // ColNouveau is shown only for the nouveau type, matching the NouveauProduit count
                // in RefreshNumberOfSelectedProducts.
                ColNouveau.Visible = true;
                ColNouveau.OptionsColumn.ShowInCustomizationForm = true;
                ColSelectionPartiel.Visible = false;
                ColSelectionPartiel.OptionsColumn.ShowInCustomizationForm = false;
                ColNouveauCodeProduit.Visible = false;
                ColNouveauCodeProduit.OptionsColumn.ShowInCustomizationForm = false;
                ColCout.Visible = false;
                ColCout.OptionsColumn.ShowInCustomizationForm = false;
                ColPrixPromo.Visible = false;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = false;
                ColActif.OptionsColumn.ReadOnly = true;
                ColActif.OptionsColumn.AllowEdit = false;
                ColModifieFiche.GroupIndex = -1;
                ColModifieFiche.Visible = false;
                ColDetails.Visible = false;
                MasquerColonneCoutPrixPourSolvariaMembreAcheteur();
                CacherColomneModif();

                // config par défaut de la grille
                SetDefaultConfigurationGrille();

            }
            else if (Convert.ToInt16(cmbTypeUpdate.SelectedValue) == (int)InventaireUpdate.TypeUpdate.changementcode)
            {
                // Choix déjà fait
                DebloquerChamp();

                lblDateDebut.Text = Langue.IsAnglais() ? "Effective date" : "Date d'entrée en vigueur";

                // repositionne le panel description filtres
                pnlPromotion.Visible = false;

                // Colonne
                ColPrixPromo.Caption = Langue.IsAnglais() ? "New price" : "Prix modifié";
                ColCout.Caption = Langue.IsAnglais() ? "New cost" : "Coût modifié";
                ColCoutOriginal.Caption = Langue.IsAnglais() ? "Cost" : "Coût";
                ColPrixVente.Caption = Langue.IsAnglais() ? "Retail price" : "Prix détail";
                pnlDescriptionFiltres.Location = new Point(1, 146);
                ColRetire.Visible = false;
                ColRetire.OptionsColumn.ShowInCustomizationForm = false;
                ColDiscontinue.Visible = false;
                ColDiscontinue.OptionsColumn.ShowInCustomizationForm = false;
                ColCout.Visible = false;
                ColCout.OptionsColumn.ShowInCustomizationForm = false;
                ColPrixPromo.Visible = false;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = false;
                ColNouveau.Visible = false;
                ColNouveau.OptionsColumn.ShowInCustomizationForm = false;
                ColSelectionPartiel.Visible = false;
                ColSelectionPartiel.OptionsColumn.ShowInCustomizationForm = false;
                ColActif.OptionsColumn.ReadOnly = true;
                ColActif.OptionsColumn.AllowEdit = false;
                ColModifieFiche.GroupIndex = -1;
                ColModifieFiche.Visible = false;
                ColDetails.Visible = false;
                CacherColomneModif();
                // Changementcode is the only branch that shows ColNouveauCodeProduit and lets the
                // user edit it, so that the new product number can be entered in the grid.
                ColNouveauCodeProduit.Visible = true;
                ColNouveauCodeProduit.OptionsColumn.ShowInCustomizationForm = true;
                ColNouveauCodeProduit.OptionsColumn.ReadOnly = false;
                ColNouveauCodeProduit.OptionsColumn.AllowEdit = true;
                // Unlike the other typed branches, this one ends with
                // SetConfigurationEnCoursGrille rather than SetDefaultConfigurationGrille.
                MasquerColonneCoutPrixPourSolvariaMembreAcheteur();

                // config en cours de la grille
                SetConfigurationEnCoursGrille();

            }
            else
            {
                // Choix pas fait
                BloquerChamp();

                // Colonne
                ColPrixPromo.Caption = Langue.IsAnglais() ? "New price" : "Prix modifié";
                // No type is selected here, so the fields are locked; btnSelectionneTous and
                // qitmMAJCatalogueFournisseur keep the hidden and disabled state set at the top of
                // the method.
                ColCout.Caption = Langue.IsAnglais() ? "Cost" : "Coûtant";
                ColCoutOriginal.Caption = Langue.IsAnglais() ? "Original cost" : "Coût original";
                ColPrixVente.Caption = Langue.IsAnglais() ? "Orignal price" : "Prix orignal";
                pnlDescriptionFiltres.Location = new Point(1, 146);
                ColRetire.Visible = false;
                ColRetire.OptionsColumn.ShowInCustomizationForm = false;
                ColDiscontinue.Visible = false;
                ColDiscontinue.OptionsColumn.ShowInCustomizationForm = false;
                ColCout.Visible = true;
                ColCout.OptionsColumn.ShowInCustomizationForm = true;
                ColPrixPromo.Visible = true;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = true;
                ColActif.OptionsColumn.ReadOnly = true;
                ColActif.OptionsColumn.AllowEdit = false;
                ColModifieFiche.GroupIndex = -1;
                ColModifieFiche.Visible = false;
                ColDetails.Visible = false;
                CacherColomneModif();

                MasquerColonneCoutPrixPourSolvariaMembreAcheteur();

                // Saving a grid configuration is blocked until a known update type is selected.
                btnEnregistrerConfiguration.Enabled = false;
            }
        }
        /// <summary>
        /// Throws ArgumentNullException for a null substr and ArgumentException for a cmp outside
        /// the StringComparison enum. Otherwise it reports whether IndexOf finds substr, so an
        /// empty substr always gives true. For example, Contains("Abc", "B", OrdinalIgnoreCase)
        /// finds index 1 and returns true.
        /// </summary>
        private bool Contains(string str, string substr, StringComparison cmp)
        {
            if (substr == null)
                throw new ArgumentNullException("substring substring", " cannot be null.");
            else if (!Enum.IsDefined(typeof(StringComparison), cmp))
                throw new ArgumentException("comp is not a member of", "StringComparison, comp");

            // A null str makes this IndexOf call throw NullReferenceException, because it is not
            // checked above.
            return str.IndexOf(substr, cmp) >= 0;
        }

        /// <summary>
        /// Starts from the given cout and replaces it with CoutPromotion only when today falls
        /// inside the promotion window and CoutPromotion is above zero. If neither bound is set,
        /// cout is returned unchanged. Example: with a promotion running from day 1 to day 30,
        /// today at day 10, cout 10, CoutPromotion 8 and an update starting on day 15, the result
        /// is 8; an update starting on day 31 gives 10.
        /// </summary>
        private decimal GetCoutReel(Entites.Produit prod, decimal cout, DateTime datedebutupdate)
        {
            decimal coutreel = cout;
            // This first case applies when both bounds are set and requires today to lie within
            // them, inclusive at both ends.
            if (prod.DuPromotion.Date != new DateTime(1, 1, 1).Date && prod.AuPromotion.Date != new DateTime(1, 1, 1).Date)
            {
                // AuPromotion is truncated to its date but datedebutupdate is not, so an update
                // that starts at midnight of the promotion's last day fails the test; the
                // promotion must end strictly after the update begins.
                if (DateTime.Now.Date >= prod.DuPromotion.Date && DateTime.Now.Date <= prod.AuPromotion.Date && prod.CoutPromotion > 0 && prod.AuPromotion.Date > datedebutupdate)
                    coutreel = Convert.ToDecimal(prod.CoutPromotion);
            }
            else if (prod.DuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= prod.DuPromotion.Date)
            {
                // When only a start bound is set, the promotion is open-ended and the update start
                // date is not checked.
                if (prod.CoutPromotion > 0)
                    coutreel = Convert.ToDecimal(prod.CoutPromotion);
            }
            else if (prod.AuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date <= prod.AuPromotion.Date)
            {
                // When only an end bound is set, the cost applies from any past date up to
                // AuPromotion, as long as the promotion outlasts the update start.
                if (prod.CoutPromotion > 0 && prod.AuPromotion.Date > datedebutupdate)
                    coutreel = Convert.ToDecimal(prod.CoutPromotion);
            }

            return coutreel;
        }

        /// <summary>
        /// Uses the same three date cases as GetCoutReel but does not require CoutPromotion above
        /// zero, so a product can count as on promotion even when GetCoutReel keeps the original
        /// cost.
        /// </summary>
        public bool EnPromotion(Entites.Produit prod, DateTime datedebutupdate)
        {
            if (prod.DuPromotion.Date != new DateTime(1, 1, 1).Date && prod.AuPromotion.Date != new DateTime(1, 1, 1).Date)
            {
                if (DateTime.Now.Date >= prod.DuPromotion.Date && DateTime.Now.Date <= prod.AuPromotion.Date && prod.AuPromotion.Date > datedebutupdate)
                    return true;
            }
            else if (prod.DuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= prod.DuPromotion.Date)
            {
                // An open-ended promotion that has already started is always reported, whatever
                // the update start date.
                return true;
            }
            else if (prod.AuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date <= prod.AuPromotion.Date)
            {
                if (prod.AuPromotion.Date > datedebutupdate)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the base price from PrixModifie when it is positive and from PrixUpdate otherwise,
        /// then uses PrixPromotion when today is in the promotion window. Unlike the cost, the
        /// window is never checked against an update start date. Example: PrixModifie 0, PrixUpdate
        /// 12 and PrixPromotion 9 give 9 inside the window and 12 outside it.
        /// </summary>
        private decimal GetPrixReel(Entites.Produit prod)
        {
            decimal prixReel = (prod.PrixModifie > 0) ? prod.PrixModifie : prod.PrixUpdate;
            if (prod.DuPromotion.Date != new DateTime(1, 1, 1).Date && prod.AuPromotion.Date != new DateTime(1, 1, 1).Date)
            {
                if (DateTime.Now.Date >= prod.DuPromotion.Date && DateTime.Now.Date <= prod.AuPromotion.Date && prod.PrixPromotion > 0)
                    prixReel = Convert.ToDecimal(prod.PrixPromotion);
            }
            else if (prod.DuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date >= prod.DuPromotion.Date)
            {
                if (prod.PrixPromotion > 0)
                    prixReel = Convert.ToDecimal(prod.PrixPromotion);
            }
            else if (prod.AuPromotion.Date != new DateTime(1, 1, 1).Date && DateTime.Now.Date <= prod.AuPromotion.Date)
            {
                if (prod.PrixPromotion > 0)
                    prixReel = Convert.ToDecimal(prod.PrixPromotion);
            }

            return prixReel;
        }

        /// <summary>
        /// Inserts one merchant row per list entry under inventaireEnCours.IdInventaireUpdate, so
        /// inventaireEnCours must already be set. An empty list inserts nothing, and duplicate
        /// entries are inserted as given.
        /// </summary>
        private void EnregistrerMarchand(List<Marchand> lstMarchands)
        {
            // nouvelle liste
            foreach (Marchand marchandChk in lstMarchands)
            {
                // The merchant's Type goes through Convert.ToInt16 before being cast to
                // InventaireUpdate.Marchand.TypeMarchand, so it must hold an integer that converts
                // to a matching enum value.
                InventaireUpdate.Marchand marchand = new InventaireUpdate.Marchand(inventaireEnCours.IdInventaireUpdate, marchandChk.IdClient, (InventaireUpdate.Marchand.TypeMarchand)Convert.ToInt16(marchandChk.Type), marchandChk.AcombaLicense);
                marchand.Insert(null, null, true);
            }
        }

        /// <summary>
        /// Shows how many products the current update affects, using one counting rule per update
        /// type. With no current inventory the label is cleared, and for a type outside these five
        /// the label keeps its previous text.
        /// </summary>
        private void RefreshNumberOfSelectedProducts()
        {
            if (inventaireEnCours != null)
            {
                if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.modification)
                {
                    int nbSelectionne = lstProduits.Where(p => p.SelectionnePartiel).ToList().Count;

                    // Once the update has been uploaded, a modification with no partial selection
                    // counts all products. For example, with 40 products and none selected the
                    // label shows 40; with 3 selected it shows 3.
                    if (inventaireEnCours.UploadedFtp && nbSelectionne == 0)
                    {
                        lblProduitsSelectionnes.Text = lstProduits.Count.ToString();
                    }
                    else
                    {
                        lblProduitsSelectionnes.Text = nbSelectionne.ToString();
                    }

                }
                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.promotion)
                {
                    // A promotion row counts when it has a positive modified price or a positive
                    // modified cost.
                    lblProduitsSelectionnes.Text = lstProduits.Where(p => p.PrixModifie > 0 || p.CoutModifie > 0).ToList().Count.ToString();
                }
                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
                {
                    lblProduitsSelectionnes.Text = lstProduits.Where(p => p.NouveauProduit).ToList().Count.ToString();
                }
                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.retrait)
                {
                    // A withdrawal row counts if it is flagged either removed or discontinued.
                    lblProduitsSelectionnes.Text = lstProduits.Where(p => p.Retire || p.Discontinue).ToList().Count.ToString();
                }
                else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.changementcode)
                {
                    // Compares the product numbers in upper case, so "ab12" against "AB12" is not
                    // counted as a change; both numbers must be non-null for ToUpper to work.
                    lblProduitsSelectionnes.Text = lstProduits.Where(p => p.NumeroProduitModifie.ToUpper() != p.numero.ToUpper()).ToList().Count.ToString();
                }
            }
            else
            {
                lblProduitsSelectionnes.ResetText();
            }
        }

        /// <summary>
        /// When the head-office flag from the Singleton is false, eight columns are hidden, removed
        /// from the customization form and made non-editable. When the flag is true, nothing is
        /// changed, so the columns keep whatever state they already had.
        /// </summary>
        private void GestionDesColonnesSiegeSocialSolvariaSeulement()
        {
            if (!RENSATIX.Entites.Singleton.GetInstance.GetSiegeSolvariaActif)
            {
                ColCodeSolvaria.Visible = ColDescriptionAcombaAn.Visible = ColDescriptionAcombaFr.Visible = ColVenduEnLigne.Visible = colRetarderSynchro.Visible = colDateEnVigueurEnLigne.Visible = ColHorsProgramme.Visible = ColConceptF.Visible = false;
                ColCodeSolvaria.OptionsColumn.ShowInCustomizationForm = ColDescriptionAcombaAn.OptionsColumn.ShowInCustomizationForm = ColDescriptionAcombaFr.OptionsColumn.ShowInCustomizationForm = ColVenduEnLigne.OptionsColumn.ShowInCustomizationForm = colRetarderSynchro.OptionsColumn.ShowInCustomizationForm = colDateEnVigueurEnLigne.OptionsColumn.ShowInCustomizationForm = ColHorsProgramme.OptionsColumn.ShowInCustomizationForm = ColConceptF.OptionsColumn.ShowInCustomizationForm = false;
                ColCodeSolvaria.OptionsColumn.ReadOnly = ColDescriptionAcombaAn.OptionsColumn.ReadOnly = ColDescriptionAcombaFr.OptionsColumn.ReadOnly = ColVenduEnLigne.OptionsColumn.ReadOnly = colRetarderSynchro.OptionsColumn.ReadOnly = colDateEnVigueurEnLigne.OptionsColumn.ReadOnly = ColHorsProgramme.OptionsColumn.ReadOnly = ColConceptF.OptionsColumn.ReadOnly = true;
                ColCodeSolvaria.OptionsColumn.AllowEdit = ColDescriptionAcombaAn.OptionsColumn.AllowEdit = ColDescriptionAcombaFr.OptionsColumn.AllowEdit = ColVenduEnLigne.OptionsColumn.AllowEdit = colRetarderSynchro.OptionsColumn.AllowEdit = colDateEnVigueurEnLigne.OptionsColumn.AllowEdit = ColHorsProgramme.OptionsColumn.AllowEdit = ColConceptF.OptionsColumn.AllowEdit = false;
            }
        }

        /// <summary>
        /// Closes the form when its menu item is activated.
        /// </summary>
        private void qitmFermer_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            this.Close();
        }
    }
}
