using System;
using System.Collections.Generic;
using System.Linq;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Drawing;
using System.Windows.Forms;
using RENSATIX.Entites;
using System.Transactions;
using Syncfusion.RichTextBoxAdv;

namespace RENSATIX.Solvaria_Regroupement
{
    /// <summary>
    /// Classe principale du formulaire
    /// </summary>
    public partial class frmInventaireUpdate : QRibbonForm
    {
        #region Évènements DevExpress
        private void dgvProduits_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.Name == ColCout.Name || e.Column.Name == ColPrixPromo.Name || e.Column.Name == ColPcTotal.Name
                || e.Column.Name == ColNbrUnite.Name || e.Column.Name == ColLongueur.Name || e.Column.Name == ColLargeur.Name
                || e.Column.Name == ColBoiteParPalette.Name || e.Column.Name == ColPoids.Name || e.Column.Name == ColEpaisseur.Name || e.Column.Name == ColMultipleDe.Name
                || e.Column.Name == ColPDSF.Name)
            {
                if (System.Convert.ToDecimal(e.Value) <= 0)
                {
                    e.DisplayText = "";
                }
            }
            else if (e.Column.Name == ColNouveauCodeProduit.Name)
            {
                if (e.ListSourceRowIndex < 0 || e.ListSourceRowIndex > lstProduits.Count) return;

                try
                {
                    Produit produit = lstProduits[e.ListSourceRowIndex];
                    if (produit.numero.ToUpper() == produit.NumeroProduitModifie.ToUpper())
                    {
                        e.DisplayText = "";
                    }
                }
                catch { }
            }
        }

        private void dgvProduits_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (inventaireEnCours == null) return;

            if (e.Column.Name == ColCout.Name || e.Column.Name == ColPrixPromo.Name)
            {
                if (System.Convert.ToDecimal(e.CellValue) > 0)
                {
                    e.Appearance.ForeColor = Color.Red;
                }
            }

            if(e.RowHandle >= 0)
            {
                Produit produit = (Produit)dgvProduits.GetRow(e.RowHandle);

                if (e.Column.Name == ColCoutOriginal.Name)
                {
                    List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                    if (changements.Contains(ChangementProduit.Cout.ToString()))
                    {
                        e.Appearance.ForeColor = Color.Green;
                        return;
                    }
                }
                else if (e.Column.Name == ColPrixVente.Name)
                {
                    List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                    if (changements.Contains(ChangementProduit.Prix.ToString()))
                    {
                        e.Appearance.ForeColor = Color.Green;
                        return;
                    }
                }
                else if (e.Column.Name == ColDescriptionFr.Name)
                {
                    string descriptionFr = produit.descriptionFr;
                    if (produit.DescriptionFrModifie.ToUpper() != descriptionFr.ToUpper())
                    {
                        e.Appearance.ForeColor = Color.Red;
                        return;
                    }
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.DescriptionFR.ToString()))
                        {
                            e.Appearance.ForeColor = Color.Green;
                            return;
                        }
                    }

                }
                else if (e.Column.Name == ColDescriptionAn.Name)
                {
                    string descriptionAn = produit.descriptionAn;
                    if (produit.DescriptionAnModifie.ToUpper() != descriptionAn.ToUpper())
                    {
                        e.Appearance.ForeColor = Color.Red;
                        return;
                    }
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.DescriptionAN.ToString()))
                        {
                            e.Appearance.ForeColor = Color.Green;
                            return;
                        }
                    }
                }
                else if (e.Column.Name == ColDescriptionAcombaFr.Name)
                {
                    string descriptionFr = produit.DescriptionFrAcomba;
                    if (produit.DescriptionAcombaFrModifie.ToUpper() != descriptionFr.ToUpper())
                    {
                        e.Appearance.ForeColor = Color.Red;
                        return;
                    }
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.DescriptionAcombaFR.ToString()))
                        {
                            e.Appearance.ForeColor = Color.Green;
                            return;
                        }
                    }
                }
                else if (e.Column.Name == ColDescriptionAcombaAn.Name)
                {
                    string descriptionAn = produit.DescriptionAnAcomba;
                    if (produit.DescriptionAcombaAnModifie.ToUpper() != descriptionAn.ToUpper())
                    {
                        e.Appearance.ForeColor = Color.Red;
                        return;
                    }
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.DescriptionAcombaAN.ToString()))
                        {
                            e.Appearance.ForeColor = Color.Green;
                            return;
                        }
                    }
                }
                else if (e.Column.Name == ColMarquePriveeFr.Name)
                {
                    string marqueFr = produit.marquePriveeFr;
                    if (produit.MarquePriveeFrModifie.ToUpper() != marqueFr.ToUpper())
                    {
                        e.Appearance.ForeColor = Color.Red;
                        return;
                    }
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.MarqueFR.ToString()))
                        {
                            e.Appearance.ForeColor = Color.Green;
                            return;
                        }
                    }
                }
                else if (e.Column.Name == ColMarquePriveeAn.Name)
                {
                    string marqueAn = produit.marquePriveeAn;
                    if (produit.MarquePriveeAnModifie.ToUpper() != marqueAn.ToUpper())
                    {
                        e.Appearance.ForeColor = Color.Red;
                        return;
                    }
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.MarqueAN.ToString()))
                        {
                            e.Appearance.ForeColor = Color.Green;
                            return;
                        }
                    }
                }
                else if (e.Column.Name == ColUM.Name)
                {
                    if (produit.IdUniteMesureModifie != produit.uniteMesure)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.UniteMesure.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColCodeSolvaria.Name)
                {
                    if (produit.CodeSolvariaModifie.ToUpper() != produit.CodeSolvaria.ToUpper())
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.CodeSolvaria.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColNouveauCodeProduit.Name)
                {
                    if (produit.NumeroProduitModifie.ToUpper() != produit.numero.ToUpper())
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.Code.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColLongueur.Name)
                {
                    if (produit.Longueur != produit.LongueurModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.Longueur.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColLargeur.Name)
                {
                    if (produit.Largeur != produit.LargeurModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.Largeur.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColEpaisseur.Name)
                {
                    if (produit.Epaisseur != produit.EpaisseurModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.Epaisseur.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColUmPoids.Name)
                {
                    if (produit.UniteMesurePoid != produit.UniteMesurePoidsModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.MesurePoids.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColPoids.Name)
                {
                    if (produit.Poid != produit.PoidsModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.Poids.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColPDSF.Name)
                {
                    if (produit.PDSF != produit.PDSFModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.PDSF.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColNonTaxable.Name)
                {
                    if (produit.EstNonTaxable != produit.NonTaxableModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.NonTaxable.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColMultipleDe.Name)
                {
                    if (produit.EnMultipleDe != produit.EnMultipleDeModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.NonTaxable.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColCouleur.Name)
                {
                    if (produit.Couleur.ToUpper() != produit.CouleurModifie.ToUpper())
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.Couleur.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColStyle.Name)
                {
                    if (produit.StyleModifie.ToUpper() != produit.Style.ToUpper())
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.Style.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColCollection.Name)
                {
                    if (produit.Collection.ToUpper() != produit.CollectionModifie.ToUpper())
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.Collection.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColNbrUnite.Name)
                {
                    if (produit.NbrUnite != produit.NbrUniteModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.NbrUnite.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColPcTotal.Name)
                {
                    if (produit.ContenantTotal != produit.ContenantTotalModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.ContenantTotal.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColCategorie.Name)
                {
                    if (produit.categorie != produit.IdCategorieModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.Categorie.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColFournisseur.Name)
                {
                    if (produit.NumeroFournisseur.ToUpper() != produit.NumeroFournisseurModifie.ToUpper())
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.Fournisseur.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColUniteAchat.Name)
                {
                    if (produit.IdUniteAchat != produit.IdUniteAchatModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.IdUniteAchat.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColControleQteVendue.Name)
                {
                    if (produit.ControleQuantite != produit.ControleQuantiteModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.ControleQuantite.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColCUP.Name)
                {
                    if (produit.CUP != produit.CupModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.CUP.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColBoiteParPalette.Name)
                {
                    if (produit.BoiteParPalette != produit.BoiteParPaletteModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.BoiteParPalette.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColHorsProgramme.Name)
                {
                    if (produit.HorsProgramme != produit.HorsProgrammeModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.HorsProgramme.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
                else if (e.Column.Name == ColConceptF.Name)
                {
                    if (produit.ConceptF != produit.ConceptFModifie)
                        e.Appearance.ForeColor = Color.Red;
                    else
                    {
                        List<string> changements = produit.ChangementALaFiche.Split(',').ToList();
                        if (changements.Contains(ChangementProduit.ConceptF.ToString()))
                            e.Appearance.ForeColor = Color.Green;
                    }
                }
            }
        }
        #endregion

        #region Évènements propres à chaque controle

        private void chkAfficherModifier_CheckedChanged(object sender, EventArgs e)
        {
            remplirTblProduit(false);
        }
        #endregion Évènements propres à chaque controle

        private void frmInventaireUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isModify && qitmEnregistrer.Enabled)
            {
                string message = Langue.IsAnglais() ?
                    "Some changes have been made to the current form, would you like to save?" :
                    "Certains changements ont été apportés à la fenêtre en cours, désirez-vous enregistrer?";
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!Enregistrer())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        private void dgvProduits_MouseUp(object sender, MouseEventArgs e)
        {
            bool bSelected = GetInSelectedCell(e);
            if (bSelected)
            {
                DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                dgvProduits.ShowEditorByMouse();
                if (dgvProduits.CalcHitInfo(e.Location).Column.Name == ColActif.Name ||
                    dgvProduits.CalcHitInfo(e.Location).Column.Name == ColRetire.Name ||
                    dgvProduits.CalcHitInfo(e.Location).Column.Name == ColDiscontinue.Name ||
                    dgvProduits.CalcHitInfo(e.Location).Column.Name == ColNouveau.Name ||
                    dgvProduits.CalcHitInfo(e.Location).Column.Name == ColSelectionPartiel.Name ||
                    dgvProduits.CalcHitInfo(e.Location).Column.Name == ColVenduEnLigne.Name ||
                    dgvProduits.CalcHitInfo(e.Location).Column.Name == colRetarderSynchro.Name ||
                    dgvProduits.CalcHitInfo(e.Location).Column.Name == ColConceptF.Name ||
                    dgvProduits.CalcHitInfo(e.Location).Column.Name == ColHorsProgramme.Name ||
                    dgvProduits.CalcHitInfo(e.Location).Column.Name == ColNonTaxable.Name)
                {
                    DevExpress.XtraEditors.CheckEdit c = dgvProduits.ActiveEditor as DevExpress.XtraEditors.CheckEdit;
                    if (c != null)
                    {
                        c.Checked = !c.Checked;
                    }
                }
                else if (dgvProduits.CalcHitInfo(e.Location).Column.Name == ColDetails.Name)
                {
                    Produit produit = (Produit)dgvProduits.GetRow(dgvProduits.CalcHitInfo(e.Location).RowHandle);
                    if (!produit.ModifieDansFiche)
                        return;

                    bool afficherRaisonRetarder = false;
                    if (inventaireEnCours != null && inventaireEnCours.Type == InventaireUpdate.TypeUpdate.changementcode)
                        afficherRaisonRetarder = true;
                    frmDetailsChangement frmChange = new frmDetailsChangement(produit, afficherRaisonRetarder);
                    frmChange.ShowDialog();
                }
            }
        }

        private void dgvProduits_MouseDown(object sender, MouseEventArgs e)
        {
            bool bSelected = GetInSelectedCell(e);
            if (bSelected)
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = dgvProduits.CalcHitInfo(e.Location);
                if (dgvProduits.FocusedRowHandle == hitInfo.RowHandle)
                {
                    dgvProduits.FocusedColumn = hitInfo.Column;
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }
        private void dgvProduits_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (inventaireEnCours == null) return;

            if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.promotion)
            {
                if (e.Column.Name == ColCout.Name || e.Column.Name == ColPrixPromo.Name)
                {
                    if (!dgvProduits.IsCellSelected(e.RowHandle, e.Column))
                    {
                        e.Appearance.BackColor = Color.WhiteSmoke;
                    }
                }
            }
            else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.modification)
            {
                if (e.Column.Name != ColCoutOriginal.Name && e.Column.Name != ColPrixVente.Name && 
                    e.Column.Name != ColCode.Name && e.Column.Name != colRetarderSynchro.Name && e.Column.Name != colDateEnVigueurEnLigne.Name)
                {
                    if(e.Column.Name == ColVenduEnLigne.Name || e.Column.Name == ColHorsProgramme.Name || 
                        e.Column.Name == ColConceptF.Name || e.Column.Name == ColNonTaxable.Name)
                    {
                        if (!dgvProduits.IsCellSelected(e.RowHandle, e.Column))
                        {
                            if (e.RowHandle < 0)
                            {
                                return;
                            }

                             Produit produit = (Produit)dgvProduits.GetRow(e.RowHandle);
                            if (e.Column.Name == ColVenduEnLigne.Name && !(Convert.ToBoolean(e.CellValue) == produit.VenduEnLigne))
                            {
                                e.Appearance.BackColor = Color.LightCoral;
                            }
                            else if (e.Column.Name == ColHorsProgramme.Name && !(Convert.ToBoolean(e.CellValue) == produit.HorsProgramme))
                            {
                                e.Appearance.BackColor = Color.LightCoral;
                            }
                            else if (e.Column.Name == ColConceptF.Name && !(Convert.ToBoolean(e.CellValue) == produit.ConceptF))
                            {
                                e.Appearance.BackColor = Color.LightCoral;
                            }
                            else if (e.Column.Name == ColNonTaxable.Name && !(Convert.ToBoolean(e.CellValue) == produit.EstNonTaxable))
                            {
                                e.Appearance.BackColor = Color.LightCoral;
                            }
                            else
                            {
                                e.Appearance.BackColor = Color.WhiteSmoke;
                            }
                        }
                    }
                    else
                    {
                        if (!dgvProduits.IsCellSelected(e.RowHandle, e.Column))
                        {
                            e.Appearance.BackColor = Color.WhiteSmoke;
                        }
                    }
                }
            }
            else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau)
            {
                if (e.Column.Name == ColNouveau.Name ||
                    e.Column.Name == ColDescriptionAcombaAn.Name ||
                    e.Column.Name == ColDescriptionAcombaFr.Name ||
                    e.Column.Name == ColDescriptionAn.Name ||
                    e.Column.Name == ColDescriptionFr.Name ||
                    e.Column.Name == ColMarquePriveeAn.Name ||
                    e.Column.Name == ColMarquePriveeFr.Name ||
                    e.Column.Name == ColCodeSolvaria.Name ||
                    e.Column.Name == colRetarderSynchro.Name ||
                    e.Column.Name == colDateEnVigueurEnLigne.Name)
                {
                    if (!dgvProduits.IsCellSelected(e.RowHandle, e.Column))
                    {
                        e.Appearance.BackColor = Color.WhiteSmoke;
                    }
                }
            }
            else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.changementcode)
            {
                if (e.Column.Name == ColNouveauCodeProduit.Name)
                {
                    if (!dgvProduits.IsCellSelected(e.RowHandle, e.Column))
                    {
                        e.Appearance.BackColor = Color.WhiteSmoke;
                    }
                }
            }
            else if (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.retrait)
            {
                if (e.Column.Name == ColDiscontinue.Name || e.Column.Name == ColRetire.Name)
                {
                    if (!dgvProduits.IsCellSelected(e.RowHandle, e.Column))
                    {
                        if (e.RowHandle < 0)
                        {
                            return;
                        }
                        if (e.Column.Name == ColDiscontinue.Name)
                        {
                            Produit produit = (Produit)dgvProduits.GetRow(e.RowHandle);
                            if (!(Convert.ToBoolean(e.CellValue) == produit.DiscontinueActuel))
                            {
                                e.Appearance.BackColor = Color.LightCoral;
                            }
                            else
                            {
                                e.Appearance.BackColor = Color.WhiteSmoke;
                            }
                        }
                        else if (e.Column.Name == ColRetire.Name)
                        {
                            Produit produit = (Produit)dgvProduits.GetRow(e.RowHandle);
                            if (!(Convert.ToBoolean(e.CellValue) == produit.RetireActuel))
                            {
                                e.Appearance.BackColor = Color.LightCoral;
                            }
                            else
                            {
                                e.Appearance.BackColor = Color.WhiteSmoke;
                            }
                        }
                    }
                }
            }
        }
    }
}
