/*
 * Event handlers for a preparation-slip form cover four jobs: picking the delivery person and the
 * installer, choosing the delivery type, the first display, and closing. Both picker handlers
 * follow the same path. They read a date from a label and open frmRechercheFournService2. On
 * return they write the chosen suppliers into a label, switch the branch (idSuccursale and
 * cmbSuccursale) and refresh lblTypeLivraison. The field typeLivraisonEnCours is shared by all
 * handlers: it feeds the search dialog and the closing check, and it is changed by the type-label
 * click. Closing first checks, over a database connection, that the slip's lines are delivered,
 * and only then offers to save.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using RENSATIX.VirtualMode;
using System;
using System.Data.Common;
using System.Windows.Forms;
using static RENSATIX.Entites.Livraisons;

namespace RENSATIX
{
    public partial class frmBonPreparation : QRibbonForm
    {
        #region Event

        private void btnSelectionLivreur_Click(object sender, EventArgs e)
        {
            DateTime? dateChoisi = null;
            bool livraisonEnBon = false;
            // The flag is set to true ahead of the parse, so it is passed as true to the search
            // dialog whether or not the label holds a date.
            try
            {
                livraisonEnBon = true;
                // If the label text is not a date, Convert.ToDateTime throws FormatException. The
                // catch leaves dateChoisi null, so new DateTime(1, 1, 1) is passed to the dialog
                // instead.
                dateChoisi = Convert.ToDateTime(lblDateLivraison2.Text);
            }
            catch (System.FormatException) { }

            bool pasDEstimeOuAnnule = false;
            // For the delivery person, both livraison and livraisonAvantInstallation set this
            // flag. The installer handler sets it only for livraison.
            if (typeLivraisonEnCours == TypeLivraison.livraison || typeLivraisonEnCours == TypeLivraison.livraisonAvantInstallation)
            {
                pasDEstimeOuAnnule = true;
            }

            int emplacementExpeditionDefaut = GetEmplacementExpeditionDefaut();

            frmRechercheFournService2 f = new frmRechercheFournService2(true, dateChoisi.HasValue ? dateChoisi.Value : new DateTime(1, 1, 1), true, typeLivraisonEnCours, frmRechercheFournService2.AppelerPar.livraison, livraisonEnBon, pasDEstimeOuAnnule, emplacementExpeditionDefaut);
            f.ShowDialog();
            // A null or empty selection means the dialog was left without a choice, and nothing on
            // the form changes.
            if (f.LstFournSelectionne != null && f.LstFournSelectionne.Count > 0)
            {
                dateChoisi = f.DateSelectionne;

                // The branch picked in the dialog replaces the form's branch, and the combo box is
                // synced to the same number.
                if (f.IdSuccursaleSelectionner.HasValue)
                {
                    this.idSuccursale = f.IdSuccursaleSelectionner.Value;
                    this.cmbSuccursale.SelectedValue = idSuccursale;
                }

                // Each supplier adds its number and name followed by a semicolon. For example,
                // suppliers 12 "Alpha" and 40 "Beta" give the Tag "12;40;" and the Text
                // "Alpha;Beta;". NomAffichage is used unless it is null or whitespace, in which
                // case Nom is used.
                string lstNumFourn = string.Empty;
                string lstNomFourn = string.Empty;
                foreach (Comptabilite.Fournisseur fournisseur in f.LstFournSelectionne)
                {
                    lstNumFourn += String.Format("{0};", fournisseur.Numero);
                    lstNomFourn += String.Format("{0};", !string.IsNullOrWhiteSpace(fournisseur.NomAffichage) ? fournisseur.NomAffichage : fournisseur.Nom);
                }
                this.lblLivreur.Tag = lstNumFourn; //Numéro du fournisseur pour le coup de lettre
                this.lblLivreur.Text = lstNomFourn;
                toolTip1.SetToolTip(this.lblLivreur, lstNomFourn);


                this.lblDateLivraison2.Text = dateChoisi.Value.ToLongDateString();

                // The branch is looked up only for a positive idSuccursale. If none is found,
                // lblTypeLivraison keeps its old text.
                Entites.Succursale succursale = null;
                if (this.idSuccursale > 0)
                    succursale = RENSATIX.Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSuccursale);

                // This builds text such as "Type : <type text> (<branch name>)". The branch name
                // goes through ToLowerFirstLetterCapitalize first.
                if (succursale != null)
                    this.lblTypeLivraison.Text = "Type : " + Livraisons.TypeLivraisonToString(typeLivraisonEnCours) + " (" + Methodes.ToLowerFirstLetterCapitalize(succursale.nom) + ")";
            }
        }

        /// <summary>
        /// This mirrors btnSelectionInstalleur's delivery counterpart, but reads and writes
        /// lblDateIns2 and lblFournisseurService. livraisonEnBon stays false here.
        /// </summary>
        private void btnSelectionInstalleur_Click(object sender, EventArgs e)
        {

            DateTime? dateChoisi = null;
            bool livraisonEnBon = false;
            try
            {
                dateChoisi = Convert.ToDateTime(lblDateIns2.Text);
            }
            catch (System.FormatException) { }

            bool pasDEstimeOuAnnule = false;
            if (typeLivraisonEnCours == TypeLivraison.livraison)
            {
                pasDEstimeOuAnnule = true;
            }

            int emplacementExpeditionDefaut = GetEmplacementExpeditionDefaut();

            frmRechercheFournService2 f = new frmRechercheFournService2(true, dateChoisi.HasValue ? dateChoisi.Value : new DateTime(1, 1, 1), true, typeLivraisonEnCours, frmRechercheFournService2.AppelerPar.livraison, livraisonEnBon, pasDEstimeOuAnnule, emplacementExpeditionDefaut);
            f.ShowDialog();
            if (f.LstFournSelectionne != null && f.LstFournSelectionne.Count > 0)
            {
                dateChoisi = f.DateSelectionne;

                if (f.IdSuccursaleSelectionner.HasValue)
                {
                    this.idSuccursale = f.IdSuccursaleSelectionner.Value;
                    this.cmbSuccursale.SelectedValue = idSuccursale;
                }

                string lstNumFourn = string.Empty;
                string lstNomFourn = string.Empty;
                foreach (Comptabilite.Fournisseur fournisseur in f.LstFournSelectionne)
                {
                    lstNumFourn += String.Format("{0};", fournisseur.Numero);
                    lstNomFourn += String.Format("{0};", !string.IsNullOrWhiteSpace(fournisseur.NomAffichage) ? fournisseur.NomAffichage : fournisseur.Nom);
                }
                this.lblFournisseurService.Tag = lstNumFourn; //Numéro du fournisseur pour le coup de lettre
                this.lblFournisseurService.Text = lstNomFourn;
                toolTip1.SetToolTip(this.lblFournisseurService, lstNomFourn);

                this.lblDateIns2.Text = dateChoisi.Value.ToLongDateString();

                Entites.Succursale succursale = null;
                if (this.idSuccursale > 0)
                    succursale = RENSATIX.Entites.Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSuccursale);

                if (succursale != null)
                    this.lblTypeLivraison.Text = "Type : " + Livraisons.TypeLivraisonToString(typeLivraisonEnCours) + " (" + Methodes.ToLowerFirstLetterCapitalize(succursale.nom) + ")";

            }
        }

        /// <summary>
        /// This handler acts only when the form was opened from the menu. Other callers get no
        /// search dialog and no table fill here.
        /// </summary>
        private void frmBonPreparation_Shown(object sender, EventArgs e)
        {
            if (appelePar == AppelePar.menu && action == Action.modification)
            {
                // In modification mode with no slip number, the user must pick a delivery. The
                // number is marked Modified and txtNumero_Validating is called directly with null
                // arguments, so the slip loads as if the user had typed the number.
                if (string.IsNullOrWhiteSpace(this.txtNumero.Text))
                {
                    frmRechercheLivraisonBP f = new frmRechercheLivraisonBP(idTransac);
                    f.ShowDialog();
                    if (!string.IsNullOrWhiteSpace(f.NumeroLivraisonSelectionne))
                    {
                        this.txtNumero.Text = f.NumeroLivraisonSelectionne;
                        this.txtNumero.Modified = true;
                        this.txtNumero_Validating(null, null);
                    }
                    else
                    {
                        // If no delivery is chosen, the header is cleared and locked, and the
                        // table is filled with true.
                        this.ViderChampsEntete();
                        this.BloquerChampEntete();
                        this.RemplirTbl(true);
                    }
                }
            }
            else if (appelePar == AppelePar.menu && action == Action.creation)
            {
                // In creation mode, the current delivery type is applied before the table is
                // filled with false.
                AppliquerChoixLivraison();
                this.RemplirTbl(false);
            }
        }

        #endregion

        /// <summary>
        /// This handler runs when the label is visible or the type is annule. It needs the
        /// "FactureBonDeLivraison" authorization and returns silently if that is refused.
        /// </summary>
        private void lblTypeLivraison_Click(object sender, EventArgs e)
        {
            if (lblTypeLivraison.Visible || typeLivraisonEnCours == TypeLivraison.annule)
            {
                if (!frmAutorisation.Autoriser("FactureBonDeLivraison", ""))
                    return;

                // With delivery tracking turned off in the parameters, the header switches to a
                // combined delivery/installation date and supplier. The schedule-linked panel is
                // hidden and the type becomes desactiver. AppliquerChoixLivraison is not called on
                // this path.
                if ((Singleton.GetInstance as Singleton).Parametre.DesactiverSuiviLivraison)
                {
                    /* Masque le champ "lié à l'horaire"
                     * Conserve le champ Fournisseur et Date en entête
                     */
                    if (Langue.IsAnglais())
                        lblDateIns.Text = "Date Del / Ins";
                    else
                        lblDateIns.Text = "Date Liv / Ins";

                    if (Langue.IsAnglais())
                        libeleInstallation.Text = "Del / Ins";
                    else
                        libeleInstallation.Text = "Liv / Ins";

                    lblDateIns2.Enabled = true;
                    lblFournisseurService.Visible = true;
                    lblDateIns.Visible = true;
                    lblDateIns2.Visible = true;
                    libeleInstallation.Visible = true;

                    pnlLivraisonLieHoraire.Visible = false;
                    typeLivraisonEnCours = TypeLivraison.desactiver;
                }
                else
                {
                    // The transaction is reloaded by idTransac, so frmChoixLivraison sees it
                    // together with the form's current detail lines.
                    Entites.Transaction t = (Singleton.GetInstance as Singleton).GetDatabase.GetFacturation.GetTransactionParId(this.idTransac, null, null, true);

                    frmChoixLivraison f = new frmChoixLivraison(t, this.lstDetails);
                    f.ShowDialog();

                    // A choice of -5 leaves typeLivraisonEnCours unchanged. Any other value is
                    // cast straight to TypeLivraison and then applied.
                    if (f.Choix == -5)
                    {
                        return;
                    }

                    else
                    {
                        this.typeLivraisonEnCours = (TypeLivraison)f.Choix;
                        AppliquerChoixLivraison();
                    }
                }
            }
        }

        /// <summary>
        /// For a slip already saved (idLivraison &gt; 0), a connection is opened only to run
        /// LigneTousLivre with the current type. If that check returns false, closing is refused.
        /// </summary>
        private void frmBonPreparation_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (appelePar == AppelePar.menu && idLivraison > 0)
            {
                Connexion c = new Connexion(true);
                c.MySqlCommande.Connection.Open();

                if (!this.LigneTousLivre(c.MySqlCommande, false, this.typeLivraisonEnCours))
                {
                    e.Cancel = true; //On interdit la fermeture
                    c.MySqlCommande.Connection.Close();
                    c.Dispose();
                }
                else
                {
                    // The save prompt appears only while the save menu item is enabled. If the
                    // user answers Yes and Enregistrer returns false, the close is cancelled.
                    if (this.qitmEnregistrer.Enabled)
                    {
                        string question = "Désirez-vous sauvegarder les modifications apportées au bon de préparation en cours?";
                        if (Langue.IsAnglais())
                            question = "Would you like to save changes made to the current preparation slip?";
                        if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            if (!this.Enregistrer())
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                    c.MySqlCommande.Connection.Close();
                    c.Dispose();
                }
            }
            else if (appelePar == AppelePar.menu && qitmEnregistrer.Enabled)
            {
                string question = "Désirez-vous enregistrer le bon de préparation?";
                if (Langue.IsAnglais())
                    question = "Would you like to save the preparation slip?";
                if (MessageBox.Show(question, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    this.Enregistrer();
                    e.Cancel = true;
                }
            }
        }


        #region MenuToolBar

        /// <summary>
        /// Close raises FormClosing, so this menu item goes through the same delivered-lines check
        /// and save prompt.
        /// </summary>
        private void qitmFermer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        #endregion

        /// <summary>
        /// This releases the designer's component container when disposing, then calls the base
        /// form's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
