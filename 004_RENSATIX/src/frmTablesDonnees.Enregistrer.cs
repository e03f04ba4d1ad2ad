/*
 * Saves the record typed into the shared edit fields (French, English, code, color, checkboxes) to
 * whichever reference table is shown on the active tab of tabControlAdv1. A switch maps the tab
 * index to its grid and, for generic tables, to a TypesEntite value. The method then takes one of
 * two paths. With a grid row selected, it loads that record, copies the fields onto it and saves
 * it. With no row selected, it creates a new record. After saving, it either patches the grid
 * cells in place or rebuilds the grid through a Remplir… method. When a branch does not return
 * early for a validation failure, the method finishes by calling videur.
 * dgvModeLivraison_SelectionChanged feeds the same edit fields, so a later save writes the shown
 * values back.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENSATIX.Entites;
using Syncfusion.Windows.Forms.Tools;
using Qios.DevSuite.Components;
using RENSATIX.Comptabilite;
using ModePaiement = RENSATIX.Entites.ModePaiement;

namespace RENSATIX
{
    public partial class frmTablesDonnees : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// The selected grid row decides between update and insert, not any flag. The cell-based
        /// branches also read the record id from column 0 of that row. On the tabs that rebuild
        /// from a list, the row index is used as a position in the matching list instead.
        /// </summary>
        private void qbtnEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e) {
            // Both language fields blank means nothing to save, except on the hourly-rate tab.
            // That tab uses its own description and rate boxes, which are checked further down.
            if (this.txtFrancais.Text.Trim() == "" && this.txtAnglais.Text.Trim() == "" && tabControlAdv1.SelectedTab != tabTauxHoraire) {
                return;
            }
            // The switch leaves actuelDataGrid null for an index above 18, so any tab shown by
            // tabControlAdv1 needs a case here before the SelectedRows access below.
            DataGridView actuelDataGrid = null;
            TypesEntite typeEntite = TypesEntite.Aucun;
            // Cases follow the tab order of tabControlAdv1, so inserting or moving a tab means
            // renumbering both this switch and the index tests below.
            switch (this.tabControlAdv1.SelectedIndex) {
                case 0:
                    actuelDataGrid = this.dgvAppelService;
                    typeEntite = TypesEntite.AppelService;
                    break;
                case 1:
                    actuelDataGrid = this.dgvBatiment;
                    typeEntite = TypesEntite.Batiment;
                    break;
                case 2:
                    actuelDataGrid = this.dgvFourn;
                    typeEntite = TypesEntite.FournisseurService;
                    break;
                case 3:
                    actuelDataGrid = this.dgvPieces;
                    typeEntite = TypesEntite.Piece;
                    break;
                case 4:
                    actuelDataGrid = this.dgvFrequence;
                    typeEntite = TypesEntite.FrequenceEF;
                    break;
                case 5:
                    actuelDataGrid = this.dgvModePaiement;
                    // Payment modes are not TypeEntite rows, so no entity type is needed. The
                    // index-5 branches use ModePaiement directly.
                    typeEntite = TypesEntite.Aucun;
                    break;
                case 6:
                    actuelDataGrid = this.dgvStatut;
                    typeEntite = TypesEntite.StatutInstallation;
                    break;
                // From here on only the grid is chosen and typeEntite stays Aucun. Every index
                // from 7 up is handled by its own branch below, so these tabs never reach the
                // generic TypeEntite code.
                case 7:
                    actuelDataGrid = this.dgvUniteAchat;
                    break;
                case 8:
                    actuelDataGrid = this.dgvUniteMesure;
                    break;
                case 9:
                    actuelDataGrid = this.dgvVehicules;
                    break;
                case 10:
                    actuelDataGrid = this.dgvConditionsInstallation;
                    break;
                case 11:
                    actuelDataGrid = this.dgvCommandeFService;
                    break;
                case 12:
                    actuelDataGrid = this.dgvModeLivraison;
                    break;
                case 13:
                    actuelDataGrid = this.dgvDivisions;
                    break;
                case 14:
                    actuelDataGrid = this.dgvCategories;
                    break;
                case 15:
                    actuelDataGrid = this.dgvTauxHoraire;
                    break;
                case 16:
                    actuelDataGrid = this.dgvDelaiLivraison;
                    break;
                case 17:
                    actuelDataGrid = this.dgvCaracteristiques;
                    break;
                case 18:
                    actuelDataGrid = this.dgvBannieres;
                    break;
            }
            // A selected row means edit. Column 0 must hold a boxed int id for the (int) casts in
            // these branches to succeed.
            if (actuelDataGrid.SelectedRows.Count > 0) {
                if (tabControlAdv1.SelectedIndex == 5) {
                    // The payment mode is reloaded by id and only its two descriptions are changed
                    // before Modifier persists it.
                    ModePaiement modePaiement = ModePaiement.GetModeDePaiement((int)actuelDataGrid.SelectedRows[0].Cells[0].Value);
                    modePaiement.DescriptionFr = this.txtFrancais.Text.Trim();
                    modePaiement.DescriptionAn = this.txtAnglais.Text.Trim();
                    modePaiement.Modifier();
                } else if (tabControlAdv1.SelectedIndex == 6) {
                    // Status is stored as a TypeEntite and edited by id. Unlike the generic
                    // branch, it also carries a color, which comes from colorDialog1.
                    TypeEntite statut = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetEntiteParId((int)actuelDataGrid.SelectedRows[0].Cells[0].Value);
                    statut.DescriptionFr = this.txtFrancais.Text.Trim();
                    statut.DescriptionAn = this.txtAnglais.Text.Trim();
                    statut.Code = this.txtCode.Text.Trim();
                    // ToHtml stores the color as text. For example, an unnamed color such as ARGB
                    // (255,128,0) becomes "#FF8000", while a known color is stored by its name.
                    statut.Couleur = ColorTranslator.ToHtml(colorDialog1.Color);
                    statut.Modifier();
                    actuelDataGrid.SelectedRows[0].Cells[1].Value = statut.DescriptionFr;
                    actuelDataGrid.SelectedRows[0].Cells[2].Value = statut.DescriptionAn;
                    actuelDataGrid.SelectedRows[0].Cells[3].Value = statut.Code;
                    // Both BackColor and SelectionBackColor are set so the swatch keeps its color
                    // while the row stays highlighted.
                    actuelDataGrid.SelectedRows[0].Cells[4].Style.BackColor = colorDialog1.Color;
                    actuelDataGrid.SelectedRows[0].Cells[4].Style.SelectionBackColor = colorDialog1.Color;
                } else if (tabControlAdv1.SelectedIndex == 7) {
                    // Units of purchase have only the two descriptions. After Update, cells 1 and
                    // 2 are refreshed from the object, so the grid shows the trimmed values.
                    UAchat mesureAchat = UAchat.GetUMesureParId((int)actuelDataGrid.SelectedRows[0].Cells[0].Value);
                    mesureAchat.descriptionAn = this.txtAnglais.Text.Trim();
                    mesureAchat.descriptionFr = this.txtFrancais.Text.Trim();
                    mesureAchat.Update();
                    actuelDataGrid.SelectedRows[0].Cells[1].Value = mesureAchat.descriptionFr;
                    actuelDataGrid.SelectedRows[0].Cells[2].Value = mesureAchat.descriptionAn;
                } else if (tabControlAdv1.SelectedIndex == 8) {
                    // Index 0 of cmbTypeMesure counts as no choice, and so does -1. The combo is
                    // opened for the user and nothing is saved until a type is picked.
                    if (!(this.cmbTypeMesure.SelectedIndex > 0)) {
                        string message = "Le type de mesure est obligatoire";
                        if (Langue.IsAnglais())
                            message = "The measure type is mandatory";
                        MessageBox.Show(message, "Attention");
                        this.cmbTypeMesure.DroppedDown = true;
                        return;
                    }
                    // The same txtCode value goes into both Code and CodeAn, so a sales unit has a
                    // single code for both languages.
                    Mesure mesureVente = Singleton.GetInstance.GetDatabase.GetUniteVente.GetMesureParId((int)actuelDataGrid.SelectedRows[0].Cells[0].Value);
                    mesureVente.Code = this.txtCode.Text.Trim();
                    mesureVente.CodeAn = this.txtCode.Text.Trim();
                    mesureVente.DescriptionAn = this.txtAnglais.Text.Trim();
                    mesureVente.Description = this.txtFrancais.Text.Trim();
                    mesureVente.UniteDeMasse = this.chkUniteDeMasse.Checked;
                    // SelectedValue is converted to a short and cast to the TypeUniteMesure enum,
                    // so the combo's values must be the enum's numeric values.
                    mesureVente.TypeMesure = (Mesure.TypeUniteMesure)Convert.ToInt16(this.cmbTypeMesure.SelectedValue);
                    mesureVente.Update();
                    actuelDataGrid.SelectedRows[0].Cells[1].Value = mesureVente.Code;
                    actuelDataGrid.SelectedRows[0].Cells[2].Value = mesureVente.Description;
                    // A mass unit is flagged only in the display text. For example, a description
                    // of "Kilogramme" is shown as "Kilogramme (UNITÉ DE MASSE)" in cell 2, and the
                    // English cell gets " (UNIT OF MASS)" appended the same way.
                    if (mesureVente.UniteDeMasse) {
                        actuelDataGrid.SelectedRows[0].Cells[2].Value = actuelDataGrid.SelectedRows[0].Cells[2].Value?.ToString() + " (UNITÉ DE MASSE)";
                    }
                    actuelDataGrid.SelectedRows[0].Cells[3].Value = mesureVente.DescriptionAn;
                    if (mesureVente.UniteDeMasse) {
                        actuelDataGrid.SelectedRows[0].Cells[3].Value = actuelDataGrid.SelectedRows[0].Cells[3].Value?.ToString() + " (UNIT OF MASS)";
                    }
                    // The na type is shown as an empty cell. Any other type gets a label in the
                    // current interface language from TypeMesureToString.
                    if (mesureVente.TypeMesure != Mesure.TypeUniteMesure.na) {
                        actuelDataGrid.SelectedRows[0].Cells[4].Value =
                            Mesure.TypeMesureToString(mesureVente.TypeMesure, Langue.IsAnglais());
                    } else {
                        actuelDataGrid.SelectedRows[0].Cells[4].Value = string.Empty;
                    }
                } else if (tabControlAdv1.SelectedIndex == 9) {
                    // A vehicle has one name, taken from the field of the current interface
                    // language. The other language field is ignored.
                    Vehicule vehicule = Vehicule.GetVehicule((int)actuelDataGrid.SelectedRows[0].Cells[0].Value);
                    if (Langue.IsAnglais())
                        vehicule.Nom = this.txtAnglais.Text.Trim();
                    else
                        vehicule.Nom = this.txtFrancais.Text.Trim();
                    // The branch is found by matching the combo's selected text to Succursale.nom.
                    // No match, or no selection, gives branch id 0.
                    Succursale succursale =
                        Singleton.GetInstance.LstSuccursales.Find(s => s.nom == (string)cmbSuccursale.SelectedItem);
                    if (succursale != null)
                        vehicule.IdSuccursale = succursale.numero;
                    else
                        vehicule.IdSuccursale = 0;
                    // When truck inventory is active a branch is required, and the method returns
                    // before Update. The vehicle object has already been changed in memory at this
                    // point, but it is not saved.
                    if (Singleton.GetInstance.GetInventaireCamionActif && succursale == null) {
                        string message = "Vous devez sélectionner une succursale";
                        if (Langue.IsAnglais())
                            message = "You must select a branch";
                        MessageBox.Show(message, "Attention");
                        cmbSuccursale.Show();
                        return;
                    }
                    // The vehicle is saved first, so its id and branch are final before the linked
                    // location below is created or synced.
                    vehicule.Update();
                    dgvVehicules.SelectedRows[0].Cells[1].Value = vehicule.Nom;
                    if (succursale != null)
                        dgvVehicules.SelectedRows[0].Cells[2].Value = succursale.nom;
                    else
                        dgvVehicules.SelectedRows[0].Cells[2].Value = string.Empty;
                    // With truck inventory on, each vehicle has a Localisation linked by
                    // IdVehicule. It is created when missing and otherwise kept in step with the
                    // vehicle's name and branch.
                    if (Singleton.GetInstance.GetInventaireCamionActif) {
                        Localisation localisation =
                            Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisationParIdVehicule(vehicule
                                .IdVehicule);
                        // A location created here is a plain location with an empty English name
                        // and BloqueALaVente set to true.
                        if (localisation == null) {
                            localisation = new Localisation();
                            localisation.Nom = vehicule.Nom;
                            localisation.IdSuccursale = vehicule.IdSuccursale;
                            localisation.TypeDeLocalisation = Localisation.Type.localisation;
                            localisation.Anglais = string.Empty;
                            localisation.BloqueALaVente = true;
                            localisation.IdVehicule = vehicule.IdVehicule;
                            Localisation.Enregistrer(localisation);
                        } else {
                            localisation.Nom = vehicule.Nom;
                            localisation.IdSuccursale = vehicule.IdSuccursale;
                            Localisation.Enregistrer(localisation);
                        }
                    }
                } else if (tabControlAdv1.SelectedIndex == 10) {
                    // Installation conditions store a French name and an English name, copied from
                    // the two language fields.
                    MesuresSurface.Conditions condition = MesuresSurface.Conditions.GetCondition((int)actuelDataGrid.SelectedRows[0].Cells[0].Value);
                    condition.Nom = this.txtFrancais.Text.Trim();
                    condition.NomAnglais = this.txtAnglais.Text.Trim();
                    condition.Update();
                    dgvConditionsInstallation.SelectedRows[0].Cells[1].Value = condition.Nom;
                    dgvConditionsInstallation.SelectedRows[0].Cells[2].Value = condition.NomAnglais;
                } else if (tabControlAdv1.SelectedIndex == 11) {
                    // Installer order conditions keep one Description, taken from the field of the
                    // current interface language, just as vehicle names are.
                    CommandePoseur.Conditions condition = CommandePoseur.Conditions.GetCondition((int)actuelDataGrid.SelectedRows[0].Cells[0].Value);
                    if (Langue.IsAnglais())
                        condition.Description = this.txtAnglais.Text.Trim();
                    else
                        condition.Description = this.txtFrancais.Text.Trim();
                    condition.Update();
                    dgvCommandeFService.SelectedRows[0].Cells[1].Value = condition.Description;
                } else if (tabControlAdv1.SelectedIndex == 12) {
                    // The delivery mode's Defaut flag is left as loaded, and only names, color and
                    // the delivery flag are edited. Cell 5 shows the color by its background
                    // rather than by text.
                    ModeLivraison modeLivraison = ModeLivraison.GetModeLivraison((int)actuelDataGrid.SelectedRows[0].Cells[0].Value);
                    modeLivraison.Francais = this.txtFrancais.Text.Trim();
                    modeLivraison.Anglais = this.txtAnglais.Text.Trim();
                    modeLivraison.Couleur = ColorTranslator.ToHtml(colorDialog1.Color);
                    modeLivraison.EstLivraison = this.chkEstLivraison.Checked;
                    modeLivraison.Update();
                    actuelDataGrid.SelectedRows[0].Cells[1].Value = modeLivraison.Francais;
                    actuelDataGrid.SelectedRows[0].Cells[2].Value = modeLivraison.Anglais;
                    actuelDataGrid.SelectedRows[0].Cells[3].Value = modeLivraison.Defaut;
                    actuelDataGrid.SelectedRows[0].Cells[4].Value = modeLivraison.EstLivraison;
                    actuelDataGrid.SelectedRows[0].Cells[5].Style.BackColor = ColorTranslator.FromHtml(modeLivraison.Couleur);
                }
                else if (tabControlAdv1.SelectedIndex == 13)
                {
                    // The row index is used as a position in lstDivisions, so that list must be in
                    // the grid's row order. RemplirTblDivision rebuilds the grid afterwards so the
                    // two stay aligned.
                    TypeEntite division = lstDivisions[actuelDataGrid.SelectedRows[0].Index];
                    division.DescriptionFr = this.txtFrancais.Text.Trim();
                    division.DescriptionAn = this.txtAnglais.Text.Trim();
                    division.Modifier();
                    RemplirTblDivision();
                }
                else if (tabControlAdv1.SelectedTab == tabCategoriesHoraire)
                {
                    // The category comes from lstCategoriesHoraire by row position. Update is
                    // called with two null arguments before RemplirCategories reloads the grid.
                    Horaire.HoraireCategorie horaireCategorie = lstCategoriesHoraire[actuelDataGrid.SelectedRows[0].Index];
                    horaireCategorie.DescriptionFr = txtFrancais.Text.Trim();
                    horaireCategorie.DescriptionAn = txtAnglais.Text.Trim();
                    horaireCategorie.Couleur = ColorTranslator.ToHtml(colorDialog1.Color);
                    horaireCategorie.Update(null, null);
                    RemplirCategories();
                }
                else if (this.tabControlAdv1.SelectedTab == tabTauxHoraire)
                {
                    // The hourly-rate save ignores the selected row and works from the description
                    // box. A blank description or a rate of zero or less is highlighted with
                    // Util.GetCouleurTextbox and focused, and nothing is saved.
                    if (string.IsNullOrWhiteSpace(txtDescriptionTauxHoraire.Text))
                    {
                        txtDescriptionTauxHoraire.BackColor = Util.GetCouleurTextbox;
                        txtDescriptionTauxHoraire.Focus();
                        return;
                    }
                    if (Methodes.champDecimal(txtTauxHoraire.Text) <= 0)
                    {
                        txtTauxHoraire.BackColor = Util.GetCouleurTextbox;
                        txtTauxHoraire.Focus();
                        return;
                    }
                    
                    // The rate is looked up by its trimmed description. An existing description
                    // updates that rate, and a new one inserts a record, so typing an existing
                    // name over a selected row edits that rate rather than the row.
                    TauxHoraire taux = Singleton.GetInstance.GetDatabase.GetTauxHoraire.GetTauxParDescription(txtDescriptionTauxHoraire.Text.Trim());
                    if (taux == null)
                        taux = new TauxHoraire();
                    taux.Description = txtDescriptionTauxHoraire.Text.Trim();
                    taux.Taux = Methodes.champDecimal(txtTauxHoraire.Text.Trim());
                    // IdTauxHoraire above 0 means the lookup found a stored rate. A fresh
                    // TauxHoraire is expected to start at 0 and go to Insert.
                    if (taux.IdTauxHoraire > 0)
                    {
                        taux.Update();
                        string message = "Désirez-vous mettre à jour le taux horaire pour tous vos employés " + taux.Description + " ?";
                        if (Langue.IsAnglais())
                            message = "Do you want to update the hourly rate for all your employees " + taux.Description + " ?";
                        // Only after a Yes is the new rate passed, with its description, to
                        // UpdateTauxHoraireEmploye. A No keeps employees' current rates while the
                        // rate table itself is already updated.
                        if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                            Singleton.GetInstance.GetDatabase.GetTauxHoraire.UpdateTauxHoraireEmploye(taux.Description, taux.Taux);
                    }
                    else
                        taux.Insert();
                    // The grid is reloaded rather than patched, because the save may have been an
                    // insert or an update.
                    RemplirTblTauxHoraire(true);
                }
                else if (this.tabControlAdv1.SelectedTab == tabDelaiDeLivraison)
                {
                    // Delivery delays are TypeEntite records held in lstDelaiLivraison, addressed
                    // by grid row position.
                    TypeEntite delai = lstDelaiLivraison[actuelDataGrid.SelectedRows[0].Index];
                    delai.DescriptionFr = this.txtFrancais.Text.Trim();
                    delai.DescriptionAn = this.txtAnglais.Text.Trim();
                    delai.Modifier();
                    RemplirTblDelaiLivraison();
                }
                else if (this.tabControlAdv1.SelectedTab == tabCaracteristique)
                {
                    // A filter characteristic has names in both languages and a filter flag from
                    // chkFiltreShopify. Its list position must match the grid row.
                    Parametre.CaracteristiqueFiltre carac = lstcaracteristiquesFiltres[actuelDataGrid.SelectedRows[0].Index];
                    carac.NomFrancais = this.txtFrancais.Text.Trim();
                    carac.NomAnglais = this.txtAnglais.Text.Trim();
                    carac.Filtre = this.chkFiltreShopify.Checked;
                    carac.Update();
                    RemplirTblCaracteristiqueFiltre();
                }
                else if (this.tabControlAdv1.SelectedTab == tabBanniere)
                {
                    // Banners are TypeEntite records in lstBannieres, edited by row position and
                    // then reloaded.
                    TypeEntite carac = lstBannieres[actuelDataGrid.SelectedRows[0].Index];
                    carac.DescriptionFr = this.txtFrancais.Text.Trim();
                    carac.DescriptionAn = this.txtAnglais.Text.Trim();
                    carac.Modifier();
                    RemplirTblBannieres();
                }
                else {
                    // Generic entity tables (call types, buildings, service suppliers, parts,
                    // frequencies) are edited by id from column 0.
                    TypeEntite entite = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetEntiteParId((int)actuelDataGrid.SelectedRows[0].Cells[0].Value);
                    entite.DescriptionFr = this.txtFrancais.Text.Trim();
                    entite.DescriptionAn = this.txtAnglais.Text.Trim();
                    entite.Code = this.txtCode.Text.Trim();
                    // EstLivraison is written only on the service-supplier tab. On other tabs the
                    // loaded value is kept.
                    if (this.tabControlAdv1.SelectedTab == tabFournisseurService)
                        entite.EstLivraison = this.chkEstLivraison.Checked;
                    entite.Modifier();
                    actuelDataGrid.SelectedRows[0].Cells[1].Value = entite.DescriptionFr;
                    actuelDataGrid.SelectedRows[0].Cells[2].Value = entite.DescriptionAn;
                    // Cell 3 gets the code only when the grid has a fourth column of text cells. A
                    // checkbox or other cell type in that column is left untouched.
                    if(actuelDataGrid.ColumnCount > 3 && actuelDataGrid.SelectedRows[0].Cells[3].GetType() == typeof(DataGridViewTextBoxCell))
                        actuelDataGrid.SelectedRows[0].Cells[3].Value = entite.Code;
                }
            } else if (tabControlAdv1.SelectedIndex == 5) {
                // With no row selected on the payment-mode tab, nothing is created. The user only
                // sees a notice that new payment modes need a ledger account set up in the
                // accounting software.
                string message = "Vous devez obligatoirement associer un compte de grand livre au nouveau mode de paiement dans votre logiciel AcombaX (Onglet client/Recevables)";
                if (Langue.IsAnglais())
                    message = "You must attach a ledger account to the new payment method in your AcombaX software (Tab Accounts Receivable/Receivables)";
                MessageBox.Show(message, "Attention");
            } else if (tabControlAdv1.SelectedIndex == 6) {
                // The status is created with id 0 plus its type, code and color. Ajouter is
                // expected to supply the Id that is written into cell 0 just after.
                TypeEntite nouvStats = new TypeEntite(0, this.txtFrancais.Text.Trim(), this.txtAnglais.Text.Trim(), typeEntite, 0, this.txtCode.Text.Trim());
                nouvStats.Couleur = ColorTranslator.ToHtml(colorDialog1.Color);
                nouvStats.Ajouter();
                // The new row is filled by hand instead of reloading the grid. ClearSelection
                // afterwards leaves no row selected, so the next save is an insert again.
                int index = actuelDataGrid.Rows.Add();
                actuelDataGrid.Rows[index].Cells[0].Value = nouvStats.Id;
                actuelDataGrid.Rows[index].Cells[1].Value = nouvStats.DescriptionFr;
                actuelDataGrid.Rows[index].Cells[2].Value = nouvStats.DescriptionAn;
                actuelDataGrid.Rows[index].Cells[3].Value = nouvStats.Code;
                actuelDataGrid.Rows[index].Cells[4].Style.BackColor = colorDialog1.Color;
                actuelDataGrid.Rows[index].Cells[4].Style.SelectionBackColor = colorDialog1.Color;
                actuelDataGrid.ClearSelection();
            } else if (tabControlAdv1.SelectedIndex == 7) {
                // The new purchase unit is inserted before AttribuerIdApresCreation is called, and
                // mesureAchat.id is read only after that call, so this order must be kept.
                UAchat mesureAchat = new UAchat();
                mesureAchat.descriptionAn = this.txtAnglais.Text.Trim();
                mesureAchat.descriptionFr = this.txtFrancais.Text.Trim();
                mesureAchat.Insert();
                mesureAchat.AttribuerIdApresCreation();
                int index = actuelDataGrid.Rows.Add();
                actuelDataGrid.Rows[index].Cells[0].Value = mesureAchat.id;
                actuelDataGrid.Rows[index].Cells[1].Value = mesureAchat.descriptionFr;
                actuelDataGrid.Rows[index].Cells[2].Value = mesureAchat.descriptionAn;
            } else if (tabControlAdv1.SelectedIndex == 8) {
                // This is the same measure-type check as in the edit path, applied before a sales
                // unit is created.
                if (!(this.cmbTypeMesure.SelectedIndex > 0)) {
                    string message = "Le type de mesure est obligatoire";
                    if (Langue.IsAnglais())
                        message = "The measure type is mandatory";
                    MessageBox.Show(message, "Attention");
                    this.cmbTypeMesure.DroppedDown = true;
                    return;
                }
                    // The new sales unit is filled just as in the edit path, including the single
                    // code used for both languages.
                    Mesure mesureVente = new Mesure();
                mesureVente.Code = this.txtCode.Text.Trim();
                mesureVente.CodeAn = this.txtCode.Text.Trim();
                mesureVente.DescriptionAn = this.txtAnglais.Text.Trim();
                mesureVente.Description = this.txtFrancais.Text.Trim();
                mesureVente.UniteDeMasse = this.chkUniteDeMasse.Checked;
                mesureVente.TypeMesure = (Mesure.TypeUniteMesure)Convert.ToInt16(this.cmbTypeMesure.SelectedValue);
                mesureVente.Insert();
                // Mesure.Id is read into cell 0 only after AttribuerIdApresCreation runs following
                // Insert.
                mesureVente.AttribuerIdApresCreation();
                int index2 = actuelDataGrid.Rows.Add();
                actuelDataGrid.Rows[index2].Cells[0].Value = mesureVente.Id;
                actuelDataGrid.Rows[index2].Cells[1].Value = mesureVente.Code;
                actuelDataGrid.Rows[index2].Cells[2].Value = mesureVente.Description;
                // The mass-unit suffixes are added to the display text only, exactly as in the
                // edit path.
                if (mesureVente.UniteDeMasse) {
                    actuelDataGrid.Rows[index2].Cells[2].Value = actuelDataGrid.Rows[index2].Cells[2].Value?.ToString() + " (UNITÉ DE MASSE)";
                }
                actuelDataGrid.Rows[index2].Cells[3].Value = mesureVente.DescriptionAn;
                if (mesureVente.UniteDeMasse) {
                    actuelDataGrid.Rows[index2].Cells[3].Value = actuelDataGrid.Rows[index2].Cells[3].Value?.ToString() + " (UNIT OF MASS)";
                }
            } else if (tabControlAdv1.SelectedIndex == 9) {
                // The new vehicle starts with id 0. Its name comes from the field of the current
                // interface language.
                Vehicule vehicule = new Vehicule(0);
                if (Langue.IsAnglais())
                    vehicule.Nom = this.txtAnglais.Text.Trim();
                else
                    vehicule.Nom = this.txtFrancais.Text.Trim();
                // A match assigns the branch number. Without a match, IdSuccursale keeps whatever
                // value the Vehicule(0) constructor gave it.
                Succursale succursale =
                    Singleton.GetInstance.LstSuccursales.Find(s => s.nom == (string) cmbSuccursale.SelectedItem);
                if(succursale!=null)
                    vehicule.IdSuccursale = succursale.numero;
                // The branch check runs before Insert, so a missing branch under truck inventory
                // saves nothing.
                if (Singleton.GetInstance.GetInventaireCamionActif && succursale == null) {
                    string message = "Vous devez sélectionner une succursale";
                    if (Langue.IsAnglais())
                        message = "You must select a branch";
                    MessageBox.Show(message, "Attention");
                    cmbSuccursale.Show();
                    return;
                }
                // Insert, then AttribuerIdApresCreation, must come before IdVehicule is read for
                // the grid and for the linked location.
                vehicule.Insert();
                vehicule.AttribuerIdApresCreation();
                int index = actuelDataGrid.Rows.Add();
                dgvVehicules.Rows[index].Cells[0].Value = vehicule.IdVehicule;
                dgvVehicules.Rows[index].Cells[1].Value = vehicule.Nom;
                if(succursale!=null)
                    dgvVehicules.Rows[index].Cells[2].Value = succursale.nom;
                // Each vehicle created under truck inventory gets its own blocked-for-sale
                // location tied to IdVehicule.
                if (Singleton.GetInstance.GetInventaireCamionActif) {
                    Localisation localisation = new Localisation();
                    localisation.Nom = vehicule.Nom;
                    localisation.IdSuccursale = vehicule.IdSuccursale;
                    localisation.TypeDeLocalisation = Localisation.Type.localisation;
                    localisation.Anglais = string.Empty;
                    localisation.BloqueALaVente = true;
                    localisation.IdVehicule = vehicule.IdVehicule;
                    Localisation.Enregistrer(localisation);
                }
            } else if (tabControlAdv1.SelectedIndex == 10) {
                // The condition is created with id 0, and IdConditions is read back right after
                // Insert to fill cell 0.
                MesuresSurface.Conditions condition = new MesuresSurface.Conditions(0);
                condition.Nom = this.txtFrancais.Text.Trim();
                condition.NomAnglais = this.txtAnglais.Text.Trim();
                condition.Insert();
                int index = actuelDataGrid.Rows.Add();
                dgvConditionsInstallation.Rows[index].Cells[0].Value = condition.IdConditions;
                dgvConditionsInstallation.Rows[index].Cells[1].Value = condition.Nom;
                dgvConditionsInstallation.Rows[index].Cells[2].Value = condition.NomAnglais;
            } else if (tabControlAdv1.SelectedIndex == 11) {
                // Installer order conditions are created with a single description in the current
                // interface language.
                CommandePoseur.Conditions condition = new CommandePoseur.Conditions(0);
                if (Langue.IsAnglais())
                    condition.Description = this.txtAnglais.Text.Trim();
                else
                    condition.Description = this.txtFrancais.Text.Trim();
                condition.Insert();
                int index = actuelDataGrid.Rows.Add();
                dgvCommandeFService.Rows[index].Cells[0].Value = condition.IdConditions;
                dgvCommandeFService.Rows[index].Cells[1].Value = condition.Description;
            } else if (tabControlAdv1.SelectedIndex == 12) {
                ModeLivraison modeLivraison = new ModeLivraison(0);
                modeLivraison.Francais = this.txtFrancais.Text.Trim();
                modeLivraison.Anglais = this.txtAnglais.Text.Trim();
                // A new delivery mode never starts as the default. Defaut is left for some other
                // control to change.
                modeLivraison.Defaut = false;
                modeLivraison.Couleur = ColorTranslator.ToHtml(colorDialog1.Color);
                modeLivraison.EstLivraison = this.chkEstLivraison.Checked;
                modeLivraison.Insert();
                int index = this.dgvModeLivraison.Rows.Add();
                dgvModeLivraison.Rows[index].Cells[0].Value = modeLivraison.IdModeLivraison;
                dgvModeLivraison.Rows[index].Cells[1].Value = modeLivraison.Francais;
                dgvModeLivraison.Rows[index].Cells[2].Value = modeLivraison.Anglais;
                dgvModeLivraison.Rows[index].Cells[3].Value = modeLivraison.Defaut;
                dgvModeLivraison.Rows[index].Cells[4].Value = modeLivraison.EstLivraison;
                // The Couleur string is turned back into a Color for the swatch. ClearSelection
                // leaves the form ready for another insert.
                dgvModeLivraison.Rows[index].Cells[5].Style.BackColor = ColorTranslator.FromHtml(modeLivraison.Couleur);
                dgvModeLivraison.ClearSelection();
            } else if (tabControlAdv1.SelectedIndex == 13) {
            }
            else if (tabControlAdv1.SelectedTab == tabCategoriesHoraire)
            {
                // A new schedule category is built with id 0 and the chosen color. The final true
                // argument is passed to the constructor, and the grid is then reloaded from
                // storage.
                Horaire.HoraireCategorie c = new Horaire.HoraireCategorie(0, txtFrancais.Text.Trim(), txtAnglais.Text.Trim(), ColorTranslator.ToHtml(colorDialog1.Color), true);
                c.Insert(null, null);
                RemplirCategories();
            }
            else if (tabControlAdv1.SelectedTab == tabTauxHoraire)
            {
                // The hourly-rate insert path runs the same checks and the same lookup by
                // description as the edit path. A description that already exists still updates
                // that rate instead of adding a duplicate.
                if (string.IsNullOrWhiteSpace(txtDescriptionTauxHoraire.Text))
                {
                    txtDescriptionTauxHoraire.BackColor = Util.GetCouleurTextbox;
                    txtDescriptionTauxHoraire.Focus();
                    return;
                }
                if (Methodes.champDecimal(txtTauxHoraire.Text) <= 0)
                {
                    txtTauxHoraire.BackColor = Util.GetCouleurTextbox;
                    txtTauxHoraire.Focus();
                    return;
                }
                TauxHoraire taux = Singleton.GetInstance.GetDatabase.GetTauxHoraire.GetTauxParDescription(txtDescriptionTauxHoraire.Text.Trim());
                if (taux == null)
                    taux = new TauxHoraire();
                taux.Description = txtDescriptionTauxHoraire.Text.Trim();
                taux.Taux = Methodes.champDecimal(txtTauxHoraire.Text.Trim());
                if (taux.IdTauxHoraire > 0)
                {
                    taux.Update();
                    string message = "Désirez-vous mettre à jour le taux horaire pour tous vos employés " + taux.Description + " ?";
                    if (Langue.IsAnglais())
                        message = "Do you want to update the hourly rate for all your employees " + taux.Description + " ?";
                    if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        Singleton.GetInstance.GetDatabase.GetTauxHoraire.UpdateTauxHoraireEmploye(taux.Description, taux.Taux);
                }
                else
                    taux.Insert();
                RemplirTblTauxHoraire(true);
            }
            else if (tabControlAdv1.SelectedTab == tabDelaiDeLivraison)
            {
                // Delivery delays are created through TypeEntite with the delaiDeLivraison type
                // and no code, and the grid is then reloaded.
                TypeEntite nouvStats = new TypeEntite(0, txtFrancais.Text.Trim(), txtAnglais.Text.Trim(), TypesEntite.delaiDeLivraison);
                nouvStats.Ajouter();
                RemplirTblDelaiLivraison();
            }
            else if (tabControlAdv1.SelectedTab == tabCaracteristique)
            {
                // A new filter characteristic is marked with the na value of
                // CaracteristiqueRensatix.
                Parametre.CaracteristiqueFiltre carac = new Parametre.CaracteristiqueFiltre(0);
                carac.NomFrancais = txtFrancais.Text.Trim();
                carac.NomAnglais = txtAnglais.Text.Trim();
                carac.Filtre = chkFiltreShopify.Checked;
                carac.CaracteristiqueDeRensatix = Parametre.CaracteristiqueFiltre.CaracteristiqueRensatix.na;
                carac.Insert();
                RemplirTblCaracteristiqueFiltre();
            }
            else if (tabControlAdv1.SelectedTab == tabBanniere)
            {
                // Banners are created as TypeEntite records of type banniere and shown again by
                // RemplirTblBannieres.
                TypeEntite nouvStats = new TypeEntite(0, txtFrancais.Text.Trim(), txtAnglais.Text.Trim(), TypesEntite.banniere);
                nouvStats.Ajouter();
                RemplirTblBannieres();
            }
            else {
                // New generic entities carry the typeEntite chosen by the switch. That value is
                // what puts the record in the right table.
                TypeEntite nouvStats = new TypeEntite(0, this.txtFrancais.Text.Trim(), this.txtAnglais.Text.Trim(), typeEntite, 0, this.txtCode.Text.Trim());
                if (this.tabControlAdv1.SelectedTab == tabFournisseurService)
                    nouvStats.EstLivraison = chkEstLivraison.Checked;
                nouvStats.Ajouter();
                int index = actuelDataGrid.Rows.Add();
                actuelDataGrid.Rows[index].Cells[0].Value = nouvStats.Id;
                actuelDataGrid.Rows[index].Cells[1].Value = nouvStats.DescriptionFr;
                actuelDataGrid.Rows[index].Cells[2].Value = nouvStats.DescriptionAn;
                // The same cell-3 guard as in the edit path keeps the code out of non-text
                // columns.
                if (actuelDataGrid.ColumnCount > 3 && actuelDataGrid.Rows[index].Cells[3].GetType() == typeof(DataGridViewTextBoxCell))
                    actuelDataGrid.Rows[index].Cells[3].Value = nouvStats.Code;
                actuelDataGrid.ClearSelection();
            }
            // Every path that did not return early reaches this call, including the payment-mode
            // notice. A failed validation skips it, so the user's input stays in place.
            videur();
        }
        /// <summary>
        /// Clicking the code box selects its whole content, so a new code replaces the old one when
        /// typed.
        /// </summary>
        private void txtCode_Click(object sender, EventArgs e) {
            this.txtCode.SelectAll();
        }
        /// <summary>
        /// Loads the selected delivery mode into the shared edit fields, so a following save edits
        /// that record.
        /// </summary>
        private void dgvModeLivraison_SelectionChanged(object sender, EventArgs e)
        {
            // Rows with no id in cell 0 are skipped, such as a row whose cells have not been
            // filled yet, since the cast below needs an int.
            if (dgvModeLivraison.SelectedRows.Count <= 0 || dgvModeLivraison.SelectedRows[0].Cells[0].Value == null)
                return;
            // The record is reloaded from storage by id rather than read from the grid cells.
            int id = (int)dgvModeLivraison.SelectedRows[0].Cells[0].Value;
            ModeLivraison mode = ModeLivraison.GetModeLivraison(id);
            txtFrancais.Text = mode.Francais;
            txtAnglais.Text = mode.Anglais;
            // Both the swatch box and colorDialog1 get the stored color, because the save path
            // reads colorDialog1.Color. Without this, saving without reopening the dialog would
            // write whatever color was picked last.
            txtCouleur.BackColor = ColorTranslator.FromHtml(mode.Couleur);
            colorDialog1.Color = ColorTranslator.FromHtml(mode.Couleur);
            chkEstLivraison.Checked = mode.EstLivraison;
        }
    }
}
