/*
 * Fills the controls and grids of the settings form from stored parameters, the shared database
 * access object and a client web service. The environment and online-store loaders each build
 * their own Parametre object, copy stored values into text boxes, combo selections and check
 * boxes, then show, hide or move panels to match the selling mode. ChargerCompagnies gets the
 * company list and licence counts over HTTP and decides whether another company may be added. Most
 * Remplir methods clear a grid, reload a list field, then add that many empty rows, so grid row i
 * is matched with item i of that list field. The branch phone and manager grids read
 * succursaleEnCours, so it must be set before they are called.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.CustomCtrl;
using RENSATIX.Ensemble_produits;
using RENSATIX.Entites;
using RENSATIX.Flickering;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        #region Environnement

        /// <summary>
        /// Loads the price list folder and its mode, then sets up the email section only when the
        /// first entry read from the email file is not blank; in that case the file must return at
        /// least two entries, because index 1 is read without a length check.
        /// </summary>
        private void ChargerEnvironnement()
        {
            Entites.Parametre parm = new Parametre(null, null, true);
            txtListeDePrix.Text = parm.RepertoireListeDePrix;
            chkListePrixMode.Checked = parm.ListePrixModeRepertoire;
            string[] lstAppCourriels = Methodes.LireFichierCourriel();
            if (!string.IsNullOrWhiteSpace(lstAppCourriels[0]))
            {
                Entites.Parametre.PlatformeCourriel platformeCourriel;
                // The TryParse result is ignored: if index 1 does not parse, platformeCourriel
                // keeps default(PlatformeCourriel), the enum's zero value, and both labels show
                // that platform's name.
                Enum.TryParse(lstAppCourriels[1], out platformeCourriel);
                lblEmailSurCePoste.Text = (Langue.IsAnglais() ? "Messaging application configured on this computer : " : "Application de messagerie configurée sur ce poste : ") + Entites.Parametre.PlateformeCourrielToString(platformeCourriel);
                lblEmailSurCePoste.Visible = true;
                btnTesterApplicationCourriel.Text = (Langue.IsAnglais() ? "Test with " : "Test de fonctionnement avec ") + Entites.Parametre.PlateformeCourrielToString(platformeCourriel);
                btnTesterApplicationCourriel.Visible = true;
                // This only ever sets the panel visible and never hides it, so it stays as the
                // designer or an earlier call left it for other platforms.
                if (platformeCourriel == Entites.Parametre.PlatformeCourriel.outlookIntegrer)
                    pnlOutlookIntegrer.Visible = true;
            }

        }

        /// <summary>
        /// Loads the online store settings only when a selling mode other than na is set; the
        /// EasyPost and TPL blocks further down run on their own flags, whatever that mode is.
        /// </summary>
        private void ChargerAPIs()
        {
            Entites.Parametre parm = new Entites.Parametre(null, null, true);
            if (parm.EnLigne != Entites.Parametre.VentesEnLigne.na)
            {
                // Selections are guarded by HasValue for nullable ids and by > 0 for plain ids,
                // because 0 means not set, and in that case the combo keeps its current item. The
                // stored id can only match an item if the combo was bound with a ValueMember
                // beforehand.
                if (parm.GetParamEnLigne.IdVendeurDefaut.HasValue) cmbVendeurEnLigne.SelectedValue = parm.GetParamEnLigne.IdVendeurDefaut.Value;
                if (parm.GetParamEnLigne.IdFraisLivraison > 0) cmbFraisLivraisonEnLigne.SelectedValue = parm.GetParamEnLigne.IdFraisLivraison;
                if (parm.GetParamEnLigne.IdEscompteSurVente > 0) cmbEscompteEnLigne.SelectedValue = parm.GetParamEnLigne.IdEscompteSurVente;
                if (parm.GetParamEnLigne.IdTypeVenteDefaut.HasValue) cmbTypeVenteEnLigne.SelectedValue = parm.GetParamEnLigne.IdTypeVenteDefaut.Value;
                if (parm.GetParamEnLigne.IdModePaiement > 0) cmbModePaiementEnLigne.SelectedValue = parm.GetParamEnLigne.IdModePaiement;
                // A null skips the assignment and keeps the current text; an empty string would
                // still overwrite it.
                if (parm.GetParamEnLigne.Url != null) txtUrlBoutiqueEnLigne.Text = parm.GetParamEnLigne.Url;
                if (parm.GetParamEnLigne.APIPassword != null) txtAPIPassword.Text = parm.GetParamEnLigne.APIPassword;

                if (parm.GetParamEnLigne.UrlBoutique2 != null) txtUrlBoutiqueEnLigne2.Text = parm.GetParamEnLigne.UrlBoutique2;
                if (parm.GetParamEnLigne.APIPasswordBoutique2 != null) txtAPIPassword2.Text = parm.GetParamEnLigne.APIPasswordBoutique2;

                // If LangueBoutique1 matches none of the three values, no radio button is checked
                // here and the group keeps its earlier state; the same applies to store 2 below.
                if (parm.GetParamEnLigne.LangueBoutique1 == Entites.Parametre.ParametreEnLigne.Langue.bilingue)
                    rdnBoutiqueLangueBilingue.Checked = true;
                else if (parm.GetParamEnLigne.LangueBoutique1 == Entites.Parametre.ParametreEnLigne.Langue.francais)
                    rdnBoutiqueLangueFrancais.Checked = true;
                else if (parm.GetParamEnLigne.LangueBoutique1 == Entites.Parametre.ParametreEnLigne.Langue.anglais)
                    rdnBoutiqueLangueAnglais.Checked = true;

                if (parm.GetParamEnLigne.LangueBoutique2 == Entites.Parametre.ParametreEnLigne.Langue.bilingue)
                    rdnBoutiqueLangueBilingue2.Checked = true;
                else if (parm.GetParamEnLigne.LangueBoutique2 == Entites.Parametre.ParametreEnLigne.Langue.francais)
                    rdnBoutiqueLaangueFrancais2.Checked = true;
                else if (parm.GetParamEnLigne.LangueBoutique2 == Entites.Parametre.ParametreEnLigne.Langue.anglais)
                    rdnBoutiqueLangueAnglais2.Checked = true;

                // These are check boxes, not radio buttons, so checking one does not uncheck the
                // other two; only the one that matches the stored SKU mode is set to true.
                if (parm.GetParamEnLigne.SyncSkuVersShopify == Entites.Parametre.ParametreEnLigne.SyncSkuShopify.numeroStock)
                    chkSyncNumeroStockSeulement.Checked = true;
                else if (parm.GetParamEnLigne.SyncSkuVersShopify == Entites.Parametre.ParametreEnLigne.SyncSkuShopify.codeProduit)
                    chkSyncCodeProduitSeulement.Checked = true;
                else if (parm.GetParamEnLigne.SyncSkuVersShopify == Entites.Parametre.ParametreEnLigne.SyncSkuShopify.codeProduitEtNumeroStock)
                    chkSyncCodeEtStock.Checked = true;

                // The receivables account is looked up only for a positive id; the number goes in
                // the text box and the description in the label. The result is used without a null
                // check.
                if (parm.GetParamEnLigne.IdCompteGLARecevoir != null && parm.GetParamEnLigne.IdCompteGLARecevoir.Value > 0)
                {
                    Comptabilite.CompteGL compteGL = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(parm.GetParamEnLigne.IdCompteGLARecevoir.Value, null, null);
                    txtCompteARecevoirEComm.Text = compteGL.Numero;
                    lblCompteARecevoirEComm.Text = compteGL.Description;
                }

                // Unlike the guarded fields above, these flags are copied whether they are true or
                // false, so the boxes always show the stored state.
                chkGestionCourrielParBoutique.Checked = parm.GetParamEnLigne.EnvoyerCourrielParBoutiqueEnLigne;
                chkLocaleCourrielPlanifie.Checked = parm.GetParamEnLigne.CourrielLivraisonLocalePlanifiee;
                chkLocaleCourrielExpedie.Checked = parm.GetParamEnLigne.CourrielLivraisonLocaleExpediee;
                chkLocaleCourrielLivre.Checked = parm.GetParamEnLigne.CourrielLivraisonLocaleLivree;

                chkExterneCourrielRamasse.Checked = parm.GetParamEnLigne.CourrielLivraisonExterneRamassee;
                chkExterneCourrielExpedie.Checked = parm.GetParamEnLigne.CourrielLivraisonExterneExpediee;
                chkExterneCourrielLivre.Checked = parm.GetParamEnLigne.CourrielLivraisonExterneLivree;

                chkCueilletteCourrielPret.Checked = parm.GetParamEnLigne.CourrielCueillettePrete;
                chkCueilletteCourrielCueillie.Checked = parm.GetParamEnLigne.CourrielCeuilletteRamasse;
                chkExclureUniteVenteEtCharacteristique.Checked = parm.GetParamEnLigne.ExclureUniteVenteDescription;
                if (parm.GetParamEnLigne.CourrielRegroupement != null) txtCourrielECommRegroupement.Text = parm.GetParamEnLigne.CourrielRegroupement;
                if (parm.GetParamEnLigne.PasswordCourrielRegroupement != null) txtPasswordCourrielECommRegroupement.Text = parm.GetParamEnLigne.PasswordCourrielRegroupement;

                // When the store is handled by the group or by the main branch, this branch has no
                // URL, API password or SKU sync of its own. Those controls are hidden, and the
                // receivables account panel is moved up to Y = 200, keeping its own X.
                if (parm.EnLigne == Entites.Parametre.VentesEnLigne.parLeRegroupement || parm.EnLigne == Entites.Parametre.VentesEnLigne.parLaSuccursalePrincipale)
                {
                    label179.Visible = false;
                    txtUrlBoutiqueEnLigne.Visible = false;
                    label204.Visible = false;
                    txtAPIPassword.Visible = false;

                    label183.Visible = false;
                    label205.Visible = false;
                    chkExclureUniteVenteEtCharacteristique.Visible = false;
                    pnlSyncShopifySku.Visible = false;
                    pnlCompteARecevoirEComm.Location = new Point(pnlCompteARecevoirEComm.Location.X, 200);
                    pnlCompteARecevoirEComm.Visible = true;
                }
                else if (parm.GetParamEnLigne.TypeSyncBoutique2 == Entites.Parametre.VentesEnLigne.parLeRegroupement)
                {
                    pnlCompteARecevoirEComm.Location = new Point(pnlBoutiqueEnLigne1.Location.X, 200);
                    pnlCompteARecevoirEComm.Visible = true;
                }

                // Reads the parameter held by the Singleton, not the local parm. It runs after the
                // layout branches, so in inventory-only sync the SKU panel and the exclusion box
                // end up hidden whichever branch ran.
                if (Singleton.GetInstance.Parametre.GetParamEnLigne.SynchroniserSeulementInventaire)
                {
                    pnlSyncShopifySku.Visible = false;
                    chkExclureUniteVenteEtCharacteristique.Visible = false;
                }

                //Nouveau regroupement des courriels reliés à le boutique en ligne
                pnlCourrielECommRegroupement.Visible = true;
                // The same mode test as above: in group or main-branch mode the upper store fields
                // are hidden, so the email panel goes to Y = 21; otherwise it sits below them at Y
                // = 255.
                if (parm.EnLigne == Entites.Parametre.VentesEnLigne.parLeRegroupement || parm.EnLigne == Entites.Parametre.VentesEnLigne.parLaSuccursalePrincipale)
                {
                    pnlCourrielECommRegroupement.Location = new Point(pnlCourrielECommRegroupement.Location.X, 21);//Répartir correctement les panels 
                }
                else
                {
                    pnlCourrielECommRegroupement.Location = new Point(pnlCourrielECommRegroupement.Location.X, 255);//Répartir correctement les panels 
                }

                // The label text is replaced only when that flag is false; otherwise it keeps its
                // designer text.
                if (!Singleton.GetInstance.GetSiegeSolvariaActif)
                {
                    if (Langue.IsAnglais()) lblMsgCourrielRegroupement.Text = "Email used for sending automatic notifications to customers";
                    else lblMsgCourrielRegroupement.Text = "Courriel utilisé pour l'envoi de notification automatique aux clients";
                }
            }

            // EasyPost values overwrite the text boxes only when not blank, so an empty key leaves
            // whatever the box already holds.
            if (Singleton.GetInstance.GetEasyPostActif)
            {
                Entites.Parametre.ParametreEasyPost parametreEasyPost = new Entites.Parametre.ParametreEasyPost();
                if (!string.IsNullOrWhiteSpace(parametreEasyPost.APIKey)) txtEasyPostKey.Text = parametreEasyPost.APIKey;
                if (!string.IsNullOrWhiteSpace(parametreEasyPost.TailleEtiquette)) txtFormatEtiquette.Text = parametreEasyPost.TailleEtiquette;
            }

            //TPL
            if (Singleton.GetInstance.GetTplActif)
            {
                // Each TPL text field is filled only when its stored value is not blank. Each
                // product id is resolved to the product's numero only when it has a value above 0.
                Entites.Parametre.ConfigurationTPL configurationTpl = new Entites.Parametre.ConfigurationTPL(null, null, true);
                if (!string.IsNullOrWhiteSpace(configurationTpl.Url))
                {
                    txtUrlTPL.Text = configurationTpl.Url;
                }
                if (!string.IsNullOrWhiteSpace(configurationTpl.Username))
                {
                    txtIdentifiantTPL.Text = configurationTpl.Username;
                }
                if (!string.IsNullOrWhiteSpace(configurationTpl.Password))
                {
                    txtPasswordTPL.Text = configurationTpl.Password;
                }
                if (configurationTpl.IdProduitAdministration.HasValue && configurationTpl.IdProduitAdministration.Value > 0)
                {
                    // The product returned by GetProduitParId is used without a null check, so an
                    // id with no matching product would throw here; the same holds for the next
                    // three lookups.
                    Entites.Produit produitAdministration = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(configurationTpl.IdProduitAdministration.Value);
                    txtCodeProduitFraisAdmin.Text = produitAdministration.numero;
                }
                if (configurationTpl.IdProduitAssurance.HasValue && configurationTpl.IdProduitAssurance.Value > 0)
                {
                    Entites.Produit produitAssurance = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(configurationTpl.IdProduitAssurance.Value);
                    txtCodeProduitFraisAssurance.Text = produitAssurance.numero;
                }
                if (configurationTpl.IdProduitCaution.HasValue && configurationTpl.IdProduitCaution.Value > 0)
                {
                    Entites.Produit produitCaution = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(configurationTpl.IdProduitCaution.Value);
                    txtCodeProduitFraisCaution.Text = produitCaution.numero;
                }
                if (configurationTpl.IdProduitContingence.HasValue && configurationTpl.IdProduitContingence.Value > 0)
                {
                    Entites.Produit produitContingence = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(configurationTpl.IdProduitContingence.Value);
                    txtCodeProduitFraisContingence.Text = produitContingence.numero;
                }
                // The product set is shown by its CodeEnsemble, not by its id.
                if (configurationTpl.IdEnsembleProduit.HasValue && configurationTpl.IdEnsembleProduit.Value > 0)
                {
                    EnsembleProduit ensembleProduit = Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParId(configurationTpl.IdEnsembleProduit.Value);
                    txtCodeEnsembleTPL.Text = ensembleProduit.CodeEnsemble;
                }
            }
        }
        #endregion

        #region Compagnies

        /// <summary>
        /// Counts and lists the client's companies. nbreSurAutoriser starts at 3 and stays 3 when
        /// there is no client id or no client information. compagnies stays empty when the id is
        /// not positive, the response is null or the status is not successful.
        /// </summary>
        private void ChargerCompagnies()
        {
            Parametre parm = new Parametre(null, null, true);

            int nbreSurAutoriser = 3;

            compagnies = new List<Entites.UserSql.CompanyUsager>();
            if (Util.IdClientRensatix > 0)
            {
                Entites.UserSql.Client infoUsager = Entites.UserSql.GetInformationClient(Util.IdClientRensatix);
                if (infoUsager != null)
                {
                    // The second number adds the complete and owner licences, e.g. 2 lite, 3
                    // complete and 1 owner give "2 Lite, 4 full" (or "complète" in French).
                    if (Langue.IsAnglais()) lblNbreLicencesActives.Text = string.Format("{0} Lite, {1} full", infoUsager.NbreLicenceLite, infoUsager.NbreLicenceComplete + infoUsager.NbreLicenceProprietaire);
                    else lblNbreLicencesActives.Text = string.Format("{0} Lite, {1} complète", infoUsager.NbreLicenceLite, infoUsager.NbreLicenceComplete + infoUsager.NbreLicenceProprietaire);

                    decimal cloudStorage = infoUsager.SizeStorageActuel;

                    // The allowed company count from the client record replaces the default of 3;
                    // storage values are shown with two decimals and "GB".
                    nbreSurAutoriser = infoUsager.NbreCompagnie;
                    lblStockageAutorise.Text = infoUsager.SizeStorageMaximum.ToString("N2") + " GB";
                    lblStockageActuel.Text = cloudStorage.ToString("N2") + " GB";
                }
                // .Result on ReadAsAsync blocks the calling thread until the body has been
                // deserialised into the list.
                System.Net.Http.HttpResponseMessage response = Entites.UserSql.GetAllCompagnieParClient(Util.IdClientRensatix);
                if (response != null)
                {
                    if (response.IsSuccessStatusCode)
                        compagnies = response.Content.ReadAsAsync<List<Entites.UserSql.CompanyUsager>>().Result;
                }
            }
            // Sorting by name before the rows are added keeps grid row i in line with
            // compagnies[i].
            compagnies = compagnies.OrderBy(c => c.NomCompagnie).ToList();
            //Liste des compagnies active
            dgvCompagnies.Rows.Clear();
            if (compagnies.Count > 0)
            {
                // Rows.Add(count) creates empty rows only; an empty list adds none, since Add with
                // 0 is skipped.
                dgvCompagnies.Rows.Add(compagnies.Count);
                dgvCompagnies.ClearSelection();
            }

            lblNbreCompagniesActives.Text = compagnies.Count.ToString();
            lblNbreCompagniesAutorisees.Text = nbreSurAutoriser.ToString();

            // The button is only ever enabled here, never disabled: 2 companies with 3 allowed
            // enables it, while 3 of 3 leaves it as it was.
            if (compagnies.Count < nbreSurAutoriser)
            {
                btnAjouterCompagnie.Enabled = true;
            }
        }
        #endregion

        #region Recevable et Payable

        /// <summary>
        /// Switches the receivable section between editing and browsing: true enables the currency,
        /// account text box and account search and disables Add and Delete; false does the reverse,
        /// so the two sets are never enabled together.
        /// </summary>
        private void ReceivableFieldsEnableState(Boolean state)
        {
            cmbDeviseRecevable.Enabled = state;
            btnAjouterRecevable.Enabled = !state;
            btnSupprimerRecevable.Enabled = !state;
            txtARecevoir.Enabled = state;
            btnRechercherCompteARecevoir.Enabled = state;
        }

        /// <summary>
        /// Same toggle for the payable section: true enables currency, amount account and search,
        /// while Add and Delete take the opposite state.
        /// </summary>
        private void PayableFieldsEnableState(Boolean state)
        {
            cmbDevisePayable.Enabled = state;
            btnAjouterPayable.Enabled = !state;
            btnSupprimerPayable.Enabled = !state;
            txtAPayer.Enabled = state;
            btnRechercherAPayer.Enabled = state;
        }
        #endregion

        #region Dgv Telephone

        /// <summary>
        /// Does not reload lstTelephonesEnCours; it sizes the grid from the list as it stands, so
        /// the caller must fill that list first.
        /// </summary>
        private void RemplirTblTelephones(int idPram)
        {
            dgvTelephonesCompagnies.Rows.Clear();
            if (lstTelephonesEnCours.Count > 0) dgvTelephonesCompagnies.Rows.Add(lstTelephonesEnCours.Count);
            dgvTelephonesCompagnies.ClearSelection();
        }
        #endregion

        #region Mode de paiement

        /// <summary>
        /// Reloads the payment modes from the database with false as the argument before sizing the
        /// grid, so the grid always matches the current lstModePaiements.
        /// </summary>
        private void RemplirTblModePaiement()
        {
            dgvModePaiement.Rows.Clear();
            lstModePaiements = Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(false);
            if (lstModePaiements.Count > 0) dgvModePaiement.Rows.Add(lstModePaiements.Count);
            dgvModePaiement.ClearSelection();
        }
        #endregion

        #region Terminal Point de Paiement

        /// <summary>
        /// The in-use column is shown only when at least one terminal exists and is hidden when the
        /// list is empty.
        /// </summary>
        private void RemplirTblTerminaux()
        {
            dgvTerminaux.Rows.Clear();
            lstTerminauxPaiements = Singleton.GetInstance.GetDatabase.GetPOS.GetLstTerminaux(false);
            if (lstTerminauxPaiements.Count > 0)
            {
                dgvTerminaux.Rows.Add(lstTerminauxPaiements.Count);
                ColUtiliseParTerminaux.Visible = true;
            }
            else
            {
                ColUtiliseParTerminaux.Visible = false;
            }
            dgvTerminaux.ClearSelection();
        }
        #endregion

        #region Mode de Paiement Recevable
        /// <summary>
        /// DisplayMember and ValueMember are set before DataSource so the binding uses them. The
        /// list holds the payment modes not yet enabled for the selected receivable, and 0 is
        /// passed when no receivable is selected.
        /// </summary>
        private void RemplirMDRcevable()
        {
            cmbModePaiementRecevable.DisplayMember = "Nom";
            cmbModePaiementRecevable.ValueMember = "IdModePaiement";
            cmbModePaiementRecevable.DataSource = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstModePaiementNonActiverAuRecevale(cmbRecevableComptabilite.SelectedValue != null ? Convert.ToInt32(cmbRecevableComptabilite.SelectedValue) : 0);
        }
        #endregion

        #region Mode de Paiement Payable
        /// <summary>
        /// The payable counterpart: it lists the modes not yet enabled for the selected payable,
        /// and 0 is passed when none is selected.
        /// </summary>
        private void RemplirMDPayable()
        {
            cmbMDPaiementPayable.DisplayMember = "Nom";
            cmbMDPaiementPayable.ValueMember = "IdModePaiement";
            cmbMDPaiementPayable.DataSource = Singleton.GetInstance.GetDatabase.GetPayable.GetLstModePaiementNonActiverAuPayable(cmbPayableComptabilite.SelectedValue != null ? Convert.ToInt32(cmbPayableComptabilite.SelectedValue) : 0);
        }
        #endregion

        #region Dgv Devise

        /// <summary>
        /// Reloads only the active currencies, so row i of dgvDeviseActive matches
        /// lstDevisesActive[i].
        /// </summary>
        private void RemplirTblDeviseActive()
        {
            dgvDeviseActive.Rows.Clear();
            lstDevisesActive = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            if (lstDevisesActive.Count > 0) dgvDeviseActive.Rows.Add(lstDevisesActive.Count);
            dgvDeviseActive.ClearSelection();
        }
        #endregion

        #region Dgv Succursale

        /// <summary>
        /// Uses the display-oriented branch list; the grid rows are created empty and line up by
        /// index with lstSuccursales.
        /// </summary>
        private void RemplirTblSuccursale()
        {
            dgvSuccursales.Rows.Clear();
            lstSuccursales = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursalePourAffichage();
            if (lstSuccursales.Count > 0) dgvSuccursales.Rows.Add(lstSuccursales.Count);
            dgvSuccursales.ClearSelection();
        }
        #endregion

        #region Dgv Telephones Succursale
        /// <summary>
        /// Dereferences succursaleEnCours.numero, so a current branch must be set before this call
        /// or it throws.
        /// </summary>
        private void RemplirTblTelephonesSuccursale()
        {
            dgvTelephonesSuccursale.Rows.Clear();
            lstTelephonesSuccursaleEnCours = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstTelephonesParSuccursale(succursaleEnCours.numero);
            if (lstTelephonesSuccursaleEnCours.Count > 0) dgvTelephonesSuccursale.Rows.Add(lstTelephonesSuccursaleEnCours.Count);
            dgvTelephonesSuccursale.ClearSelection();
        }
        #endregion

        #region Dgv Responsable Succursale
        /// <summary>
        /// Reads the same current branch as the phone grid, listing its managers for display.
        /// </summary>
        private void RemplirTblResponsableSuccursale()
        {
            dgvResponsables.Rows.Clear();
            lstResponsables = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstResponsableParSuccursalePourAffichage(succursaleEnCours.numero);
            if (lstResponsables.Count > 0) dgvResponsables.Rows.Add(lstResponsables.Count);
            dgvResponsables.ClearSelection();
        }
        #endregion

        #region Dgv EntrepotDesservi Succursale
        /// <summary>
        /// Takes the branch id as a parameter instead of reading succursaleEnCours, and passes
        /// false and two nulls to the lookup.
        /// </summary>
        private void RemplirTblEntrepotDesservi(int idsuccursale)
        {
            dgvEntrepot.Rows.Clear();
            lstEntrepotDesservis = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstEntrepotDesservi(idsuccursale, false, null, null);
            if (lstEntrepotDesservis.Count > 0) dgvEntrepot.Rows.Add(lstEntrepotDesservis.Count);
            dgvEntrepot.ClearSelection();
        }
        #endregion

        #region Favoris Adresse Livraison

        /// <summary>
        /// DataSource is cleared first to drop the old binding. A placeholder with id 0 ("New
        /// address" or "Nouvelle adresse") is inserted at index 0, so the first item is always that
        /// entry and a selected value of 0 means a new address.
        /// </summary>
        private void RemplirCmbAdresseLivraison()
        {
            cmbAdresseLivraison.DataSource = null;
            List<Entites.Parametre.AdresseLivraison> lstAdresseLivrarison = Singleton.GetInstance.GetDatabase.GetAdresseLivraison.GetLstAdrLivraison();
            lstAdresseLivrarison.Insert(0, new Entites.Parametre.AdresseLivraison(0, Langue.IsAnglais() ? "New address" : "Nouvelle adresse", null, null, null));
            cmbAdresseLivraison.DisplayMember = "AdresseLivraison1";
            cmbAdresseLivraison.ValueMember = "IdAdresseLivraison";
            cmbAdresseLivraison.DataSource = lstAdresseLivrarison;
        }
        #endregion
        #region Dgv Divison
        /// <summary>
        /// Reloads divisions with false as the argument; the empty rows line up by index with
        /// lstDivisions.
        /// </summary>
        private void RemplirTblDivision()
        {
            dgvDivisions.Rows.Clear();
            lstDivisions = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(false);
            if (lstDivisions.Count > 0) dgvDivisions.Rows.Add(lstDivisions.Count);
            dgvDivisions.ClearSelection();
        }
        #endregion
    }
}
