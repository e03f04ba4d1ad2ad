using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Solvaria_Regroupement;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX.Solvaria_Regroupement
{
    public partial class frmInventaireUpdate : QRibbonForm
    {
        private void remplirTblProduit(bool loadFromDB)
        {
            if (inventaireEnCours == null)
                return;
            Cursor = Cursors.AppStarting;

            if (loadFromDB)
            {
                lstProduits = Singleton.GetInstance.GetDatabase.GetSolvaRia.getLstProduitsPourUpdate(inventaireEnCours.IdInventaireUpdate, (int)inventaireEnCours.Type, inventaireEnCours.UploadedFtp);
                lstProduitsTotal = new List<Produit>();
                lstProduitsTotal.AddRange(lstProduits);
                if (inventaireEnCours.UploadedFtp && inventaireEnCours.Type == InventaireUpdate.TypeUpdate.modification && !string.IsNullOrWhiteSpace(inventaireEnCours.NomFichier) && lstProduits.Count == 0)
                {
                    string serializationFile = pathRensatix + inventaireEnCours.NomFichier;
                    if (File.Exists(serializationFile))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        using (MemoryStream memStream = new MemoryStream())
                        {
                            using (FileStream fStream = new FileStream(serializationFile, FileMode.Open, FileAccess.Read))
                            {
                                fStream.CopyTo(memStream);
                                memStream.Seek(0, SeekOrigin.Begin);
                                try
                                {
                                    List<Produit> produits = (List<Produit>)formatter.Deserialize(memStream);
                                    lstProduits = produits.FindAll(pr => pr.TypeProduit == Produit.TypeProduitSolvaria.produit);
                                    lstProduitsTotal = new List<Produit>();
                                    lstProduitsTotal.AddRange(lstProduits);
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show(Langue.IsAnglais() ? "Deserialization error" : "Erreur de conversion de fichier", "Attention");
                                }
                            }
                        }
                    }
                }

                
            }

            AfficherFiltre();
            lstProduits = lstProduitsTotal;
            if (cmbCategorie.SelectedIndex > 0 || !string.IsNullOrWhiteSpace(txtCUP.Text) || !string.IsNullOrWhiteSpace(txtFournisseur.Text) || chkAfficherModifier.Checked || chkAfficherModifierInv.Checked || chkAfficherPromotion.Checked || chkAfficherProduitEnLigne.Checked)
            {
                lstProduits = lstProduits.Where(p =>
                                                (cmbCategorie.SelectedIndex > 0 ? p.categorie == Convert.ToInt32(cmbCategorie.SelectedValue) : true) &&
                                                (!string.IsNullOrWhiteSpace(txtCUP.Text) ? p.CUP.ToUpper().Contains(txtCUP.Text.ToUpper()) : true) &&
                                                (!string.IsNullOrWhiteSpace(txtFournisseur.Text) ? p.NumeroFournisseur.ToUpper() == txtFournisseur.Text.ToUpper() : true) &&
                                                (chkAfficherModifier.Checked ? (p.PrixModifie > 0 ||
                                                                                p.CoutModifie > 0 ||
                                                                                p.Longueur != p.LongueurModifie ||
                                                                                p.Largeur != p.LargeurModifie ||
                                                                                p.Style.ToUpper() != p.StyleModifie.ToUpper() ||
                                                                                p.Couleur.ToUpper() != p.CouleurModifie.ToUpper() ||
                                                                                p.Collection.ToUpper() != p.CollectionModifie.ToUpper() ||
                                                                                p.NbrUnite != p.NbrUniteModifie ||
                                                                                p.ContenantTotal != p.ContenantTotalModifie ||
                                                                                p.IdCategorieModifie != p.categorie ||
                                                                                p.IdUniteMesureModifie != p.uniteMesure ||
                                                                                p.NumeroFournisseur.ToUpper() != p.NumeroFournisseurModifie.ToUpper() ||
                                                                                p.DescriptionFrModifie.ToUpper() != p.descriptionFr.ToUpper() ||
                                                                                p.DescriptionAnModifie.ToUpper() != p.descriptionAn.ToUpper() ||
                                                                                p.marquePriveeAn.ToUpper() != p.MarquePriveeAnModifie.ToUpper() ||
                                                                                p.marquePriveeFr.ToUpper() != p.MarquePriveeFrModifie.ToUpper() ||
                                                                                p.DescriptionAnAcomba.ToUpper() != p.DescriptionAcombaAnModifie.ToUpper() ||
                                                                                p.DescriptionFrAcomba.ToUpper() != p.DescriptionAcombaFrModifie.ToUpper() ||
                                                                                p.CodeSolvaria != p.CodeSolvariaModifie ||
                                                                                p.ControleQuantite != p.ControleQuantiteModifie ||
                                                                                p.CUP != p.CupModifie ||
                                                                                p.BoiteParPalette != p.BoiteParPaletteModifie ||
                                                                                p.VenduEnLigne != p.VenduEnLigneModifie ||
                                                                                p.HorsProgramme != p.HorsProgrammeModifie ||
                                                                                p.ConceptF != p.ConceptFModifie ||
                                                                                p.Poid.GetValueOrDefault() != p.PoidsModifie ||
                                                                                p.UniteMesurePoid != p.UniteMesurePoidsModifie ||
                                                                                p.Epaisseur.GetValueOrDefault() != p.EpaisseurModifie ||
                                                                                p.EnMultipleDe.GetValueOrDefault() != p.EnMultipleDeModifie ||
                                                                                p.EstNonTaxable != p.NonTaxableModifie ||
                                                                                p.PDSF.GetValueOrDefault() != p.PDSFModifie ||
                                                                                (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.retrait ? p.Retire || p.Discontinue : false) ||
                                                                                (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.nouveau ? p.NouveauProduit : false) ||
                                                                                p.SelectionnePartiel ||
                                                                                (inventaireEnCours.Type == InventaireUpdate.TypeUpdate.changementcode ? p.NumeroProduitModifie.ToUpper() != p.numero.ToUpper() : false)) : true) &&
                                                (chkAfficherModifierInv.Checked ? p.ModifieDansFiche : true) &&
                                                (chkAfficherPromotion.Checked ? p.EnPromotion : true) &&
                                                (chkAfficherProduitEnLigne.Checked ? p.VenduEnLigne : true)).ToList();
            }
            if (!string.IsNullOrWhiteSpace(txtMotsCles.Text))
            {
                string[] mots = txtMotsCles.Text.Split(' ');
                foreach (string s in mots)
                {
                    lstProduits = lstProduits.Where(p =>
                                                    info.IndexOf(p.numero.ToUpper(),s.ToUpper(),CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) > -1 ||
                                                    info.IndexOf((Langue.IsAnglais() ? p.descriptionAn.ToUpper() : p.descriptionFr.ToUpper()), s.ToUpper(), CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) > -1 ||
                                                    info.IndexOf(p.NumeroProduitModifie.ToUpper(),s.ToUpper(),CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) > -1 ||
                                                    info.IndexOf(p.CodeSolvariaModifie.ToUpper(),s.ToUpper(), CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) > -1).ToList();
                }
            }

            gridControl1.DataSource = lstProduits;
            Cursor = Cursors.Default;
            if (cmbCategorie.SelectedIndex > 0 || !string.IsNullOrWhiteSpace(txtCUP.Text) || !string.IsNullOrWhiteSpace(txtFournisseur.Text) || chkAfficherModifier.Checked || chkAfficherModifierInv.Checked || chkAfficherPromotion.Checked || chkAfficherProduitEnLigne.Checked)
            {
                dgvProduits.ExpandAllGroups();
            }
            RefreshNumberOfSelectedProducts();
        }
        //Search logic
#if false // déjà déclaré dans frmInventaireUpdate.Delegues.cs
        private static int VALIDATION_DELAY;
#endif
        void TimerElapsed(object obj)
         {
            DisposeTimer();
            CheckSyntaxAndReport();
         }
         void DisposeTimer()
         {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
         }
         void CheckSyntaxAndReport()
         {
             if (IsDisposed || !IsHandleCreated) return;
             Invoke(new Action(() =>
             {
                 remplirTblProduit(false);

             }));
         }

         private void TextChangedEventSearch(object sender, EventArgs e)
         {
            Control control = sender as Control;
            if (!control.ContainsFocus)
                return;

            DisposeTimer();
            timer = new System.Threading.Timer(TimerElapsed, null, VALIDATION_DELAY, VALIDATION_DELAY);
         }

        private System.Drawing.Color GetCouleurRensatix()
        {
            return System.Drawing.Color.FromArgb(66, 119, 171);
        }

        private void BloquerChamp()
        {
            txtDescription.Enabled = false;
            chxDateDebut.Enabled = false;
            pnlPromotion.Enabled = false;
            pnlPromotion.Visible = false;
            pnlDescriptionFiltres.Enabled = false;
            BloquerFiltres();
        }

        private void DebloquerChamp()
        {
            txtDescription.Enabled = true;
            chxDateDebut.Enabled = true;
            pnlPromotion.Enabled = true;
            pnlDescriptionFiltres.Enabled = true;
        }

        private void ViderEcran()
        {
            inventaireEnCours = null;
            txtDescription.ResetText();
            txtNumero.ResetText();
            lblNumero.ResetText();
            cmbTypeUpdate.Enabled = true;
            cmbTypeUpdate.SelectedIndex = 0;
            txtFournisseur.ResetText();
            txtNumero.ResetText();
            txtMotsCles.ResetText();
            cmbCategorie.SelectedIndex = 0;
            chkAfficherModifier.Checked = false;
            chkAfficherModifierInv.Checked = false;
            chkAfficherPromotion.Checked = false;
            chkAfficherProduitEnLigne.Checked = false;
            chxDateDebut.Date = DateTime.Now;
            chxDateFinCoutantPromotion.Date = DateTime.Now;
            chxDateFinPromotion.Date = DateTime.Now;
            chxDateDebut.txtDate.ResetText();
            chxDateFinPromotion.txtDate.ResetText();
            chxDateFinCoutantPromotion.txtDate.ResetText();
            txtNomConfiguration.ResetText();
            btnMarchandSelectionnes.Visible = false;
            lblProduitsSelectionnes.ResetText();
            lstProduits = new List<Produit>();
            lstProduitsTotal = new List<Produit>();
            lstProduitUpdate = new List<InventaireUpdate.ProduitUpdate>();
            gridControl1.DataSource = lstProduits;
            qitmEnregistrer.Enabled = false;
            qitmGenererDetaillant.Enabled = false;
            qitmAnnuler.Enabled = false;
            qitmExporter.Enabled = false;
            qitmMAJCatalogueFournisseur.Enabled = false;
            isModify = false;
        }
    }
}
