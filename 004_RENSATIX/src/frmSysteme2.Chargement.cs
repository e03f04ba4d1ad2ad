/*
 * Prepares the system-settings form before any saved values are edited. It registers the input
 * controls with an EvenementControle and shows or hides tabs and panels according to the
 * singleton's active modules, the client's grouping, the online-sales mode and the user's
 * permissions. It also fills the lookup combo boxes from the database, from enums and from
 * installed printers. The change handlers are attached only after these data sources are bound, so
 * the binding itself does not reach them. Company data is then loaded or a requested tab is
 * selected. At the very end, isModify and the save and cancel buttons are reset, so the form opens
 * unmodified whatever events fired while it was being filled.
 */
using Qios.DevSuite.Components.Ribbon;
using ControlesRensatix;
using Google.Apis.Storage.v1.Data;
using MailKit.Net.Pop3;
using Microsoft.Web.WebView2.Core;
using RENSATIX.Entites;
using RENSATIX.Etiquettes;
using RENSATIX.Properties;
using Syncfusion.Pdf.Exporting.XPS.Implementation.XmlSerialization;
using Syncfusion.Windows.Forms.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using GOOGLE = Google.Cloud.Storage.V1;
using static RENSATIX.Comptabilite.ModePaiement;
using TypeTelephone = RENSATIX.Entites.Parametre.TypeTelephone;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        /// <summary>
        /// The argument picks the opening. defaut loads the company information, facturation2
        /// selects the second billing tab, and environnement leaves only the environment tab
        /// visible; any other value skips all three branches. The steps run in a fixed order:
        /// visibility rules, then combo data, then handlers, then tab selection, then permission
        /// hiding. A later step can override an earlier one, as happens with tabAPIS and
        /// tabParametreDefaut, so moving a block changes what the user finally sees.
        /// </summary>
        private void Chargement(frmSysteme2.OngletOuverture ongletOuverture)
        {
            // The form itself is passed to the EvenementControle constructor, and the inputs are
            // then handed over in one ActiverEntree call. A new input that should take part in
            // this registration must be appended to this argument list. The change handlers
            // attached further down are a separate registration and do not replace it.
            EvenementControle moniteur = new EvenementControle(this);
            moniteur.ActiverEntree(txtAdresseCompagnie, txtCodePostalCompagnie, txtCourrielCompagnie, txtNomCompagnie, txtSiteWebCompagnie, txtVilleCompagnie, cmbLangueCompagnie, cmbPaysCompagnie, cmbProvinceCompagnie, cmbDeviseComptabilite, cmbRecevableComptabilite, cmbDeviseRecevable, txtARecevoir, txtArrondissement, txtDepot, label419, txtEscPourPaiement, txtInterets, cmbModePaiementRecevable, txtCompteMDRecevable, txtModePaiement, cmbTypeModePaiement, txtValeurCertificatCadeau, txtDevise, txtCompteVariation, txtCompteGainsPerte, txtNomSuccursale, txtAdresseSuccursale, txtVilleSuccursale, cmbPaysSuccursale, cmbProvinceSuccursale, txtCodePostalSuccursale, cmbLangueSuccursale, cmbImpCueilletteDefaut, cmbImpEtiDefaut, cmbImpLivraisonDefaut, cmbImpRecuDefaut, cmbModeleEtiDefaut, txtFolio, txtNoInstitution, txtNomMembre, txtNomInstitution, txtUsagerResponsable, txtDepotEchantillon, txtGrTxRecevable, txtTermePaiementRecevable, txtExemptionTaxeRecevable, cmbRecevableDefaut, txtCourriel, txtNomAffichageCourriel, txtHost, numPort, txtUsernameCourriel, txtPasswordCourriel, cmbPayableComptabilite, cmbPayableDefaut, cmbDeviseComptabilite, txtAPayer, txtEscomptePayable, txtTransportPayable, txtGrTxPayable, cmbMDPaiementPayable, txtCompteMDPayable, cmbDevisePayable, txtEscomptePosePayable, nupSocieteAppelDeService, nupSocieteBonDeCommande, nupSocieteBonDeRequisition, nupSocieteFacture, nupSocieteStock, nupTransaction, txtRBQ, txtTPS, txtTVP, txtNEQ, txtNoCompteARC, nbrDernierMois, nupFactureNombreCopies, txtFactureNumeroVenteDirecte, txtMargeProfit, txtPourcentageDepotMinimalFabricationExpedition, cmbSuccAFactCommande, cmbSuccursaleCommande, cmbAdresseLivraison, txtAdresseLivraison, txtAdresseLivraison2, txtAdresseLivraison3, dtpLivExpedie.txtDate, cmbVendeurEnLigne, cmbFraisLivraisonEnLigne, cmbTypeVenteEnLigne, cmbModePaiementEnLigne, cmbChequeEcriture, cmbChequeFournisseur, txtNomAbrege, txtComptePourDescrip, txtComptePourMateriauxForfaitaire, txtComptePourInstallationForfaitaire, txtCompteBNR, txtFraisRetourPayable, txtUrlBoutiqueEnLigne, txtAdresseIP, txtPort, txtIdentifiantRensatix, txtOutlet, txtNumeroOSR, txtUsagerOSR, txtAPIPassword, chkListePrixMode, txtCodeProduitEnsemble, txtCodeProduitRetour, chkAfficherCodeRetourTransactions, chkCouleurCategorieHoraire, txtProduitFraisTransport, txtCompteConversion, txtEasyPostKey, txtUrlBoutiqueEnLigne2, txtAPIPassword2, txtLatitudeSuccursale, txtLongitudeSuccursale, txtFormatEtiquette, chkGestionCourrielParBoutique, chkLocaleCourrielPlanifie, chkLocaleCourrielExpedie, chkLocaleCourrielLivre, chkExterneCourrielRamasse, chkExterneCourrielExpedie, chkExterneCourrielLivre, chkCueilletteCourrielPret, chkCueilletteCourrielCueillie, chkExclureUniteVenteEtCharacteristique, txtCompteARecevoirEComm, txtCourrielECommRegroupement, txtPasswordCourrielECommRegroupement, cmbEscompteEnLigne, nupSocieteBonRetourClient, txtSiteWebSuccursale, txtNomDivision, txtAdresseDivision, txtVilleDivision, cmbPaysDivision, cmbProvinceDivision, txtCodePostalDivision, txtCourrielDivision, txtSiteWebDivision, cmbEmplacementCueillette, cmbEmplacementInstallation, cmbEmplacementLivraison, cmbCodeEscompteNonTaxable, cmbCodeEscompteTaxable, chkAuthentificationModerne, txtClientIDCourriel, txtTenantIDCourriel, txtClientSecretKeyCourriel, cmbTypeCarte, txtRetenue, chkCacherCoutBonCommande, txtUrlTPL, txtIdentifiantTPL, txtPasswordTPL, txtCodeProduitFraisAdmin, txtCodeProduitFraisAssurance, txtCodeProduitFraisCaution, txtCodeProduitFraisContingence, txtCodeEnsembleTPL);
            // Both tooltip texts are chosen once, at load time, from Langue.IsAnglais(); nothing
            // in this method updates them afterwards.
            toolTip1.SetToolTip(btnAjouterRecevable, Langue.IsAnglais() ? "Create a new receivable" : "Créer un nouveau recevable");
            toolTip1.SetToolTip(btnSupprimerRecevable, Langue.IsAnglais() ? "Delete this receivable" : "Supprimer ce recevable");

            // The address is appended only when a user is logged in and the address is not blank.
            // It is lowered, wrapped in parentheses and placed on a new line after the checkbox's
            // existing text, so the box shows two lines.
            if (Auth.Usager != null && !String.IsNullOrWhiteSpace(Auth.Usager.Courriel))
            {
                chkUtiliserCourrielUsager.Text += Environment.NewLine + "(" + Auth.Usager.Courriel.ToLower() + ")";
            }

            if (Langue.IsAnglais())
            {
                // These two labels are moved and given an 80 by 1 size only when the interface is
                // in English; in French they keep their existing position and size.
                label232.Location = new Point(178, 24);
                label233.Location = new Point(375, 24);
                label232.Size = new Size(80, 1);
                label233.Size = new Size(80, 1);
            }
            // The shipped-delivery date picker starts at the current date and time, so it holds a
            // value before any saved settings are read into the form.
            dtpLivExpedie.Date = DateTime.Now;

            //Affichage de l'onglet du regroupement si la synchronisation des produits du regroupement est active
            if (Entites.Singleton.GetInstance.SynchronisationProduitRegroupement)
            {
                tabSolvaRia.TabVisible = true;
                // The tab caption is the display name of the grouping the client belongs to,
                // produced by RegroupementToString, rather than fixed text.
                tabSolvaRia.Text = RENSATIX.Comptabilite.Client.ControleRensatix.RegroupementToString(RENSATIX.Entites.Singleton.GetInstance.RegroupementDuClient);
            }

            // The sharing consent button is shown only for the solvaria grouping.
            if (Entites.Singleton.GetInstance.RegroupementDuClient == ControleRensatix.Regroupement.solvaria) // 19-02-2021: Ajout invisible du bouton Partage / Regroupement
            {
                // The button and label191 are only made visible here; for any other grouping this
                // method leaves them unchanged.
                btnConsentementPartageSolvaria.Visible = true;
                label191.Visible = true;
            }

            //Gestion de l'onglet Commande en lignes 26/11/2020
            var entLigne = new Entites.Parametre(null, null, true);
            if (entLigne.EnLigne == Entites.Parametre.VentesEnLigne.parLeMarchand)
            {
                // In merchant mode the e-branch tab is shown and the panel for grouping-run online
                // settings is hidden.
                tabESuccursale.TabVisible = true;

                PnlParamMarchandPourEnLigneRegroupement.Visible = false;
                // When the solvaria head office is active, the merchant configures the grouping's
                // delivery zone instead of using the second order tab.
                if (Entites.Singleton.GetInstance.GetSiegeSolvariaActif)
                {
                    btnConfigurerZoneLivraisonRegroupement.Visible = true;
                    tabCommandeEnLigne2.TabVisible = false;
                }
            }
            else if (entLigne.EnLigne == Entites.Parametre.VentesEnLigne.parLeRegroupement || entLigne.EnLigne == Entites.Parametre.VentesEnLigne.parLaSuccursalePrincipale)
            {
                // When the grouping or main branch runs the store, the first store panel and the
                // second online-order tab are hidden, while the first online-order tab stays
                // visible.
                pnlBoutiqueEnLigne1.Visible = false;
                tabCommandeEnLigne2.TabVisible = false;
            }
            else
            {
                // With no online-sales mode, both online-order tabs are hidden.
                tabCommandeEnLigne.TabVisible = false;
                tabCommandeEnLigne2.TabVisible = false;
            }

            // The EasyPost and TPL configuration tabs stay only when their module is active in the
            // singleton.
            if (!Singleton.GetInstance.GetEasyPostActif)
                tabEasyPost.TabVisible = false;

            if (!Singleton.GetInstance.GetTplActif)
                tabConfigTPL.TabVisible = false;

            // This line only makes the second store panel visible; when the multichannel module is
            // off, its visibility is left unchanged.
            if (Singleton.GetInstance.GetModuleMultiCanauxActif)
                pnlBoutiqueEnLigne2.Visible = true;

            // The API tab is hidden only when all three are absent: EasyPost off, TPL off and
            // EnLigne exactly na. For example, with EasyPost and TPL off but EnLigne set to
            // parLeMarchand, the tab stays visible. The permission block further down can still
            // hide it.
            if (!Singleton.GetInstance.GetEasyPostActif && !Singleton.GetInstance.GetTplActif && entLigne.EnLigne == Entites.Parametre.VentesEnLigne.na)
            {
                tabAPIS.TabVisible = false;
            }

            if (!Singleton.GetInstance.GetModulePosActif)
            {
                tabInventaireSuccursale.TabVisible = false;
            }

            // The supplier exclusion button is shown for every grouping except solvaria.
            if (Entites.Singleton.GetInstance.RegroupementDuClient != ControleRensatix.Regroupement.solvaria)
                btnExclureFournisseur.Visible = true;

            //Gestion de onglet frais de transport
            if (!Singleton.GetInstance.GetModuleDistributeurActif)
                pnlFraisTransport.Visible = false;
            // Countries are read once. The same list backs the company combo directly and is
            // copied for the branch and division combos. Display and autocomplete use NomAn or
            // NomFr depending on the language, while the selected value is IdPays.
            var result = Singleton.GetInstance.GetDatabase.GetPays.GetLstPays();
            this.cmbPaysCompagnie.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            this.cmbPaysCompagnie.ValueMember = "IdPays";
            this.cmbPaysCompagnie.DataSource = result;
            AutoCompleteStringCollection col = new AutoCompleteStringCollection();
            // The autocomplete source is built from the same language column as DisplayMember, so
            // text the user types matches the names shown in the list.
            col.AddRange(Langue.IsAnglais() ? result.Select(p => p.NomAn).ToArray() : result.Select(p => p.NomFr).ToArray());
            this.cmbPaysCompagnie.AutoCompleteCustomSource = col;

            // GetRange(0, Count) makes a new list holding the same country objects. Combos bound
            // to one list instance share a single CurrencyManager in the form's BindingContext.
            // Without this copy, choosing a branch country would also move the company's
            // selection.
            var resultPaysSuccursale = result.GetRange(0, result.Count);
            this.cmbPaysSuccursale.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            this.cmbPaysSuccursale.ValueMember = "IdPays";
            this.cmbPaysSuccursale.DataSource = resultPaysSuccursale;
            col = new AutoCompleteStringCollection();
            col.AddRange(Langue.IsAnglais() ? resultPaysSuccursale.Select(p => p.NomAn).ToArray() : resultPaysSuccursale.Select(p => p.NomFr).ToArray());
            this.cmbPaysSuccursale.AutoCompleteCustomSource = col;

            // The division combo gets a third list instance for the same reason, so its country
            // selection stays independent of the company and branch combos.
            var resultPaysDivision = result.GetRange(0, result.Count);
            this.cmbPaysDivision.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            this.cmbPaysDivision.ValueMember = "IdPays";
            this.cmbPaysDivision.DataSource = resultPaysDivision;
            col = new AutoCompleteStringCollection();
            col.AddRange(Langue.IsAnglais() ? resultPaysDivision.Select(p => p.NomAn).ToArray() : resultPaysDivision.Select(p => p.NomFr).ToArray());
            this.cmbPaysDivision.AutoCompleteCustomSource = col;

            // Provinces are fetched for the company combo's current value, which right after
            // binding is the first country in the list. If that list were empty, SelectedValue
            // would be null and Convert.ToInt32 would pass 0. All three country combos start on
            // the first country, so at load the branch and division provinces match their own
            // country combos.
            var resultProvince = Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(cmbPaysCompagnie.SelectedValue));
            this.cmbProvinceCompagnie.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            this.cmbProvinceCompagnie.ValueMember = "IdProvince";
            this.cmbProvinceCompagnie.DataSource = resultProvince;
            col = new AutoCompleteStringCollection();
            col.AddRange(Langue.IsAnglais() ? resultProvince.Select(p => p.NomAn).ToArray() : resultProvince.Select(p => p.NomFr).ToArray());
            this.cmbProvinceCompagnie.AutoCompleteCustomSource = col;

            // Province lists are copied for the branch and division combos, again so that the
            // three province selections do not move together.
            var resultCopieProvince = resultProvince.GetRange(0, resultProvince.Count);
            this.cmbProvinceSuccursale.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            this.cmbProvinceSuccursale.ValueMember = "IdProvince";
            this.cmbProvinceSuccursale.DataSource = resultCopieProvince;
            col = new AutoCompleteStringCollection();
            col.AddRange(Langue.IsAnglais() ? resultCopieProvince.Select(p => p.NomAn).ToArray() : resultCopieProvince.Select(p => p.NomFr).ToArray());
            this.cmbProvinceSuccursale.AutoCompleteCustomSource = col;

            var resultProvinceDivision = resultProvince.GetRange(0, resultProvince.Count);
            this.cmbProvinceDivision.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            this.cmbProvinceDivision.ValueMember = "IdProvince";
            this.cmbProvinceDivision.DataSource = resultProvinceDivision;
            col = new AutoCompleteStringCollection();
            col.AddRange(Langue.IsAnglais() ? resultProvinceDivision.Select(p => p.NomAn).ToArray() : resultProvinceDivision.Select(p => p.NomFr).ToArray());
            this.cmbProvinceDivision.AutoCompleteCustomSource = col;

            // The ID column is typed int: Mono finds the row of SelectedValue by Equals, and the
            // enum integer set there does not equal a string "1".
            System.Data.DataTable tb = new System.Data.DataTable();
            tb.Columns.Add("ID", typeof(int));
            tb.Columns.Add("Description");
            // Enum.GetValues returns the languages in ascending order of their numeric values.
            // Each row stores that integer in the typed ID column and the label from
            // LangueToString.
            foreach (Entites.Parametre.Langue lng in Enum.GetValues(typeof(Entites.Parametre.Langue)).Cast<Entites.Parametre.Langue>())
            {
                tb.Rows.Add((int)lng, Entites.Parametre.LangueToString(lng));
            }

            this.cmbLangueCompagnie.DisplayMember = "Description";
            this.cmbLangueCompagnie.ValueMember = "ID";
            this.cmbLangueCompagnie.DataSource = tb;

            // The branch language combo gets a fresh table rather than the one bound above. Two
            // combos bound to one table would share a CurrencyManager, and their selections would
            // move together.
            tb = new System.Data.DataTable();
            tb.Columns.Add("ID", typeof(int));
            tb.Columns.Add("Description");
            foreach (Entites.Parametre.Langue lng in Enum.GetValues(typeof(Entites.Parametre.Langue)).Cast<Entites.Parametre.Langue>())
            {
                tb.Rows.Add((int)lng, Entites.Parametre.LangueToString(lng));
            }

            this.cmbLangueSuccursale.DisplayMember = "Description";
            this.cmbLangueSuccursale.ValueMember = "ID";
            this.cmbLangueSuccursale.DataSource = tb;

            tb = new System.Data.DataTable();
            tb.Columns.Add("ID");
            tb.Columns.Add("Description");
            // Phone types are ordered by their integer value and written as value-and-label rows.
            // This table feeds the type column of the company phone grid.
            foreach (var type in Enum.GetValues(typeof(Entites.Parametre.TypeTelephone)).Cast<Entites.Parametre.TypeTelephone>().OrderBy(t => (int)t))
                tb.Rows.Add((int)type, Entites.Parametre.TypeTelephoneToString(type));

            // ColTypePhone is a grid column, so this table is what its cells use to turn a stored
            // ID into the label shown.
            this.ColTypePhone.DisplayMember = "Description";
            this.ColTypePhone.ValueMember = "ID";
            this.ColTypePhone.DataSource = tb;

            // The branch and division phone grids each get their own table built the same way, so
            // the three grids do not share one binding source.
            tb = new System.Data.DataTable();
            tb.Columns.Add("ID");
            tb.Columns.Add("Description");
            foreach (var type in Enum.GetValues(typeof(Entites.Parametre.TypeTelephone)).Cast<Entites.Parametre.TypeTelephone>().OrderBy(t => (int)t))
                tb.Rows.Add((int)type, Entites.Parametre.TypeTelephoneToString(type));

            this.colTypeTelephoneSuccursale.DisplayMember = "Description";
            this.colTypeTelephoneSuccursale.ValueMember = "ID";
            this.colTypeTelephoneSuccursale.DataSource = tb;

            tb = new System.Data.DataTable();
            tb.Columns.Add("ID");
            tb.Columns.Add("Description");
            foreach (var type in Enum.GetValues(typeof(Entites.Parametre.TypeTelephone)).Cast<Entites.Parametre.TypeTelephone>().OrderBy(t => (int)t))
                tb.Rows.Add((int)type, Entites.Parametre.TypeTelephoneToString(type));

            this.colTypeTelephoneDivision.DisplayMember = "Description";
            this.colTypeTelephoneDivision.ValueMember = "ID";
            this.colTypeTelephoneDivision.DataSource = tb;


            // Each currency combo makes its own call to GetLstDeviseActive. Each therefore gets a
            // separate list and keeps its own selection, with IdDevise as the value and
            // ComboBoxDisplayMember as the text.
            this.cmbDeviseComptabilite.DisplayMember = "ComboBoxDisplayMember";
            this.cmbDeviseComptabilite.ValueMember = "IdDevise";
            this.cmbDeviseComptabilite.DataSource = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();

            this.cmbDeviseRecevable.DisplayMember = "ComboBoxDisplayMember";
            this.cmbDeviseRecevable.ValueMember = "IdDevise";
            this.cmbDeviseRecevable.DataSource = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();

            this.cmbDevisePayable.DisplayMember = "ComboBoxDisplayMember";
            this.cmbDevisePayable.ValueMember = "IdDevise";
            this.cmbDevisePayable.DataSource = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();

            tb = new System.Data.DataTable();
            tb.Columns.Add("ID", typeof(int));
            tb.Columns.Add("Description");
            // Payment types are ordered by their translated label, so the list reads
            // alphabetically in the current language, while ID keeps the enum's integer. A given
            // type can therefore sit at a different index in French and English, and code should
            // select it by value rather than by index.
            foreach (var type in Enum.GetValues(typeof(ModePaiement.Type)).Cast<ModePaiement.Type>().OrderBy(mp => ModePaiement.TypePaiementToString(mp)))
                tb.Rows.Add((int)type, ModePaiement.TypePaiementToString(type));

            this.cmbTypeModePaiement.DisplayMember = "Description";
            this.cmbTypeModePaiement.ValueMember = "ID";
            this.cmbTypeModePaiement.DataSource = tb;

            tb = new System.Data.DataTable();
            tb.Columns.Add("ID", typeof(int));
            tb.Columns.Add("Description");
            // Card types follow the same pattern: rows sorted by translated label, ID holding the
            // enum integer.
            foreach (var type in Enum.GetValues(typeof(TypeDeCarte)).Cast<TypeDeCarte>().OrderBy(mp => ModePaiement.TypeCarteToString(mp)))
                tb.Rows.Add((int)type, ModePaiement.TypeCarteToString(type));

            this.cmbTypeCarte.DisplayMember = "Description";
            this.cmbTypeCarte.ValueMember = "ID";
            this.cmbTypeCarte.DataSource = tb;

            // Index 0 of each printer combo is an empty string, which offers the choice of no
            // default printer. These combos are filled through Items rather than DataSource, so
            // they hold plain entries instead of bound objects.
            cmbImpCueilletteDefaut.Items.Add(string.Empty);
            cmbImpEtiDefaut.Items.Add(string.Empty);
            cmbImpLivraisonDefaut.Items.Add(string.Empty);
            cmbImpRecuDefaut.Items.Add(string.Empty);
            // The four printer combos receive identical lists, in the order
            // PrinterSettings.InstalledPrinters returns the installed printer names.
            foreach (var printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                cmbImpCueilletteDefaut.Items.Add(printer);
                cmbImpEtiDefaut.Items.Add(printer);
                cmbImpLivraisonDefaut.Items.Add(printer);
                cmbImpRecuDefaut.Items.Add(printer);
            }

            var lmodele = Singleton.GetInstance.GetDatabase.GetEtiquette.GetLstModeleEtiquettes();
            // A blank template with IdModele 0 is inserted at the top, so choosing it gives
            // SelectedValue 0 and an empty name in the default label template combo.
            lmodele.Insert(0, new ModeleEtiquette(0, String.Empty));
            this.cmbModeleEtiDefaut.DisplayMember = "NomModele";
            this.cmbModeleEtiDefaut.ValueMember = "IdModele";
            this.cmbModeleEtiDefaut.DataSource = lmodele;

            // Both branch combos start with an empty entry, followed by branch names in the order
            // GetLstSuccursalePourAffichage returns them. Index n (n of 1 or more) is therefore
            // the n-th branch in that list.
            cmbSuccursaleCommande.Items.Add(string.Empty);
            cmbSuccAFactCommande.Items.Add(string.Empty);
            var lsucc = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursalePourAffichage();
            foreach (var suc in lsucc)
            {
                cmbSuccursaleCommande.Items.Add(suc.nom);
                cmbSuccAFactCommande.Items.Add(suc.nom);
            }
            // Only branches whose statut is true are counted. With three branches of which one is
            // active, the count is 1 and the order-branch combo is not enabled here; with two
            // active branches it is. The billing-branch combo is not touched by this check.
            if (lsucc.Count(s => s.statut) > 1)
                cmbSuccursaleCommande.Enabled = true;

            //Gestion des vendeur pour les commandes en lignes 29/09/2020
            var l = Usager.GetListeUsagersVendeur();
            // An empty Usager is placed at index 0 so the online-sales seller can be left unset;
            // its Id is whatever the default constructor gives.
            l.Insert(0, new Usager());
            cmbVendeurEnLigne.ValueMember = "Id";
            cmbVendeurEnLigne.DisplayMember = "ComboBoxDisplay";
            cmbVendeurEnLigne.DataSource = l;

            cmbFraisLivraisonEnLigne.ValueMember = "id";
            cmbFraisLivraisonEnLigne.DisplayMember = "Description";
            // Delivery-fee products are sorted by the description in the interface language.
            // ToList turns the sorted sequence into a list because a WinForms DataSource must be a
            // list, not a lazy query.
            cmbFraisLivraisonEnLigne.DataSource = Singleton.GetInstance.GetDatabase.GetProduit.GetLstFraisLivraison().OrderBy(p => Langue.IsAnglais() ? p.descriptionAn : p.descriptionFr).ToList();

            // Sales-discount products are sorted the same way. A blank Produit with id 0 and empty
            // French and English descriptions is then put at index 0, so no discount can be
            // chosen.
            var lProd = Singleton.GetInstance.GetDatabase.GetProduit.GetLstEscompteSurVente().OrderBy(p => Langue.IsAnglais() ? p.descriptionAn : p.descriptionFr).ToList();
            Produit c = new Produit();
            c.id = 0;
            c.descriptionAn = c.descriptionFr = string.Empty;
            lProd.Insert(0, c);
            cmbEscompteEnLigne.ValueMember = "id";
            cmbEscompteEnLigne.DisplayMember = "Description";
            cmbEscompteEnLigne.DataSource = lProd;

            List<Produit> escomptestaxable = new List<Produit>();
            // The taxable list is filtered from lProd after the blank entry was inserted. FindAll
            // keeps lProd's order, so the blank appears first there only if its EstNonTaxable is
            // false. The non-taxable list is filtered the same way and then gets the blank object
            // c placed at its start explicitly. The same c instance is held by each list that
            // contains it.
            lProd.FindAll(p => !p.EstNonTaxable).ForEach(p => { escomptestaxable.Add(p); });
            cmbCodeEscompteTaxable.ValueMember = "id";
            cmbCodeEscompteTaxable.DisplayMember = "Description";
            cmbCodeEscompteTaxable.DataSource = escomptestaxable;

            List<Produit> escomptesnontaxable = new List<Produit>();
            lProd.FindAll(p => p.EstNonTaxable).ForEach(p => { escomptesnontaxable.Add(p); });
            escomptesnontaxable.Insert(0, c);
            cmbCodeEscompteNonTaxable.ValueMember = "id";
            cmbCodeEscompteNonTaxable.DisplayMember = "Description";
            cmbCodeEscompteNonTaxable.DataSource = escomptesnontaxable;

            // The singleton's building list is copied before the blank TypeEntite is inserted.
            // Inserting into LstBatiments directly would add the blank entry to the shared list
            // that every other reader of the singleton uses.
            var lType = Singleton.GetInstance.LstBatiments.GetRange(0, Singleton.GetInstance.LstBatiments.Count);
            lType.Insert(0, new TypeEntite());
            cmbTypeVenteEnLigne.ValueMember = "Id";
            cmbTypeVenteEnLigne.DisplayMember = "Description";
            cmbTypeVenteEnLigne.DataSource = lType;

            cmbModePaiementEnLigne.ValueMember = "IdModePaiement";
            cmbModePaiementEnLigne.DisplayMember = "Nom";
            // Only active payment modes are offered, keyed by IdModePaiement and displayed by Nom.
            cmbModePaiementEnLigne.DataSource = Singleton.GetInstance.GetDatabase.GetModePaiement.GetLstModePaiement(seulementActif: true);

            #region Charger info compagnie
            // Handlers are attached only now, after every DataSource and Items list above has been
            // filled, so selection changes raised by binding do not reach TextChangedEvent. Text
            // boxes use TextChanged, combos mostly SelectedIndexChanged and check boxes
            // CheckedChanged.
            txtNomCompagnie.TextChanged += new EventHandler(TextChangedEvent);
            txtNomAbrege.TextChanged += new EventHandler(TextChangedEvent);
            txtAdresseCompagnie.TextChanged += new EventHandler(TextChangedEvent);
            txtVilleCompagnie.TextChanged += new EventHandler(TextChangedEvent);
            cmbProvinceCompagnie.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            txtCodePostalCompagnie.TextChanged += new EventHandler(TextChangedEvent);
            cmbLangueCompagnie.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            txtCourrielCompagnie.TextChanged += new EventHandler(TextChangedEvent);
            txtSiteWebCompagnie.TextChanged += new EventHandler(TextChangedEvent);
            #endregion

            #region Charger recevable
            // This combo is watched through TextChanged, so typed text as well as a change of
            // selected item raises the handler.
            cmbRecevableComptabilite.TextChanged += new EventHandler(TextChangedEvent);
            chkActifRecevable.CheckedChanged += new EventHandler(TextChangedEvent);
            txtARecevoir.TextChanged += new EventHandler(TextChangedEvent);
            txtArrondissement.TextChanged += new EventHandler(TextChangedEvent);
            txtDepot.TextChanged += new EventHandler(TextChangedEvent);
            txtEscPourPaiement.TextChanged += new EventHandler(TextChangedEvent);
            txtInterets.TextChanged += new EventHandler(TextChangedEvent);
            txtDepotEchantillon.TextChanged += new EventHandler(TextChangedEvent);
            txtCompteMDRecevable.TextChanged += new EventHandler(TextChangedEvent);
            txtModePaiement.TextChanged += new EventHandler(TextChangedEvent);
            txtValeurCertificatCadeau.TextChanged += new EventHandler(TextChangedEvent);
            txtGrTxRecevable.TextChanged += new EventHandler(TextChangedEvent);
            txtTermePaiementRecevable.TextChanged += new EventHandler(TextChangedEvent);
            cmbTypeModePaiement.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbTypeCarte.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            txtDevise.TextChanged += new EventHandler(TextChangedEvent);
            txtCompteVariation.TextChanged += new EventHandler(TextChangedEvent);
            txtCompteGainsPerte.TextChanged += new EventHandler(TextChangedEvent);
            #endregion

            #region Charger succursale
            // The branch section also covers the mail server settings: host, port, user name,
            // password, the client, tenant and secret fields, and the SSL, default-credentials and
            // modern-authentication boxes.
            txtNomSuccursale.TextChanged += new EventHandler(TextChangedEvent);
            txtAdresseSuccursale.TextChanged += new EventHandler(TextChangedEvent);
            txtVilleSuccursale.TextChanged += new EventHandler(TextChangedEvent);
            cmbProvinceSuccursale.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            txtCodePostalSuccursale.TextChanged += new EventHandler(TextChangedEvent);
            cmbLangueSuccursale.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            chkActifSuccursale.CheckedChanged += new EventHandler(TextChangedEvent);
            chkEstEntrepot.CheckedChanged += new EventHandler(TextChangedEvent);
            cmbImpCueilletteDefaut.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbImpEtiDefaut.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbImpLivraisonDefaut.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbImpRecuDefaut.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbModeleEtiDefaut.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            txtFolio.TextChanged += new EventHandler(TextChangedEvent);
            txtNoInstitution.TextChanged += new EventHandler(TextChangedEvent);
            txtNomMembre.TextChanged += new EventHandler(TextChangedEvent);
            txtNomInstitution.TextChanged += new EventHandler(TextChangedEvent);
            cmbRecevableDefaut.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            chkBloquerCompteControle.CheckedChanged += new EventHandler(TextChangedEvent);
            txtCourriel.TextChanged += new EventHandler(TextChangedEvent);
            txtNomAffichageCourriel.TextChanged += new EventHandler(TextChangedEvent);
            txtHost.TextChanged += new EventHandler(TextChangedEvent);
            txtClientIDCourriel.TextChanged += new EventHandler(TextChangedEvent);
            txtTenantIDCourriel.TextChanged += new EventHandler(TextChangedEvent);
            txtClientSecretKeyCourriel.TextChanged += new EventHandler(TextChangedEvent);
            // numPort is watched through TextChanged, while the nup and nbr controls further down
            // use ValueChanged.
            numPort.TextChanged += new EventHandler(TextChangedEvent);
            txtUsernameCourriel.TextChanged += new EventHandler(TextChangedEvent);
            txtPasswordCourriel.TextChanged += new EventHandler(TextChangedEvent);
            chkSSL.CheckedChanged += new EventHandler(TextChangedEvent);
            chkDefaultCredentials.CheckedChanged += new EventHandler(TextChangedEvent);
            chkAuthentificationModerne.CheckedChanged += new EventHandler(TextChangedEvent);
            #endregion

            #region Charger payable
            cmbPayableDefaut.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            txtGrTxPayable.TextChanged += new EventHandler(TextChangedEvent);
            cmbPayableComptabilite.TextChanged += new EventHandler(TextChangedEvent);
            txtAPayer.TextChanged += new EventHandler(TextChangedEvent);
            txtEscomptePayable.TextChanged += new EventHandler(TextChangedEvent);
            txtTransportPayable.TextChanged += new EventHandler(TextChangedEvent);
            // NumericUpDown ValueChanged fires when the committed value changes, for example
            // through the arrows or when the control validates typed text.
            nupTransaction.ValueChanged += new EventHandler(TextChangedEvent);
            nupSocieteAppelDeService.ValueChanged += new EventHandler(TextChangedEvent);
            nupSocieteBonDeCommande.ValueChanged += new EventHandler(TextChangedEvent);
            nupSocieteBonDeRequisition.ValueChanged += new EventHandler(TextChangedEvent);
            nupSocieteBonRetourClient.ValueChanged += new EventHandler(TextChangedEvent);
            nupSocieteFacture.ValueChanged += new EventHandler(TextChangedEvent);
            nupSocieteStock.ValueChanged += new EventHandler(TextChangedEvent);
            txtRBQ.TextChanged += new EventHandler(TextChangedEvent);
            txtTPS.TextChanged += new EventHandler(TextChangedEvent);
            txtTVP.TextChanged += new EventHandler(TextChangedEvent);
            txtNEQ.TextChanged += new EventHandler(TextChangedEvent);
            txtNoCompteARC.TextChanged += new EventHandler(TextChangedEvent);
            txtFactureNumeroVenteDirecte.TextChanged += new EventHandler(TextChangedEvent);
            nupFactureNombreCopies.ValueChanged += new EventHandler(TextChangedEvent);
            nbrDernierMois.ValueChanged += new EventHandler(TextChangedEvent);
            // For radio buttons, CheckedChanged fires on the button being checked and on the one
            // being unchecked, so a single click in a group raises TextChangedEvent twice.
            rdnBvDefaut.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnFactureDefaut.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnFactureTransDefaut.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnSoumDefaut.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnTouteTransacDefaut.CheckedChanged += new EventHandler(TextChangedEvent);
            chkImpTransProjet.CheckedChanged += new EventHandler(TextChangedEvent);
            chkStatutExpLorsqueDossierFacture.CheckedChanged += new EventHandler(TextChangedEvent);
            chkDesactiverSuiviLivraison.CheckedChanged += new EventHandler(TextChangedEvent);
            chkFactureDateRequise.CheckedChanged += new EventHandler(TextChangedEvent);
            chkTypeVenteObligatoire.CheckedChanged += new EventHandler(TextChangedEvent);
            chkEffacerCodeProduit.CheckedChanged += new EventHandler(TextChangedEvent);
            chkBloquerImpressionEnvoiFactureDirecte.CheckedChanged += new EventHandler(TextChangedEvent);
            chkUmObli.CheckedChanged += new EventHandler(TextChangedEvent);
            chkFournObli.CheckedChanged += new EventHandler(TextChangedEvent);
            chkLocRetourBloque.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnImpAbbFournBL.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnImpColFournBL.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnNePasImpFournBL.CheckedChanged += new EventHandler(TextChangedEvent);
            chkImpNomSociete.CheckedChanged += new EventHandler(TextChangedEvent);
            chkDistributeur.CheckedChanged += new EventHandler(TextChangedEvent);
            chkFactureImprimerNumero.CheckedChanged += new EventHandler(TextChangedEvent);
            txtMargeProfit.TextChanged += new EventHandler(TextChangedEvent);
            txtPourcentageDepotMinimalFabricationExpedition.TextChanged += new EventHandler(TextChangedEvent);
            chkInventaireArrondir99cents.CheckedChanged += new EventHandler(TextChangedEvent);
            cmbSuccAFactCommande.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbSuccursaleCommande.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            chkIgnorerTR.CheckedChanged += new EventHandler(TextChangedEvent);
            chkGrouperProduitBC.CheckedChanged += new EventHandler(TextChangedEvent);
            chkCacherCoutBonCommande.CheckedChanged += new EventHandler(TextChangedEvent);
            chkNePasAffMinimunDsBO.CheckedChanged += new EventHandler(TextChangedEvent);
            chkAfficherStockInactif.CheckedChanged += new EventHandler(TextChangedEvent);
            chkAfficherStockSansQte.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnImpEtiAuto.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnImpEtiManu.CheckedChanged += new EventHandler(TextChangedEvent);
            chkNotifierVendeurFacturation.CheckedChanged += new EventHandler(TextChangedEvent);
            chkNotifierVendeurLivraison.CheckedChanged += new EventHandler(TextChangedEvent);
            cmbVendeurEnLigne.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbFraisLivraisonEnLigne.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbTypeVenteEnLigne.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbModePaiementEnLigne.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbChequeFournisseur.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbChequeEcriture.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            txtComptePourDescrip.TextChanged += new EventHandler(TextChangedEvent);
            txtComptePourMateriauxForfaitaire.TextChanged += new EventHandler(TextChangedEvent);
            txtComptePourInstallationForfaitaire.TextChanged += new EventHandler(TextChangedEvent);
            // These two labels are watched through TextChanged, so a directory chosen in code and
            // written into the label counts as a change like a typed value.
            lblRepertoireSolvaRia.TextChanged += new EventHandler(TextChangedEvent);
            lblRepertoireCTRL.TextChanged += new EventHandler(TextChangedEvent);
            txtCompteBNR.TextChanged += new EventHandler(TextChangedEvent);
            txtFraisRetourPayable.TextChanged += new EventHandler(TextChangedEvent);
            rdnOutlook.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnThunderbird.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnEMClient.CheckedChanged += new EventHandler(TextChangedEvent);
            chkAffClientCommandeFS.CheckedChanged += new EventHandler(TextChangedEvent);
            chkFacturationParDivisionActif.CheckedChanged += new EventHandler(TextChangedEvent);

            // Comande en lignes
            chkECueilletteNA.CheckedChanged += new EventHandler(TextChangedEvent);
            txtUrlBoutiqueEnLigne.TextChanged += new EventHandler(TextChangedEvent);
            txtPort.TextChanged += new EventHandler(TextChangedEvent);
            txtAdresseIP.TextChanged += new EventHandler(TextChangedEvent);
            // The licence boxes are watched here, but they are not in the ActiverEntree list at
            // the top.
            txtLicenceComplete.TextChanged += new EventHandler(TextChangedEvent);
            txtLicenceLite.TextChanged += new EventHandler(TextChangedEvent);
            txtIdentifiantRensatix.TextChanged += new EventHandler(TextChangedEvent);
            chkIdentificationLivraisons.CheckedChanged += new EventHandler(TextChangedEvent);
            chkExpedieSiPreparer.CheckedChanged += new EventHandler(TextChangedEvent);
            chkImpMarquePrivee.CheckedChanged += new EventHandler(TextChangedEvent);
            chkImprimerTransacDoubleInterligne.CheckedChanged += new EventHandler(TextChangedEvent);
            chkBloquerTransfertMauvaisePeriode.CheckedChanged += new EventHandler(TextChangedEvent);
            txtOutlet.TextChanged += new EventHandler(TextChangedEvent);
            txtNumeroOSR.TextChanged += new EventHandler(TextChangedEvent);
            txtUsagerOSR.TextChanged += new EventHandler(TextChangedEvent);
            chkDrataRa.CheckedChanged += new EventHandler(TextChangedEvent);
            txtCodeProduitEnsemble.TextChanged += new EventHandler(TextChangedEvent);
            txtCodeProduitRetour.TextChanged += new EventHandler(TextChangedEvent);
            chkAfficherCodeRetourTransactions.CheckedChanged += new EventHandler(TextChangedEvent);
            chkCouleurCategorieHoraire.CheckedChanged += new EventHandler(TextChangedEvent);
            txtAPIPassword.TextChanged += new EventHandler(TextChangedEvent);

            // Easy post
            txtEasyPostKey.TextChanged += new EventHandler(TextChangedEvent);
            txtFormatEtiquette.TextChanged += new EventHandler(TextChangedEvent);

            // Price-list mode, BL product grouping, the freight product code and the two
            // available-quantity calculation radios are also handled by TextChangedEvent.
            chkListePrixMode.CheckedChanged += new EventHandler(TextChangedEvent);
            chkGrouperProduitsBL.CheckedChanged += new EventHandler(TextChangedEvent);
            txtProduitFraisTransport.TextChanged += new EventHandler(TextChangedEvent);
            rdnCalculDisponibleAvecEnCommande.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnCalculDisponibleSansEnCommande.CheckedChanged += new EventHandler(TextChangedEvent);
            txtCompteConversion.TextChanged += new EventHandler(TextChangedEvent);
            chkCommandeClientObligatoire.CheckedChanged += new EventHandler(TextChangedEvent);

            txtUrlBoutiqueEnLigne2.TextChanged += new EventHandler(TextChangedEvent);
            txtAPIPassword2.TextChanged += new EventHandler(TextChangedEvent);
            // There are two sets of three store-language radios, one set for each online store,
            // each ending in its own bilingual, French or English choice.
            rdnBoutiqueLangueBilingue.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnBoutiqueLangueFrancais.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnBoutiqueLangueAnglais.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnBoutiqueLangueBilingue2.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnBoutiqueLaangueFrancais2.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnBoutiqueLangueAnglais2.CheckedChanged += new EventHandler(TextChangedEvent);
            chkObligerValidationPrixDetail.CheckedChanged += new EventHandler(TextChangedEvent);
            chkELivraisonNA.CheckedChanged += new EventHandler(TextChangedEvent);
            // Branch latitude and longitude text boxes raise the handler on each keystroke, like
            // the other text fields.
            txtLatitudeSuccursale.TextChanged += new EventHandler(TextChangedEvent);
            txtLongitudeSuccursale.TextChanged += new EventHandler(TextChangedEvent);
            chkGestionCourrielParBoutique.CheckedChanged += new EventHandler(TextChangedEvent);
            chkLocaleCourrielPlanifie.CheckedChanged += new EventHandler(TextChangedEvent);
            chkLocaleCourrielExpedie.CheckedChanged += new EventHandler(TextChangedEvent);
            chkLocaleCourrielLivre.CheckedChanged += new EventHandler(TextChangedEvent);
            chkExterneCourrielRamasse.CheckedChanged += new EventHandler(TextChangedEvent);
            chkExterneCourrielExpedie.CheckedChanged += new EventHandler(TextChangedEvent);
            chkExterneCourrielLivre.CheckedChanged += new EventHandler(TextChangedEvent);
            chkCueilletteCourrielPret.CheckedChanged += new EventHandler(TextChangedEvent);
            chkCueilletteCourrielCueillie.CheckedChanged += new EventHandler(TextChangedEvent);
            chkExclureUniteVenteEtCharacteristique.CheckedChanged += new EventHandler(TextChangedEvent);
            // The e-commerce receivable account, the discount combos and the grouping mail
            // credentials complete the online-order section.
            txtCompteARecevoirEComm.TextChanged += new EventHandler(TextChangedEvent);
            cmbEscompteEnLigne.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbCodeEscompteTaxable.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbCodeEscompteNonTaxable.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            txtCourrielECommRegroupement.TextChanged += new EventHandler(TextChangedEvent);
            txtPasswordCourrielECommRegroupement.TextChanged += new EventHandler(TextChangedEvent);

            #endregion

            #region Charger succursale
            // This second branch region adds the branch website box to the same TextChangedEvent
            // handler.
            txtSiteWebSuccursale.TextChanged += new EventHandler(TextChangedEvent);
            #endregion

            #region Ongler Division
            // Division fields go to DivisionTextChangedEvent instead of TextChangedEvent. The
            // division country and province combos get no handler in this method.
            this.txtNomDivision.TextChanged += new EventHandler(DivisionTextChangedEvent);
            this.txtAdresseDivision.TextChanged += new EventHandler(DivisionTextChangedEvent);
            this.txtVilleDivision.TextChanged += new EventHandler(DivisionTextChangedEvent);
            this.txtCodePostalDivision.TextChanged += new EventHandler(DivisionTextChangedEvent);
            this.txtCourrielDivision.TextChanged += new EventHandler(DivisionTextChangedEvent);
            this.txtSiteWebDivision.TextChanged += new EventHandler(DivisionTextChangedEvent);
            chkImprimerDivisionSurDocument.CheckedChanged += new EventHandler(DivisionTextChangedEvent);
            #endregion

            #region Inventaire
            // The inventory section covers default locations, the imported-cost radios, the
            // credit-check radios and options, the code and stock sync boxes, and the holdback
            // field.
            cmbEmplacementCueillette.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbEmplacementInstallation.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            cmbEmplacementLivraison.SelectedIndexChanged += new EventHandler(TextChangedEvent);
            rdnImporterCoutMoyen.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnImporterDernierCoutPayer.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnLaisserLeChoixAUsager.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnVerifCreditBVetPreparation.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnVerifCreditNouveauBv.CheckedChanged += new EventHandler(TextChangedEvent);
            rdnVerifCreditPreparation.CheckedChanged += new EventHandler(TextChangedEvent);
            chkCalculCreditInclureBV.CheckedChanged += new EventHandler(TextChangedEvent);
            chkTermePmtCreditFourn.CheckedChanged += new EventHandler(TextChangedEvent);
            chkActifModePaiement.CheckedChanged += new EventHandler(TextChangedEvent);
            chkSyncCodeEtStock.CheckedChanged += new EventHandler(TextChangedEvent);
            chkSyncCodeProduitSeulement.CheckedChanged += new EventHandler(TextChangedEvent);
            chkSyncNumeroStockSeulement.CheckedChanged += new EventHandler(TextChangedEvent);
            txtRetenue.TextChanged += new EventHandler(TextChangedEvent);
            #endregion

            #region Config TPL
            // The TPL configuration fields are attached here even when tabConfigTPL was hidden
            // above, so the handler setup does not depend on the module being active.
            txtUrlTPL.TextChanged += new EventHandler(TextChangedEvent);
            txtIdentifiantTPL.TextChanged += new EventHandler(TextChangedEvent);
            txtPasswordTPL.TextChanged += new EventHandler(TextChangedEvent);
            txtCodeProduitFraisAdmin.TextChanged += new EventHandler(TextChangedEvent);
            txtCodeProduitFraisAssurance.TextChanged += new EventHandler(TextChangedEvent);
            txtCodeProduitFraisCaution.TextChanged += new EventHandler(TextChangedEvent);
            txtCodeProduitFraisContingence.TextChanged += new EventHandler(TextChangedEvent);
            txtCodeEnsembleTPL.TextChanged += new EventHandler(TextChangedEvent);
            #endregion

            // The company country handler is attached last, after provinces were loaded for the
            // initial country, so binding the country list does not trigger it. From here on, a
            // country change reaches cmbPaysCompagnie_SelectedIndexChanged.
            this.cmbPaysCompagnie.SelectedIndexChanged += new EventHandler(this.cmbPaysCompagnie_SelectedIndexChanged);
            if (ongletOuverture == OngletOuverture.defaut)
            {
                // Only defaut calls ChargerInfoCompagnie, and it does so with every handler above
                // already attached, so loading values raises change events. The reset at the end
                // of this method clears isModify afterwards.
                ChargerInfoCompagnie();
            }
            else if (ongletOuverture == OngletOuverture.facturation2)
            {
                // isModify is cleared before SelectedTab is set, so the form starts this tab
                // change in an unmodified state.
                isModify = false;
                customTabCtrl1.SelectedTab = tabFacturation2;
            }
            else if (ongletOuverture == OngletOuverture.environnement)
            {
                isModify = false;
                // Every tab is hidden first, then only the environment tab is shown again, leaving
                // it as the single visible page.
                foreach (Syncfusion.Windows.Forms.Tools.TabPageAdv tpg in customTabCtrl1.TabPages)
                    tpg.TabVisible = false;

                tabEnvironnement.TabVisible = true;
            }
            // The default-parameters tab is shown only with more than one branch in the
            // singleton's list, for example two or more. The permission block below can hide it
            // again.
            if (Singleton.GetInstance.LstSuccursales.Count > 1)
            {
                tabParametreDefaut.TabVisible = true;
            }

            // The distributor module shows the available-quantity label and customPanel5; when the
            // module is off, this method leaves their visibility unchanged.
            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                lblCalculQteDisponible.Visible = true;
                customPanel5.Visible = true;
            }
           
            // Without the Systeme permission, save and cancel are disabled and most configuration
            // tabs are hidden, including ones shown earlier such as tabAPIS, tabESuccursale and
            // tabParametreDefaut. Because this block runs after those earlier checks, it overrides
            // them.
            if (!Auth.Usager.Permissions.Systeme)
            {
                isModify = false;
                qitmAnnuler.Enabled = false;
                qitmEnregistrer.Enabled = false;
                tabCompagnies.TabVisible = false;
                tabInfoCompagnie.TabVisible = false;
                tabComptabilite.TabVisible = false;
                tabFacturation.TabVisible = false;
                tabFacturation2.TabVisible = false;
                tabInventaire.TabVisible = false;
                tabNotification.TabVisible = false;
                tabAPIS.TabVisible = false;
                tabLogoSuccursale.TabVisible = false;
                tabPageAdv1.TabVisible = false;
                tabPageAdv3.TabVisible = false;
                tabESuccursale.TabVisible = false;
                tabDivision.TabVisible = false;
                // The apply-to-all-users buttons, the default label template choice, new-branch
                // entry, branch deletion column, price-list mode box and shared custom mail panel
                // are removed for users without that permission.
                btnApplyPrintersAllUsers.Visible = false;
                lblModeleEtiquetteDefaut.Visible = false;
                cmbModeleEtiDefaut.Visible = false;
                btnApplyApplicationsAllUsers.Visible = false;
                btnApplyDirectoriesAllUsers.Visible = false;
                pnlNouvelleSuccursale.Enabled = false;
                chkListePrixMode.Visible = false;
                ColSupprimerSuccursale.Visible = false;
                tabParametreDefaut.TabVisible = false;
                pnlCourrielPersonnalisesPourTous.Visible = false;
            }
            
            // This call runs after the permission block, so whatever it changes is applied on top
            // of the hiding done for users without the Systeme permission.
            DesactiverPermissionPourClientLitePOS();
            // These last three lines reset the form for every user. Whatever the handlers did
            // while company information loaded or a tab was selected, the form opens with isModify
            // false and save and cancel disabled.
            this.isModify = false;
            this.qitmAnnuler.Enabled = false;
            this.qitmEnregistrer.Enabled = false;
        }
    }
}
