/*
 * Prepares the supplier form: every lookup combo box is bound either to a list read through the
 * database singleton or to a DataTable built from an enum, then the creation-mode flags pick the
 * supplier type and hide tabs, and the change handlers are attached. Order matters because
 * assigning a DataSource selects the first row and raises SelectedIndexChanged, so handlers
 * attached only later do not run during that binding. Dependent lists such as provinces and
 * payment modes are filled once by hand from the selection the binding produced. An existing
 * record is then loaded by number through the number field's validation, and isModify and the save
 * button are reset last. ProcessTabKey keeps Tab and Shift+Tab cycling inside groups of fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using static RENSATIX.Entites.Usager;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.Entites.Parametre;

namespace RENSATIX.Comptabilite
{
    public partial class frmFournisseur : QRibbonForm
    {
        /// <summary>
        /// An idFourn above zero loads that supplier; otherwise a non-blank numeroEmploye is loaded
        /// by number; nomEmploye and courriel are read only when creationEmploye is set.
        /// </summary>
        private void Chargement(int idFourn, string nomEmploye = "", string courriel = "", string numeroEmploye = "")
        {
            //Mise en place de l'évènement
            EvenementControle evtCtrl = new EvenementControle(this);

            //Activation des touches de raccourcis pour la barre d'outils.
            evtCtrl.ActiverEntree(new Control[] { txtNumero,txtNom,txtVille,cmbPays,cmbProvince,txtCodePostal,txtCleTri,txtCourriel,txtSiteWeb,cmbTypeFournisseur,cmbLangue, cmbGroupeTaxe,cmbTermePaiement,cmbPayable,cmbModePaiement,txtCompteAchat,txtPayerA,
                    txtTPS,txtTVQ,txtLimiteCredit,cmbTypeFournisseurService,cmbDefautVehicule,cmbDefautModeLivraison,txtNumeroCompagnieOuNas,txtRbq,txtCCQ,txtNEQ,
                    txtEscompte,txtInstitutionDD,txtSuccursaleDD,txtCompteDD,txtNomContact,txtCourrielContact,txtTelephoneContact,txtPosteContact,
                    cmbTypeContact,txtTitreNote,dtpDateRappelNote.txtDate,txtUsagerRappelNote,txtTaxe,dtpDuAbsence.txtDate,dtpAuAbsence.txtDate,
                    txtNomAffichage,dtpDateRecuAttestation.txtDate,dtpDateEcheanceAttestation.txtDate,dtpDateValidationAttestation.txtDate,cmbStatutAttestation,
                cmbTypeHoraire,txtDescriptionTauxHoraire,txtTauxHoraire,chkCompleterLivraisonSurExpedition,cmbFournisseurCatalogue,txtCleActivation,
                txtMajoration,txtEscompteSurPDSF,txtEscompteSuppSurPDSF,cmbFabricant,textUsernameLumen,textPasswordLumen,textNumeroClientLumen,textEntrepotLumen});

            fNote = new Font("Microsoft Sans Serif", 9F, FontStyle.Underline);
            // Control.ResetText empties the text box right after the date is set, so the reminder
            // field starts with no date shown; the attestation validation date below gets the same
            // treatment, while absence and other attestation dates show today.
            dtpDateRappelNote.Date = DateTime.Now;
            dtpDateRappelNote.txtDate.ResetText();
            dtpDuAbsence.Date = DateTime.Now;
            dtpAuAbsence.Date = DateTime.Now;
            dtpDateRecuAttestation.Date = DateTime.Now;
            dtpDateEcheanceAttestation.Date = DateTime.Now;
            dtpDateValidationAttestation.Date = DateTime.Now;
            dtpDateValidationAttestation.txtDate.ResetText();
            //Pays
            List<Pays> lstPays = Singleton.GetInstance.GetDatabase.GetPays.GetLstPays();

            // The display member and the autocomplete list use the same language, so typed text
            // matches the displayed names.
            cmbPays.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            cmbPays.ValueMember = "IdPays";
            cmbPays.DataSource = lstPays;

            var source = new AutoCompleteStringCollection();
            source.AddRange(Langue.IsAnglais() ? lstPays.Select(p => p.NomAn).ToArray() : lstPays.Select(p => p.NomFr).ToArray());
            cmbPays.AutoCompleteCustomSource = source;

            //Province
            List<Province> lstProvince = Singleton.GetInstance.GetDatabase.GetProvince.GetLstProvincesParPays(Convert.ToInt32(cmbPays.SelectedValue));

            // Provinces come from the country the binding just selected, the first in the list;
            // cmbPays_SelectedIndexChanged is attached only near the end, so this is the only
            // initial load. With an empty country list SelectedValue is null and Convert.ToInt32
            // gives 0.
            cmbProvince.DisplayMember = Langue.IsAnglais() ? "NomAn" : "NomFr";
            cmbProvince.ValueMember = "IdProvince";
            cmbProvince.DataSource = lstProvince;

            source = new AutoCompleteStringCollection();
            source.AddRange(Langue.IsAnglais() ? lstProvince.Select(p => p.NomAn).ToArray() : lstProvince.Select(p => p.NomFr).ToArray());
            cmbProvince.AutoCompleteCustomSource = source;

            //Type Fournisseur
            DataTable dt = new DataTable();
            // ID is typed int so the (int) enum casts assigned to SelectedValue below match the
            // bound values.
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");

            //- Filtre pour empêcher de faire fournisseur employés lorsqu'on a pas accès à la liste des employés
            //-Filtre pour ne pas montrer les employés lorsque l'on ajoute un employé
            foreach (Fournisseur.Type t in Enum.GetValues(typeof(Fournisseur.Type)))
            {
                // Three filters on supplier types: opened as a supplier window, every type but
                // employe; creating an employee, only employe and fournisseurService; opened from
                // the employee window without creating, only employe.
                if (fenetreAppeler == FenetreAppeler.fournisseur && t == Fournisseur.Type.employe)
                    continue;

                if (creationEmploye && t != Fournisseur.Type.employe && t != Fournisseur.Type.fournisseurService)
                    continue;

                if (!creationEmploye && fenetreAppeler == FenetreAppeler.employe && t != Fournisseur.Type.employe)
                    continue;

                dt.Rows.Add((int)t, Fournisseur.TypeFournisseurToString(t));
            }

            cmbTypeFournisseur.DisplayMember = "Description";
            cmbTypeFournisseur.ValueMember = "ID";
            
            // In transporter or employee creation the handler is detached while the DataSource is
            // assigned, so selecting the first row does not run it; it is reattached before the
            // real preselection below.
            if (creationTransporteur || creationEmploye)
                cmbTypeFournisseur.SelectedIndexChanged -= cmbTypeFournisseur_SelectedIndexChanged;

            cmbTypeFournisseur.DataSource = dt;

            if (creationTransporteur || creationEmploye)
                cmbTypeFournisseur.SelectedIndexChanged += cmbTypeFournisseur_SelectedIndexChanged;

            if (creationTransporteur)
            {
                // The handler is attached again here, so this selection runs
                // cmbTypeFournisseur_SelectedIndexChanged.
                cmbTypeFournisseur.SelectedValue = (int) Fournisseur.Type.transporteur;
            }

            dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");

            // Enum.GetValues yields the languages ordered by numeric value.
            foreach (Parametre.Langue t in Enum.GetValues(typeof(Parametre.Langue)))
            {
                dt.Rows.Add((int)t, Parametre.LangueToString(t));
            }

            cmbLangue.DisplayMember = "Description";
            cmbLangue.ValueMember = "ID";
            cmbLangue.DataSource = dt;

            //Types de Téléphone
            dt = new DataTable();
            // This ID column has no type, so the int values are stored and returned by
            // SelectedValue as strings.
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");

            foreach (TypeTelephone t in Enum.GetValues(typeof(TypeTelephone)).Cast<TypeTelephone>().OrderBy(t => (int)t))
            {
                dt.Rows.Add((int)t, TypeTelephoneToString(t));
            }

            ColTypePhone.DisplayMember = "Description";
            ColTypePhone.ValueMember = "ID";
            ColTypePhone.DataSource = dt;

            //Groupe de taxes
            List<Taxe.Groupe> lstGroupeTaxe = Singleton.GetInstance.GetDatabase.GetTaxe.GetLstGroupeTaxe(true);
            // A placeholder group with id 0 and "-" goes first, so no tax group is selectable;
            // binding selects it, and the label is set by hand because
            // cmbGroupeTaxe_SelectedIndexChanged is attached later.
            lstGroupeTaxe.Insert(0, new Taxe.Groupe(0, "-", string.Empty, "-", true,0));

            cmbGroupeTaxe.DisplayMember = "Abreviation";
            cmbGroupeTaxe.ValueMember = "IdGroupe";
            cmbGroupeTaxe.DataSource = lstGroupeTaxe;

            lblGroupeTaxe.Text = ((Taxe.Groupe)cmbGroupeTaxe.SelectedItem).Description;

            //Terme de paiement
            List<TermePaiement> lstTermePaiement = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetLstTermePaiement();
            // An empty TermePaiement is the first, selected entry, and the label takes its
            // Description.
            lstTermePaiement.Insert(0, new TermePaiement());

            cmbTermePaiement.DisplayMember = "ComboBoxDisplayMember";
            cmbTermePaiement.ValueMember = "IdTermePaiement";
            cmbTermePaiement.DataSource = lstTermePaiement;

            lblTermePaiement.Text = ((TermePaiement)cmbTermePaiement.SelectedItem).Description;

            //Payable
            cmbPayable.DisplayMember = "ComboBoxDisplayMember";
            cmbPayable.ValueMember = "IdPayable";
            cmbPayable.DataSource = Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(true);

            // Payment modes depend on the payable selected by the binding, loaded once here like
            // provinces; the placeholder mode with id 0 goes first.
            List<Payable.ModePaiement> lstModePaiement = Singleton.GetInstance.GetDatabase.GetPayable.GetLstModePaiementParIdPayable(Convert.ToInt32(cmbPayable.SelectedValue), true);
            lstModePaiement.Insert(0, new Payable.ModePaiement(0, 0, 0, true));

            cmbModePaiement.ValueMember = "IdModePaiement";
            cmbModePaiement.DisplayMember = "ComboBoxDisplayMember";
            cmbModePaiement.DataSource = lstModePaiement;

            //Devise
            List<Devise> lstDevise = Singleton.GetInstance.GetDatabase.GetDevise.GetLstDeviseActive();
            cmbDevise.DisplayMember = "IsoCode";
            cmbDevise.ValueMember = "IdDevise";
            cmbDevise.DataSource = lstDevise;
            // The currency selector and its label are made visible only when more than one
            // currency is active.
            if(lstDevise.Count > 1)
            {
                label82.Visible = true;
                cmbDevise.Visible = true;
            }

            //Type de contact
            dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Description");

            // Contact types are sorted by their displayed text, unlike phone types, which follow
            // numeric value.
            foreach (TypeContact t in Enum.GetValues(typeof(TypeContact)).Cast<TypeContact>().OrderBy(t => TypeDeContactToString(t)))
            {
                dt.Rows.Add((int)t, TypeDeContactToString(t));
            }

            cmbTypeContact.DisplayMember = "Description";
            cmbTypeContact.ValueMember = "ID";
            cmbTypeContact.DataSource = dt;

            //Type de fournisseurs de services
            List<TypeEntite> lstTypeFournisseurService = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.FournisseurService);
            // An empty TypeEntite at the top stands for no service type.
            lstTypeFournisseurService.Insert(0, new TypeEntite());

            cmbTypeFournisseurService.ValueMember = "Id";
            cmbTypeFournisseurService.DisplayMember = "Description";
            cmbTypeFournisseurService.DataSource = lstTypeFournisseurService;

            //Mode de livraison
            List<RENSATIX.Entites.ModeLivraison> lstModeLivraison = Singleton.GetInstance.LstModeLivraison.FindAll(m => m.Actif);
            lstModeLivraison.Insert(0, new RENSATIX.Entites.ModeLivraison(0));

            cmbDefautModeLivraison.ValueMember = "idModeLivraison";
            if (Langue.IsAnglais())
                cmbDefautModeLivraison.DisplayMember = "Anglais";
            else
                cmbDefautModeLivraison.DisplayMember = "Francais";

            cmbDefautModeLivraison.DataSource = lstModeLivraison;

            //Véhicule
            List<Vehicule> lstVehicule = Vehicule.GetLstVehiculesPourCmb();
            // Vehicle id 0 is inserted first as the no-vehicle choice.
            Vehicule aucun = new Vehicule(0);
            lstVehicule.Insert(0, aucun);

            cmbDefautVehicule.ValueMember = "IdVehicule";
            cmbDefautVehicule.DisplayMember = "Nom";
            cmbDefautVehicule.DataSource = lstVehicule;

            //Attestation statut
            dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Description");

            foreach (Fournisseur.Attestation.Statut s in Enum.GetValues(typeof(Fournisseur.Attestation.Statut)))
            {
                dt.Rows.Add((int)s, Fournisseur.Attestation.StatutToString(s));
            }

            cmbStatutAttestation.ValueMember = "Id";
            cmbStatutAttestation.DisplayMember = "Description";
            cmbStatutAttestation.DataSource = dt;

            //Type de fournisseurs catalogue
            dt = new DataTable();
            // Id is a text column because it holds enum names from s.ToString() and, below,
            // company database names.
            dt.Columns.Add("Id");
            dt.Columns.Add("Description");

            foreach (Fournisseur.CatalogueFournisseur.FournisseurType s in Enum.GetValues(typeof(Fournisseur.CatalogueFournisseur.FournisseurType)))
            {
                // interne is never listed; with the supplier catalogue module off only aucun
                // stays; with the distributor module on only types accepted by
                // FournisseurPourNosDistributeurs stay. Example: both modules off leaves aucun
                // alone.
                if (s == Fournisseur.CatalogueFournisseur.FournisseurType.interne || (!Singleton.GetInstance.GetModuleCatalogueFournisseurActif && (int)s != (int)Fournisseur.CatalogueFournisseur.FournisseurType.aucun))
                    continue;

                if (Singleton.GetInstance.GetModuleDistributeurActif && !Fournisseur.CatalogueFournisseur.FournisseurPourNosDistributeurs(s))
                    continue;

                dt.Rows.Add(s.ToString(), Fournisseur.CatalogueFournisseur.TypeFournisseurToString(s));
            }

            if (Singleton.GetInstance.GetModuleCatalogueInterneActif)
            {
                // Companies with an internal catalogue are added with their database name as Id
                // and company name as text.
                var lst = CatalalogueProduitFournisseur.CatalogueProduit.GetLstCompagnieAvecCatalogueInterne();

                lst.ForEach(c => 
                {
                    dt.Rows.Add(c.Database, c.NomCompagnie);
                });
            }

            cmbFournisseurCatalogue.ValueMember = "Id";
            cmbFournisseurCatalogue.DisplayMember = "Description";
            cmbFournisseurCatalogue.DataSource = dt;


            // Type Horaire
            dt = new DataTable();
            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Description");

            foreach (InstallationAssignation.Type s in Enum.GetValues(typeof(InstallationAssignation.Type)))
            {
                dt.Rows.Add((int)s, InstallationAssignation.GetTypeToString(s));
            }

            cmbTypeHoraire.ValueMember = "Id";
            cmbTypeHoraire.DisplayMember = "Description";
            cmbTypeHoraire.DataSource = dt;

            // Description taux horaire
            List<TauxHoraire> lstTauxHoraire = Singleton.GetInstance.GetDatabase.GetTauxHoraire.GetLstTauxHoraire();

            txtDescriptionTauxHoraire.ValueMember = "IdTauxHoraire";
            txtDescriptionTauxHoraire.DisplayMember = "Description";
            txtDescriptionTauxHoraire.DataSource = lstTauxHoraire;
            // The selection is cleared after binding so no rate appears chosen, and the handler is
            // attached only afterwards so clearing does not trigger it.
            txtDescriptionTauxHoraire.SelectedIndex = -1;
            txtDescriptionTauxHoraire.SelectedValueChanged += txtDescriptionTauxHoraire_SelectedValueChanged;

            //Onglet catalogue produit
            if (fenetreAppeler == FenetreAppeler.fournisseur && (Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Singleton.GetInstance.GetModuleCatalogueInterneActif || !Singleton.GetInstance.GetModuleDistributeurActif))
            {
                tabCatalogueProduit.TabVisible = true;
            } 
            else
                if(Singleton.GetInstance.GetModuleDistributeurActif) tabCatalogueProduit.TabVisible = false;

            if (creationEmploye)
            {
                // An external installer gets the employe type; any other employee becomes
                // fournisseurService with the billing, direct deposit, exemption and catalogue
                // tabs hidden.
                if (typeEmploye == TypeEmploye.installateurexterne)
                    cmbTypeFournisseur.SelectedValue = (int) Fournisseur.Type.employe;
                else
                {
                    // Clearing the index first makes the assignment below a real change from no
                    // selection, so SelectedIndexChanged is raised.
                    cmbTypeFournisseur.SelectedIndex = -1;
                    cmbTypeFournisseur.SelectedValue = (int) Fournisseur.Type.fournisseurService;
                    tabFacturation.TabVisible = false;
                    tabDepotDirect.TabVisible = false;
                    tabExemption.TabVisible = false;
                    tabCatalogueProduit.TabVisible = false;
                }

                customTabCtrl1.SelectedTab = tabFournisseurDeService;
                // The employee name is stored in upper case.
                txtNom.Text = nomEmploye.ToUpper(); //On met en majuscule le nom de l'employer.
                txtCourriel.Text = courriel;

                // Country and province default to the company's own.
                InfoCompagnie infoCompagnie = new InfoCompagnie(null, null, true);
                cmbPays.SelectedValue = infoCompagnie.IdPays;
                cmbProvince.SelectedValue = infoCompagnie.IdProvince;

                champDejaPeupler = true;

                ModifierTabFournisseurServicePourEmployer(typeEmploye, lstTypeFournisseurService);
            }

            //Paramètres importation
            lstParametresImportation = new List<Fournisseur.ParametresImportation>();
            // One import parameter per category, sorted by Description and labelled in the
            // interface language.
            foreach (RENSATIX.Entites.Categories c in Singleton.GetInstance.LstCategories2.OrderBy(d => d.Description).ToList())
                lstParametresImportation.Add(new Fournisseur.ParametresImportation(c.IdCategorie, Langue.IsAnglais() ? c.DescriptionAn : c.DescriptionFr));

            // The grid gets one blank row per parameter; the guard avoids Rows.Add with a count of
            // zero, which throws.
            if (lstParametresImportation.Count > 0)
                dgvParametresImport.Rows.Add(lstParametresImportation.Count);


            // Every editable field is routed to TextChangedEvent only now, so none of the bindings
            // or preselections above reached it.
            txtNom.TextChanged += TextChangedEvent;
            txtAdresse.TextChanged += TextChangedEvent;
            txtVille.TextChanged += TextChangedEvent;
            cmbProvince.SelectedIndexChanged += TextChangedEvent;
            txtCodePostal.TextChanged += TextChangedEvent;
            txtCleTri.TextChanged += TextChangedEvent;
            txtCourriel.TextChanged += TextChangedEvent;
            txtSiteWeb.TextChanged += TextChangedEvent;
            cmbTypeFournisseur.SelectedIndexChanged += TextChangedEvent;
            cmbLangue.SelectedIndexChanged += TextChangedEvent;
            cmbModePaiement.SelectedIndexChanged += TextChangedEvent;
            txtCompteAchat.TextChanged += TextChangedEvent;
            txtPayerA.TextChanged += TextChangedEvent;
            txtTPS.TextChanged += TextChangedEvent;
            txtTVQ.TextChanged += TextChangedEvent;
            txtLimiteCredit.TextChanged += TextChangedEvent;
            chkDesactiverCourriel.CheckedChanged += TextChangedEvent;
            cmbTypeFournisseurService.SelectedIndexChanged += TextChangedEvent;
            cmbDefautModeLivraison.SelectedIndexChanged += TextChangedEvent;
            cmbDefautVehicule.SelectedIndexChanged += TextChangedEvent;
            cmbTypeHoraire.SelectedIndexChanged += TextChangedEvent;
            txtRbq.TextChanged += TextChangedEvent;
            txtCCQ.TextChanged += TextChangedEvent;
            txtNEQ.TextChanged += TextChangedEvent;
            txtEscompte.TextChanged += TextChangedEvent;
            txtInstitutionDD.TextChanged += TextChangedEvent;
            txtSuccursaleDD.TextChanged += TextChangedEvent;
            txtCompteDD.TextChanged += TextChangedEvent;
            txtNomAffichage.TextChanged += TextChangedEvent;
            txtCommentaire.TextChanged += TextChangedEvent;
            chkActif.CheckedChanged += TextChangedEvent;
            txtNumeroCompagnieOuNas.TextChanged += TextChangedEvent;
            chkCompleterLivraisonSurExpedition.CheckedChanged += TextChangedEvent;
            cmbDevise.SelectedIndexChanged += TextChangedEvent;
            txtCleActivation.TextChanged += TextChangedEvent;
            cmbFournisseurCatalogue.SelectedIndexChanged += TextChangedEvent;
            textUsernameLumen.TextChanged += TextChangedEvent;
            textPasswordLumen.TextChanged += TextChangedEvent;
            textNumeroClientLumen.TextChanged += TextChangedEvent;
            textEntrepotLumen.TextChanged += TextChangedEvent;

            // The markup and both discount fields share one Validating handler.
            txtMajoration.Validating += EscompteValidatingEvent;
            txtEscompteSurPDSF.Validating += EscompteValidatingEvent;
            txtEscompteSuppSurPDSF.Validating += EscompteValidatingEvent;
            // Cascading handlers for country, tax group, term and payable are attached last; their
            // initial effects were applied by hand above.
            cmbPays.SelectedIndexChanged += cmbPays_SelectedIndexChanged;
            cmbGroupeTaxe.SelectedIndexChanged += cmbGroupeTaxe_SelectedIndexChanged;
            cmbTermePaiement.SelectedIndexChanged += cmbTermePaiement_SelectedIndexChanged;
            cmbPayable.SelectedIndexChanged += cmbPayable_SelectedIndexChanged;

            // ValeurParDefaut runs after all handlers are attached, so its changes do raise them.
            ValeurParDefaut();

            // With both catalogue modules off, the catalogue panel is disabled and the sales
            // representative panel shown.
            if(!Singleton.GetInstance.GetModuleCatalogueFournisseurActif && !Singleton.GetInstance.GetModuleCatalogueInterneActif)
            {
                pnlCatalogueProduit.Enabled = false;
                pnlRepresentantVentes.Visible = true;
            }

            if (idFourn > 0)
            {
                // isModify is cleared first; the supplier's number goes into txtNumero, marked
                // Modified, and the validating handler is called directly with null arguments to
                // run the lookup by number.
                isModify = false;

                Fournisseur currentFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(idFourn);
                txtNumero.Text = currentFournisseur.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null,null);

                // fournisseurEnCours is assigned after that validation, then the supplier's
                // catalogue is loaded.
                fournisseurEnCours = currentFournisseur;

                ChargerCatalogueFournisseur(currentFournisseur);
            }
            else if (!string.IsNullOrWhiteSpace(numeroEmploye))
            {
                // Same load by number, for an employee number given by the caller.
                isModify = false;
                txtNumero.Text = numeroEmploye;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }

            // Final reset: whatever handlers ran during loading, the form ends unmodified with
            // saving disabled.
            isModify = false;
            qitmEnregistrer.Enabled = false;
        }

        protected override bool ProcessTabKey(bool forward)
        {
            // With the number field focused, its KeyDown handler gets a Tab before any focus move,
            // in either direction.
            if (txtNumero.Focused)
                txtNumero_KeyDown(null, new KeyEventArgs(Keys.Tab));

            //Boucle le focus à l'intérieur de la boîte de dialogue pour les CustomDataGridView
            if (forward)
            {
                // Forward Tab from the last field of a group wraps to its first, e.g. from
                // txtLimiteCredit to cmbGroupeTaxe; returning true consumes the key.
                if (dgvTelephones.Focused)
                {
                    txtNumero.Focus();
                    return true;
                }

                if (txtLimiteCredit.Focused)
                {
                    cmbGroupeTaxe.Focus();
                    return true;
                }

                if (btnEnregistrerExemption.Focused)
                {
                    txtTaxe.Focus();
                    return true;
                }

                if (btnEnregistrerNote.Focused)
                {
                    txtTitreNote.Focus();
                    return true;
                }

                if (btnEnregistrerContact.Focused)
                {
                    txtNomContact.Focus();
                    return true;
                }

                if (txtEscompte.Focused)
                {
                    cmbTypeFournisseurService.Focus();
                    return true;
                }

                if (txtCompteDD.Focused)
                {
                    txtInstitutionDD.Focus();
                    return true;
                }

                if (btnEnregistrerTauxHoraire.Focused)
                {
                    txtDescriptionTauxHoraire.Focus();
                    return true;
                }
            }
            else
            {
                // Shift+Tab mirrors the forward pairs, from a group's first field back to its
                // last, e.g. txtNumero back to dgvTelephones.
                if (txtNumero.Focused)
                {
                    dgvTelephones.Focus();
                    return true;
                }

                if (cmbGroupeTaxe.Focused)
                {
                    txtLimiteCredit.Focus();
                    return true;
                }

                if (txtTaxe.Focused)
                {
                    btnEnregistrerExemption.Focus();
                    return true;
                }

                if (txtTitreNote.Focused)
                {
                    btnEnregistrerNote.Focus();
                    return true;
                }

                if (txtNomContact.Focused)
                {
                    btnEnregistrerContact.Focus();
                    return true;
                }

                if (cmbTypeFournisseurService.Focused)
                {
                    txtEscompte.Focus();
                    return true;
                }

                if (txtInstitutionDD.Focused)
                {
                    txtCompteDD.Focus();
                    return true;
                }

                if (txtDescriptionTauxHoraire.Focused)
                {
                    btnEnregistrerTauxHoraire.Focus();
                    return true;
                }
            }

            // Any other focus follows the normal tab order.
            return base.ProcessTabKey(forward);
        }
    }
}
