/*
 * Helpers used by the inventory update form for its product grid, filters and update generation.
 * ProduitEstModifie and validerCategories decide whether an edited product differs from its stored
 * values and whether its category may change, showing a message box when it may not. Others toggle
 * the filter controls, restore saved grid layouts and let the user pick merchants; rensatix
 * merchants then become placeholder client rows. GetDescriptionAcomba builds an Acomba description
 * of at most 30 characters. It relies on the code table that ChargerDictionnaire fills, so that
 * method must run first. GenererFichierRensatixGCP uploads a prepared file to Cloud Storage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

using Google.Cloud.Storage.V1;
using Google.Apis.Storage.v1;
using System.IO;
using RENSATIX.Entites;
using ClosedXML.Excel;
using Microsoft.VisualBasic;
using System.Data.OleDb;
using System.Security.AccessControl;
using System.Security.Principal;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Data.SqlClient;
using System.Security.Cryptography;
using DevExpress.XtraBars;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Toutes les methodes de predicats (DataCOlumn column)

        /// <summary>
        /// Shows the Acomba description and private brand columns, and opens the six description
        /// and brand columns for editing. ReadOnly is cleared and AllowEdit is set, so the cells
        /// both open an editor and accept the typed value.
        /// </summary>
        private void AfficherColomneModifNouveauProduit()
        {
            ColDescriptionAcombaAn.Visible = ColDescriptionAcombaFr.Visible = ColMarquePriveeAn.Visible = ColMarquePriveeFr.Visible = true;

            ColDescriptionFr.OptionsColumn.ReadOnly =
            ColDescriptionAn.OptionsColumn.ReadOnly =
            ColDescriptionAcombaAn.OptionsColumn.ReadOnly =
            ColDescriptionAcombaFr.OptionsColumn.ReadOnly =
            ColMarquePriveeAn.OptionsColumn.ReadOnly =
            ColMarquePriveeFr.OptionsColumn.ReadOnly = false;

            ColDescriptionFr.OptionsColumn.AllowEdit =
            ColDescriptionAn.OptionsColumn.AllowEdit =
            ColDescriptionAcombaAn.OptionsColumn.AllowEdit =
            ColDescriptionAcombaFr.OptionsColumn.AllowEdit =
            ColMarquePriveeAn.OptionsColumn.AllowEdit =
            ColMarquePriveeFr.OptionsColumn.AllowEdit = true;

        }

        /// <summary>
        /// Returns true as soon as any edited value differs from the stored one. Text fields are
        /// compared after ToUpper, so a change of case alone ("Gris" to "GRIS") counts as no
        /// change. PrixModifie and CoutModifie are not compared with an original: any value above 0
        /// counts as a change. Nullable originals go through GetValueOrDefault, so a null Poid
        /// against a PoidsModifie of 0 also counts as unchanged.
        /// </summary>
        private bool ProduitEstModifie(Produit p)
        {
            bool retour = false;
            
            // The whole test is negated: when no field differs, the first branch returns false,
            // and otherwise the else branch returns true.
            if(!(p.PrixModifie > 0 || p.CoutModifie > 0 || p.Longueur != p.LongueurModifie || p.Largeur != p.LargeurModifie
                || p.Style.ToUpper() != p.StyleModifie.ToUpper() || p.CouleurModifie.ToUpper() != p.Couleur.ToUpper()
                || p.Collection.ToUpper() != p.CollectionModifie.ToUpper()
                || p.NbrUnite != p.NbrUniteModifie
                || p.ContenantTotal != p.ContenantTotalModifie
                || p.IdCategorieModifie != p.categorie 
                || p.IdUniteMesureModifie != p.uniteMesure 
                || p.IdUniteAchatModifie != p.IdUniteAchat 
                || p.NumeroFournisseur.ToUpper() != p.NumeroFournisseurModifie.ToUpper()
                || p.DescriptionFrModifie.ToUpper() != p.descriptionFr.ToUpper()
                || p.DescriptionAnModifie.ToUpper() != p.descriptionAn.ToUpper()
                || p.marquePriveeAn.ToUpper() != p.MarquePriveeAnModifie.ToUpper()
                || p.marquePriveeFr.ToUpper() != p.MarquePriveeFrModifie.ToUpper()
                || p.DescriptionAnAcomba.ToUpper() != p.DescriptionAcombaAnModifie.ToUpper()
                || p.DescriptionFrAcomba.ToUpper() != p.DescriptionAcombaFrModifie.ToUpper()
                || p.CodeSolvaria.ToUpper() != p.CodeSolvariaModifie.ToUpper()
                || p.NumeroProduitModifie.ToUpper() !=p.numero.ToUpper()
                || p.ControleQuantite != p.ControleQuantiteModifie
                || p.CUP != p.CupModifie
                || p.Poid.GetValueOrDefault() != p.PoidsModifie
                || p.UniteMesurePoid != p.UniteMesurePoidsModifie
                || p.BoiteParPalette != p.BoiteParPaletteModifie
                || p.VenduEnLigne != p.VenduEnLigneModifie
                || p.HorsProgramme != p.HorsProgrammeModifie
                || p.Epaisseur.GetValueOrDefault() != p.EpaisseurModifie
                || p.EnMultipleDe.GetValueOrDefault() != p.EnMultipleDeModifie
                || p.ConceptF != p.ConceptFModifie
                || p.EstNonTaxable != p.NonTaxableModifie
                || p.PDSF.GetValueOrDefault() != p.PDSFModifie))
            {
                retour = false;
            }
            else
                retour = true;

            return retour;
        }

        /// <summary>
        /// Checks whether product p may move from its stored category (looked up by p.categorie in
        /// the shared category list) to nouvelleCat. When nouvelleCat is null or has the same id,
        /// it returns true with no check. Otherwise the tests run in order, and the first one that
        /// matches shows its message and returns false. The move is allowed only if none of them
        /// match.
        /// </summary>
        private bool validerCategories(Produit p, Categories nouvelleCat)
        {
            //categorie de la bd
            Categories cate = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == p.categorie);

            #region Message en Anglais
            string msgGenereSt_enAnglais = "You can not change from a category that generates stock numbers to a category that does not generate stock numbers";
            string msgNonApplicable_enAnglais = "You can not change from a category that does not generates stock numbers to a category that does generate stock numbers";
            string msg_nonApplicableGenereStock_enAnglais = "You can not change from a category that has no impact on inventory to a category that generates stock numbers";
            string msg_genereStock_nonApplicable_enAnglais = "You can not change from a category that generates stock numbers to a category that has no impact on inventory";
            #endregion

            #region Message en Francais
            string msgGenereSt_enFrancais = "Vous ne pouvez pas passer d'une catégorie qui génère des numéros de stock à une catégorie qui n'en génère pas";
            string msgNonApplicable_enFrancais = "Vous ne pouvez pas passer d'une catégorie qui ne génère pas de numéro de stock à une catégorie qui en génère";
            string msg_nonApplicableGenereStock_enFrancais = "Vous ne pouvez pas passer d'une catégorie qui n'a pas d'incidence en inventaire à une catégorie qui génère des numéros de stock";
            string msg_genereStock_nonApplicable_enfrancais = "Vous ne pouvez pas passer d'une catégorie qui génère des numéros de stock à une catégorie qui n'a pas d'incidence en inventaire";

            #endregion

            string msgGenereSt;
            string msgNonApplicable;
            string msg_nonApplicableGenereStock;
            string msg_genereStock_nonApplicable;

            // The message set is chosen once here from the current language, so every branch below
            // shows text in that language.
            if (Langue.IsAnglais())
            {
                msgGenereSt = msgGenereSt_enAnglais;
                msgNonApplicable = msgNonApplicable_enAnglais;
                msg_nonApplicableGenereStock = msg_nonApplicableGenereStock_enAnglais;
                msg_genereStock_nonApplicable = msg_genereStock_nonApplicable_enAnglais;
            }
            else
            {
                msgGenereSt = msgGenereSt_enFrancais;
                msgNonApplicable = msgNonApplicable_enFrancais;
                msg_nonApplicableGenereStock = msg_nonApplicableGenereStock_enFrancais;
                msg_genereStock_nonApplicable = msg_genereStock_nonApplicable_enfrancais;
            }

            if (nouvelleCat != null && nouvelleCat.IdCategorie != cate.IdCategorie)
            {
                // First rule: the old category generates stock numbers and the new one's
                // AucuneIncidenceEnInv is set to anything other than nonApplicable.
                if ((nouvelleCat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonApplicable) && (cate.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                    && (cate.ModeDeReservation == Categories.ModeReservation.genereStock))
                {
                    MessageBox.Show(msg_genereStock_nonApplicable, "Attention");
                    return false;
                }
                else if ((nouvelleCat.ModeDeReservation != Categories.ModeReservation.nonApplicable) && (cate.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.nonApplicable)
                    && (nouvelleCat.ModeDeReservation == Categories.ModeReservation.genereStock))
                {
                    MessageBox.Show(msg_nonApplicableGenereStock, "Attention");
                    return false;
                }
                else if (nouvelleCat.ModeDeReservation == Categories.ModeReservation.nonApplicable && cate.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                {
                    MessageBox.Show(msgNonApplicable, "Attention");
                    return false;
                }
                else if (nouvelleCat.ModeDeReservation != Categories.ModeReservation.nonApplicable && cate.ModeDeReservation == Categories.ModeReservation.genereStock)
                {
                    MessageBox.Show(msgGenereSt, "Attention");
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
                return true;
        }

        #endregion 

        /// <summary>
        /// Makes sure both output folders exist before files are written to them.
        /// Directory.CreateDirectory also creates any missing parent folders.
        /// </summary>
        private void checkIfFolderExist()
        {
            //s'il n'existe pas on le cree
            if (!Directory.Exists(pathAcomba))
            {
                Directory.CreateDirectory(pathAcomba);
            }

            if (!Directory.Exists(pathRensatix))
            {
                Directory.CreateDirectory(pathRensatix);
            }
        }

        /// <summary>
        /// Disables the same eleven filter and selection controls that AfficherFiltre enables
        /// again. The two lists must stay in step, or a control will stay locked after the pair of
        /// calls.
        /// </summary>
        private void BloquerFiltres()
        {
            txtMotsCles.Enabled = false;
            txtFournisseur.Enabled = false;
            cmbCategorie.Enabled = false;
            txtCUP.Enabled = false;
            chkAfficherModifier.Enabled = false;
            chkAfficherModifierInv.Enabled = false;
            chkAfficherPromotion.Enabled = false;
            chkAfficherProduitEnLigne.Enabled = false;
            pictureBox2.Enabled = false;
            this.btnSelectionneTous.Enabled = false;
            this.btnRetireTout.Enabled = false;
        }

        private void AfficherFiltre()
        {
            txtMotsCles.Enabled = true;
            txtFournisseur.Enabled = true;
            cmbCategorie.Enabled = true;
            txtCUP.Enabled = true;
            chkAfficherModifier.Enabled = true;
            chkAfficherModifierInv.Enabled = true;
            chkAfficherPromotion.Enabled = true;
            chkAfficherProduitEnLigne.Enabled = true;
            pictureBox2.Enabled = true;
            this.btnSelectionneTous.Enabled = true;
            this.btnRetireTout.Enabled = true;
        }


        /// <summary>
        /// Opens the merchant selection dialog modally and returns its selection once it closes. An
        /// empty selection is still returned after a warning, so callers must check Count
        /// themselves to cancel the update.
        /// </summary>
        private List<Marchand> SelectionnerLesMarchands(List<string> lstNumeroFourns, bool elimineracomba = false)
        {
            frmSelectionMarchands frm = new frmSelectionMarchands(elimineracomba, false, idclient, lstNumeroFourns);
            frm.ShowDialog();

            if(frm.lstMarchandSelectionnes.Count == 0)
            {
                string message = "Aucun marchand n'a été sélectionné, la génération de la mise à jour a été annulée";
                if (Langue.IsAnglais()) message = "No merchant has been selected, the update has been canceled";
                MessageBox.Show(message, "Attention");
            }

            return frm.lstMarchandSelectionnes;
        }

        /// <summary>
        /// Adds one placeholder client product per merchant of type rensatix. Each carries only its
        /// type and IdClient. The given list is modified in place and returned; other merchant
        /// types are ignored.
        /// </summary>
        private List<Produit> AjouterMarchands(List<Marchand> lstMarchands, List<Produit> lstProds)
        {
            Produit p;
            // FindAll never returns null, so an input with no rensatix merchants just leaves
            // lstProds unchanged.
            List<Marchand> Rensatixs = lstMarchands.FindAll(mr => mr.Type == Marchand.TypeMarchand.rensatix);
            foreach (Marchand mrch in Rensatixs)
            {
                p = new Produit();
                p.TypeProduit = RENSATIX.Entites.Produit.TypeProduitSolvaria.client;
                p.IdClient = mrch.IdClient;
                lstProds.Add(p);
            }
            return lstProds;
        }

        /// <summary>
        /// Does the same as AjouterMarchands for Acomba rows: one client-type row carrying the
        /// IdClient is added for each rensatix merchant. The list passed in is modified in place
        /// and returned.
        /// </summary>
        private List<InventaireUpdate.Acomba> AjouterMarchandsAcomba(List<Marchand> lstMarchands, List<InventaireUpdate.Acomba> lstProds)
        {
            InventaireUpdate.Acomba p;
            List<Marchand> Rensatixs = lstMarchands.FindAll(mr => mr.Type == Marchand.TypeMarchand.rensatix);
            foreach (Marchand mrch in Rensatixs)
            {
                p = new InventaireUpdate.Acomba();
                p.TypeProduit = RENSATIX.Entites.Produit.TypeProduitSolvaria.client;
                p.IdClient = mrch.IdClient;
                lstProds.Add(p);
            }

            return lstProds;
        }

        /// <summary>
        /// Uploads the local file to the rensatix-storage bucket under Synchronisation/, in the
        /// folder returned for the client's group. The object keeps the local file name, so
        /// uploading the same name again targets the same object. The storage client uses the
        /// application default credentials.
        /// </summary>
        private void GenererFichierRensatixGCP(string fileNameRensatixBin, string pathRensatixBin)
        {
            #region Upload le fichier xml.gzip au google cloud platform
            // With EmulatorOrProduction, the client connects to a storage emulator when the
            // environment sets one up, and to the production service otherwise.
            var storage = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
            using (var fs = File.OpenRead(pathRensatixBin))
            {
                // The folder under Synchronisation/ comes from the client's group. The content
                // type is passed as null, and the file stream is closed when the using block ends.
                var fichierUploader = storage.UploadObject("rensatix-storage", "Synchronisation/" + Comptabilite.Client.ControleRensatix.GetPathSynchronisationMiseAJour(Singleton.GetInstance.RegroupementDuClient) + "/" + fileNameRensatixBin, null, fs);
            }
            #endregion
        }

        private bool testerConnexionTecsar(string username, string password, string cheminacomba)
        {
          
                return true;
        }

        /// <summary>
        /// Builds a new code-to-label table on each call, replacing any earlier one. The keys come
        /// in three groups, 1xxx for adding, 5xxx for withdrawal and 9xxx for discontinued, and
        /// codes with the same last three digits name the same product family (1060, 5060, 9060).
        /// All keys must stay distinct, because Add throws on a duplicate key.
        /// </summary>
        private void ChargerDictionnaire()
        {
            //Pour charger les donnees du dictionnaire utiliser pour la description Acomba + parlante
            dictionnaire = new Dictionary<int, string>();
            #region Ajouter (1xxx)
            dictionnaire.Add(1010, "Plancher flottant");
            dictionnaire.Add(1020, "Planchettes de vinyle flottant");
            dictionnaire.Add(1030, "Planchettes de vinyle collees");
            dictionnaire.Add(1040, "Vinyle flottant (prelart)");
            dictionnaire.Add(1050, "Ceramique");
            dictionnaire.Add(1060, "Bois franc");
            dictionnaire.Add(1070, "Bois d'ingenierie");
            dictionnaire.Add(1080, "Bois pre-huile");
            dictionnaire.Add(1090, "Liege");
            dictionnaire.Add(1100, "Bambou");
            dictionnaire.Add(1110, "Tapis");
            dictionnaire.Add(1120, "Pierres decoratives");
            dictionnaire.Add(1130, "Revetement mural");
            dictionnaire.Add(1140, "Prod. pose/adhesifs/membranes");
            dictionnaire.Add(1150, "Wpc");
            dictionnaire.Add(1160, "Moulures-plancher flottant");
            dictionnaire.Add(1170, "Carpettes");
            #endregion

            #region Retrait (5xxx)
            dictionnaire.Add(5010, "Retire plancher flottant");
            dictionnaire.Add(5020, "Retire planch. vinyle clic");
            dictionnaire.Add(5030, "Retire planch. vinyle collees");
            dictionnaire.Add(5040, "Retire vinyle flottant");
            dictionnaire.Add(5050, "Retire ceramique");
            dictionnaire.Add(5060, "Retire bois franc");
            dictionnaire.Add(5070, "Retire bois d'ingenierie");
            dictionnaire.Add(5080, "Retire bois pre-huile");
            dictionnaire.Add(5090, "Retire liege");
            dictionnaire.Add(5100, "Retire bambou");
            dictionnaire.Add(5110, "Retire tapis");
            dictionnaire.Add(5120, "Retire pierres decoratives");
            dictionnaire.Add(5130, "Retire revetement mural");
            dictionnaire.Add(5140, "Retire pose/adh./membranes");
            dictionnaire.Add(5150, "Retire wpc");
            dictionnaire.Add(5160, "Retire moul-planch. flott");
            dictionnaire.Add(5170, "Retire carpettes");
            dictionnaire.Add(5180, "Retire moulure bois franc");
            dictionnaire.Add(5200, "Retire moulure souple");
            #endregion

            #region Discontinue (9xxx)
            dictionnaire.Add(9010, "Discontinue plancher flottant");
            dictionnaire.Add(9020, "Discont. planch.vinyle clic");
            dictionnaire.Add(9030, "Discont. planch.vinyle collees");
            dictionnaire.Add(9040, "Discont. vinyle flottant");
            dictionnaire.Add(9050, "Discontinue ceramique");
            dictionnaire.Add(9060, "Discontinue bois franc");
            dictionnaire.Add(9070, "Discontinue bois d'ingenierie");
            dictionnaire.Add(9080, "Discontinue bois pre-huile");
            dictionnaire.Add(9090, "Discontinue liege");
            dictionnaire.Add(9100, "Discontinue bambou");
            dictionnaire.Add(9110, "Discontinue tapis");
            dictionnaire.Add(9120, "Discontinue pierres decorative");
            dictionnaire.Add(9130, "Discontinue revetement mural");
            dictionnaire.Add(9140, "Discont. instal.,adh. et memb");
            dictionnaire.Add(9150, "Discontinue wpc");
            dictionnaire.Add(9160, "Discont. moul-planch. flott");
            dictionnaire.Add(9170, "Discontinue carpettes");
            dictionnaire.Add(9180, "Discontinue moulure bois franc");
            #endregion
        }

        /// <summary>
        /// The result is built in two stages. First, a '5' or '9' at the start of groupeacomba adds
        /// "Retire " or "Discontinue " in front of the Rensatix category, and the result is cut to
        /// 30 characters. Then, if the code parses as a number that is in the table with a
        /// non-blank label, that label replaces the result. Example: "5060" with "Bois franc" gives
        /// "Retire bois franc" from the table. "5999" with "Tapis" keeps "Retire Tapis".
        /// </summary>
        public string GetDescriptionAcomba(string groupeacomba, string categorieRensatix)
        {
            string retour;
            try
            {
                // Blank codes skip the prefix step, and the empty catch below swallows any error
                // from this step.
                if (!string.IsNullOrWhiteSpace(groupeacomba))
                {
                    switch (groupeacomba[0])
                    {
                        case '5':
                            categorieRensatix = "Retire " + categorieRensatix;
                            break;
                        case '9':
                            categorieRensatix = "Discontinue " + categorieRensatix;
                            break;
                    }
                }
            }
            catch { }

            // The 30-character cut applies only to the fallback text. The table labels are
            // returned as they are.
            retour = categorieRensatix.Length > 30 ? categorieRensatix.Substring(0, 30) : categorieRensatix;
            try
            {
                
                // A non-numeric code, a code missing from the table, or a table that
                // ChargerDictionnaire has not built yet makes this lookup throw. The empty catch
                // then keeps the fallback. A null code converts to 0, which is not a key, so the
                // fallback is kept as well.
                string val = dictionnaire[Convert.ToInt32(groupeacomba)];
                if (!string.IsNullOrWhiteSpace(val))
                    retour = val;
            }
            catch { }

            return retour;
        }

        #region Methodes des configurations

        /// <summary>
        /// Makes the first saved layout flagged Defaut the current one and applies it to the grid
        /// from its stored bytes. When no layout has the flag, configEnCours becomes null and the
        /// grid and name field are left as they are.
        /// </summary>
        private void SetDefaultConfigurationGrille()
        {
            configEnCours = lstConfigs.Find(f => f.Defaut == true);
            if(configEnCours != null)
            {
                using (MemoryStream m = new MemoryStream(configEnCours.Fichier))
                {
                    dgvProduits.RestoreLayoutFromStream(m);
                }
                txtNomConfiguration.Text = configEnCours.Nom;
            }
        }

        /// <summary>
        /// Applies the current layout again, for example after the grid's columns have been
        /// changed. It does nothing when no layout has been chosen.
        /// </summary>
        private void SetConfigurationEnCoursGrille()
        {
            if (configEnCours != null)
            {
                using (MemoryStream m = new MemoryStream(configEnCours.Fichier))
                {
                    dgvProduits.RestoreLayoutFromStream(m);
                }
                txtNomConfiguration.Text = configEnCours.Nom;
            }
        }
        #endregion Methodes des configurations

        #region Methodes des colonnes visible pour rensatix mais pas pour solvaria membre acheteur
        /// <summary>
        /// Only for the solvariaMembreAcheteur group are the sale and promo price columns hidden.
        /// They are also removed from the customization form, so the user cannot bring them back
        /// through the column chooser.
        /// </summary>
        private void MasquerColonneCoutPrixPourSolvariaMembreAcheteur()
        {
            if (Singleton.GetInstance.RegroupementDuClient == Comptabilite.Client.ControleRensatix.Regroupement.solvariaMembreAcheteur)
            {
                //on est solvaria membre acheteur on doit enlever prix vente et prix promo
                ColPrixVente.Visible = false;
                ColPrixPromo.Visible = false;

                // Without this, the hidden price columns could be shown again from the column
                // chooser.
                ColPrixVente.OptionsColumn.ShowInCustomizationForm = false;
                ColPrixPromo.OptionsColumn.ShowInCustomizationForm = false;
            }
        }
        #endregion
    }
}
