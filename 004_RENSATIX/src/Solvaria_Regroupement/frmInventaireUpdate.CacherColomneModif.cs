/*
 * Sets which columns of the form's grid are shown and which can be edited. The choice depends on
 * three things: whether inventaireEnCours is null, whether its Type is TypeUpdate.nouveau, and
 * what value is selected in cmbTypeUpdate. Each branch writes Visible, OptionsColumn.ReadOnly and
 * OptionsColumn.AllowEdit through long chained assignments, one chain per property and value. The
 * method reads only the current form state and keeps nothing of its own, so the grid matches
 * whatever those fields hold at the moment of the call. Every path ends by calling
 * GestionDesColonnesSiegeSocialSolvariaSeulement, which gets the last word on the columns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using RENSATIX.Solvaria_Regroupement;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
                /// <summary>
                /// A C# chained assignment is evaluated right to left, so the one literal at the
                /// end of a chain reaches every property named in it. Columns left out of a chain
                /// keep whatever state the designer or an earlier call gave them. For example,
                /// ColDescriptionFr and ColDescriptionAn never have Visible set anywhere in this
                /// method.
                /// </summary>
                private void CacherColomneModif()
        {
            // With no batch loaded, the optional columns are hidden and locked. ColDescriptionFr
            // and ColDescriptionAn are locked but not hidden. ColNouveauCodeProduit is not touched
            // on this path, so it keeps the state left by the previous call.
            if (inventaireEnCours == null)
            {
                // ColUniteAchat and ColControleQteVendue are hidden here, but the two chains below
                // do not set their edit flags.
                ColLongueur.Visible = ColLargeur.Visible = ColCouleur.Visible = ColStyle.Visible = ColCollection.Visible = ColNbrUnite.Visible = ColPcTotal.Visible = ColDescriptionAcombaAn.Visible = ColDescriptionAcombaFr.Visible = ColMarquePriveeAn.Visible = ColMarquePriveeFr.Visible = ColCodeSolvaria.Visible = ColUniteAchat.Visible = ColControleQteVendue.Visible = ColCUP.Visible = ColBoiteParPalette.Visible = ColVenduEnLigne.Visible = colRetarderSynchro.Visible = colDateEnVigueurEnLigne.Visible = ColHorsProgramme.Visible = ColConceptF.Visible = ColPoids.Visible = ColEpaisseur.Visible = ColUmPoids.Visible = ColNonTaxable.Visible = ColMultipleDe.Visible = ColPDSF.Visible = false;

                // ReadOnly and AllowEdit are set as a pair. In DevExpress, AllowEdit false keeps
                // the in-place editor from opening, while ReadOnly true lets it open but refuses
                // changes. With both set, no cell in these columns can be changed.
                ColLongueur.OptionsColumn.ReadOnly = ColLargeur.OptionsColumn.ReadOnly = ColCouleur.OptionsColumn.ReadOnly = ColStyle.OptionsColumn.ReadOnly = ColCollection.OptionsColumn.ReadOnly = ColNbrUnite.OptionsColumn.ReadOnly = ColPcTotal.OptionsColumn.ReadOnly = ColDescriptionFr.OptionsColumn.ReadOnly = ColDescriptionAn.OptionsColumn.ReadOnly = ColDescriptionAcombaAn.OptionsColumn.ReadOnly = ColDescriptionAcombaFr.OptionsColumn.ReadOnly = ColMarquePriveeAn.OptionsColumn.ReadOnly = ColMarquePriveeFr.OptionsColumn.ReadOnly = ColCodeSolvaria.OptionsColumn.ReadOnly = ColCUP.OptionsColumn.ReadOnly = ColBoiteParPalette.OptionsColumn.ReadOnly = ColVenduEnLigne.OptionsColumn.ReadOnly = colRetarderSynchro.OptionsColumn.ReadOnly = colDateEnVigueurEnLigne.OptionsColumn.ReadOnly = ColHorsProgramme.OptionsColumn.ReadOnly = ColConceptF.OptionsColumn.ReadOnly = ColPoids.OptionsColumn.ReadOnly = ColEpaisseur.OptionsColumn.ReadOnly = ColUmPoids.OptionsColumn.ReadOnly = ColNonTaxable.OptionsColumn.ReadOnly = ColMultipleDe.OptionsColumn.ReadOnly = ColPDSF.OptionsColumn.ReadOnly = true;

                ColLongueur.OptionsColumn.AllowEdit = ColLargeur.OptionsColumn.AllowEdit = ColCouleur.OptionsColumn.AllowEdit = ColStyle.OptionsColumn.AllowEdit = ColCollection.OptionsColumn.AllowEdit = ColNbrUnite.OptionsColumn.AllowEdit = ColPcTotal.OptionsColumn.AllowEdit = ColDescriptionFr.OptionsColumn.AllowEdit = ColDescriptionAn.OptionsColumn.AllowEdit = ColDescriptionAcombaAn.OptionsColumn.AllowEdit = ColDescriptionAcombaFr.OptionsColumn.AllowEdit = ColMarquePriveeAn.OptionsColumn.AllowEdit = ColMarquePriveeFr.OptionsColumn.AllowEdit = ColCodeSolvaria.OptionsColumn.AllowEdit = ColCUP.OptionsColumn.AllowEdit = ColBoiteParPalette.OptionsColumn.AllowEdit = ColVenduEnLigne.OptionsColumn.AllowEdit = colRetarderSynchro.OptionsColumn.AllowEdit = colDateEnVigueurEnLigne.OptionsColumn.AllowEdit = ColHorsProgramme.OptionsColumn.AllowEdit = ColConceptF.OptionsColumn.AllowEdit = ColPoids.OptionsColumn.AllowEdit = ColEpaisseur.OptionsColumn.AllowEdit = ColUmPoids.OptionsColumn.AllowEdit = ColNonTaxable.OptionsColumn.AllowEdit = ColMultipleDe.OptionsColumn.AllowEdit = ColPDSF.OptionsColumn.AllowEdit = false;
            }
            else
            {
                // The branch below handles an existing batch. The else handles a batch whose Type
                // is TypeUpdate.nouveau.
                if (inventaireEnCours.Type != InventaireUpdate.TypeUpdate.nouveau)
                {
                    // Convert.ToInt16 turns a null SelectedValue into 0, so that case falls into
                    // the else branch. A value that cannot be converted to Int16 throws here and
                    // no branch runs.
                    if (Convert.ToInt16(this.cmbTypeUpdate.SelectedValue) == 3)
                    {
                        // Nine columns are shown in this mode. Of these, ColVenduEnLigne,
                        // ColHorsProgramme and ColConceptF are locked again by the chains below,
                        // so they can be read but not edited.
                        ColDescriptionAcombaAn.Visible = ColDescriptionAcombaFr.Visible = ColMarquePriveeAn.Visible = ColMarquePriveeFr.Visible = colDateEnVigueurEnLigne.Visible = colRetarderSynchro.Visible = ColVenduEnLigne.Visible = ColHorsProgramme.Visible = ColConceptF.Visible = true;

                        // Only the description, private-label, synchro and date columns are
                        // unlocked in this mode. ColDescriptionFr and ColDescriptionAn become
                        // editable even though this method never changes their visibility.
                        ColDescriptionFr.OptionsColumn.ReadOnly = ColDescriptionAn.OptionsColumn.ReadOnly = ColDescriptionAcombaAn.OptionsColumn.ReadOnly = ColDescriptionAcombaFr.OptionsColumn.ReadOnly = ColMarquePriveeAn.OptionsColumn.ReadOnly = ColMarquePriveeFr.OptionsColumn.ReadOnly = colRetarderSynchro.OptionsColumn.ReadOnly = colDateEnVigueurEnLigne.OptionsColumn.ReadOnly = false;

                        // ColPDSF is in this chain, but the hide and lock chains that follow hide
                        // it and set its AllowEdit back to false. Because the later assignment
                        // wins, the order of these statements decides the final state, and ColPDSF
                        // ends up hidden and not editable.
                        ColDescriptionFr.OptionsColumn.AllowEdit = ColDescriptionAn.OptionsColumn.AllowEdit = ColDescriptionAcombaAn.OptionsColumn.AllowEdit = ColDescriptionAcombaFr.OptionsColumn.AllowEdit = ColMarquePriveeAn.OptionsColumn.AllowEdit = ColMarquePriveeFr.OptionsColumn.AllowEdit = colRetarderSynchro.OptionsColumn.AllowEdit = colDateEnVigueurEnLigne.OptionsColumn.AllowEdit = ColPDSF.OptionsColumn.AllowEdit = true;

                        // ColNouveauCodeProduit is hidden here along with the physical and
                        // packaging columns. ColUniteAchat and ColControleQteVendue are hidden,
                        // but their edit flags are not set in this branch.
                        ColLongueur.Visible = ColLargeur.Visible = ColCouleur.Visible = ColStyle.Visible = ColCollection.Visible = ColNbrUnite.Visible = ColPcTotal.Visible = ColCodeSolvaria.Visible =ColNouveauCodeProduit.Visible = ColUniteAchat.Visible = ColControleQteVendue.Visible = ColCUP.Visible = ColBoiteParPalette.Visible = ColPoids.Visible = ColEpaisseur.Visible = ColUmPoids.Visible = ColNonTaxable.Visible = ColMultipleDe.Visible = ColPDSF.Visible = false;

                        // This chain has to come after the unlock chains above. If the order were
                        // reversed, the three columns just shown would become editable.
                        ColLongueur.OptionsColumn.ReadOnly = ColLargeur.OptionsColumn.ReadOnly = ColCouleur.OptionsColumn.ReadOnly = ColStyle.OptionsColumn.ReadOnly = ColCollection.OptionsColumn.ReadOnly = ColNbrUnite.OptionsColumn.ReadOnly = ColPcTotal.OptionsColumn.ReadOnly = ColCodeSolvaria.OptionsColumn.ReadOnly = ColNouveauCodeProduit.OptionsColumn.ReadOnly = ColCUP.OptionsColumn.ReadOnly = ColBoiteParPalette.OptionsColumn.ReadOnly = ColVenduEnLigne.OptionsColumn.ReadOnly = ColHorsProgramme.OptionsColumn.ReadOnly = ColConceptF.OptionsColumn.ReadOnly = ColPoids.OptionsColumn.ReadOnly = ColEpaisseur.OptionsColumn.ReadOnly = ColUmPoids.OptionsColumn.ReadOnly = ColNonTaxable.OptionsColumn.ReadOnly = ColMultipleDe.OptionsColumn.ReadOnly = ColPDSF.OptionsColumn.ReadOnly = true;

                        ColLongueur.OptionsColumn.AllowEdit = ColLargeur.OptionsColumn.AllowEdit = ColCouleur.OptionsColumn.AllowEdit = ColStyle.OptionsColumn.AllowEdit = ColCollection.OptionsColumn.AllowEdit = ColNbrUnite.OptionsColumn.AllowEdit = ColPcTotal.OptionsColumn.AllowEdit = ColCodeSolvaria.OptionsColumn.AllowEdit = ColNouveauCodeProduit.OptionsColumn.AllowEdit = ColCUP.OptionsColumn.AllowEdit = ColBoiteParPalette.OptionsColumn.AllowEdit = ColVenduEnLigne.OptionsColumn.AllowEdit = ColHorsProgramme.OptionsColumn.AllowEdit = ColConceptF.OptionsColumn.AllowEdit = ColPoids.OptionsColumn.AllowEdit = ColEpaisseur.OptionsColumn.AllowEdit = ColUmPoids.OptionsColumn.AllowEdit = ColNonTaxable.OptionsColumn.AllowEdit = ColMultipleDe.OptionsColumn.AllowEdit = ColPDSF.OptionsColumn.AllowEdit = false;
                    }
                    else
                    {
                        // Any other value of cmbTypeUpdate on an existing batch hides every
                        // optional column, including ColNouveauCodeProduit. Only ColDescriptionFr
                        // and ColDescriptionAn stay in whatever visibility state they already had.
                        ColLongueur.Visible = ColLargeur.Visible = ColCouleur.Visible = ColStyle.Visible = ColCollection.Visible = ColNbrUnite.Visible = ColPcTotal.Visible = ColDescriptionAcombaAn.Visible = ColDescriptionAcombaFr.Visible = ColMarquePriveeAn.Visible = ColMarquePriveeFr.Visible = ColCodeSolvaria.Visible = ColNouveauCodeProduit.Visible = ColUniteAchat.Visible = ColControleQteVendue.Visible = ColCUP.Visible = ColBoiteParPalette.Visible = ColVenduEnLigne.Visible = colDateEnVigueurEnLigne.Visible = colRetarderSynchro.Visible = ColHorsProgramme.Visible = ColConceptF.Visible = ColMultipleDe.Visible = ColEpaisseur.Visible = ColPoids.Visible = ColUmPoids.Visible = ColNonTaxable.Visible = ColPDSF.Visible = false;

                        // In this mode ColDescriptionFr and ColDescriptionAn are locked as well,
                        // so no column listed in this chain can be changed.
                        ColLongueur.OptionsColumn.ReadOnly = ColLargeur.OptionsColumn.ReadOnly = ColCouleur.OptionsColumn.ReadOnly = ColStyle.OptionsColumn.ReadOnly = ColCollection.OptionsColumn.ReadOnly = ColNbrUnite.OptionsColumn.ReadOnly = ColPcTotal.OptionsColumn.ReadOnly = ColDescriptionFr.OptionsColumn.ReadOnly = ColDescriptionAn.OptionsColumn.ReadOnly = ColDescriptionAcombaAn.OptionsColumn.ReadOnly = ColDescriptionAcombaFr.OptionsColumn.ReadOnly = ColMarquePriveeAn.OptionsColumn.ReadOnly = ColMarquePriveeFr.OptionsColumn.ReadOnly = ColCodeSolvaria.OptionsColumn.ReadOnly = ColNouveauCodeProduit.OptionsColumn.ReadOnly = ColCUP.OptionsColumn.ReadOnly = ColBoiteParPalette.OptionsColumn.ReadOnly = ColVenduEnLigne.OptionsColumn.ReadOnly = colDateEnVigueurEnLigne.OptionsColumn.ReadOnly = colRetarderSynchro.OptionsColumn.ReadOnly = ColHorsProgramme.OptionsColumn.ReadOnly = ColConceptF.OptionsColumn.ReadOnly = ColMultipleDe.OptionsColumn.ReadOnly = ColEpaisseur.OptionsColumn.ReadOnly = ColPoids.OptionsColumn.ReadOnly = ColUmPoids.OptionsColumn.ReadOnly = ColNonTaxable.OptionsColumn.ReadOnly = ColPDSF.Visible = true;

                        ColLongueur.OptionsColumn.AllowEdit = ColLargeur.OptionsColumn.AllowEdit = ColCouleur.OptionsColumn.AllowEdit = ColStyle.OptionsColumn.AllowEdit = ColCollection.OptionsColumn.AllowEdit = ColNbrUnite.OptionsColumn.AllowEdit = ColPcTotal.OptionsColumn.AllowEdit = ColDescriptionFr.OptionsColumn.AllowEdit = ColDescriptionAn.OptionsColumn.AllowEdit = ColDescriptionAcombaAn.OptionsColumn.AllowEdit = ColDescriptionAcombaFr.OptionsColumn.AllowEdit = ColMarquePriveeAn.OptionsColumn.AllowEdit = ColMarquePriveeFr.OptionsColumn.AllowEdit = ColCodeSolvaria.OptionsColumn.AllowEdit = ColNouveauCodeProduit.OptionsColumn.AllowEdit = ColCUP.OptionsColumn.AllowEdit = ColBoiteParPalette.OptionsColumn.AllowEdit = ColVenduEnLigne.OptionsColumn.AllowEdit = colDateEnVigueurEnLigne.OptionsColumn.AllowEdit = colRetarderSynchro.OptionsColumn.AllowEdit = ColHorsProgramme.OptionsColumn.AllowEdit = ColConceptF.OptionsColumn.AllowEdit = ColMultipleDe.OptionsColumn.AllowEdit = ColEpaisseur.OptionsColumn.AllowEdit = ColPoids.OptionsColumn.AllowEdit = ColUmPoids.OptionsColumn.AllowEdit = ColNonTaxable.OptionsColumn.AllowEdit = ColPDSF.Visible = false;
                    }
                }
                else
                {
                    // A new batch shows the same columns as type 3, plus the Solvaria code column.
                    ColDescriptionAcombaAn.Visible = ColDescriptionAcombaFr.Visible = ColMarquePriveeAn.Visible = ColMarquePriveeFr.Visible = ColCodeSolvaria.Visible = colDateEnVigueurEnLigne.Visible = colRetarderSynchro.Visible = ColVenduEnLigne.Visible = ColHorsProgramme.Visible = ColConceptF.Visible = true;

                    // The Solvaria code is unlocked only for a new batch. Existing batches keep it
                    // hidden or locked in every branch.
                    ColDescriptionFr.OptionsColumn.ReadOnly = ColDescriptionAn.OptionsColumn.ReadOnly = ColDescriptionAcombaAn.OptionsColumn.ReadOnly = ColDescriptionAcombaFr.OptionsColumn.ReadOnly = ColMarquePriveeAn.OptionsColumn.ReadOnly = ColMarquePriveeFr.OptionsColumn.ReadOnly = ColCodeSolvaria.OptionsColumn.ReadOnly = colRetarderSynchro.OptionsColumn.ReadOnly = false;

                    // This is kept as a separate statement but has the same effect as being part
                    // of the chain above. The colDateEnVigueurEnLigne column becomes writable for
                    // a new batch.
                    colDateEnVigueurEnLigne.OptionsColumn.ReadOnly = false;

                    // ColCodeSolvaria is in this list, which makes it editable in this branch.
                    ColDescriptionFr.OptionsColumn.AllowEdit = ColDescriptionAn.OptionsColumn.AllowEdit = ColDescriptionAcombaAn.OptionsColumn.AllowEdit = ColDescriptionAcombaFr.OptionsColumn.AllowEdit = ColMarquePriveeAn.OptionsColumn.AllowEdit = ColMarquePriveeFr.OptionsColumn.AllowEdit = ColCodeSolvaria.OptionsColumn.AllowEdit = colRetarderSynchro.OptionsColumn.AllowEdit = true;

                    // This pairs with the ReadOnly line above, so the colDateEnVigueurEnLigne
                    // editor both opens and accepts changes.
                    colDateEnVigueurEnLigne.OptionsColumn.AllowEdit = true;

                    // ColNouveauCodeProduit is hidden for a new batch as well. ColUniteAchat and
                    // ColControleQteVendue are hidden without their edit flags being set in this
                    // branch.
                    ColLongueur.Visible = ColLargeur.Visible = ColCouleur.Visible = ColStyle.Visible = ColCollection.Visible = ColNbrUnite.Visible = ColPcTotal.Visible = ColUniteAchat.Visible = ColNouveauCodeProduit.Visible = ColControleQteVendue.Visible = ColCUP.Visible = ColBoiteParPalette.Visible = ColPoids.Visible = ColEpaisseur.Visible = ColUmPoids.Visible = ColNonTaxable.Visible = ColMultipleDe.Visible = ColPDSF.Visible = false;

                    // ColCodeSolvaria is left out of this lock chain and the next one, so it stays
                    // editable from the lines above. Adding it to either chain would undo that.
                    // ColVenduEnLigne, ColHorsProgramme and ColConceptF are shown but locked here,
                    // the same as in mode 3.
                    ColLongueur.OptionsColumn.ReadOnly = ColLargeur.OptionsColumn.ReadOnly = ColCouleur.OptionsColumn.ReadOnly = ColStyle.OptionsColumn.ReadOnly = ColCollection.OptionsColumn.ReadOnly = ColNbrUnite.OptionsColumn.ReadOnly = ColPcTotal.OptionsColumn.ReadOnly = ColNouveauCodeProduit.OptionsColumn.ReadOnly = ColCUP.OptionsColumn.ReadOnly = ColBoiteParPalette.OptionsColumn.ReadOnly = ColVenduEnLigne.OptionsColumn.ReadOnly = ColHorsProgramme.OptionsColumn.ReadOnly = ColConceptF.OptionsColumn.ReadOnly = ColPoids.OptionsColumn.ReadOnly = ColEpaisseur.OptionsColumn.ReadOnly = ColUmPoids.OptionsColumn.ReadOnly = ColNonTaxable.OptionsColumn.ReadOnly = ColMultipleDe.OptionsColumn.ReadOnly = ColPDSF.OptionsColumn.ReadOnly = true;

                    ColLongueur.OptionsColumn.AllowEdit = ColLargeur.OptionsColumn.AllowEdit = ColCouleur.OptionsColumn.AllowEdit = ColStyle.OptionsColumn.AllowEdit = ColCollection.OptionsColumn.AllowEdit = ColNbrUnite.OptionsColumn.AllowEdit = ColPcTotal.OptionsColumn.AllowEdit = ColNouveauCodeProduit.OptionsColumn.AllowEdit = ColCUP.OptionsColumn.AllowEdit = ColBoiteParPalette.OptionsColumn.AllowEdit = ColVenduEnLigne.OptionsColumn.AllowEdit = ColHorsProgramme.OptionsColumn.AllowEdit = ColConceptF.OptionsColumn.AllowEdit = ColPoids.OptionsColumn.AllowEdit = ColEpaisseur.OptionsColumn.AllowEdit = ColUmPoids.OptionsColumn.AllowEdit = ColNonTaxable.OptionsColumn.AllowEdit = ColMultipleDe.OptionsColumn.AllowEdit = ColPDSF.OptionsColumn.AllowEdit = false;
                }

            }
            // This call runs after every branch, including the one where no batch is loaded. Any
            // setting it makes on these columns overrides what this method has just set.
            GestionDesColonnesSiegeSocialSolvariaSeulement();
        }
    }
}
