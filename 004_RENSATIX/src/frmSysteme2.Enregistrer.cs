/*
 * Saves the settings form one tab at a time. It reads values from the form's controls and checks
 * the required ones in screen order. Typed account, product, tax group, payment term and currency
 * codes are turned into database ids, and the matching settings records are then inserted or
 * updated. Most records are inserted when their id is zero or less and updated otherwise. Creating
 * a branch also adds its printer defaults, logo image, seven stock locations and inventory masks.
 * The method reads form-level state such as lstTelephonesEnCours, succursaleEnCours,
 * modePaiementEnCours, lstEntrepotDesservis, lstTelephonesSuccursaleEnCours and
 * lstHoraireAutresCompagnies, and on success it clears isModify and the ribbon's save and cancel
 * items.
 */
using ControlesRensatix;
using MySqlConnector;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Ensemble_produits;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Solvaria_Regroupement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ModePaiement = RENSATIX.Comptabilite.ModePaiement;

namespace RENSATIX
{
    public partial class frmSysteme2 : QRibbonForm
    {
        /// <summary>
        /// Saves only the tab that is open in customTabCtrl1, and inside the accounting tab only
        /// the open sub-tab. It stops at the first field that fails a check: that field is coloured
        /// with Util.GetCouleurTextbox and given focus, and the method returns false. Anything
        /// saved before that point in the same call stays saved. It returns true after a save, and
        /// when viderEcran is true the tabs that support it reload from storage.
        /// </summary>
        private bool Enregistrer(bool viderEcran)
        {
            #region Tab Info generale
            // Only the outer tab that is selected is handled, and at most one branch of this
            // if/else chain runs per call. When the selected tab matches none of the branches,
            // control falls straight to the reset at the end, so the method returns true and
            // disables save and cancel even though nothing was written.
            if (customTabCtrl1.SelectedTab == tabInfoCompagnie)
            {
                // Each required box is tested with IsNullOrWhiteSpace, so a value made only of
                // spaces counts as blank. The checks run from top to bottom, and only the first
                // failing control is coloured and focused. For example, if the name and the city
                // are both empty, only the name is flagged on this pass.
                if (string.IsNullOrWhiteSpace(txtNomCompagnie.Text))
                {
                    // The method only ever sets the highlight colour. Nothing in it puts the
                    // normal colour back, even when a later call succeeds.
                    txtNomCompagnie.BackColor = Util.GetCouleurTextbox;
                    txtNomCompagnie.Focus();
                    return false;
                }

                if (string.IsNullOrWhiteSpace(txtNomAbrege.Text))
                {
                    txtNomAbrege.BackColor = Util.GetCouleurTextbox;
                    txtNomAbrege.Focus();
                    return false;
                }

                if (string.IsNullOrWhiteSpace(txtAdresseCompagnie.Text))
                {
                    txtAdresseCompagnie.BackColor = Util.GetCouleurTextbox;
                    txtAdresseCompagnie.Focus();
                    return false;
                }
                if (string.IsNullOrWhiteSpace(txtVilleCompagnie.Text))
                {
                    txtVilleCompagnie.BackColor = Util.GetCouleurTextbox;
                    txtVilleCompagnie.Focus();
                    return false;
                }
                // A combo passes only when it has a selected index and a non-null SelectedValue.
                // Text typed into a combo without choosing an item leaves SelectedIndex at -1, so
                // it fails here. DroppedDown opens the list so the user can choose at once.
                if (cmbPaysCompagnie.SelectedIndex <= -1 || cmbPaysCompagnie.SelectedValue == null)
                {
                    cmbPaysCompagnie.BackColor = Util.GetCouleurTextbox;
                    cmbPaysCompagnie.Focus();
                    cmbPaysCompagnie.DroppedDown = true;
                    return false;
                }
                // The province is tested after the country. When both are missing, only the
                // country is reported on the first attempt.
                if (cmbProvinceCompagnie.SelectedIndex <= -1 || cmbProvinceCompagnie.SelectedValue == null)
                {
                    cmbProvinceCompagnie.BackColor = Util.GetCouleurTextbox;
                    cmbProvinceCompagnie.Focus();
                    cmbProvinceCompagnie.DroppedDown = true;
                    return false;
                }
                if (cmbLangueCompagnie.SelectedIndex <= -1 || cmbLangueCompagnie.SelectedValue == null)
                {
                    cmbLangueCompagnie.BackColor = Util.GetCouleurTextbox;
                    cmbLangueCompagnie.Focus();
                    cmbLangueCompagnie.DroppedDown = true;
                    return false;
                }
                // The activation key is required only when product synchronisation is on and the
                // client belongs to the solvaria grouping. In every other case the key may stay
                // blank.
                if (Singleton.GetInstance.SynchronisationProduitRegroupement)
                {
                    // The blank test comes first in this condition, so a key that is filled in
                    // never reaches the grouping comparison. Such a key is instead validated
                    // further down through GetIdFromActivationKeyBanner. Here the grouping is
                    // compared with the solvaria member of ControleRensatix.Regroupement.
                    if (string.IsNullOrWhiteSpace(txtIdentifiantRensatix.Text) && Singleton.GetInstance.RegroupementDuClient == Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                    {
                        // The key box sits on a nested tab, so that tab is selected first.
                        // Otherwise focus would go to a control the user cannot see.
                        customTabCtrl5.SelectedTab = tabSolvaRia;
                        txtIdentifiantRensatix.BackColor = Util.GetCouleurTextbox;
                        txtIdentifiantRensatix.Focus();
                        return false;
                    }
                }

                // The trimmed port text only has to parse as an int; no range is applied, so a
                // value such as 99999 or -1 passes. The parsed number is held in port and written
                // into parametre much later, after the company record, its phones and the email
                // settings have already been saved.
                if (!int.TryParse(txtPort.Text.Trim(), out int port))
                {
                    txtPort.BackColor = Util.GetCouleurTextbox;
                    txtPort.Focus();
                    return false;
                }

                // A new InfoCompagnie object is filled from the controls. Later its IdParametre
                // and IdMarchandRegroupement are read as this object holds them, to choose between
                // the dialog, Insert and Update.
                Parametre.InfoCompagnie infoCompagnie = new Parametre.InfoCompagnie();

                infoCompagnie.Nom = txtNomCompagnie.Text.Trim();
                infoCompagnie.NomAbrege = txtNomAbrege.Text.Trim();

                // Only the address is upper-cased after trimming. For example, "  12 rue main " is
                // stored as "12 RUE MAIN", while the name and city keep the casing the user typed.
                infoCompagnie.Adresse = txtAdresseCompagnie.Text.Trim().ToUpper();

                infoCompagnie.Ville = txtVilleCompagnie.Text.Trim();
                infoCompagnie.IdPays = Convert.ToInt32(cmbPaysCompagnie.SelectedValue);
                infoCompagnie.IdProvince = Convert.ToInt32(cmbProvinceCompagnie.SelectedValue);
                // The postal code is the only company text field stored without Trim, so any
                // leading or trailing spaces are saved as they were typed.
                infoCompagnie.CodePostal = txtCodePostalCompagnie.Text;

                // The language combo's SelectedValue is converted to int and cast straight to
                // Parametre.Langue. The cast does not check that the number is a defined member of
                // the enum.
                infoCompagnie.Langue = (Parametre.Langue)Convert.ToInt32(cmbLangueCompagnie.SelectedValue);
                infoCompagnie.Courriel = txtCourrielCompagnie.Text.Trim();
                infoCompagnie.SiteWeb = txtSiteWebCompagnie.Text.Trim();
                // Both folder paths are read from labels rather than text boxes. Whatever text the
                // labels currently show is stored, after trimming.
                infoCompagnie.RepertoireSolvaRia = lblRepertoireSolvaRia.Text.Trim();
                infoCompagnie.RepertoireFichierCTRL = lblRepertoireCTRL.Text.Trim();
                // A blank key stores merchant id 0, which unlinks the grouping. A key that is
                // filled in must resolve to a merchant id, or nothing is saved.
                if (!string.IsNullOrWhiteSpace(txtIdentifiantRensatix.Text))
                {
                    // The untrimmed key text is passed in. A null result means the key did not
                    // resolve to a merchant, and the else branch below then refuses the save.
                    int? idMarchand = Methodes.GetIdFromActivationKeyBanner(txtIdentifiantRensatix.Text);
                    if (idMarchand != null)
                    {
                        // The cross-reference dialog runs only while the settings object reports
                        // no grouping merchant yet. Once an id is stored, replacing the key saves
                        // the new id without asking again.
                        if (infoCompagnie.IdMarchandRegroupement == 0)
                        {
                            // The constructor takes the resolved merchant id. ShowDialog is modal,
                            // so ReferencementEffectues is read only after the dialog has closed.
                            frmReferencementRegroupement fRef = new frmReferencementRegroupement(idMarchand.Value);
                            fRef.ShowDialog();
                            // If the user closes the dialog without confirming, the key is cleared
                            // and the save is refused. This means a key is never stored before its
                            // cross-references exist.
                            if (!fRef.ReferencementEffectues)
                            {
                                string msgConfirmRef1 = "Vous devez confirmer les référencements avant d'enregistrer la clé d'activation";
                                if (Langue.IsAnglais()) msgConfirmRef1 = "You must confirm the cross-references before saving the activation key.";
                                // The body text follows the interface language through
                                // Langue.IsAnglais, but the "Attention" title is the same in
                                // French and English. The same pattern is used for every message
                                // in this method.
                                MessageBox.Show(msgConfirmRef1, "Attention");
                                customTabCtrl5.SelectedTab = tabSolvaRia;
                                // ResetText empties the key box after the user declines. On a
                                // later save with the box still empty, the blank-key path runs
                                // instead: it stores merchant id 0, or stops at the required-key
                                // check when synchronisation is on for a solvaria client.
                                txtIdentifiantRensatix.ResetText();
                                txtIdentifiantRensatix.BackColor = Util.GetCouleurTextbox;
                                txtIdentifiantRensatix.Focus();
                                return false;
                            }

                        }
                        // This line is reached both after a confirmed dialog and when the object
                        // already holds a non-zero merchant id. In both cases the resolved id
                        // replaces the previous one.
                        infoCompagnie.IdMarchandRegroupement = idMarchand.Value;
                    }
                    else
                    {
                        // An unresolved key leaves the box's text in place, unlike the
                        // declined-dialog path above. The user can correct the key instead of
                        // retyping it.
                        string msgErrCleActivation = "La clé d'activation saisie est invalide";

                        if (Langue.IsAnglais()) msgErrCleActivation = "The activation key entered is invalid";
                        MessageBox.Show(msgErrCleActivation, "Attention");
                        customTabCtrl5.SelectedTab = tabSolvaRia;
                        txtIdentifiantRensatix.BackColor = Util.GetCouleurTextbox;
                        txtIdentifiantRensatix.Focus();
                        return false;
                    }
                }
                else
                {
                    // For example, erasing a stored key and saving writes 0 here. Because the
                    // dialog runs only when the id is 0, entering a key again on a later save
                    // shows the cross-reference dialog once more.
                    infoCompagnie.IdMarchandRegroupement = 0;
                }
                // The company record and its phones are written first, so IdParametre is known
                // before the phones are saved.
                if (infoCompagnie.IdParametre <= 0)
                    infoCompagnie.Insert();
                else
                    infoCompagnie.Update();

                // A null phone list skips phone saving entirely, and an empty list runs no
                // iterations. Phones are written in list order.
                if (lstTelephonesEnCours != null)
                {
                    // Each element is a Parametre.InfoCompagnie.Telephone, and each one is written
                    // with its own Insert or Update call. No phone is deleted here.
                    foreach (Parametre.InfoCompagnie.Telephone tel in lstTelephonesEnCours)
                    {
                        // Phones added on this screen have no parent yet. They take the company's
                        // IdParametre, which is why this loop must run after the Insert/Update
                        // above.
                        if (tel.IdParametre <= 0) tel.IdParametre = infoCompagnie.IdParametre;
                        // An id of zero or less marks a phone that is not stored yet. Any other id
                        // is updated in place.
                        if (tel.IdTelephone <= 0)
                        {
                            tel.Insert();
                        }
                        else
                        {
                            tel.Update();
                        }
                    }
                }


                // The default outgoing email settings are saved with the company tab every time,
                // whether or not they were changed.
                Parametre.CourrielDefaut courrielDefaut = new Parametre.CourrielDefaut();
                // Every email setting is trimmed before it is stored, including the password and
                // the secret key. Spaces typed at either end of those values are therefore
                // dropped.
                courrielDefaut.Courriel = txtCourriel.Text.Trim();
                courrielDefaut.NomAffichage = txtNomAffichageCourriel.Text.Trim();
                courrielDefaut.Host = txtHost.Text.Trim();
                // The NumericUpDown value is a decimal. Convert.ToInt32 rounds any fractional part
                // to the nearest integer, with ties going to the even number, so 2.5 gives 2 and
                // 3.5 gives 4.
                courrielDefaut.Port = Convert.ToInt32(numPort.Value);
                courrielDefaut.Username = txtUsernameCourriel.Text.Trim();
                courrielDefaut.Password = txtPasswordCourriel.Text.Trim();
                courrielDefaut.SSL = chkSSL.Checked;
                courrielDefaut.DefaultCredentials = chkDefaultCredentials.Checked;
                // The modern-authentication flag and the ClientID, TenantID and ClientSecretKey
                // values are all stored on every save, whatever state the checkbox is in.
                courrielDefaut.AuthentificationModerne = chkAuthentificationModerne.Checked;
                courrielDefaut.ClientID = txtClientIDCourriel.Text.Trim();
                courrielDefaut.TenantID = txtTenantIDCourriel.Text.Trim();
                courrielDefaut.ClientSecretKey = txtClientSecretKeyCourriel.Text.Trim();

                // The record is inserted when it has no id yet and updated otherwise.
                if (courrielDefaut.IdCourrielDefaut <= 0) courrielDefaut.Insert(); else courrielDefaut.Update();

                // A second settings object collects the licence and tax numbers, the network
                // address, the merchant options and the document counters. It is written first by
                // the individual counter update calls and then by Enregistrer.
                Parametre parametre = new Parametre();

                parametre.LicenceRBQ = txtRBQ.Text.Trim();
                parametre.NumeroTPS = txtTPS.Text.Trim();
                parametre.NumeroTVQ = txtTVP.Text.Trim();
                parametre.NEQ = txtNEQ.Text.Trim();
                parametre.NoCompteARC = txtNoCompteARC.Text.Trim();

                parametre.IP = txtAdresseIP.Text.Trim();
                // The port parsed at the top of this branch is used here, and txtPort.Text is not
                // read again.
                parametre.Port = port;

                // chkDrataRa.Checked is already a bool, so Convert.ToBoolean returns it unchanged.
                parametre.MarchandDrataRa = Convert.ToBoolean(chkDrataRa.Checked);
                // When the merchant box is unchecked, the three merchant fields are cleared before
                // they are read. The saved values are then empty instead of keeping stale codes.
                if (parametre.MarchandDrataRa == false)
                {
                    txtOutlet.ResetText();
                    txtNumeroOSR.ResetText();
                    txtUsagerOSR.ResetText();
                }
                // The outlet and OSR number are trimmed and then upper-cased. After the reset
                // above, for an unchecked merchant box, both become empty strings.
                parametre.OutletDrataRa = txtOutlet.Text.Trim().ToUpper();
                parametre.NumeroOSR = txtNumeroOSR.Text.Trim().ToUpper();
                // The user id is reset to 0 on each save, so a blank user box also clears any user
                // id stored before.
                parametre.IdUsagerOSR = 0;
                // The user text is looked up. If no user matches, the id stays at 0, and an
                // unknown name is dropped without warning.
                if (!string.IsNullOrWhiteSpace(txtUsagerOSR.Text.Trim()))
                {
                    // The lookup gets the trimmed text. Only whether it returns a user decides the
                    // id that is stored.
                    Usager usager = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerIndetermine(txtUsagerOSR.Text.Trim());
                    if (usager != null)
                        parametre.IdUsagerOSR = usager.Id;

                }

                // Each document counter is written only when its numeric box is enabled. A
                // disabled box leaves the stored next number untouched, and each counter has its
                // own update call.
                if (nupTransaction.Enabled)
                {
                    // Each counter value is a decimal converted with Convert.ToInt32 and is
                    // written at once by its own update call. For example, 1500 in
                    // nupSocieteFacture sets NoFacture to 1500, and UpdateNoFacture writes it
                    // without touching the other counters.
                    parametre.NoTransaction = Convert.ToInt32(nupTransaction.Value);
                    parametre.UpdateNoTransac();
                }
                if (nupSocieteFacture.Enabled)
                {
                    parametre.NoFacture = Convert.ToInt32(nupSocieteFacture.Value);
                    parametre.UpdateNoFacture();
                }
                if (nupSocieteAppelDeService.Enabled)
                {
                    parametre.NoAppelService = Convert.ToInt32(nupSocieteAppelDeService.Value);
                    parametre.UpdateNoAppelService();
                }
                if (nupSocieteBonDeCommande.Enabled)
                {
                    parametre.NoBonCommande = Convert.ToInt32(nupSocieteBonDeCommande.Value);
                    parametre.UpdateNoCommande();
                }
                if (nupSocieteBonDeRequisition.Enabled)
                {
                    parametre.NoBonRequisition = Convert.ToInt32(nupSocieteBonDeRequisition.Value);
                    parametre.UpdateNoRequisition();
                }
                if (nupSocieteStock.Enabled)
                {
                    parametre.NoStock = Convert.ToInt32(nupSocieteStock.Value);
                    parametre.UpdateNoStock();
                }
                if (nupSocieteBonRetourClient.Enabled)
                {
                    parametre.NoBonRetourClient = Convert.ToInt32(nupSocieteBonRetourClient.Value);
                    parametre.UpdateNoBonRetourClient();
                }

                // The general settings are written after the counters. This call does not write
                // the counter values.
                parametre.Enregistrer();

                // ChargerInfoCompagnie reloads the tab only when clearing is requested. With
                // viderEcran false, the values as typed stay on screen.
                if (viderEcran) ChargerInfoCompagnie();
            }
            #endregion
            #region Tab Comptabilite
            else if (customTabCtrl1.SelectedTab == tabComptabilite)
            {
                #region Option comptabilité generale
                // All four accounts are first checked for text, then each number must match an
                // existing GL account. Only ids are stored, not the typed numbers.
                if (customTabCtrl2.SelectedTab == tabComptabiliteGeneral)
                {
                    // All four accounts are tested for blanks before any of them is looked up. An
                    // empty box is therefore reported before an unknown number in an earlier box.
                    if (string.IsNullOrWhiteSpace(txtComptePourDescrip.Text))
                    {
                        txtComptePourDescrip.BackColor = Util.GetCouleurTextbox;
                        txtComptePourDescrip.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtComptePourMateriauxForfaitaire.Text))
                    {
                        txtComptePourMateriauxForfaitaire.BackColor = Util.GetCouleurTextbox;
                        txtComptePourMateriauxForfaitaire.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtComptePourInstallationForfaitaire.Text))
                    {
                        txtComptePourInstallationForfaitaire.BackColor = Util.GetCouleurTextbox;
                        txtComptePourInstallationForfaitaire.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtCompteBNR.Text))
                    {
                        txtCompteBNR.BackColor = Util.GetCouleurTextbox;
                        txtCompteBNR.Focus();
                        return false;
                    }

                    // A number with no matching account selects the whole text so it can be
                    // retyped over.
                    CompteGL comptePourDescription = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtComptePourDescrip.Text.Trim());
                    // The lookups run in the same order as the blank checks. The first number that
                    // matches no account stops the save, and its text is selected.
                    if (comptePourDescription == null)
                    {
                        txtComptePourDescrip.BackColor = Util.GetCouleurTextbox;
                        txtComptePourDescrip.Focus();
                        txtComptePourDescrip.SelectAll();
                        return false;
                    }
                    CompteGL comptePourMatForfaitaire = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtComptePourMateriauxForfaitaire.Text.Trim());
                    if (comptePourMatForfaitaire == null)
                    {
                        txtComptePourMateriauxForfaitaire.BackColor = Util.GetCouleurTextbox;
                        txtComptePourMateriauxForfaitaire.Focus();
                        txtComptePourMateriauxForfaitaire.SelectAll();
                        return false;
                    }
                    CompteGL comptePourInsForfaitaire = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtComptePourInstallationForfaitaire.Text.Trim());
                    if (comptePourInsForfaitaire == null)
                    {
                        txtComptePourInstallationForfaitaire.BackColor = Util.GetCouleurTextbox;
                        txtComptePourInstallationForfaitaire.Focus();
                        txtComptePourInstallationForfaitaire.SelectAll();
                        return false;
                    }
                    CompteGL compteBNR = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteBNR.Text.Trim());
                    if (compteBNR == null)
                    {
                        txtCompteBNR.BackColor = Util.GetCouleurTextbox;
                        txtCompteBNR.Focus();
                        txtCompteBNR.SelectAll();
                        return false;
                    }
                    // The accounting settings object is built only after all four lookups have
                    // succeeded, so a failed lookup writes nothing for this sub-tab.
                    Parametre.Comptabilite comptabilite = new Parametre.Comptabilite();

                    comptabilite.BloquerCompteControle = chkBloquerCompteControle.Checked;
                    comptabilite.BloquerTransfertMauvaisePeriode = chkBloquerTransfertMauvaisePeriode.Checked;
                    // The (int) cast unboxes SelectedValue directly, so the combo's values must be
                    // boxed ints. Unlike Convert.ToInt32, which gives 0 for null, the cast does
                    // not turn a null value into 0.
                    comptabilite.IdChequeEcritureDefaut = (int)cmbChequeEcriture.SelectedValue;

                    // The four ids are taken from the CompteGL objects found above, not from the
                    // typed numbers.
                    comptabilite.IdCompteGLDescriptionFacture = comptePourDescription.IdCompteGL;
                    comptabilite.IdCompteGLMatForfaitaire = comptePourMatForfaitaire.IdCompteGL;
                    comptabilite.IdCompteGLInsForfaitaire = comptePourInsForfaitaire.IdCompteGL;
                    comptabilite.IdCompteBNR = compteBNR.IdCompteGL;

                    // A positive IdParametre means the accounting row already exists.
                    if (comptabilite.IdParametre > 0)
                        comptabilite.Update();
                    else
                        comptabilite.Insert();
                }
                #endregion
                #region option comptabilité recevable
                else if (customTabCtrl2.SelectedTab == tabComptabiliteRecevable)
                {

                    // For the receivable, the combo's Text is checked rather than its selection.
                    // Text that matches no item is accepted here, and it creates a new receivable
                    // further down.
                    if (string.IsNullOrWhiteSpace(cmbRecevableComptabilite.Text))
                    {
                        cmbRecevableComptabilite.BackColor = Util.GetCouleurTextbox;
                        cmbRecevableComptabilite.Focus();
                        return false;
                    }
                    // The receivable's currency must be an item actually selected from the list,
                    // so typed text that matches no item fails this check.
                    if (cmbDeviseRecevable.SelectedIndex <= -1 || cmbDeviseRecevable.SelectedValue == null)
                    {
                        cmbDeviseRecevable.BackColor = Util.GetCouleurTextbox;
                        cmbDeviseRecevable.Focus();
                        cmbDeviseRecevable.DroppedDown = true;
                        return false;
                    }
                    // Five account boxes are required here: receivable, payment discount,
                    // interest, deposit and rounding. The sample-deposit and holdback boxes are
                    // not in this list.
                    if (string.IsNullOrWhiteSpace(txtARecevoir.Text))
                    {
                        txtARecevoir.BackColor = Util.GetCouleurTextbox;
                        txtARecevoir.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtEscPourPaiement.Text))
                    {
                        txtEscPourPaiement.BackColor = Util.GetCouleurTextbox;
                        txtEscPourPaiement.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtInterets.Text))
                    {
                        txtInterets.BackColor = Util.GetCouleurTextbox;
                        txtInterets.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtDepot.Text))
                    {
                        txtDepot.BackColor = Util.GetCouleurTextbox;
                        txtDepot.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtArrondissement.Text))
                    {
                        txtArrondissement.BackColor = Util.GetCouleurTextbox;
                        txtArrondissement.Focus();
                        return false;
                    }
                    // These two fields sit on another inner tab, which is selected before focus
                    // moves to them.
                    if (string.IsNullOrWhiteSpace(txtGrTxRecevable.Text))
                    {
                        customTabCtrl4.SelectedTab = tabOptionDefautRecevable;
                        txtGrTxRecevable.BackColor = Util.GetCouleurTextbox;
                        txtGrTxRecevable.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtTermePaiementRecevable.Text))
                    {
                        customTabCtrl4.SelectedTab = tabOptionDefautRecevable;
                        txtTermePaiementRecevable.BackColor = Util.GetCouleurTextbox;
                        txtTermePaiementRecevable.Focus();
                        return false;
                    }
                    // Lookups follow the same order as the blank checks. On failure, the box is
                    // coloured and focused, and its text is selected.
                    CompteGL compteARecevoir = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtARecevoir.Text.Trim());
                    if (compteARecevoir == null)
                    {
                        txtARecevoir.BackColor = Util.GetCouleurTextbox;
                        txtARecevoir.Focus();
                        txtARecevoir.SelectAll();
                        return false;
                    }
                    CompteGL compteEscPaiement = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtEscPourPaiement.Text.Trim());
                    if (compteEscPaiement == null)
                    {
                        txtEscPourPaiement.BackColor = Util.GetCouleurTextbox;
                        txtEscPourPaiement.Focus();
                        txtEscPourPaiement.SelectAll();
                        return false;
                    }

                    CompteGL compteInterets = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtInterets.Text.Trim());
                    if (compteInterets == null)
                    {
                        txtInterets.BackColor = Util.GetCouleurTextbox;
                        txtInterets.Focus();
                        txtInterets.SelectAll();
                        return false;
                    }

                    CompteGL compteDepot = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtDepot.Text.Trim());
                    if (compteDepot == null)
                    {
                        txtDepot.BackColor = Util.GetCouleurTextbox;
                        txtDepot.Focus();
                        txtDepot.SelectAll();
                        return false;
                    }
                    CompteGL compteArrondissement = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtArrondissement.Text.Trim());
                    if (compteArrondissement == null)
                    {
                        txtArrondissement.BackColor = Util.GetCouleurTextbox;
                        txtArrondissement.Focus();
                        txtArrondissement.SelectAll();
                        return false;
                    }
                    // The tax group and payment term are looked up by number, and on failure their
                    // inner tab is selected again. Unlike the account boxes, their text is not
                    // selected.
                    Taxe.Groupe groupeTxRecevableDefaut = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParNumero(txtGrTxRecevable.Text.Trim());
                    if (groupeTxRecevableDefaut == null)
                    {
                        customTabCtrl4.SelectedTab = tabOptionDefautRecevable;
                        txtGrTxRecevable.BackColor = Util.GetCouleurTextbox;
                        txtGrTxRecevable.Focus();
                        return false;
                    }
                    TermePaiement termePaiementRecevableDefaut = Singleton.GetInstance.GetDatabase.GetTermePaiement.GetTermePaiementParNumero(txtTermePaiementRecevable.Text.Trim());
                    if (termePaiementRecevableDefaut == null)
                    {
                        customTabCtrl4.SelectedTab = tabOptionDefautRecevable;
                        txtTermePaiementRecevable.BackColor = Util.GetCouleurTextbox;
                        txtTermePaiementRecevable.Focus();
                        return false;
                    }


                    // The default receivable is saved before the receivable itself is checked and
                    // written below.
                    Parametre.Comptabilite comptabilite = new Parametre.Comptabilite();
                    // The default receivable comes from cmbRecevableDefaut, which is a different
                    // combo from cmbRecevableComptabilite that names the receivable being edited.
                    // A null SelectedValue converts to 0.
                    comptabilite.IdRecevableDefaut = Convert.ToInt32(cmbRecevableDefaut.SelectedValue);
                    if (comptabilite.IdParametre > 0)
                        comptabilite.Update();
                    else
                        comptabilite.Insert();

                    // The sample-deposit and holdback accounts are optional. A blank or unknown
                    // number leaves the id null instead of refusing the save.
                    int? idCompteDepotEchantillon = null;
                    // Both optional ids start as null and change only when a box has text and that
                    // text matches an account.
                    int? idCompteRetenue = null;
                    // For example, a blank sample-deposit box and an unknown holdback number both
                    // leave their ids null. The save then goes on, and on the update path those
                    // nulls clear the stored accounts.
                    if (!string.IsNullOrWhiteSpace(txtDepotEchantillon.Text))
                    {
                        CompteGL compteDepotEchantillon = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtDepotEchantillon.Text.Trim());
                        if (compteDepotEchantillon != null) idCompteDepotEchantillon = compteDepotEchantillon.IdCompteGL;
                    }
                    if (!string.IsNullOrWhiteSpace(txtRetenue.Text))
                    {
                        CompteGL compteRetenue = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtRetenue.Text.Trim());
                        if (compteRetenue != null) idCompteRetenue = compteRetenue.IdCompteGL;
                    }

                    // The new-receivable constructor receives id 0, then 0, the typed name, the
                    // five required account ids, the currency id, true for active, the optional
                    // sample-deposit id, the tax group id, the payment term id and the optional
                    // holdback id.
                    Recevable recevable;
                    // Text typed in the combo that matches no item creates a new receivable with
                    // these accounts, marked active. When an item is selected, the stored
                    // receivable is loaded instead.
                    if (cmbRecevableComptabilite.SelectedIndex <= -1 || cmbRecevableComptabilite.SelectedValue == null)
                        recevable = new Recevable(0, 0, cmbRecevableComptabilite.Text, compteARecevoir.IdCompteGL, compteEscPaiement.IdCompteGL, compteInterets.IdCompteGL, compteDepot.IdCompteGL, compteArrondissement.IdCompteGL, Convert.ToInt32(cmbDeviseRecevable.SelectedValue), true, idCompteDepotEchantillon, groupeTxRecevableDefaut.IdGroupe, termePaiementRecevableDefaut.IdTermePaiement, idCompteRetenue);
                    else
                        recevable = Singleton.GetInstance.GetDatabase.GetRecevable.GetRecevableParId(Convert.ToInt32(cmbRecevableComptabilite.SelectedValue));


                    // An existing receivable has only the fields listed below overwritten before
                    // its update.
                    if (recevable.IdRecevable <= 0)
                        recevable.Insert();
                    else
                    {
                        // Only the accounts listed here, the active flag, the tax group and the
                        // payment term are assigned. The receivable account and the currency
                        // chosen on screen are not applied to an existing receivable.
                        recevable.IdCompteEscPaiement = compteEscPaiement.IdCompteGL;
                        recevable.IdCompteChargeInteret = compteInterets.IdCompteGL;
                        recevable.IdCompteDepot = compteDepot.IdCompteGL;
                        recevable.IdCompteArrondissement = compteArrondissement.IdCompteGL;
                        // Assigning a null here clears the stored sample-deposit account.
                        // Assigning a null to the holdback account below clears it the same way.
                        recevable.IdCompteDepotEchantillon = idCompteDepotEchantillon;
                        // chkActifRecevable is read only on this update path. A newly created
                        // receivable takes true from its constructor.
                        recevable.Actif = chkActifRecevable.Checked;
                        recevable.IdGroupeTaxeDefaut = groupeTxRecevableDefaut.IdGroupe;
                        recevable.IdTermePaiementDefaut = termePaiementRecevableDefaut.IdTermePaiement;
                        recevable.IdCompteRetenueContractuelle = idCompteRetenue;
                        // Update writes the receivable that was loaded, with the assignments made
                        // above.
                        recevable.Update();
                    }
                }
                #endregion
                #region Comptabilite devise
                else if (customTabCtrl2.SelectedTab == tabComptabiliteDevise)
                {
                    // The default currency must be chosen from the list. The currency activation
                    // below is optional and never blocks the save.
                    if (cmbDeviseComptabilite.SelectedIndex <= -1 || cmbDeviseComptabilite.SelectedValue == null)
                    {
                        cmbDeviseComptabilite.BackColor = Util.GetCouleurTextbox;
                        cmbDeviseComptabilite.Focus();
                        cmbDeviseComptabilite.DroppedDown = true;
                        return false;
                    }

                    // The default currency is written before the optional activation, so it is
                    // saved even when no currency is activated.
                    Parametre.Comptabilite comptabilite = new Parametre.Comptabilite();
                    comptabilite.IdDeviseDefaut = Convert.ToInt32(cmbDeviseComptabilite.SelectedValue);
                    if (comptabilite.IdParametre > 0)
                        comptabilite.Update();
                    else
                        comptabilite.Insert();

                    // A currency is activated only when both the ISO code and the gain/loss
                    // account are filled in and both exist. An unknown code or account is skipped
                    // without any message.
                    if (!string.IsNullOrWhiteSpace(txtDevise.Text) && !string.IsNullOrWhiteSpace(txtCompteGainsPerte.Text))
                    {
                        // Both lookups run before either result is tested, and the ISO code is
                        // passed after trimming.
                        Devise devise = Singleton.GetInstance.GetDatabase.GetDevise.GetDeviseParIsoCode(txtDevise.Text.Trim());
                        CompteGL compteGI = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteGainsPerte.Text.Trim());
                        if (devise != null && compteGI != null)
                        {
                            // An already active currency is reported and left unchanged.
                            if (devise.Activer)
                            {
                                // string.Format puts the ISO code into the text. For example, a
                                // currency with code USD shows "Cette devise USD est déjà activé"
                                // in French.
                                string msgErrorDevAlreadyActivated = string.Format("Cette devise {0} est déjà activé", devise.IsoCode);
                                if (Langue.IsAnglais()) msgErrorDevAlreadyActivated = string.Format("This currency {0} is already activated", devise.IsoCode);
                                MessageBox.Show(msgErrorDevAlreadyActivated, "Attention");
                            }
                            else
                            {
                                // ActiverDevise receives 0 as its first argument and the gain/loss
                                // account id as its second.
                                devise.ActiverDevise(0, compteGI.IdCompteGL);
                            }
                        }

                    }
                }
                #endregion
                #region Mode de paiement
                else if (customTabCtrl2.SelectedTab == tabComptabiliteModePaiement)
                {

                    // Only the payment sub-tab saves anything. When the terminal sub-tab is open,
                    // its branch is empty, yet the method still ends by marking the screen saved
                    // and returning true.
                    if (customTabCtrl7.SelectedTab == tabPaiement)
                    {
                        // The mode name is the only required field on this sub-tab. The type and
                        // card combos are converted with Convert.ToInt16, which gives 0 for a null
                        // value.
                        if (string.IsNullOrWhiteSpace(txtModePaiement.Text))
                        {
                            txtModePaiement.BackColor = Util.GetCouleurTextbox;
                            txtModePaiement.Focus();
                            return false;
                        }
                        // Only credit card, pre-authorised debit and direct payment keep a card
                        // type. Every other payment type has its card type reset to 0 before it is
                        // read.
                        switch ((ModePaiement.Type)Convert.ToInt16(cmbTypeModePaiement.SelectedValue))
                        {
                            // These three types fall through to the same break, so they keep
                            // whatever card type the user chose.
                            case ModePaiement.Type.carteCredit:
                            case ModePaiement.Type.debitPreAutorise:
                            case ModePaiement.Type.paiementDirect:
                                break;
                            default:
                                // The card type is reset only when it is not already 0. Setting
                                // SelectedValue changes the combo's selection, so the later reads
                                // of cmbTypeCarte return 0 for every other payment type.
                                if (Convert.ToInt16(cmbTypeCarte.SelectedValue) != 0)
                                {
                                    cmbTypeCarte.SelectedValue = 0;
                                }
                                break;
                        }
                        ModePaiement.TypeDeCarte typeDeCarte = (ModePaiement.TypeDeCarte)Convert.ToInt16(cmbTypeCarte.SelectedValue);

                        // When a payment mode was loaded for editing, it is updated. Otherwise a
                        // new active mode is inserted with id 0.
                        if (modePaiementEnCours != null)
                        {
                            // When a mode was loaded for editing, the name, type, card type,
                            // active flag and default value are copied onto that object before
                            // Update.
                            modePaiementEnCours.Nom = txtModePaiement.Text.Trim();
                            modePaiementEnCours.TypeDePaiement = (ModePaiement.Type)Convert.ToInt16(cmbTypeModePaiement.SelectedValue);
                            modePaiementEnCours.TypeCarte = (ModePaiement.TypeDeCarte)Convert.ToInt16(cmbTypeCarte.SelectedValue);
                            modePaiementEnCours.Actif = chkActifModePaiement.Checked;
                            // The default value is parsed with Methodes.champDecimal from the gift
                            // certificate box.
                            modePaiementEnCours.ValeurDefaut = Methodes.champDecimal(txtValeurCertificatCadeau.Text);
                            modePaiementEnCours.Update();
                        }
                        else
                        {
                            // The constructor receives id 0, the trimmed name, the payment type,
                            // true for active, the card type and the default value.
                            // chkActifModePaiement is not read on this path.
                            ModePaiement modePaiement = new ModePaiement(
                            0,
                            txtModePaiement.Text.Trim(),
                            (ModePaiement.Type)Convert.ToInt16(cmbTypeModePaiement.SelectedValue),
                            true,
                            (ModePaiement.TypeDeCarte)Convert.ToInt16(cmbTypeCarte.SelectedValue), Methodes.champDecimal(txtValeurCertificatCadeau.Text));
                            modePaiement.Insert();
                        }
                        // Focus goes back to the name box after either path, ready for the next
                        // entry.
                        txtModePaiement.Focus();
                    }
                    else if (customTabCtrl7.SelectedTab == tabTerminal)
                    {

                    }
                }
                #endregion
                #region Comptabilite payable
                else if (customTabCtrl2.SelectedTab == tabComptabilitePayable)
                {
                    // As for receivables, the payable combo's Text is tested, so a name that
                    // matches no item is allowed and creates a new payable.
                    if (string.IsNullOrWhiteSpace(cmbPayableComptabilite.Text))
                    {
                        cmbPayableComptabilite.BackColor = Util.GetCouleurTextbox;
                        cmbPayableComptabilite.Focus();
                        return false;
                    }
                    if (cmbDevisePayable.SelectedIndex <= -1 || cmbDevisePayable.SelectedValue == null)
                    {
                        cmbDevisePayable.BackColor = Util.GetCouleurTextbox;
                        cmbDevisePayable.Focus();
                        cmbDevisePayable.DroppedDown = true;
                        return false;
                    }
                    // Four account boxes are tested for blanks here. The posted-discount box has
                    // no blank check of its own and is validated only through its lookup below.
                    if (string.IsNullOrWhiteSpace(txtAPayer.Text))
                    {
                        txtAPayer.BackColor = Util.GetCouleurTextbox;
                        txtAPayer.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtEscomptePayable.Text))
                    {
                        txtEscomptePayable.BackColor = Util.GetCouleurTextbox;
                        txtEscomptePayable.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtTransportPayable.Text))
                    {
                        txtTransportPayable.BackColor = Util.GetCouleurTextbox;
                        txtTransportPayable.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtFraisRetourPayable.Text))
                    {
                        txtFraisRetourPayable.BackColor = Util.GetCouleurTextbox;
                        txtFraisRetourPayable.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtGrTxPayable.Text))
                    {
                        customTabCtrl4.SelectedTab = tabOptionDefautRecevable;
                        txtGrTxPayable.BackColor = Util.GetCouleurTextbox;
                        txtGrTxPayable.Focus();
                        return false;
                    }
                    // Each lookup must return an account. The first unknown number stops the save,
                    // with its text selected for retyping.
                    CompteGL compteAPayer = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtAPayer.Text.Trim());
                    if (compteAPayer == null)
                    {
                        txtAPayer.BackColor = Util.GetCouleurTextbox;
                        txtAPayer.Focus();
                        txtAPayer.SelectAll();
                        return false;
                    }
                    CompteGL compteEscompte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtEscomptePayable.Text.Trim());
                    if (compteEscompte == null)
                    {
                        txtEscomptePayable.BackColor = Util.GetCouleurTextbox;
                        txtEscomptePayable.Focus();
                        txtEscomptePayable.SelectAll();
                        return false;
                    }
                    // This is the only check on the posted-discount box, so what it accepts
                    // depends entirely on GetCompteParNumero.
                    CompteGL compteEscomptePose = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtEscomptePosePayable.Text.Trim());
                    if (compteEscomptePose == null)
                    {
                        txtEscomptePosePayable.BackColor = Util.GetCouleurTextbox;
                        txtEscomptePosePayable.Focus();
                        txtEscomptePosePayable.SelectAll();
                        return false;
                    }
                    CompteGL compteTransport = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtTransportPayable.Text.Trim());
                    if (compteTransport == null)
                    {
                        txtTransportPayable.BackColor = Util.GetCouleurTextbox;
                        txtTransportPayable.Focus();
                        txtTransportPayable.SelectAll();
                        return false;
                    }
                    CompteGL compteFonds = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtFraisRetourPayable.Text.Trim());
                    if (compteFonds == null)
                    {
                        txtFraisRetourPayable.BackColor = Util.GetCouleurTextbox;
                        txtFraisRetourPayable.Focus();
                        txtFraisRetourPayable.SelectAll();
                        return false;
                    }
                    // The conversion account is looked up even when its box is empty. The result
                    // is required only in the case tested next.
                    CompteGL compteConversion = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteConversion.Text.Trim());
                    // The conversion account is required only when the payable's currency differs
                    // from the currency selected as the accounting default. For a payable in that
                    // same currency it stays optional.
                    if (Convert.ToInt32(cmbDevisePayable.SelectedValue) != Convert.ToInt32(cmbDeviseComptabilite.SelectedValue) && compteConversion == null)
                    {
                        string msgErrCompteConversionRequis = "Il est obligatoire d'enregistrer un compte de variation / conversion lorsque le payable est dans une devise étrangère";
                        if (Langue.IsAnglais()) msgErrCompteConversionRequis = "It is mandatory to save a variation / conversion account when the payable is in a foreign currency";
                        MessageBox.Show(msgErrCompteConversionRequis, "Attention");
                        txtCompteConversion.BackColor = Util.GetCouleurTextbox;
                        txtCompteConversion.Focus();
                        txtCompteConversion.SelectAll();
                        return false;
                    }
                    Taxe.Groupe groupeTxPayableDefaut = Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParNumero(txtGrTxPayable.Text.Trim());
                    if (groupeTxPayableDefaut == null)
                    {
                        customTabCtrl4.SelectedTab = tabOptionDefautRecevable;
                        txtGrTxPayable.BackColor = Util.GetCouleurTextbox;
                        txtGrTxPayable.Focus();
                        return false;
                    }

                    // The default payable and the flag for taking the payment term on supplier
                    // credits are written before the payable itself. A null SelectedValue converts
                    // to 0.
                    Parametre.Comptabilite comptabilite = new Parametre.Comptabilite();
                    comptabilite.IdPayableDefaut = Convert.ToInt32(cmbPayableDefaut.SelectedValue);
                    comptabilite.PrendreTermePmtPourCreditFournisseur = chkTermePmtCreditFourn.Checked;
                    if (comptabilite.IdParametre > 0)
                        comptabilite.Update();
                    else
                        comptabilite.Insert();

                    Payable payable;
                    // Text that matches no item in the combo creates a new active payable. When an
                    // item is selected, the stored payable is loaded and its accounts are
                    // replaced.
                    if (cmbPayableComptabilite.SelectedIndex <= -1 || cmbPayableComptabilite.SelectedValue == null)
                    {
                        // The constructor receives id 0, then 0, the typed name, the payable,
                        // discount, transport and posted-discount account ids, the currency id,
                        // the tax group id and true for active.
                        payable = new Payable(0, 0, cmbPayableComptabilite.Text, compteAPayer.IdCompteGL, compteEscompte.IdCompteGL, compteTransport.IdCompteGL, compteEscomptePose.IdCompteGL, Convert.ToInt32(cmbDevisePayable.SelectedValue), groupeTxPayableDefaut.IdGroupe, true);
                        // Both paths unbox the supplier cheque combo's value with (int), so its
                        // values must be boxed ints.
                        payable.IdChequeFournisseurDefaut = (int)cmbChequeFournisseur.SelectedValue;
                        payable.IdCompteFraisRetour = compteFonds.IdCompteGL;
                        // Without a conversion account, any conversion id already on the payable
                        // is kept.
                        if (compteConversion != null) payable.IdCompteConversion = compteConversion.IdCompteGL;
                    }
                    else
                    {
                        // For an existing payable, the default supplier cheque and the return-fee,
                        // discount, posted-discount and transport accounts are replaced. The
                        // payable account and currency stay as they were loaded.
                        payable = Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(Convert.ToInt32(cmbPayableComptabilite.SelectedValue));
                        payable.IdChequeFournisseurDefaut = (int)cmbChequeFournisseur.SelectedValue;
                        payable.IdCompteFraisRetour = compteFonds.IdCompteGL;
                        payable.IdCompteEscompte = compteEscompte.IdCompteGL;
                        payable.IdCompteEscomptePose = compteEscomptePose.IdCompteGL;
                        payable.IdCompteTransport = compteTransport.IdCompteGL;
                        if (compteConversion != null) payable.IdCompteConversion = compteConversion.IdCompteGL;
                    }
                    // The active flag and tax group are applied only on update. A new payable
                    // keeps the true and the group it got from its constructor.
                    if (payable.IdPayable <= 0)
                        payable.Insert();
                    else
                    {
                        // On this update path the payable's active flag is set from the
                        // chkActifRecevable checkbox.
                        payable.Actif = chkActifRecevable.Checked;
                        payable.IdGroupeTaxeDefaut = groupeTxPayableDefaut.IdGroupe;
                        payable.Update();
                    }
                       
                }
                #endregion
                // The accounting screen reloads after any accounting sub-tab is saved.
                if (viderEcran) ChargerComptabilite();
            }
            #endregion
            #region Tab succursale
            else if (customTabCtrl1.SelectedTab == tabSuccursale)
            {
                // The branch tab checks the same kinds of fields as the company tab: name, address
                // and city as text, then country, province and language as combo selections.
                if (string.IsNullOrWhiteSpace(txtNomSuccursale.Text))
                {
                    txtNomSuccursale.BackColor = Util.GetCouleurTextbox;
                    txtNomSuccursale.Focus();
                    return false;
                }

                if (string.IsNullOrWhiteSpace(txtAdresseSuccursale.Text))
                {
                    txtAdresseSuccursale.BackColor = Util.GetCouleurTextbox;
                    txtAdresseSuccursale.Focus();
                    return false;
                }
                if (string.IsNullOrWhiteSpace(txtVilleSuccursale.Text))
                {
                    txtVilleSuccursale.BackColor = Util.GetCouleurTextbox;
                    txtVilleSuccursale.Focus();
                    return false;
                }
                // The three combos each need a real selection. A null SelectedValue is refused
                // here, so the Convert.ToInt32 calls below always get a value.
                if (cmbPaysSuccursale.SelectedIndex <= -1 || cmbPaysSuccursale.SelectedValue == null)
                {
                    cmbPaysSuccursale.BackColor = Util.GetCouleurTextbox;
                    cmbPaysSuccursale.Focus();
                    cmbPaysSuccursale.DroppedDown = true;
                    return false;
                }
                if (cmbProvinceSuccursale.SelectedIndex <= -1 || cmbProvinceSuccursale.SelectedValue == null)
                {
                    cmbProvinceSuccursale.BackColor = Util.GetCouleurTextbox;
                    cmbProvinceSuccursale.Focus();
                    cmbProvinceSuccursale.DroppedDown = true;
                    return false;
                }
                if (cmbLangueSuccursale.SelectedIndex <= -1 || cmbLangueSuccursale.SelectedValue == null)
                {
                    cmbLangueSuccursale.BackColor = Util.GetCouleurTextbox;
                    cmbLangueSuccursale.Focus();
                    cmbLangueSuccursale.DroppedDown = true;
                    return false;
                }

                Parametre parametre = new Parametre();

                // idSuccursale stays 0 until one of the two paths below sets the branch number.
                // The phone loop after them uses this value for phones that are not yet linked.
                int idSuccursale = 0;
                // A branch already selected is modified. With no selection, a new branch is
                // created in the else branch together with its default stock locations.
                if (succursaleEnCours != null)
                {
                    // The branch fields are changed in memory here. They are written only later,
                    // by Modifier, after the printers, default locations and logo have been
                    // handled.
                    succursaleEnCours.nom = txtNomSuccursale.Text.Trim();
                    succursaleEnCours.adresse = txtAdresseSuccursale.Text.Trim();
                    succursaleEnCours.Ville = txtVilleSuccursale.Text.Trim();
                    succursaleEnCours.IdPays = Convert.ToInt32(cmbPaysSuccursale.SelectedValue);
                    succursaleEnCours.IdProvince = Convert.ToInt32(cmbProvinceSuccursale.SelectedValue);
                    succursaleEnCours.CodePostal = txtCodePostalSuccursale.Text.Trim();

                    succursaleEnCours.Langue = (Parametre.Langue)Convert.ToInt32(cmbLangueSuccursale.SelectedValue);

                    succursaleEnCours.statut = chkActifSuccursale.Checked;
                    // The warehouse flag is copied from its checkbox on both the edit path and the
                    // create path.
                    succursaleEnCours.EstEntrepot = chkEstEntrepot.Checked;

                    succursaleEnCours.SiteWeb = txtSiteWebSuccursale.Text.Trim();

                    // Default printers are stored for each pair of branch and current user. Each
                    // user keeps separate printers for the same branch.
                    Succursale.ImprimanteDefaut? imp = Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimantesDefaut(succursaleEnCours.numero, Auth.Usager.Id);
                    // A null result means this user has no printer record for this branch yet. A
                    // new one is inserted with the four printer names; otherwise the same four
                    // names overwrite the record that was found.
                    if (imp == null)
                    {
                        imp = new Succursale.ImprimanteDefaut(succursaleEnCours.numero, Auth.Usager.Id);
                        imp.ImprimanteCueillette = cmbImpCueilletteDefaut.Text.Trim();
                        imp.ImprimanteEtiquette = cmbImpEtiDefaut.Text.Trim();
                        imp.ImprimanteLivraison = cmbImpLivraisonDefaut.Text.Trim();
                        imp.ImprimanteRecu = cmbImpRecuDefaut.Text.Trim();
                        imp.Insert();
                    }
                    else
                    {
                        imp.ImprimanteCueillette = cmbImpCueilletteDefaut.Text.Trim();
                        imp.ImprimanteEtiquette = cmbImpEtiDefaut.Text.Trim();
                        imp.ImprimanteLivraison = cmbImpLivraisonDefaut.Text.Trim();
                        imp.ImprimanteRecu = cmbImpRecuDefaut.Text.Trim();
                        imp.Update();
                    }


                    #region ParamaringDefaut
                    // The default locations and served warehouses are saved only while their tab
                    // is visible.
                    if (tabParametreDefaut.TabVisible)
                    {
                        // The three location combos are converted with Convert.ToInt16, so each
                        // location id is stored as a 16-bit value and a null selection becomes 0.
                        Succursale.ParametreDefaut? param = Singleton.GetInstance.GetDatabase.GetSuccursale.GetParametreDefaut(succursaleEnCours.numero);
                        if (param != null)
                        {
                            // On update, each location is assigned by name, so the constructor's
                            // argument order does not matter on this path.
                            param.EmplacementLivraisonDefaut = Convert.ToInt16(cmbEmplacementLivraison.SelectedValue);
                            param.EmplacementCueilletteDefaut = Convert.ToInt16(cmbEmplacementCueillette.SelectedValue);
                            param.EmplacementInstallationDefaut = Convert.ToInt16(cmbEmplacementInstallation.SelectedValue);
                            param.Update();
                        }
                        else
                        {
                            // The constructor takes delivery, then installation, then pickup,
                            // which differs from the order the properties are assigned above.
                            param = new Succursale.ParametreDefaut(succursaleEnCours.numero, Convert.ToInt16(cmbEmplacementLivraison.SelectedValue), Convert.ToInt16(cmbEmplacementInstallation.SelectedValue), Convert.ToInt16(cmbEmplacementCueillette.SelectedValue));
                            param.Insert();
                        }
                        // A null or empty list skips the served-warehouse links. Each entry holds
                        // both its current selection and the selection it had when it was loaded.
                        if (lstEntrepotDesservis != null && lstEntrepotDesservis.Count > 0)
                        {
                            lstEntrepotDesservis.ForEach(e =>
                            {
                                // Only rows whose selection changed since loading are written. A
                                // checked row is inserted and an unchecked one deleted, so
                                // unchanged links are never duplicated.
                                if (e.Selectionner != e.SelectionnerOriginale)
                                {
                                    if (e.Selectionner)
                                    {
                                        // The branch number is set just before Insert or Delete,
                                        // so each link refers to the branch being saved.
                                        e.IdSuccursale = succursaleEnCours.numero;
                                        e.Insert();
                                    }
                                    else
                                    {
                                        e.IdSuccursale = succursaleEnCours.numero;
                                        e.Delete();
                                    }
                                }
                            });
                        }
                    }
                    #endregion

                    // When no label template is selected, 0 is stored.
                    succursaleEnCours.ModeleDefaut = cmbModeleEtiDefaut.SelectedValue != null ? Convert.ToInt32(cmbModeleEtiDefaut.SelectedValue) : 0;

                    // ImageLocation is the path the picture was loaded from, if any. It is stored
                    // as LogoPrincipal next to the compressed bytes.
                    succursaleEnCours.LogoPrincipal = picLogoSuccursale.ImageLocation;

                    // The folio, institution number, member name and institution name are trimmed
                    // and copied onto the branch. They are written later by Modifier.
                    succursaleEnCours.folio = txtFolio.Text.Trim();
                    succursaleEnCours.numIdCaisse = txtNoInstitution.Text.Trim();
                    succursaleEnCours.nomMembre = txtNomMembre.Text.Trim();
                    succursaleEnCours.nomCaisseMembre = txtNomInstitution.Text.Trim();

                    succursaleEnCours.ECueilletteNA = chkECueilletteNA.Checked;

                    // Logo stays null unless the picture box holds an image. That null then
                    // reaches LogoCompagnie.
                    byte[]? Logo = null;
                    // Image is tested rather than ImageLocation, so a picture with no file path is
                    // still processed.
                    if (picLogoSuccursale.Image != null)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            ImageCodecInfo? imageCodecInfo = null;
                            // The decoder whose format id matches the image's own format supplies
                            // the MIME type. If none matches, the MIME type is stored as an empty
                            // string.
                            ImageCodecInfo[] codecInfoArray = ImageCodecInfo.GetImageDecoders();
                            // GetImageDecoders lists the decoders installed for GDI+. For example,
                            // a PNG image has a RawFormat Guid equal to the PNG decoder's
                            // FormatID, so its MIME type is image/png.
                            foreach (var codec in codecInfoArray)
                            {
                                if (picLogoSuccursale.Image.RawFormat.Guid == codec.FormatID)
                                {
                                    imageCodecInfo = codec;
                                    break;
                                }
                            }
                            // The image is re-saved in its original format and then compressed.
                            // The same compressed bytes go both to the image table and to the
                            // branch's LogoCompagnie.
                            picLogoSuccursale.Image.Save(ms, picLogoSuccursale.Image.RawFormat);
                            // ms.ToArray copies everything written to the stream, and
                            // Methodes.CompressByteArray compresses that copy. The result is kept
                            // in Logo for both the image row and the branch.
                            Logo = RENSATIX.Methodes.CompressByteArray(ms.ToArray());
                            // The image row is found by branch number together with the succursale
                            // entity type. One row per branch is expected by this insert-or-update
                            // logic.
                            Entites.Image? img = Singleton.GetInstance.GetDatabase.GetImage.GetImageParIdEntiteEtType(succursaleEnCours.numero, RENSATIX.Entites.Image.Entite.succursale);
                            if (img == null)
                            {
                                // A new image row gets id 0, the branch number, the succursale
                                // entity type, null, 0 and the blob type. The bytes and MIME type
                                // are then set as properties before Insert.
                                img = new Entites.Image(0, succursaleEnCours.numero, Entites.Image.Entite.succursale, null, 0, Entites.Image.TypeImage.blob);
                                img.ByteImage = Logo;
                                // A null imageCodecInfo, when no decoder matched, stores an empty
                                // MIME type, as on the update path.
                                img.MimeType = imageCodecInfo != null ? imageCodecInfo.MimeType : string.Empty;
                                img.Insert();
                            }
                            else
                            {
                                img.ByteImage = Logo;
                                img.MimeType = imageCodecInfo != null ? imageCodecInfo.MimeType : string.Empty;
                                img.Update();
                            }

                        }
                    }
                    // When the picture box is empty, Logo stays null and the branch's logo bytes
                    // are cleared. The row in the image table is kept.
                    succursaleEnCours.LogoCompagnie = Logo;

                    // Modifier writes every branch field set above, including LogoCompagnie and
                    // ModeleDefaut. It runs after the logo's image row has already been saved.
                    succursaleEnCours.Modifier();
                    // The branch's own number is used for the mask loop and for the phones below.
                    idSuccursale = succursaleEnCours.numero;

                    #region Masquer les infos
                    // The existing masks are read before the loop. Each category is inserted only
                    // when unchecked and not yet masked, and deleted only when checked and masked,
                    // so the loop can be run again without creating duplicates.
                    List<Succursale.SucursaleInventaireMasque> listeMasque = Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstCategorieInventaireParSuccursale(idSuccursale);
                    // All mask changes share one opened connection, which is closed and disposed
                    // after the loop.
                    Connexion oConnection = new Connexion(true);
                    // Connexion(true) supplies a MySqlCommande. Its connection is opened once here
                    // and passed to every mask Insert and Delete in the loop.
                    oConnection.MySqlCommande.Connection.Open();
                    // Each item in lstBoxColonnes is a DataRowView, and its ID column holds a
                    // category id. Items are handled in list order.
                    for (int i = 0; i < lstBoxColonnes.Items.Count; i++)
                    {
                        // The ID column is converted with Convert.ToInt32. A row whose ID is
                        // DBNull would throw here.
                        int idcategorie = Convert.ToInt32(((DataRowView)lstBoxColonnes.Items[i])["ID"]);
                        CheckState checkState = lstBoxColonnes.GetItemCheckState(i);
                        // Any state other than Checked, including Indeterminate, counts as masked.
                        // For example, category 7 unchecked and not yet in listeMasque is
                        // inserted; category 7 checked and already present is deleted; in every
                        // other combination nothing happens.
                        if (checkState != CheckState.Checked && listeMasque.Find(c => c.IdCategorie == idcategorie) == null)
                        {
                            Succursale.SucursaleInventaireMasque masque = new Succursale.SucursaleInventaireMasque(idSuccursale, idcategorie);
                            masque.Insert(oConnection.MySqlCommande);
                        }
                        else if (checkState == CheckState.Checked && listeMasque.Find(c => c.IdCategorie == idcategorie) != null)
                        {
                            Succursale.SucursaleInventaireMasque.Delete(oConnection.MySqlCommande, idSuccursale, idcategorie);
                        }
                    }

                    oConnection.MySqlCommande.Connection.Close();
                    oConnection.Dispose();
                    #endregion
                }
                else
                {
                    // The logo bytes and MIME type are prepared before the branch exists. The
                    // branch constructor needs the bytes, while the image row has to wait for the
                    // branch number.
                    byte[]? Logo = null;
                    string MimeType = string.Empty;
                    // This repeats the codec search and compression of the edit path, but it keeps
                    // only the MIME type string for the image insert below.
                    if (picLogoSuccursale.Image != null)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            ImageCodecInfo? imageCodecInfo = null;
                            ImageCodecInfo[] codecInfoArray = ImageCodecInfo.GetImageDecoders();
                            foreach (var codec in codecInfoArray)
                            {
                                if (picLogoSuccursale.Image.RawFormat.Guid == codec.FormatID)
                                {
                                    imageCodecInfo = codec;
                                    break;
                                }
                            }
                            picLogoSuccursale.Image.Save(ms, picLogoSuccursale.Image.RawFormat);
                            Logo = RENSATIX.Methodes.CompressByteArray(ms.ToArray());
                            MimeType = imageCodecInfo != null ? imageCodecInfo.MimeType : string.Empty;
                        }
                    }

                    // A new branch is created active, with its logo bytes, ready for the default
                    // locations below.
                    Succursale succursale = new Succursale(0, txtNomSuccursale.Text.Trim(), txtAdresseSuccursale.Text.Trim(), string.Empty, true, cmbImpCueilletteDefaut.Text.Trim(), cmbImpLivraisonDefaut.Text.Trim(), txtFolio.Text.Trim(), txtNoInstitution.Text.Trim(), txtNomMembre.Text.Trim(), txtNomInstitution.Text.Trim(), picLogoSuccursale.ImageLocation, string.Empty, cmbImpEtiDefaut.Text.Trim(), cmbModeleEtiDefaut.SelectedValue != null ? Convert.ToInt32(cmbModeleEtiDefaut.SelectedValue) : 0, string.Empty, cmbImpRecuDefaut.Text.Trim(), 1, true, 3, true, txtVilleSuccursale.Text.Trim(), Convert.ToInt32(cmbPaysSuccursale.SelectedValue), Convert.ToInt32(cmbProvinceSuccursale.SelectedValue), txtCodePostalSuccursale.Text.Trim(), (Parametre.Langue)Convert.ToInt32(cmbLangueSuccursale.SelectedValue), chkECueilletteNA.Checked, Logo, chkEstEntrepot.Checked);

                    // Ajouter stores the new branch, built above with mostly trimmed screen values
                    // and fixed literals for the other arguments. Every later step reads
                    // succursale.numero after this call, so they rely on Ajouter having set it.
                    // chkActifSuccursale is not read when a branch is created.
                    succursale.Ajouter();
                    // When the screen is not cleared, the new branch becomes the current one, so
                    // the next save modifies it instead of creating it a second time.
                    if (!viderEcran)
                        succursaleEnCours = succursale;

                    // The image row needs the branch number, so it is inserted after Ajouter.
                    if (picLogoSuccursale.Image != null)
                    {
                        // The image row takes the same bytes that were passed to the branch
                        // constructor, along with the MIME type found earlier.
                        Entites.Image img = new Entites.Image(0, succursale.numero, Entites.Image.Entite.succursale, null, 0, Entites.Image.TypeImage.blob);
                        img.ByteImage = Logo;
                        img.MimeType = MimeType;
                        img.Insert();
                    }

                    // Every new branch gets seven stock locations, one for each location type used
                    // here. The transfer-received and in-production locations are blocked from
                    // sale.
                    Entites.Localisation loc = new Entites.Localisation();
                    // Each location is tied to the new branch by its number. All seven have POS
                    // and overstock set to false.
                    loc.IdSuccursale = succursale.numero;
                    // The default location is named LOC1 with an empty English name, whatever the
                    // interface language.
                    loc.Nom = "LOC1";
                    loc.TypeDeLocalisation = Entites.Localisation.Type.parDefault;
                    loc.Anglais = string.Empty;
                    loc.BloqueALaVente = false;
                    loc.LocalisationPOS = false;
                    loc.LocalisationOverStock = false;
                    // Entites.Localisation.Enregistrer saves one location. A new Localisation
                    // object is created before each of the next ones, so no field carries over
                    // from one location to the next.
                    Entites.Localisation.Enregistrer(loc);
                    loc = new Entites.Localisation();
                    loc.IdSuccursale = succursale.numero;
                    // The return location is named in the interface language that is active at
                    // creation.
                    if (Langue.IsAnglais())
                        loc.Nom = "RETURN";
                    else
                        loc.Nom = "RETOUR";
                    // The return location has no English name. Only its Nom changes with the
                    // interface language.
                    loc.TypeDeLocalisation = Entites.Localisation.Type.retour;
                    loc.Anglais = string.Empty;
                    loc.BloqueALaVente = false;
                    loc.LocalisationPOS = false;
                    loc.LocalisationOverStock = false;
                    Entites.Localisation.Enregistrer(loc);
                    loc = new Entites.Localisation();
                    loc.IdSuccursale = succursale.numero;
                    // From here on, each location stores a fixed French Nom and its English name
                    // in Anglais, unlike the first two.
                    loc.Nom = "En commande";
                    loc.Anglais = "In transit";
                    loc.TypeDeLocalisation = Entites.Localisation.Type.enCommande;
                    loc.BloqueALaVente = false;
                    loc.LocalisationPOS = false;
                    loc.LocalisationOverStock = false;
                    Entites.Localisation.Enregistrer(loc);
                    loc = new Entites.Localisation();
                    loc.IdSuccursale = succursale.numero;
                    loc.Nom = "À commander";
                    loc.Anglais = "To order";
                    loc.TypeDeLocalisation = Entites.Localisation.Type.ACommander;
                    loc.BloqueALaVente = false;
                    loc.LocalisationPOS = false;
                    loc.LocalisationOverStock = false;
                    Entites.Localisation.Enregistrer(loc);
                    loc = new Entites.Localisation();
                    loc.IdSuccursale = succursale.numero;
                    loc.Nom = "En transfert";
                    loc.Anglais = "Transfer";
                    loc.TypeDeLocalisation = Entites.Localisation.Type.enTransfert;
                    loc.BloqueALaVente = false;
                    loc.LocalisationPOS = false;
                    loc.LocalisationOverStock = false;
                    Entites.Localisation.Enregistrer(loc);
                    loc = new Entites.Localisation();
                    loc.IdSuccursale = succursale.numero;
                    loc.Nom = "LOC TRANSFERT";
                    loc.Anglais = "TRANSFER LOC";
                    loc.TypeDeLocalisation = Entites.Localisation.Type.transfertRecu;
                    // This is the first of the two locations created with BloqueALaVente true.
                    loc.BloqueALaVente = true;
                    loc.LocalisationPOS = false;
                    loc.LocalisationOverStock = false;
                    Entites.Localisation.Enregistrer(loc);
                    loc = new Entites.Localisation();
                    loc.IdSuccursale = succursale.numero;
                    loc.Nom = "En fabrication";
                    loc.Anglais = "In production";
                    loc.TypeDeLocalisation = Entites.Localisation.Type.enfabrication;
                    loc.BloqueALaVente = true;
                    loc.LocalisationPOS = false;
                    loc.LocalisationOverStock = false;
                    Entites.Localisation.Enregistrer(loc);
                    // From here on, everything refers to the new branch's number.
                    idSuccursale = succursale.numero;

                    // The same lookup as on the edit path runs, with the new branch number and the
                    // current user. It inserts a printer record or updates the one found.
                    Succursale.ImprimanteDefaut? imp = Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimantesDefaut(idSuccursale, Auth.Usager.Id);
                    if (imp == null)
                    {
                        imp = new Succursale.ImprimanteDefaut(succursale.numero, Auth.Usager.Id);
                        imp.ImprimanteCueillette = cmbImpCueilletteDefaut.Text.Trim();
                        imp.ImprimanteEtiquette = cmbImpEtiDefaut.Text.Trim();
                        imp.ImprimanteLivraison = cmbImpLivraisonDefaut.Text.Trim();
                        imp.ImprimanteRecu = cmbImpRecuDefaut.Text.Trim();
                        imp.Insert();
                    }
                    else
                    {
                        imp.ImprimanteCueillette = cmbImpCueilletteDefaut.Text.Trim();
                        imp.ImprimanteEtiquette = cmbImpEtiDefaut.Text.Trim();
                        imp.ImprimanteLivraison = cmbImpLivraisonDefaut.Text.Trim();
                        imp.ImprimanteRecu = cmbImpRecuDefaut.Text.Trim();
                        imp.Update();
                    }

                    #region ParamaringDefaut
                    // The default locations and served warehouses follow the same rules as on the
                    // edit path, keyed on the new branch number, and are saved only while that tab
                    // is visible.
                    if (tabParametreDefaut.TabVisible)
                    {
                        Succursale.ParametreDefaut? param = Singleton.GetInstance.GetDatabase.GetSuccursale.GetParametreDefaut(idSuccursale);
                        if (param != null)
                        {
                            param.EmplacementLivraisonDefaut = Convert.ToInt16(cmbEmplacementLivraison.SelectedValue);
                            param.EmplacementCueilletteDefaut = Convert.ToInt16(cmbEmplacementCueillette.SelectedValue);
                            param.EmplacementInstallationDefaut = Convert.ToInt16(cmbEmplacementInstallation.SelectedValue);
                            param.Update();
                        }
                        else
                        {
                            param = new Succursale.ParametreDefaut(idSuccursale, Convert.ToInt16(cmbEmplacementLivraison.SelectedValue), Convert.ToInt16(cmbEmplacementInstallation.SelectedValue), Convert.ToInt16(cmbEmplacementCueillette.SelectedValue));
                            param.Insert();
                        }
                        if (lstEntrepotDesservis != null && lstEntrepotDesservis.Count > 0)
                        {
                            lstEntrepotDesservis.ForEach(e =>
                            {
                                if (e.Selectionner != e.SelectionnerOriginale)
                                {
                                    if (e.Selectionner)
                                    {
                                        e.IdSuccursale = idSuccursale;
                                        e.Insert();
                                    }
                                    else
                                    {
                                        e.IdSuccursale = idSuccursale;
                                        e.Delete();
                                    }
                                }
                            });
                        }
                    }
                    #endregion

                    #region Masquer les infos
                    // The mask connection is handled as on the edit path: it is opened once,
                    // shared by every insert, then closed and disposed.
                    Connexion oConnection = new Connexion(true);
                    oConnection.MySqlCommande.Connection.Open();

                    // Only unchecked categories matter here. A checked category has nothing to
                    // delete on a new branch.
                    for (int i = 0; i < lstBoxColonnes.Items.Count; i++)
                    {
                        int idcategorie = Convert.ToInt32(((DataRowView)lstBoxColonnes.Items[i])["ID"]);
                        CheckState checkState = lstBoxColonnes.GetItemCheckState(i);
                        // A new branch has no masks yet, so every unchecked category is inserted
                        // without checking for duplicates.
                        if (checkState != CheckState.Checked)
                        {
                            // Each mask is built with the new branch number and the category id
                            // and is inserted through the shared command.
                            Succursale.SucursaleInventaireMasque masque = new Succursale.SucursaleInventaireMasque(succursale.numero, idcategorie);
                            masque.Insert(oConnection.MySqlCommande);
                        }
                    }

                    oConnection.MySqlCommande.Connection.Close();
                    oConnection.Dispose();
                    #endregion
                }

                // This works for both paths: each phone takes the id of whichever branch was
                // modified or created.
                if (lstTelephonesSuccursaleEnCours != null)
                {
                    foreach (Succursale.Telephone telephone in lstTelephonesSuccursaleEnCours)
                    {
                        // A phone already linked to a branch keeps its own IdSuccursale. Only
                        // unlinked phones take idSuccursale.
                        if (telephone.IdSuccursale <= 0) telephone.IdSuccursale = idSuccursale;
                        if (telephone.IdTelephone <= 0)
                            telephone.Insert();
                        else
                            telephone.Update();
                    }
                }

                // ChargerSuccursale reloads the branch tab only when clearing is requested.
                if (viderEcran) ChargerSuccursale();
            }
            #endregion
            #region Tab Facturation
            else if (customTabCtrl1.SelectedTab == tabFacturation)
            {
                // The only check on this tab is the deposit percentage handler below. The flags
                // are copied onto the object before it, but nothing is written unless it passes.
                Parametre parametre = new Parametre();

                parametre.EffacerCodeProduit = chkEffacerCodeProduit.Checked;
                parametre.BloquerImpressionEnvoiFactureDirecte = chkBloquerImpressionEnvoiFactureDirecte.Checked;

                parametre.UmObligatoire = chkUmObli.Checked;
                parametre.FournObligatoire = chkFournObli.Checked;

                parametre.LocRetourBloque = chkLocRetourBloque.Checked;
                parametre.ImpNomSociete = chkImpNomSociete.Checked;


                // The copy count is the NumericUpDown value converted to int. For example, 2
                // stores CopieFacture 2.
                parametre.CopieFacture = Convert.ToInt32(nupFactureNombreCopies.Value);

                // The direct-sale number is stored untrimmed as NoClientAcomba.
                parametre.NoClientAcomba = txtFactureNumeroVenteDirecte.Text;

                parametre.DateRequiseObligatoire = chkFactureDateRequise.Checked;
                // nbrDernierMois is converted with Convert.ToInt16, so the month count is stored
                // as a 16-bit value.
                parametre.DernierMoisParDefault = Convert.ToInt16(nbrDernierMois.Value);
                parametre.StatutExpedieLorsqueDossierFacture = chkStatutExpLorsqueDossierFacture.Checked;
                parametre.DesactiverSuiviLivraison = chkDesactiverSuiviLivraison.Checked;
                parametre.Distributeur = chkDistributeur.Checked;
                parametre.TypeVenteObligatoire = chkTypeVenteObligatoire.Checked;
                parametre.ImpTransfererProjet = chkImpTransProjet.Checked;
                parametre.AfficherClientCommandeFS = chkAffClientCommandeFS.Checked;
                parametre.ImprimerMarquePrivee = chkImpMarquePrivee.Checked;
                parametre.ImpressionTransacDoubleInterligne = chkImprimerTransacDoubleInterligne.Checked;
                parametre.CommandeClientObligatoire = chkCommandeClientObligatoire.Checked;
                parametre.UsagerDoitValiderPrixDetail = chkObligerValidationPrixDetail.Checked;
                // All the checkbox flags up to here are copied as they are, with no dependency
                // between them.
                parametre.GrouperProduitsBL = chkGrouperProduitsBL.Checked;

                // The same Validating handler that runs when the box loses focus is run here. If
                // it cancels, nothing on this tab is saved.
                CancelEventArgs cncl = new CancelEventArgs();
                txtPourcentageDepotMinimalFabricationExpedition_Validating(txtPourcentageDepotMinimalFabricationExpedition, cncl);
                if (cncl.Cancel)
                {
                    return false;
                }
                // The value is a percentage that may be typed with "%". For example, "15 %" is
                // stored as 0.15. A blank box stores null, which means no minimum.
                parametre.PourcentageDepotMinimalFabricationExpedition = string.IsNullOrWhiteSpace(txtPourcentageDepotMinimalFabricationExpedition.Text.Trim()) ? null : (decimal?)Methodes.champDecimal(txtPourcentageDepotMinimalFabricationExpedition.Text.Trim().Replace("%", "").Trim()) / 100;
                // The stored flag is compared before it is overwritten. Clients are updated only
                // when the value changes, and they receive the inverse of the checkbox.
                if (parametre.ImprimerNoFacture != chkFactureImprimerNumero.Checked)
                    Singleton.GetInstance.GetDatabase.GetClient.UpdateImprimerCodeProduit(!chkFactureImprimerNumero.Checked);

                parametre.ImprimerNoFacture = chkFactureImprimerNumero.Checked;


                // For the supplier print mode, the first checked button in this chain wins. When
                // none is checked, the object's loaded value is kept.
                if (rdnNePasImpFournBL.Checked)
                    parametre.ImpressionFournisseurSurBL = Parametre.ImpressionFournisseurBL.nePasImprimerFourn;
                else if (rdnImpAbbFournBL.Checked)
                    parametre.ImpressionFournisseurSurBL = Parametre.ImpressionFournisseurBL.imprimerAbbreviation;
                else if (rdnImpColFournBL.Checked)
                    parametre.ImpressionFournisseurSurBL = Parametre.ImpressionFournisseurBL.imprimerColonne;

                // These are separate ifs over radio buttons. At most one is checked, and if none
                // is checked the loaded value is kept.
                if (rdnSoumDefaut.Checked) parametre.TypeDeTransactionDefaultAffichage = Parametre.TypeTransactionDefautAffichage.soumission;
                if (rdnBvDefaut.Checked) parametre.TypeDeTransactionDefaultAffichage = Parametre.TypeTransactionDefautAffichage.bonDeVente;
                if (rdnFactureDefaut.Checked) parametre.TypeDeTransactionDefaultAffichage = Parametre.TypeTransactionDefautAffichage.facture;
                if (rdnFactureTransDefaut.Checked) parametre.TypeDeTransactionDefaultAffichage = Parametre.TypeTransactionDefautAffichage.factNonTransfere;
                // With separate ifs, the last checked button would win. For example, with only
                // rdnFactureDefaut checked, only the third assignment runs and facture is stored.
                if (rdnTouteTransacDefaut.Checked) parametre.TypeDeTransactionDefaultAffichage = Parametre.TypeTransactionDefautAffichage.touteTransactions;

                // Enregistrer writes every Facturation field set above, including the deposit
                // percentage and ImprimerNoFacture.
                parametre.Enregistrer();
            }
            #endregion
            #region Tab Facturation2
            else if (customTabCtrl1.SelectedTab == tabFacturation2)
            {
                // The Pos object holds the taxable and non-taxable discount product ids. It is
                // filled here but written with Update only after every other check on the tab has
                // passed. A null combo value converts to 0.
                Parametre.Pos posEnCours = new Parametre.Pos();
                posEnCours.IdProduitEscompte = Convert.ToInt32(cmbCodeEscompteTaxable.SelectedValue);
                posEnCours.IdProduitEscompteNonTaxable = Convert.ToInt32(cmbCodeEscompteNonTaxable.SelectedValue);
                // The two discount codes must differ only when a taxable code is set. With no
                // taxable code, both may be 0.
                if (posEnCours.IdProduitEscompte > 0)
                {
                    // For example, taxable 12 with non-taxable 12 refuses the save. Taxable 0 with
                    // non-taxable 0 passes because the outer test is false.
                    if (posEnCours.IdProduitEscompte == posEnCours.IdProduitEscompteNonTaxable)
                    {
                        string msgErrCodeEscpteTaxMeme = "Le code d'escompte taxable ne peut pas être le même que le code d'escompte non taxable";
                        if (Langue.IsAnglais()) msgErrCodeEscpteTaxMeme = "Taxable discount code cannot be the same as the tax free discount code";
                        MessageBox.Show(msgErrCodeEscpteTaxMeme, "Attention");
                        return false;
                    }
                }

                // The adjustment-code checks below compare the ids that this object holds with
                // what is on screen, before those ids are overwritten.
                Parametre parametre = new Parametre();

                // An adjustment code that is already stored cannot be cleared while any product
                // set has a frozen price. The stored code is put back in the box and the save is
                // refused.
                if (parametre.IdProduitAjustementEnsembleProduit > 0 && string.IsNullOrWhiteSpace(txtCodeProduitEnsemble.Text.Trim()) && Singleton.GetInstance.GetDatabase.GetEnsembleProduit.EnsembleGelePrixExiste())
                {
                    string msgErrCodeEnsembleProdIncorrect = "Vous devez spécifier un code d'ajustement car il existe des ensembles de produit avec un prix de vente gelé";
                    if (Langue.IsAnglais()) msgErrCodeEnsembleProdIncorrect = "You must specify an adjusment code because there are set of products with a locked selling price";

                    MessageBox.Show(msgErrCodeEnsembleProdIncorrect, "Attention");
                    // The stored adjustment product is read by id. When found, its number is
                    // written back into the box so the screen matches the value that was kept.
                    RENSATIX.Entites.Produit? produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(parametre.IdProduitAjustementEnsembleProduit);
                    if (produit != null)
                    {
                        // Only the box text is restored. The parametre object is not changed,
                        // because the method returns immediately.
                        txtCodeProduitEnsemble.Text = produit.numero;
                    }
                    return false;
                }


                // The set adjustment code is reset and then filled again from the box. A blank box
                // stores 0, and an unknown code refuses the save.
                parametre.IdProduitAjustementEnsembleProduit = 0;
                // The product number is passed to GetProduitParNumero untrimmed. A match sets the
                // id; no match shows an error and refuses the save.
                if (!string.IsNullOrWhiteSpace(txtCodeProduitEnsemble.Text))
                {
                    // A null result means the code is unknown, and the else branch focuses the box
                    // and colours it.
                    Produit? produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduitEnsemble.Text);
                    if (produit != null) parametre.IdProduitAjustementEnsembleProduit = produit.id;
                    else
                    {
                        string msgErrCodeEnsembleProdIncorrect = "Le code de produit saisi est invalide";
                        if (Langue.IsAnglais()) msgErrCodeEnsembleProdIncorrect = "The product code entered is invalid";

                        MessageBox.Show(msgErrCodeEnsembleProdIncorrect, "Attention");
                        txtCodeProduitEnsemble.Focus();
                        txtCodeProduitEnsemble.BackColor = Util.GetCouleurTextbox;
                        return false;
                    }
                }
                // A non-blank return code leads to one of four cases: replacing a stored code with
                // another product already used in transactions, a first code already used in
                // transactions, any other known product, or an unknown product.
                if (!string.IsNullOrWhiteSpace(txtCodeProduitRetour.Text))
                {
                    // The number is passed untrimmed, as for the set adjustment code.
                    Produit? produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduitRetour.Text);
                    // Choosing a return code that differs from the stored one, or setting one for
                    // the first time, asks for confirmation when that product already appears in
                    // transactions. Answering no keeps the old value.
                    if (parametre.IdProduitAjustementRetourMarchandise > 0 && produit != null && produit.id != parametre.IdProduitAjustementRetourMarchandise && Singleton.GetInstance.GetDatabase.GetFacturation.IdProduitExisteDansTransaction(produit.id))
                    {
                        string msgErrCodeRetourProdIncorrect = "Le code d'ajustement saisi pour les retours de marchandise non crédités est déjà utilisé dans vos dossiers. Utiliser ce code écrasera ceux qui se trouvent déjà dans vos transactions lorsque vous effectuerez des retours de marchandises. Désirez-vous continuer? ";
                        if (Langue.IsAnglais()) msgErrCodeRetourProdIncorrect = "The adjustment code entered for merchandise returns without crediting is already used in your purchase agreements. Using this code will override those in your purchase agreements when returning a product without crediting. Would you like to continue? ";
                        if (MessageBox.Show(msgErrCodeRetourProdIncorrect, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            txtCodeProduitRetour.Focus();
                            txtCodeProduitRetour.BackColor = Util.GetCouleurTextbox;
                            return false;
                        }
                        // Reached only after the user answers yes. The replacement product's id is
                        // then stored.
                        parametre.IdProduitAjustementRetourMarchandise = produit.id;
                    }
                    else if (parametre.IdProduitAjustementRetourMarchandise == 0 && produit != null && Singleton.GetInstance.GetDatabase.GetFacturation.IdProduitExisteDansTransaction(produit.id))
                    {
                        string msgErrCodeRetourProdIncorrect = "Le code d'ajustement saisi pour les retours de marchandise non crédités est déjà utilisé dans vos dossiers. Utiliser ce code écrasera ceux qui se trouvent déjà dans vos transactions lorsque vous effectuerez des retours de marchandises. Désirez-vous continuer? ";
                        if (Langue.IsAnglais()) msgErrCodeRetourProdIncorrect = "The adjustment code entered for merchandise returns without crediting is already used in your purchase agreements. Using this code will override those in your purchase agreements when returning a product without crediting. Would you like to continue? ";
                        if (MessageBox.Show(msgErrCodeRetourProdIncorrect, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                        {
                            txtCodeProduitRetour.Focus();
                            txtCodeProduitRetour.BackColor = Util.GetCouleurTextbox;
                            return false;
                        }
                        // This is the first-time case, when the stored id is 0. The same question
                        // is asked before the id is set.
                        parametre.IdProduitAjustementRetourMarchandise = produit.id;
                    }
                    else if (produit != null)
                    {
                        // No question is asked when the product is the same as the stored one, or
                        // when it does not appear in any transaction.
                        parametre.IdProduitAjustementRetourMarchandise = produit.id;
                    }
                    else
                    {
                        // An unknown return code refuses the save, whichever stored value is in
                        // place.
                        string msgErrCodeRetourProdIncorrect = "Le code de produit saisi est invalide";
                        if (Langue.IsAnglais()) msgErrCodeRetourProdIncorrect = "The product code entered is invalid";
                        MessageBox.Show(msgErrCodeRetourProdIncorrect, "Attention");
                        txtCodeProduitRetour.Focus();
                        txtCodeProduitRetour.BackColor = Util.GetCouleurTextbox;
                        return false;
                    }
                }
                else
                {
                    // A blank box stores 0, but the display option may not stay checked in that
                    // case.
                    parametre.IdProduitAjustementRetourMarchandise = 0;
                    // Without a return code, the option that shows it in transaction lines cannot
                    // stay checked.
                    if (chkAfficherCodeRetourTransactions.Checked)
                    {
                        string msgErrCodeRetourProdIncorrect = "Vous devez spécifier un code d'ajustement sur le coût des produits retournés et non crédités au client ou décocher la case « Afficher le code dans les lignes de détail de vos transactions »";
                        if (Langue.IsAnglais()) msgErrCodeRetourProdIncorrect = "You must specify an adjustment code on the cost of returned products when making merchandise returns without crediting or uncheck the \" Display the adjustment code in your P.A. \" box";
                        MessageBox.Show(msgErrCodeRetourProdIncorrect, "Attention");
                        txtCodeProduitRetour.Focus();
                        txtCodeProduitRetour.BackColor = Util.GetCouleurTextbox;
                        return false;
                    }
                }
                // Returns and product sets cannot share the same adjustment product. A value of 0
                // for both is allowed.
                if (parametre.IdProduitAjustementRetourMarchandise > 0 && parametre.IdProduitAjustementRetourMarchandise == parametre.IdProduitAjustementEnsembleProduit)
                {
                    // The message is about both codes, but focus goes to the set code box.
                    string msgErrRetourCodeEnIdentique = "Vous ne pouvez pas spécifier le même code d'ajustement pour le prix de vente des ensembles de produits et le retour des marchandises non crédités";
                    if (Langue.IsAnglais()) msgErrRetourCodeEnIdentique = "You cannot enter the same adjustment code on the selling price of set of products and merchandise returns without crediting";
                    MessageBox.Show(msgErrRetourCodeEnIdentique, "Attention");
                    txtCodeProduitEnsemble.Focus();
                    txtCodeProduitEnsemble.BackColor = Util.GetCouleurTextbox;
                    return false;
                }

                // An unknown transport product number is ignored and stores 0.
                parametre.IdProduitFraisTransport = 0;
                // The transport product number is trimmed before lookup, unlike the two adjustment
                // codes.
                if (!string.IsNullOrWhiteSpace(txtProduitFraisTransport.Text))
                {
                    RENSATIX.Entites.Produit? produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtProduitFraisTransport.Text.Trim());
                    // An unknown number leaves the id at 0 without any message.
                    if (produit != null) parametre.IdProduitFraisTransport = produit.id;
                }
                // Each cost mode has its own radio button. When neither import button is checked,
                // the cost mode falls back to asking every time.
                if (rdnImporterCoutMoyen.Checked) parametre.GestionCout = Parametre.GestionDuCout.prendreLeCoutMoyen;
                else if (rdnImporterDernierCoutPayer.Checked) parametre.GestionCout = Parametre.GestionDuCout.prendreLeDernierCoutPayer;
                else parametre.GestionCout = Parametre.GestionDuCout.demanderAChaqueFois;

                // The credit check follows the same pattern: the new-sale and preparation buttons
                // are tested in order, and otherwise both are checked.
                if (rdnVerifCreditNouveauBv.Checked) parametre.VerificationDuCredit = Parametre.VerificationCredit.nouveauBV;
                else if (rdnVerifCreditPreparation.Checked) parametre.VerificationDuCredit = Parametre.VerificationCredit.nouveauBonDePreparation;
                else parametre.VerificationDuCredit = Parametre.VerificationCredit.nouveauBVetBonDePreparation;
                // The option to include sales in the credit calculation is copied as it is.
                parametre.CalculCreditInclureBV = chkCalculCreditInclureBV.Checked;
                parametre.AfficherCodeRetourTransaction = chkAfficherCodeRetourTransactions.Checked;
                // Enregistrer writes all the Facturation2 values. The discount codes and schedules
                // are saved after it, and any early return above stops before all three writes.
                parametre.Enregistrer();

                // The discount codes are written only after every check on this tab has passed.
                posEnCours.Update();

                // All consult schedules are deleted and the list held in memory is inserted again.
                // An empty list therefore leaves none.
                parametre.DeleteHoraireConsulter();
                // Each entry in lstHoraireAutresCompagnies is inserted in list order, straight
                // after the delete above.
                foreach (ConsulterHoraire horaire in lstHoraireAutresCompagnies)
                {
                    horaire.Insert();
                }
            }
            #endregion
            #region Tab Divison
            else if (customTabCtrl1.SelectedTab == tabDivision)
            {
                // Division billing is the only setting on this tab, and it is written at once.
                Parametre parametre = new Parametre();
                parametre.FacturationParDivision = chkFacturationParDivisionActif.Checked;
                parametre.Enregistrer();
            }
            #endregion
            #region Tab Inventaire
            else if (customTabCtrl1.SelectedTab == tabInventaire)
            {
                // The inventory tab has no required fields. Each value is read and then written by
                // the single Enregistrer call.
                Parametre parametre = new Parametre();
                // The branches are looked up by the name shown in each combo.
                parametre.IdSuccursaleCommande = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmbSuccursaleCommande.SelectedItem);
                // The (string) cast turns a null SelectedItem into null, which is then passed to
                // GetIdSuccursaleParNom. A non-string item would throw.
                parametre.SuccursaleCommandeAFacturer = Singleton.GetInstance.GetDatabase.GetSuccursale.GetIdSuccursaleParNom((string)cmbSuccAFactCommande.SelectedItem);
                // The margin is typed as a percentage. For example, 25 is stored as 0.25.
                parametre.DefautProfit = Methodes.champDouble(txtMargeProfit.Text.Trim()) / 100;
                // The 99-cent rounding and the stock display options are copied as plain flags.
                parametre.Arrondir99 = chkInventaireArrondir99cents.Checked;
                parametre.AfficherStockInactifs = chkAfficherStockInactif.Checked;
                parametre.AfficherStockSansQte = chkAfficherStockSansQte.Checked;
                parametre.NePasAffMinDansBO = chkNePasAffMinimunDsBO.Checked;
                parametre.IgnorerTempsReserve = chkIgnorerTR.Checked;
                parametre.GrouperProduitIdentiqueBC = chkGrouperProduitBC.Checked;
                parametre.NePasImprimerCoutEtTotauxBonCommande = chkCacherCoutBonCommande.Checked;

                parametre.IdentificationUsagerLivraison = chkIdentificationLivraisons.Checked;
                parametre.ObligerPreparationAvantExpedition = chkExpedieSiPreparer.Checked;
                parametre.AfficherCouleurCategorieHoraire = chkCouleurCategorieHoraire.Checked;

                // Each pair of buttons is tested with separate ifs. If neither button in a pair is
                // checked, the loaded value is kept.
                if (rdnImpEtiAuto.Checked) parametre.ImpressionEtiquetteReception = Parametre.ImpressionEtiquette.automatique;
                if (rdnImpEtiManu.Checked) parametre.ImpressionEtiquetteReception = Parametre.ImpressionEtiquette.manuelle;

                // The two available-quantity buttons decide whether the in-order quantity is
                // included.
                if (rdnCalculDisponibleAvecEnCommande.Checked) parametre.CalculDeLaQuantiteDisponible = Parametre.CalculQuantiteDisponible.inclureEnCommande;
                if (rdnCalculDisponibleSansEnCommande.Checked) parametre.CalculDeLaQuantiteDisponible = Parametre.CalculQuantiteDisponible.exclureEnCommande;

                // Enregistrer writes every inventory value set above.
                parametre.Enregistrer();
            }
            #endregion
            #region Tab Notification
            else if (customTabCtrl1.SelectedTab == tabNotification)
            {
                // The four notification flags are copied and then written together.
                Parametre parametre = new Parametre();
                parametre.NotificationFacturation = chkActiverGroupeNotifFacturation.Checked;
                parametre.NotifierVendeurFacturation = chkNotifierVendeurFacturation.Checked;
                parametre.NotificationLivraison = chkActiverGroupeNotifLivraison.Checked;
                parametre.NotifierVendeurLivraison = chkNotifierVendeurLivraison.Checked;
                parametre.Enregistrer();
            }
            #endregion
            #region Tab Environnement
            else if (customTabCtrl1.SelectedTab == tabEnvironnement)
            {
                Parametre parametre = new Parametre();
                // The price-list folder is trimmed and saved with the folder-mode flag.
                parametre.RepertoireListeDePrix = txtListeDePrix.Text.Trim();
                parametre.ListePrixModeRepertoire = chkListePrixMode.Checked;
                parametre.Enregistrer();

            }
            #endregion
            #region Tab API
            else if (customTabCtrl1.SelectedTab == tabAPIS)
            {
                // EasyPost is checked and saved whenever it is active, whichever API sub-tab is
                // open. A blank key blocks the save of the whole tab.
                if (Singleton.GetInstance.GetEasyPostActif)
                {
                    // The key box is checked whenever EasyPost is active, even when another API
                    // sub-tab is open. That sub-tab is then selected so the box can be seen.
                    if (string.IsNullOrWhiteSpace(txtEasyPostKey.Text))
                    {
                        customTabApis.SelectedTab = tabEasyPost;
                        txtEasyPostKey.BackColor = Util.GetCouleurTextbox;
                        txtEasyPostKey.Focus();
                        return false;
                    }
                    // The API key and label format are stored untrimmed, and Update is always used
                    // for EasyPost.
                    Parametre.ParametreEasyPost parametreEasyPost = new Parametre.ParametreEasyPost();
                    parametreEasyPost.APIKey = txtEasyPostKey.Text;
                    parametreEasyPost.TailleEtiquette = txtFormatEtiquette.Text;
                    parametreEasyPost.Update();
                }
                // The TPL settings are checked and inserted only when their sub-tab is the one
                // open. All fields must be filled, and each code must match an existing product or
                // set.
                if (customTabApis.SelectedTab == tabConfigTPL)
                {
                    // Eight TPL fields are required. They are checked in screen order before any
                    // product lookup.
                    if (string.IsNullOrWhiteSpace(txtUrlTPL.Text))
                    {
                        customTabApis.SelectedTab = tabConfigTPL;
                        txtUrlTPL.BackColor = Util.GetCouleurTextbox;
                        txtUrlTPL.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtIdentifiantTPL.Text))
                    {
                        customTabApis.SelectedTab = tabConfigTPL;
                        txtIdentifiantTPL.BackColor = Util.GetCouleurTextbox;
                        txtIdentifiantTPL.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtPasswordTPL.Text))
                    {
                        customTabApis.SelectedTab = tabConfigTPL;
                        txtPasswordTPL.BackColor = Util.GetCouleurTextbox;
                        txtPasswordTPL.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtCodeProduitFraisAdmin.Text))
                    {
                        customTabApis.SelectedTab = tabConfigTPL;
                        txtCodeProduitFraisAdmin.BackColor = Util.GetCouleurTextbox;
                        txtCodeProduitFraisAdmin.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtCodeProduitFraisAssurance.Text))
                    {
                        customTabApis.SelectedTab = tabConfigTPL;
                        txtCodeProduitFraisAssurance.BackColor = Util.GetCouleurTextbox;
                        txtCodeProduitFraisAssurance.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtCodeProduitFraisCaution.Text))
                    {
                        customTabApis.SelectedTab = tabConfigTPL;
                        txtCodeProduitFraisCaution.BackColor = Util.GetCouleurTextbox;
                        txtCodeProduitFraisCaution.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtCodeProduitFraisContingence.Text))
                    {
                        customTabApis.SelectedTab = tabConfigTPL;
                        txtCodeProduitFraisContingence.BackColor = Util.GetCouleurTextbox;
                        txtCodeProduitFraisContingence.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtCodeEnsembleTPL.Text))
                    {
                        customTabApis.SelectedTab = tabConfigTPL;
                        txtCodeEnsembleTPL.BackColor = Util.GetCouleurTextbox;
                        txtCodeEnsembleTPL.Focus();
                        return false;
                    }
                    // The URL, user name and password are trimmed into the configuration before
                    // the product codes are checked. Nothing is written until Insert.
                    Parametre.ConfigurationTPL configurationTPL = new Parametre.ConfigurationTPL();
                    configurationTPL.Url = txtUrlTPL.Text.Trim();
                    configurationTPL.Username = txtIdentifiantTPL.Text.Trim();
                    configurationTPL.Password = txtPasswordTPL.Text.Trim();
                    // Each of the four fee codes must match a product. The first unknown code
                    // stops the save, with its text selected.
                    Produit? produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduitFraisAdmin.Text.Trim());
                    if (produit == null)
                    {
                        txtCodeProduitFraisAdmin.BackColor = Util.GetCouleurTextbox;
                        txtCodeProduitFraisAdmin.Focus();
                        txtCodeProduitFraisAdmin.SelectAll();
                        customTabApis.SelectedTab = tabConfigTPL;
                        return false;
                    }
                    // Each found product's id is assigned straight away, so the configuration is
                    // complete only when all five lookups succeed.
                    configurationTPL.IdProduitAdministration = produit.id;
                    Produit? produit2 = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduitFraisAssurance.Text.Trim());
                    if (produit2 == null)
                    {
                        txtCodeProduitFraisAssurance.BackColor = Util.GetCouleurTextbox;
                        txtCodeProduitFraisAssurance.Focus();
                        txtCodeProduitFraisAssurance.SelectAll();
                        customTabApis.SelectedTab = tabConfigTPL;
                        return false;
                    }
                    configurationTPL.IdProduitAssurance = produit2.id;
                    Produit? produit3 = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduitFraisCaution.Text.Trim());
                    if (produit3 == null)
                    {
                        txtCodeProduitFraisCaution.BackColor = Util.GetCouleurTextbox;
                        txtCodeProduitFraisCaution.Focus();
                        txtCodeProduitFraisCaution.SelectAll();
                        customTabApis.SelectedTab = tabConfigTPL;
                        return false;
                    }
                    configurationTPL.IdProduitCaution = produit3.id;
                    Produit? produit4 = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(txtCodeProduitFraisContingence.Text.Trim());
                    if (produit4 == null)
                    {
                        txtCodeProduitFraisContingence.BackColor = Util.GetCouleurTextbox;
                        txtCodeProduitFraisContingence.Focus();
                        txtCodeProduitFraisContingence.SelectAll();
                        customTabApis.SelectedTab = tabConfigTPL;
                        return false;
                    }
                    configurationTPL.IdProduitContingence = produit4.id;
                    // The set code is looked up in the product-set store, and its IdEnsemble is
                    // stored.
                    EnsembleProduit? ensembleProduit = Singleton.GetInstance.GetDatabase.GetEnsembleProduit.GetEnsembleProduitParCodeEnsemble(txtCodeEnsembleTPL.Text.Trim());
                    if (ensembleProduit == null)
                    {
                        txtCodeEnsembleTPL.BackColor = Util.GetCouleurTextbox;
                        txtCodeEnsembleTPL.Focus();
                        txtCodeEnsembleTPL.SelectAll();
                        customTabApis.SelectedTab = tabConfigTPL;
                        return false;
                    }
                    configurationTPL.IdEnsembleProduit = ensembleProduit.IdEnsemble;
                    // Insert is used on every save of this sub-tab; no Update path exists here.
                    configurationTPL.Insert();
                }
                // This object is used only through EnLigne and GetParamEnLigne. Enregistrer is not
                // called on it in this branch.
                Parametre parametre = new Parametre();
                // The online store fields are required and saved only when online sales are in
                // use.
                if (parametre.EnLigne != RENSATIX.Entites.Parametre.VentesEnLigne.na)
                {
                    // Only the first store's URL and API password are required. The second store's
                    // fields, and the grouping email fields, may be left blank.
                    if (string.IsNullOrWhiteSpace(txtUrlBoutiqueEnLigne.Text))
                    {
                        customTabApis.SelectedTab = tabCommandeEnLigne;
                        txtUrlBoutiqueEnLigne.BackColor = Util.GetCouleurTextbox;
                        txtUrlBoutiqueEnLigne.Focus();
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(txtAPIPassword.Text))
                    {
                        customTabApis.SelectedTab = tabCommandeEnLigne;
                        txtAPIPassword.BackColor = Util.GetCouleurTextbox;
                        txtAPIPassword.Focus();
                        return false;
                    }

                    // The five combo values are converted with Convert.ToInt32, so an empty combo
                    // stores 0.
                    parametre.GetParamEnLigne.IdVendeurDefaut = Convert.ToInt32(cmbVendeurEnLigne.SelectedValue);
                    parametre.GetParamEnLigne.IdFraisLivraison = Convert.ToInt32(cmbFraisLivraisonEnLigne.SelectedValue);
                    parametre.GetParamEnLigne.IdEscompteSurVente = Convert.ToInt32(cmbEscompteEnLigne.SelectedValue);
                    parametre.GetParamEnLigne.IdTypeVenteDefaut = Convert.ToInt32(cmbTypeVenteEnLigne.SelectedValue);
                    parametre.GetParamEnLigne.IdModePaiement = Convert.ToInt32(cmbModePaiementEnLigne.SelectedValue);

                    // All the store URLs and API passwords are trimmed before they are stored.
                    parametre.GetParamEnLigne.Url = txtUrlBoutiqueEnLigne.Text.Trim();
                    parametre.GetParamEnLigne.APIPassword = txtAPIPassword.Text.Trim();

                    // The second store and the grouping email settings are copied whatever they
                    // contain.
                    parametre.GetParamEnLigne.UrlBoutique2 = txtUrlBoutiqueEnLigne2.Text.Trim();
                    parametre.GetParamEnLigne.APIPasswordBoutique2 = txtAPIPassword2.Text.Trim();
                    parametre.GetParamEnLigne.CourrielRegroupement = txtCourrielECommRegroupement.Text.Trim();
                    parametre.GetParamEnLigne.PasswordCourrielRegroupement = txtPasswordCourrielECommRegroupement.Text.Trim();


                    // Bilingual is the default for each store. The French and English buttons
                    // override it.
                    ParametreEnLigne.Langue langueBoutique1 = ParametreEnLigne.Langue.bilingue;
                    if (rdnBoutiqueLangueFrancais.Checked)
                        langueBoutique1 = ParametreEnLigne.Langue.francais;
                    else if (rdnBoutiqueLangueAnglais.Checked)
                        langueBoutique1 = ParametreEnLigne.Langue.anglais;
                    // For example, with the French button checked the first store is stored as
                    // francais, and with no language button checked it stays bilingue.
                    parametre.GetParamEnLigne.LangueBoutique1 = langueBoutique1;

                    ParametreEnLigne.Langue langueBoutique2 = ParametreEnLigne.Langue.bilingue;
                    // The second store's language buttons follow the same rule as the first
                    // store's.
                    if (rdnBoutiqueLaangueFrancais2.Checked)
                        langueBoutique2 = ParametreEnLigne.Langue.francais;
                    else if (rdnBoutiqueLangueAnglais2.Checked)
                        langueBoutique2 = ParametreEnLigne.Langue.anglais;
                    parametre.GetParamEnLigne.LangueBoutique2 = langueBoutique2;

                    // Stock number is the default SKU source. The two checkboxes are tested in
                    // order, so product code alone wins when both are checked.
                    ParametreEnLigne.SyncSkuShopify syncShopify = ParametreEnLigne.SyncSkuShopify.numeroStock;
                    // For example, with both checkboxes checked, codeProduit is stored. With
                    // neither checked, numeroStock is kept.
                    if (chkSyncCodeProduitSeulement.Checked)
                        syncShopify = ParametreEnLigne.SyncSkuShopify.codeProduit;
                    else if (chkSyncCodeEtStock.Checked)
                        syncShopify = ParametreEnLigne.SyncSkuShopify.codeProduitEtNumeroStock;
                    parametre.GetParamEnLigne.SyncSkuVersShopify = syncShopify;

                    // The flag for email handling by the online store is copied as it is.
                    parametre.GetParamEnLigne.EnvoyerCourrielParBoutiqueEnLigne = chkGestionCourrielParBoutique.Checked;

                    // The eight delivery and pickup email flags are copied one by one from their
                    // checkboxes.
                    parametre.GetParamEnLigne.CourrielLivraisonLocalePlanifiee = chkLocaleCourrielPlanifie.Checked;
                    parametre.GetParamEnLigne.CourrielLivraisonLocaleExpediee = chkLocaleCourrielExpedie.Checked;
                    parametre.GetParamEnLigne.CourrielLivraisonLocaleLivree = chkLocaleCourrielLivre.Checked;
                    parametre.GetParamEnLigne.CourrielLivraisonExterneRamassee = chkExterneCourrielRamasse.Checked;
                    parametre.GetParamEnLigne.CourrielLivraisonExterneExpediee = chkExterneCourrielExpedie.Checked;
                    parametre.GetParamEnLigne.CourrielLivraisonExterneLivree = chkExterneCourrielLivre.Checked;
                    parametre.GetParamEnLigne.CourrielCueillettePrete = chkCueilletteCourrielPret.Checked;
                    parametre.GetParamEnLigne.CourrielCeuilletteRamasse = chkCueilletteCourrielCueillie.Checked;

                    // The flag for excluding sale units and characteristics from descriptions is
                    // stored as checked.
                    parametre.GetParamEnLigne.ExclureUniteVenteDescription = chkExclureUniteVenteEtCharacteristique.Checked;

                    // The receivable account is reset to null and is set only when the number
                    // matches an existing account.
                    parametre.GetParamEnLigne.IdCompteGLARecevoir = null;
                    // The lookup runs only for a non-blank box. Its null result leaves the account
                    // id null.
                    CompteGL? compte = null;
                    if (!string.IsNullOrWhiteSpace(txtCompteARecevoirEComm.Text)) compte = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteARecevoirEComm.Text.Trim());
                    if (compte != null) parametre.GetParamEnLigne.IdCompteGLARecevoir = compte.IdCompteGL;


                    // The online settings' own IdParametre decides between Insert and Update.
                    if (parametre.GetParamEnLigne.IdParametre <= 0)
                        parametre.GetParamEnLigne.Insert();
                    else
                        parametre.GetParamEnLigne.Update();
                }
            }
            #endregion
            // This runs only after a save that succeeds. It marks the screen as unmodified and
            // turns off cancel and save, which every early return false leaves enabled.
            isModify = false;
            // The ribbon items are disabled only on this success path. Every return false above
            // leaves them as they were.
            qitmAnnuler.Enabled = false;
            qitmEnregistrer.Enabled = false;
            return true;
        }
    }
}
