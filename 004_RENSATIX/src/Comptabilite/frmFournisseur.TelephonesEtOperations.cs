/*
 * Loads supplier and employee records into this form and keeps the phone and contact editors in
 * step with the loaded record. The txtNumero_Validating handler is the one load path: the first,
 * last, previous and next buttons clear the screen, put a number in txtNumero, set its Modified
 * flag and call the handler directly. fournisseurEnCours holds the loaded record, and isModify
 * marks unsaved edits. Before the screen is cleared, any pending edits are offered for saving. A
 * failed EnregistrerFournisseur call stops the navigation, clearing or closing that asked for it.
 * The phone and contact grids run in virtual mode over lstTelephonesEnCours and
 * lstContactsEnCours, so each grid row index is also the index of its list entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using RENSATIX.Entites;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Linq;
using static RENSATIX.Entites.Fournisseur;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Fields.Expression;
using ControlesRensatix;
using MySqlConnector;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit.Layout;
using static System.Net.Mime.MediaTypeNames;
using Syncfusion.Windows.Forms.Input;
using DevExpress.XtraSpreadsheet.Import.Xlsx;
using DevExpress.DataAccess.Sql;
using DevExpress.XtraSpreadsheet.Import.Xls;
using static RENSATIX.Entites.Produit;

namespace RENSATIX.Comptabilite
{
    public partial class frmFournisseur : QRibbonForm
    {
        /// <summary>
        /// Fires when focus leaves txtNumero, and is also called with null sender and e by the
        /// navigation handlers. The body never reads either argument, so those calls are valid. A
        /// number that is not found is treated as a new supplier. A found number is checked against
        /// the window mode before its fields are shown.
        /// </summary>
        private void txtNumero_Validating(object sender, CancelEventArgs e)
        {
            // Navigation code sets Modified to true before calling this handler, and the handler
            // sets it back to false at the end. A later focus change without new typing therefore
            // does not reload the record.
            if (!txtNumero.Modified)
                return;

            #region Sauvegarder automatique, si nécessaire
            //Sauvegarder automatiquement, si l'usager a oublié de sauvegarder
            if (isModify)
            {
                //Changement du texte de message (FR/AN)
                string message;
                // The prompt shows the loaded record's number if one is loaded; otherwise it shows
                // the trimmed typed text.
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current supplier (# {0}). Do you want to save?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);
                else
                    message = string.Format("Certaines modifications ont été apporté au fournisseur en cours (# {0}). Désirez-vous enregistrer?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);

                // Answering No goes on to load the new number without saving. Answering Yes and
                // then failing to save returns before anything is cleared or loaded.
                if(MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // Si l'enregistrement echou, on ne change pas de fournisseur
                    if (!EnregistrerFournisseur(true)) //Auto save
                        return;
                }
            }
            #endregion

            //Vider l'écran si le changement provient de l'usager. Désactiver si venant de la combinaison d'appui (alt + p ou alt+n)
            if (!champDejaPeupler)
                ViderEcran(txtNumero.Text);


            // A blank number stops here, after the clear above, so the form is left empty with no
            // record loaded.
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;

            // A null result means the number does not exist yet and leads to the new-supplier path
            // near the end. A non-null result is first checked against the mode the window was
            // opened in.
            fournisseurEnCours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumeroSansCleTri(txtNumero.Text.Trim());
            //Verifier si le numero n'est pas un fournisseur ou un employé
            //Afficher un message et vider le formulaire
            if(creationEmploye && fournisseurEnCours!= null && fournisseurEnCours.TypeFournisseur != Fournisseur.Type.employe && fournisseurEnCours.TypeFournisseur != Fournisseur.Type.fournisseurService)
            {
                //Changement du texte de message (FR/AN)
                string message = "Vous ne pouvez pas accéder à la fiche d'un fournisseur à partir de la " +
                                 "fenêtre des employés. Pour accéder aux fournisseurs, dirigez-vous vers le menu \"Fournisseur\", " +
                                 "bouton \"Fournisseur\".";
                // Reached in employee-creation mode when the record's type is neither employe nor
                // fournisseurService. For example, an ordinary supplier number typed into the
                // employee window is refused here.
                if (Langue.IsAnglais())
                    message = "You cannot access a supplier's file from the employee window. To access suppliers, head to the \"Supplier\" menu, " +
                                 "\"Supplier\" button.";

                // After the message, the rejected record is dropped and the number box is emptied.
                // EnableStateOfFields is not called on this path.
                MessageBox.Show(message, "Attention");

                // Clearing fournisseurEnCours means a later save or contact action does not act on
                // the refused record.
                fournisseurEnCours = null;
                txtNumero.ResetText();
            }
            else if(!creationEmploye && fenetreAppeler == FenetreAppeler.employe && fournisseurEnCours!= null && fournisseurEnCours.TypeFournisseur != Fournisseur.Type.employe)
            {
                //Changement du texte de message (FR/AN)
                string message = "Vous ne pouvez pas accéder à la fiche d'un fournisseur à partir de la " +
                                 "fenêtre des employés. Pour accéder aux fournisseurs, dirigez-vous vers le menu \"Fournisseur\", " +
                                 "bouton \"Fournisseur\".";
                // Reached outside employee-creation mode when the window was opened as the
                // employee window and the record is not an employe. Unlike the branch above, a
                // fournisseurService record is refused here.
                if (Langue.IsAnglais())
                    message = "You cannot access a supplier's file from the employee window. To access suppliers, head to the \"Supplier\" menu, " +
                                 "\"Supplier\" button.";

                MessageBox.Show(message, "Attention");

                // Same reset as the branch above: no record stays loaded and the number box is
                // emptied.
                fournisseurEnCours = null;
                txtNumero.ResetText();
            }
            else if(fenetreAppeler == FenetreAppeler.fournisseur && fournisseurEnCours != null && fournisseurEnCours.TypeFournisseur == Fournisseur.Type.employe)
            {
                //Changement du texte de message (FR/AN)
                string message = "Vous ne pouvez pas accéder à la fiche d'un employé à partir de la " +
                                 "fenêtre des fournisseurs. Pour accéder aux employés, dirigez-vous vers le menu \"Paramètres\", " +
                                 "bouton \"Employés\".";
                // Reached when the window was opened as the supplier window and the number belongs
                // to an employe record.
                if (Langue.IsAnglais())
                    message = "You cannot access an employee's file from the suppliers window. To access employees, head to the \"Settings\" menu, " +
                                 "\"Employees\" button.";

                MessageBox.Show(message, "Attention");

                // The employee record is dropped, so the supplier window never shows its fields.
                fournisseurEnCours = null;
                txtNumero.ResetText();
            }
            else
            {
                //Deplacer les champs de controles sur le formulaire apres la validation du champs
                if (fournisseurEnCours != null)
                {
                    // Writes the stored number back, so the box shows the record's own number
                    // rather than the typed, trimmed text.
                    txtNumero.Text = fournisseurEnCours.Numero;
                    txtNom.Text = fournisseurEnCours.Nom;
                    txtAdresse.Text = fournisseurEnCours.Adresse;
                    txtVille.Text = fournisseurEnCours.Ville;
                    cmbPays.SelectedValue = fournisseurEnCours.IdPays;
                    cmbProvince.SelectedValue = fournisseurEnCours.IdProvince;
                    txtCodePostal.Text = fournisseurEnCours.CodePostal;
                    txtCleTri.Text = fournisseurEnCours.CleTri;
                    txtCourriel.Text = fournisseurEnCours.Courriel;
                    txtSiteWeb.Text = fournisseurEnCours.SiteWeb;
                    // In carrier-creation mode the type combo keeps the value it already has;
                    // loading a record does not overwrite it.
                    if (!creationTransporteur)
                    {
                        cmbTypeFournisseur.SelectedValue = (int)fournisseurEnCours.TypeFournisseur;
                    }
                    cmbLangue.SelectedValue = (int)fournisseurEnCours.Langue;
                    cmbPayable.SelectedValue = fournisseurEnCours.IdPayable;
                    // Nullable ids fall back to 0 as the selected value. The same pattern is used
                    // for the payment term, payment mode, service type, delivery mode and vehicle
                    // combos below.
                    cmbGroupeTaxe.SelectedValue = fournisseurEnCours.IdTaxeGroupe.HasValue ? fournisseurEnCours.IdTaxeGroupe.Value : 0;
                    cmbTermePaiement.SelectedValue = fournisseurEnCours.IdTermePaiement.HasValue ? fournisseurEnCours.IdTermePaiement.Value : 0;
                    cmbModePaiement.SelectedValue = fournisseurEnCours.IdModePaiement.HasValue ? fournisseurEnCours.IdModePaiement.Value : 0;
                    // The "C" format uses the current culture's currency. For example, a limit of
                    // 1500 shows as $1,500.00 under en-US, and a missing limit shows as a zero
                    // amount.
                    txtLimiteCredit.Text = (fournisseurEnCours.LimiteAchat.HasValue ? fournisseurEnCours.LimiteAchat.Value : 0).ToString("C");
                    chkActif.Checked = fournisseurEnCours.Actif;
                    chkDesactiverCourriel.Checked = fournisseurEnCours.DesactiverCourrielAutomatique;
                    txtTPS.Text = fournisseurEnCours.NumeroTPS;
                    txtTVQ.Text = fournisseurEnCours.NumeroTVQ;
                    cmbTypeFournisseurService.SelectedValue = fournisseurEnCours.IdTypeFournisseurService.HasValue ? fournisseurEnCours.IdTypeFournisseurService.Value : 0;
                    cmbDefautModeLivraison.SelectedValue = fournisseurEnCours.IdModeLivraison.HasValue ? fournisseurEnCours.IdModeLivraison.Value : 0;
                    cmbDefautVehicule.SelectedValue = fournisseurEnCours.IdVehicule.HasValue ? fournisseurEnCours.IdVehicule.Value : 0;
                    cmbTypeHoraire.SelectedValue = (int)fournisseurEnCours.TypeHoraire;
                    txtNumeroCompagnieOuNas.Text = fournisseurEnCours.NumeroIdentification;
                    txtRbq.Text = fournisseurEnCours.NumeroRBQ;
                    txtCCQ.Text = fournisseurEnCours.NumeroCCQ;
                    txtNEQ.Text = fournisseurEnCours.NumeroNEQ;
                    // The "P2" format multiplies by 100 and keeps two decimals. A stored discount
                    // of 0.05 shows as 5.00% under en-US; a missing discount shows as 0.00%.
                    txtEscompte.Text = (fournisseurEnCours.Escompte.HasValue ? fournisseurEnCours.Escompte.Value : 0).ToString("P2");
                    txtInstitutionDD.Text = fournisseurEnCours.InstitutionDD;
                    txtSuccursaleDD.Text = fournisseurEnCours.SuccursaleDD;
                    txtCompteDD.Text = fournisseurEnCours.CompteDD;
                    txtNomAffichage.Text = fournisseurEnCours.NomAffichage;
                    txtCommentaire.Text = fournisseurEnCours.Commentaire;
                    cmbDevise.SelectedValue = fournisseurEnCours.IdDevise;

                    //Compléter livraison sur expedition
                    Fournisseur.FournisseurLivraison flv = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurLivraisonParIdFournisseur(fournisseurEnCours.IdFournisseur);
                    if (flv != null && flv.CompleterLivraisonSurExpedie)
                        chkCompleterLivraisonSurExpedition.Checked = true;
                    else
                        chkCompleterLivraisonSurExpedition.Checked = false;

                    //Radiobutton identification
                    if (fournisseurEnCours.TypeIdentificationFournisseur == Fournisseur.TypeIdentification.numeroCompagnie)
                        rdnNumeroCompagnie.Checked = true;
                    else
                        rdnNumeroNAS.Checked = true;

                    // The schedule colour is applied only when one is stored.
                    // ColorTranslator.FromHtml takes values such as "#FF0000" or a colour name; a
                    // blank value leaves txtCouleur's current colour.
                    if (!string.IsNullOrWhiteSpace(fournisseurEnCours.CouleurHoraire))
                    {
                        txtCouleur.BackColor = ColorTranslator.FromHtml(fournisseurEnCours.CouleurHoraire);
                    }


                    //Prendre en charge le fournisseur
                    if (fournisseurEnCours.IdPayeA != null)
                    {
                        // The pay-to supplier is stored as an id. It is turned back into a number,
                        // and then the box's own validating handler is run, with Modified forced
                        // to true so the handler does not return early.
                        Fournisseur fpayer = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(fournisseurEnCours.IdPayeA.Value);
                        if (fpayer != null)
                        {
                            txtPayerA.Text = fpayer.Numero;
                            txtPayerA.Modified = true;
                            txtPayerA_Validating(null, null);
                        }
                    }

                    //Prendre en charge le compte d'achat
                    if (fournisseurEnCours.IdCompteAchat != null)
                    {
                        // The purchase account follows the same pattern: the id is resolved to a
                        // GL account number, and txtCompteAchat_Validating is run as if the user
                        // had typed that number.
                        CompteGL cg = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParId(fournisseurEnCours.IdCompteAchat.Value);
                        if (cg != null)
                        {
                            txtCompteAchat.Text = cg.Numero;
                            txtCompteAchat.Modified = true;
                            txtCompteAchat_Validating(null, null);
                        }
                    }

                    //Catalogue Fournisseur
                    //Remplir les TextBox pour le bon affichage dans les Catalogues fournisseurs
                    if (Entites.Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Entites.Singleton.GetInstance.GetModuleCatalogueInterneActif)
                    {
                        //Les fournisseurs qui ont une configuration catalogue fournisseur
                        Fournisseur.CatalogueFournisseur configCatFourn = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseur(fournisseurEnCours.IdFournisseur);

                        // A supplier with no catalogue configuration leaves the catalogue combo
                        // and activation key as they are.
                        if (configCatFourn != null)
                        {
                            cmbFournisseurCatalogue.SelectedValue = configCatFourn.GetCompagnie;
                            txtCleActivation.Text = configCatFourn.CleActivation;

                            // Valider si le fournisseur est dans la liste des fournisseurs rensatix
                            // On peux ainsi les désactiver
                            if (Fournisseur.CatalogueFournisseur.FournisseurRensatix(configCatFourn.TypeFournisseur))
                            {
                                // For a supplier type accepted by FournisseurRensatix, a stored
                                // activation key locks both the catalogue choice and the key. A
                                // blank key leaves them editable.
                                if (!string.IsNullOrWhiteSpace(txtCleActivation.Text))
                                {
                                    cmbFournisseurCatalogue.Enabled = false;
                                    txtCleActivation.ReadOnly = true;
                                }
                            }
                        }
                    }

                    //Tous les items in type s'il est un employé ou si nous allons par la fenêtre des employes
                    if (creationEmploye || fenetreAppeler==FenetreAppeler.employe)
                    {
                        // In employee-creation mode, or when the window was opened as the employee
                        // window, the employee type drives the service-type tab. The cast on the
                        // next line requires the combo's DataSource to be a List of TypeEntite.
                        RENSATIX.Entites.Usager.TypeEmploye typeEmploye = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetTypeEmployerParFournisseur(fournisseurEnCours.IdFournisseur);
                        ModifierTabFournisseurServicePourEmployer(typeEmploye, (List<TypeEntite>)cmbTypeFournisseurService.DataSource);
                    }


                    // Each tab's grid is refilled for the loaded supplier. Contacts are reloaded
                    // with true here, as they are after a contact is saved or deleted.
                    RemplirTblTelephones();
                    RemplirTblExemptions();
                    RemplirTblNotes();
                    RemplirTblContacts(true);
                    RemplirTblAbsences();
                    RemplirTblAttestation();
                    RemplirTblTauxHoraire();



                    //Marge par fournisseur
                    foreach (Entites.Categories.MargeProfit cg in Entites.Singleton.GetInstance.GetDatabase.GetCategorie.GetLstMargeProfitParFournisseurParFabricant(fournisseurEnCours.IdFournisseur, string.Empty))
                    {
                        // Each margin row is matched to the import parameters entry that has the
                        // same category. Missing discount or markup values become 0 through
                        // GetValueOrDefault.
                        Fournisseur.ParametresImportation paramsImport = lstParametresImportation.Find(p => p.IdCategorie == cg.IdCategorie);
                        paramsImport.EscompteSurPDSF = cg.EscPrix.GetValueOrDefault();
                        paramsImport.EscompteSuppSurPDSF = cg.EscAdditionnel.GetValueOrDefault();
                        paramsImport.Majoration = cg.MajCout.GetValueOrDefault();
                    }


                    // The supplier's distinct manufacturers feed both the combo's items and its
                    // autocomplete list. AddRange appends to what those lists already hold, and
                    // SelectedIndex of -1 leaves no manufacturer selected.
                    string[] liste = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetFabricantDistinctParFournisseur(fournisseurEnCours.IdFournisseur,fournisseurEnCours.Numero);
                    cmbFabricant.Items.AddRange(liste);
                    cmbFabricant.AutoCompleteCustomSource.AddRange(liste);
                    cmbFabricant.SelectedIndex = -1;

                    //Remettre en false lorsque le fournisseur en charge dans les controles
                    isModify = false;

                    // Deleting and changing the code need a stored record, so these buttons are
                    // enabled only on the found-record path.
                    qitmSupprimer.Enabled = true;
                    qitmChangerCode.Enabled = true;


                    // In carrier- or employee-creation mode, Save is available right after
                    // loading. Otherwise it stays off until an edit enables it, as CellValuePushed
                    // does.
                    if (creationTransporteur || creationEmploye)
                        qitmEnregistrer.Enabled = true;
                    else
                        qitmEnregistrer.Enabled = false;
                }
                else
                {
                    // For a new number the sort key defaults to the number itself. For example,
                    // typing F200 into an empty form gives a sort key of F200, unless the user
                    // already entered one.
                    if (String.IsNullOrWhiteSpace(txtCleTri.Text))
                        txtCleTri.Text = txtNumero.Text;
                }

                // Both the found-record and the new-number paths enable the fields and clear
                // Modified. The three rejection branches skip this.
                EnableStateOfFields(true);
                txtNumero.Modified = false;
            }
        }

        #region TELEPHONE TABLEAU
        /// <summary>
        /// The grid stores no data of its own and asks for each cell here. The bound check skips
        /// the new-row placeholder, whose index equals the list count.
        /// </summary>
        private void dgvTelephones_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstTelephonesEnCours != null && e.RowIndex < lstTelephonesEnCours.Count)
            {
                Fournisseur.Telephone telEnCours = lstTelephonesEnCours[e.RowIndex];

                switch (dgvTelephones.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypePhone":
                        // Looks for the combo item whose first column equals the phone type's
                        // integer value. e.Value is set to that item's own object, so its type
                        // matches the combo's values. If no item matches, e.Value stays unset.
                        DataGridViewComboBoxCell comboFn = (DataGridViewComboBoxCell)dgvTelephones.Rows[e.RowIndex].Cells[e.ColumnIndex];

                        foreach (object drv in comboFn.Items)
                        {
                            if (Convert.ToInt32(((DataRowView)drv).Row.ItemArray[0]) == (int)telEnCours.TypeTelephone)
                            {
                                e.Value = ((DataRowView)drv).Row.ItemArray[0];
                                break;
                            }
                        }

                        // The break inside the loop only stops the search; this break leaves the
                        // switch.
                        break;

                    case "ColNumeroPhone":
                        e.Value = telEnCours.Numero;
                        break;

                    case "ColPostePhone":
                        e.Value = telEnCours.Poste;
                        break;
                }
            }
        }

        /// <summary>
        /// Handling DataError, even with an empty body, stops the grid from showing its default
        /// error dialog when a cell value does not fit its column.
        /// </summary>
        private void dgvTelephones_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Writes grid edits back into the Telephone objects in lstTelephonesEnCours only; storage
        /// is written when the supplier is saved or, for deletions, in CellClick.
        /// </summary>
        private void dgvTelephones_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstTelephonesEnCours != null && e.RowIndex < lstTelephonesEnCours.Count)
            {
                Fournisseur.Telephone telEnCours = lstTelephonesEnCours[e.RowIndex];

                switch (dgvTelephones.Columns[e.ColumnIndex].Name)
                {
                    case "ColTypePhone":
                        // An empty type or number returns before isModify is set, so clearing such
                        // a cell does not mark the form as changed.
                        if (e.Value == null)
                            return;
                        telEnCours.TypeTelephone = (Parametre.TypeTelephone)Convert.ToInt32(e.Value);
                        break;

                    case "ColNumeroPhone":
                        if (e.Value == null)
                            return;
                        // The number goes through Methodes.formatTelephone, so the list holds the
                        // formatted form and the grid shows it on its next redraw.
                        telEnCours.Numero = Methodes.formatTelephone(Convert.ToString(e.Value));
                        break;

                    case "ColPostePhone":
                        if (e.Value == null)
                            e.Value = string.Empty;

                        telEnCours.Poste = Convert.ToString(e.Value);
                        break;
                }

                // Marks the supplier as having unsaved edits. The navigation, clear and close
                // handlers then offer to save, and the Save button is enabled.
                isModify = true;
                qitmEnregistrer.Enabled = true;
            }
        }

        /// <summary>
        /// Fires when the user starts a new row. A blank phone with id 0, the loaded supplier's id
        /// (0 if none is loaded) and the default type telephone is added, so the new row's index
        /// matches its list entry before CellValuePushed writes into it.
        /// </summary>
        private void dgvTelephones_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (lstTelephonesEnCours == null)
                lstTelephonesEnCours = new List<Fournisseur.Telephone>();

            Fournisseur.Telephone tel = new Fournisseur.Telephone(0, fournisseurEnCours != null ? fournisseurEnCours.IdFournisseur : 0,
                                                                  string.Empty, null, Entites.Parametre.TypeTelephone.telephone);
            lstTelephonesEnCours.Add(tel);
        }

        private void dgvTelephones_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a click in the delete column of a row backed by a list entry starts a deletion;
            // other clicks do nothing here.
            if (e.RowIndex > -1 && lstTelephonesEnCours != null && e.RowIndex < lstTelephonesEnCours.Count &&
                dgvTelephones.Columns[e.ColumnIndex].Name == "ColSupprimerPhone")
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Do you want to delete this phone number?";
                else
                    message = "Désirez-vous supprimer ce numéro de téléphone?";

                // Answering No leaves the phone in the list, the grid and storage.
                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                // The row is deleted in storage first, then removed from the list and the grid, so
                // the grid indexes stay aligned with the list.
                lstTelephonesEnCours[e.RowIndex].Delete();
                lstTelephonesEnCours.RemoveAt(e.RowIndex);
                // The grid's new-row placeholder cannot be removed through Rows.RemoveAt, so it is
                // skipped.
                if (!dgvTelephones.Rows[e.RowIndex].IsNewRow) dgvTelephones.Rows.RemoveAt(e.RowIndex);

                // When accounting management is set to anything other than aucune, the deletion is
                // also sent to Processe for the loaded supplier. This runs on a pool thread
                // through Task.Run, and the handler does not wait for it or see its result.
                Entites.Parametre param = new Entites.Parametre((string)null, (string)null, true);
                if (param.GestionDeLaComptabilite != Entites.Parametre.GestionComptabilite.aucune)
                {
                    Processe processDLL = new Processe(fournisseurEnCours);

                    Task.Run(() => processDLL.SupprimerTelClient());
                }

                // Redrawing asks CellValueNeeded again, so the rows now show the list after the
                // removal.
                dgvTelephones.Refresh();
            }
        }
        #endregion

        #region Operation fournisseur
        /// <summary>
        /// Saves the screen through EnregistrerFournisseur(false); a failed save ends here. If the
        /// form is set to close after saving, the loaded supplier is exposed through
        /// FournisseurSelectionner for the caller before the form closes.
        /// </summary>
        private void qitmEnregistrer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string numero = txtNumero.Text.Trim();
            if (fournisseurEnCours != null)
                numero = fournisseurEnCours.Numero;

            if (!EnregistrerFournisseur(false))
                return;

            #region GESTION_POST_ENREGISTREMENT
            if (actionApresEnregistrement == ActionApresEnregistrement.fermer)
            {
                FournisseurSelectionner = fournisseurEnCours;
                Close();
            }
            #endregion
        }

        /// <summary>
        /// Clears the screen after offering to save pending edits. If the user answers Yes and the
        /// save fails, the screen is not cleared.
        /// </summary>
        private void qitmViderEcran_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region Sauvegarder automatique, si nécessaire
            //Sauvegarder automatiquement, si l'usager a oublié de sauvegarder
            if (isModify)
            {
                //Changement du texte de message (FR/AN)
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current supplier (# {0}). Do you want to save?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);
                else
                    message = string.Format("Certaines modifications ont été apporté au fournisseur en cours (# {0}). Désirez-vous enregistrer?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerFournisseur(true)) //Auto save
                        return;
                }
            }
            #endregion

            // An empty string empties the number box too, unlike the number-change path, which
            // passes the typed number to ViderEcran.
            ViderEcran(string.Empty);
        }
        #endregion

        #region Leave Form
        /// <summary>
        /// Offers to save pending edits when the form closes. If the user answers Yes and the save
        /// fails, setting e.Cancel keeps the form open. Answering No closes the form without
        /// saving.
        /// </summary>
        private void frmFournisseur_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region Sauvegarder automatique, si nécessaire
            //Sauvegarder automatiquement, si l'usager a oublié de sauvegarder
            if (isModify)
            {
                //Changement du texte de message (FR/AN)
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current supplier (# {0}). Do you want to save?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);
                else
                    message = string.Format("Certaines modifications ont été apporté au fournisseur en cours (# {0}). Désirez-vous enregistrer?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // Si l'enregistrement echou, on annule la fermeture
                    if (!EnregistrerFournisseur(true)) //Auto save
                        e.Cancel = true;
                }
            }
            #endregion

        }
        #endregion

        #region Bouton Action fournisseur
        /// <summary>
        /// Opens the code-change dialog for the supplier in the number box. A blank box is
        /// highlighted with the standard required-field colour and gets the focus.
        /// </summary>
        private void qitmChangerCode_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Fournisseur fn = null;
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
            {
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
            }
            else
            {
                // This lookup uses GetFournisseurParNumero, which differs from the load path's
                // GetFournisseurParNumeroSansCleTri.
                fn = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtNumero.Text.Trim());

                //Afficher message et sortir pour retourner a la fenêtre.
                if (fn == null)
                {
                    if (Langue.IsAnglais())
                        MessageBox.Show("This supplier does not exist", "Attention");
                    else
                        MessageBox.Show("Ce fournisseur n'existe pas", "Attention");
                    return;
                }

                frmChangerCodeProduit frmCode = new frmChangerCodeProduit(fn);
                frmCode.ShowDialog();

                // If the dialog returns a different code, the screen is cleared, because it no
                // longer matches a stored number. For example, if F100 was typed and the dialog
                // returns F200, the screen is cleared; if the code is unchanged, the form is left
                // as it is.
                if (frmCode.Code != txtNumero.Text.Trim())
                    ViderEcran(string.Empty);
            }
        }

        /// <summary>
        /// Goes to the first supplier. A failed save after answering Yes stops the move; otherwise
        /// the screen is cleared and the first record is loaded through txtNumero_Validating.
        /// </summary>
        private void qitmPremier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region Sauvegarder automatique, si nécessaire
            //Sauvegarder automatiquement, si l'usager a oublié de sauvegarder
            if (isModify)
            {
                //Changement du texte de message (FR/AN)
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current supplier (# {0}). Do you want to save?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);
                else
                    message = string.Format("Certaines modifications ont été apporté au fournisseur en cours (# {0}). Désirez-vous enregistrer?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerFournisseur(true)) //Auto save
                        return;
                }
            }
            #endregion

            ViderEcran(string.Empty);
            // When no supplier exists, the lookup returns null and the form stays empty.
            Fournisseur premierCompte = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetPremierFournisseur();
            if (premierCompte != null)
            {
                txtNumero.Text = premierCompte.Numero;
                // Forcing Modified to true gets past the early return at the top of the validating
                // handler.
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Mirror of the first-supplier button, going to the last supplier.
        /// </summary>
        private void qitmDernier_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region Sauvegarder automatique, si nécessaire
            //Sauvegarder automatiquement, si l'usager a oublié de sauvegarder
            if (isModify)
            {
                //Changement du texte de message (FR/AN)
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current supplier (# {0}). Do you want to save?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);
                else
                    message = string.Format("Certaines modifications ont été apporté au fournisseur en cours (# {0}). Désirez-vous enregistrer?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    if (!EnregistrerFournisseur(true)) //Auto save
                        return;
                }
            }
            #endregion

            ViderEcran(string.Empty);
            // When no supplier exists, the form stays empty after the clear.
            Fournisseur dernierCompte = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetDernierFournisseur();
            if (dernierCompte != null)
            {
                txtNumero.Text = dernierCompte.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Goes to the supplier before the one whose number is in the box. A blank or unknown
        /// number returns before anything is cleared.
        /// </summary>
        private void qitmPrecedent_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region Sauvegarder automatique, si nécessaire
            //Sauvegarder automatiquement, si l'usager a oublié de sauvegarder
            if (isModify)
            {
                //Changement du texte de message (FR/AN)
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current supplier (# {0}). Do you want to save?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);
                else
                    message = string.Format("Certaines modifications ont été apporté au fournisseur en cours (# {0}). Désirez-vous enregistrer?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // Si l'enregistrement echou, on ne change pas de fournisseur
                    if (!EnregistrerFournisseur(false)) //Auto save
                        return;
                }
            }
            #endregion

            Fournisseur f = null;
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;
            else
            {
                f = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtNumero.Text.Trim());
                if (f == null)
                    return;
            }

            ViderEcran(string.Empty);
            // The screen is already cleared at this point, so on the first supplier, where there
            // is nothing before it, the form ends up empty.
            Fournisseur precedentCompte = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetPrecedentFournisseur(f.Numero);
            if (precedentCompte != null)
            {
                txtNumero.Text = precedentCompte.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }

        /// <summary>
        /// Mirror of the previous-supplier button, moving forward from the number in the box.
        /// </summary>
        private void qitmSuivant_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            #region Sauvegarder automatique, si nécessaire
            //Sauvegarder automatiquement, si l'usager a oublié de sauvegarder
            if (isModify)
            {
                //Changement du texte de message (FR/AN)
                string message;
                if (Langue.IsAnglais())
                    message = string.Format("Some changes have been made to the current fournisseur (# {0}). Do you want to save?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);
                else
                    message = string.Format("Certaines modifications ont été apporté au fournisseur en cours (# {0}). Désirez-vous enregistrer?", fournisseurEnCours == null ? txtNumero.Text.Trim() : fournisseurEnCours.Numero);

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                {
                    // Si l'enregistrement echou, on ne change pas de fournisseur
                    if (!EnregistrerFournisseur(false)) //Auto save
                        return;
                }
            }
            #endregion

            Fournisseur f = null;
            if (string.IsNullOrWhiteSpace(txtNumero.Text))
                return;
            else
            {
                f = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtNumero.Text.Trim());
                if (f == null)
                    return;
            }

            ViderEcran(string.Empty);
            // On the last supplier, where there is nothing after it, the lookup returns null and
            // the form is left cleared.
            Fournisseur suivantCompte = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetSuivantFournisseur(f.Numero);
            if (suivantCompte != null)
            {
                txtNumero.Text = suivantCompte.Numero;
                txtNumero.Modified = true;
                txtNumero_Validating(null, null);
            }
        }
        #endregion

        #region Contact
        /// <summary>
        /// Typing a name removes the required-field highlight set when a contact was saved without
        /// a name.
        /// </summary>
        private void txtNomContact_TextChanged(object sender, EventArgs e)
        {
            txtNomContact.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Formats the contact phone only when the user changed it. Clearing Modified keeps it from
        /// being formatted again on the next focus change.
        /// </summary>
        private void txtTelephoneContact_Validating(object sender, CancelEventArgs e)
        {
            if (!txtTelephoneContact.Modified)
                return;

            txtTelephoneContact.Text = Methodes.formatTelephone(txtTelephoneContact.Text);

            txtTelephoneContact.Modified = false;
        }

        /// <summary>
        /// Empties the contact editor and sets contactEnCours to null, so the next contact save
        /// inserts a new contact instead of updating one.
        /// </summary>
        private void btnReinitialiserContact_Click(object sender, EventArgs e)
        {
            txtNomContact.ResetText();
            txtCourrielContact.ResetText();
            txtTelephoneContact.ResetText();
            txtPosteContact.ResetText();

            contactEnCours = null;
            dgvContacts.ClearSelection();

            lblNouveauContact.Text = Langue.IsAnglais() ? "New contact" : "Nouveau contact";
            lblNouveauContact.ForeColor = SystemColors.ControlText;

            txtNomContact.Focus();
        }

        /// <summary>
        /// Saves the supplier first and stops if that save fails. A blank name highlights the name
        /// box and stops without touching the contact.
        /// </summary>
        private void btnEnregistrerContact_Click(object sender, EventArgs e)
        {
            #region Sauvegarder automatique, si nécessaire
            //Sauvegarder automatiquement, si l'usager a oublié de sauvegarder
            if (!EnregistrerFournisseur(false)) //Auto save
                return;
            #endregion

            if (string.IsNullOrWhiteSpace(txtNomContact.Text))
            {
                txtNomContact.BackColor = Util.GetCouleurTextbox;
                txtNomContact.Focus();
            }
            else
            {
                // A contact loaded by double-click is updated in place; otherwise a new contact
                // with id 0 is inserted for the loaded supplier.
                if (contactEnCours != null)
                {
                    contactEnCours.Nom = txtNomContact.Text.Trim();
                    contactEnCours.Courriel = txtCourrielContact.Text.Trim();
                    contactEnCours.Telephone = txtTelephoneContact.Text.Trim();
                    contactEnCours.Poste = txtPosteContact.Text.Trim();
                    contactEnCours.TypeDeContact = (Parametre.TypeContact)Convert.ToInt32(cmbTypeContact.SelectedValue);
                    contactEnCours.Update();                    
                }
                else
                {
                    // Uses fournisseurEnCours' id for the new contact, so the supplier save above
                    // runs first.
                    Fournisseur.Contact ct = new Fournisseur.Contact(0, fournisseurEnCours.IdFournisseur, txtNomContact.Text.Trim(), txtTelephoneContact.Text.Trim(), txtPosteContact.Text.Trim(), txtCourrielContact.Text.Trim(), (Parametre.TypeContact)Convert.ToInt32(cmbTypeContact.SelectedValue));
                    ct.Insert();
                }

                // After the update or insert, the editor is emptied and contactEnCours set to
                // null, so the next save inserts a new contact. The grid is then reloaded from
                // storage.
                txtNomContact.ResetText();
                txtCourrielContact.ResetText();
                txtTelephoneContact.ResetText();
                txtPosteContact.ResetText();
                contactEnCours = null;

                RemplirTblContacts(true);

                lblNouveauContact.Text = Langue.IsAnglais() ? "New contact" : "Nouveau contact";
                lblNouveauContact.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Virtual-mode reads for the contact grid. Rows outside lstContactsEnCours, such as the
        /// new-row placeholder, are skipped.
        /// </summary>
        private void dgvContacts_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex > -1 && lstContactsEnCours != null && e.RowIndex < lstContactsEnCours.Count)
            {
                Fournisseur.Contact conEnCours = lstContactsEnCours[e.RowIndex];

                switch (dgvContacts.Columns[e.ColumnIndex].Name)
                {
                    case "ColNomContact":
                        e.Value = conEnCours.Nom;
                        break;
                    case "ColTelephoneContact":
                        e.Value = conEnCours.Telephone;
                        break;
                    case "ColPosteContact":
                        e.Value = conEnCours.Poste;
                        break;
                    case "ColCourrielContact":
                        e.Value = conEnCours.Courriel;
                        break;
                    case "ColTypeContact":
                        // The contact type is shown as text from TypeDeContactToString rather than
                        // as its enum value.
                        e.Value = RENSATIX.Entites.Parametre.TypeDeContactToString(conEnCours.TypeDeContact);
                        break;
                }
            }
        }

        /// <summary>
        /// Deletes the clicked contact after the user confirms it.
        /// </summary>
        private void dgvContacts_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstContactsEnCours != null && e.RowIndex < lstContactsEnCours.Count && dgvContacts.Columns[e.ColumnIndex].Name == "ColSupprimerContact")
            {
                string message;
                if (Langue.IsAnglais())
                    message = "Do you want to delete this contact?";
                else
                    message = "Désirez-vous supprimer ce contact?";

                if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return;

                lstContactsEnCours[e.RowIndex].Delete();
                // Resetting the editor also drops contactEnCours, so a later save cannot update
                // the contact that was just deleted.
                btnReinitialiserContact_Click(null, null);
                RemplirTblContacts(true);
            }
        }

        /// <summary>
        /// Loads the contact in the selected row, not the clicked row index, into the editor. This
        /// needs exactly one selected row. The dark red "Edit contact" label marks that the next
        /// save will update this contact.
        /// </summary>
        private void dgvContacts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && lstContactsEnCours != null && dgvContacts.SelectedRows.Count == 1)
            {
                contactEnCours = lstContactsEnCours[dgvContacts.SelectedRows[0].Index];
                txtNomContact.Text = contactEnCours.Nom;
                txtCourrielContact.Text = contactEnCours.Courriel;
                txtTelephoneContact.Text = contactEnCours.Telephone;
                txtPosteContact.Text = contactEnCours.Poste;
                cmbTypeContact.SelectedValue = (int)contactEnCours.TypeDeContact;
                lblNouveauContact.Text = Langue.IsAnglais() ? "Edit contact" : "Modifier contact";
                lblNouveauContact.ForeColor = Color.DarkRed;
            }
        }
        #endregion
    }
}
