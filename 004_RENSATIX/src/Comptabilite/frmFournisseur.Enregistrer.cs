/*
 * Validates the supplier screen and, when every check passes, writes the supplier and its related
 * rows in one pass. Control runs top to bottom through a single method: an optional confirmation,
 * the required fields, the catalogue-link checks, the schedule-colour checks, and then the writes.
 * It reads form state shared with the rest of the class. That state includes fournisseurEnCours,
 * which is null for a supplier not yet saved, the phone list lstTelephonesEnCours and the margin
 * rows in lstParametresImportation. On success it sets isModify and may reload fournisseurEnCours.
 * The supplier row is stored before anything that refers to its id, and the catalogue link is
 * settled last, after the accounting send has been started in the background.
 */
using Syncfusion.Tools.Windows;
using System;
using System.Collections.Generic;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Docking;
using System.Windows.Forms;
using RENSATIX.Entites;
using Qios.DevSuite.Components.Ribbon;
using System.Linq;
using System.Threading.Tasks;
using static RENSATIX.Entites.Categories;
using static RENSATIX.Entites.Parametre;
using System.Drawing;
using Newtonsoft.Json;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;

namespace RENSATIX.Comptabilite
{
    public partial class frmFournisseur : QRibbonForm
    {
        /// <summary>
        /// Validates the form, then saves the supplier, its phones, its category margins, its
        /// delivery option and its catalogue link. Returns false without writing anything when any
        /// check fails, having highlighted and focused the field at fault. Returns true once
        /// everything is stored. When viderEcran is true the screen is cleared afterwards;
        /// otherwise the supplier is reloaded by number.
        /// </summary>
        private bool EnregistrerFournisseur(bool viderEcran = false)
        {
            // Commits any cell still being edited in both grids so the bound lists hold the last
            // typed values before they are checked and saved.
            if (dgvTelephones.IsCurrentCellDirty)
                dgvTelephones.EndEdit();
            if (dgvParametresImport.IsCurrentCellDirty)
                dgvParametresImport.EndEdit();

            // Set to true when the catalogue link must be created or rewritten: the supplier is
            // new, no configuration exists yet, or the credentials or type differ from the stored
            // ones.
            bool viderLienVersCatalogueFournisseur = false;

            // When supplier records are also managed by the old accounting software, the user must
            // confirm, because a later migration may overwrite these fields. Answering No leaves
            // the method before any validation or write.
            Configuration configurationSysteme = new Configuration(null, null, true);
            // Only SupportFicheFournisseur is read from this configuration; when it is off, the
            // save goes straight to the field checks with no prompt.
            if (configurationSysteme.SupportFicheFournisseur)
            {
                // The prompt text is picked by Langue.IsAnglais(). Both versions end with the
                // yes/no question, and the field list inside them is display text only: nothing
                // below consults it.
                string message = Langue.IsAnglais() ?
                    "Be aware that updating existing supplier information may be overwritten by the final migration. It is best to go through your current accounting software to update an existing supplier's information." + Environment.NewLine + Environment.NewLine +
                    "If you wish to create a supplier in Rensatix that exists in your current accounting software, make sure that the supplier number is the same in both systems." + Environment.NewLine + Environment.NewLine +
                    "There is no problem if you want to create a supplier that does not exist in your current accounting software. It will not be destroyed during the final migration." + Environment.NewLine + Environment.NewLine +
                    "Here are the supplier fields that will be overwritten during the final migration for suppliers that exist in your current software : Name, Address, City, Zipcode, Province, Country, Email, Tax Group, Payment Term, Sort Key, Active, Web Site, GST Number, PST Number, Currency, Paid To, Phones (type, number et extension), Contacts. Some fields may not exist in your current accounting software." + Environment.NewLine + Environment.NewLine +
                    "Do you want to save ?" :
                    "Sachez que mettre à jour l'information de fournisseur existant risque d'être écrasé par la migration finale. Il est préférable de passer par votre logiciel comptable actuel pour mettre à jour l'information d'un fournisseur existant." + Environment.NewLine + Environment.NewLine +
                    "Si vous désirez créer un fournisseur dans Rensatix qui existe dans votre logiciel comptable actuel, assurez-vous que le numéro de fournisseur soit le même dans les deux systèmes." + Environment.NewLine + Environment.NewLine +
                    "Il n'y a pas de problème si vous désirez créer un fournisseur qui n'existe pas dans votre logiciel comptable actuel. Il ne sera pas détruit lors de la migration finale." + Environment.NewLine + Environment.NewLine +
                    "Voici les champs fournisseur qui seront écrasés lors de la migration finale pour les fournisseurs qui existent dans votre logiciel actuel : Nom, Adresse, Ville, Code postal, Province, Pays, Courriel, Groupe de taxe, Terme de paiement, Clé de tri, Actif, Site web, Numéro de tps, Numéro de tvq, Devise, Payé à, Téléphones (type, numéro et poste), Contacts. Il se peut que certains champs n'existent pas dans votre logiciel comptable actuel." + Environment.NewLine + Environment.NewLine +
                    "Désirez-vous enregistrer ?";
                // Only a No answer stops the save here; any other result carries on to the field
                // checks.
                if (MessageBox.Show(message, Langue.IsAnglais() ? "** Warning **" : "** Attention **", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                    return false;
            }

            // Required fields are checked one at a time in screen order, so only the first empty
            // one is highlighted and focused.
            if (String.IsNullOrWhiteSpace(txtNumero.Text))
            {
                // The field is marked with Util.GetCouleurTextbox and given focus. No message box
                // is shown for these text fields, unlike the phone check further down.
                txtNumero.BackColor = Util.GetCouleurTextbox;
                txtNumero.Focus();
                return false;
            }
            else if (String.IsNullOrWhiteSpace(txtNom.Text))
            {
                txtNom.BackColor = Util.GetCouleurTextbox;
                txtNom.Focus();
                return false;
            }
            else if (String.IsNullOrWhiteSpace(txtAdresse.Text))
            {
                txtAdresse.BackColor = Util.GetCouleurTextbox;
                txtAdresse.Focus();
                return false;
            }
            else if (String.IsNullOrWhiteSpace(txtVille.Text))
            {
                txtVille.BackColor = Util.GetCouleurTextbox;
                txtVille.Focus();
                return false;
            }
            else if (String.IsNullOrWhiteSpace(txtCodePostal.Text))
            {
                txtCodePostal.BackColor = Util.GetCouleurTextbox;
                txtCodePostal.Focus();
                return false;
            }
            else if (String.IsNullOrWhiteSpace(txtCleTri.Text))
            {
                txtCleTri.BackColor = Util.GetCouleurTextbox;
                txtCleTri.Focus();
                return false;
            }
            else if (lstTelephonesEnCours != null && lstTelephonesEnCours.Count(t => String.IsNullOrWhiteSpace(t.Numero)) > 0)
            {
                // Example: with three phones where one number is only spaces, Count returns 1 and
                // the save stops here. A null or empty list passes. Unlike the text fields, no
                // cell is highlighted or focused, so only the message tells the user.
                string message;
                if (Langue.IsAnglais())
                    message = "Invalid phone number";
                else
                    message = "Numéro de téléphone invalide";
                MessageBox.Show(message, "Attention");
                return false;
            }
            else if (cmbPays.SelectedValue == null)
            {
                // DroppedDown opens the list so a country can be picked straight away. The
                // province is only tested once a country is set, because the fields are checked in
                // order.
                cmbPays.BackColor = Util.GetCouleurTextbox;
                cmbPays.Focus();
                cmbPays.DroppedDown = true;
                return false;
            }
            else if (cmbProvince.SelectedValue == null)
            {
                cmbProvince.BackColor = Util.GetCouleurTextbox;
                cmbProvince.Focus();
                cmbProvince.DroppedDown = true;
                return false;
            }
            else
            {
                // Holds the catalogue configuration that is later relinked to this supplier, or
                // deleted when the catalogue is being cleared. It stays null when neither
                // catalogue module is active.
                Fournisseur.CatalogueFournisseur configuration = null;

                // These catalogue checks run only when the supplier catalogue module or the
                // internal catalogue module is active.
                if (Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Singleton.GetInstance.GetModuleCatalogueInterneActif)
                {
                    // Starting from null lets a new supplier and an existing supplier with no
                    // stored configuration follow the same paths in every check below.
                    Fournisseur.CatalogueFournisseur configurationEnCours = null;
                    // The stored configuration is looked up only for an existing supplier, so it
                    // is always null for a new one.
                    if (fournisseurEnCours != null)
                        configurationEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseur(fournisseurEnCours.IdFournisseur);

                    // Convert.ToString turns a null SelectedValue into an empty string, so the
                    // company passed to GetTypeFournisseurParCompagnie is never null.
                    string fournisseurSelectionne = Convert.ToString(cmbFournisseurCatalogue.SelectedValue);
                    // The selected company decides the type. The two flags below split the rest of
                    // the checks into three paths: estFournisseurLumen, estFournisseurFenvevio,
                    // and the activation-key path for every other type.
                    Fournisseur.CatalogueFournisseur.FournisseurType typeFournisseur = Fournisseur.CatalogueFournisseur.GetTypeFournisseurParCompagnie(fournisseurSelectionne);
                    bool estFournisseurLumen = Fournisseur.CatalogueFournisseur.FournisseurLumen(typeFournisseur);
                    bool estFournisseurFenvevio = typeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio;

                    // This applies to key-based catalogues, meaning neither Lumen nor Fenvevio. The
                    // key is required only when switching an existing configuration to another
                    // catalogue type. A key entered with no catalogue chosen sends the user to the
                    // catalogue combo instead.
                    if (!estFournisseurLumen && !estFournisseurFenvevio)
                    {
                        // Example: the stored configuration is of one type, another type is picked
                        // in the combo and the key box is empty, so the condition is true and the
                        // key box is marked. A new supplier, or one with no stored configuration,
                        // never stops here because configurationEnCours is null.
                        if (String.IsNullOrWhiteSpace(txtCleActivation.Text) && typeFournisseur != Fournisseur.CatalogueFournisseur.FournisseurType.aucun && configurationEnCours != null && configurationEnCours.TypeFournisseur != typeFournisseur)
                        {
                            // The catalogue tab is selected first so the marked control is visible
                            // when it takes focus.
                            customTabCtrl1.SelectedTab = tabCatalogueProduit;
                            txtCleActivation.BackColor = Util.GetCouleurTextbox;
                            txtCleActivation.Focus();
                            return false;
                        }
                        else if (!String.IsNullOrWhiteSpace(txtCleActivation.Text) && typeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.aucun)
                        {
                            // Example: a key is typed while the type aucun is selected. Focus goes
                            // to the catalogue combo and its list opens, asking for a catalogue to
                            // go with the key.
                            customTabCtrl1.SelectedTab = tabCatalogueProduit;
                            cmbFournisseurCatalogue.BackColor = Util.GetCouleurTextbox;
                            cmbFournisseurCatalogue.Focus();
                            cmbFournisseurCatalogue.DroppedDown = true;
                            return false;
                        }
                    }

                    if (estFournisseurLumen)
                    {
                        // Lumen needs username, password and client number all filled in. A
                        // partial set and an empty set are both refused, but with different
                        // messages. The warehouse field is optional.
                        bool tousChampsVides = String.IsNullOrWhiteSpace(textUsernameLumen.Text) && String.IsNullOrWhiteSpace(textPasswordLumen.Text) && String.IsNullOrWhiteSpace(textNumeroClientLumen.Text);
                        // Example: username and client number filled with the password blank gives
                        // tousChampsVides false and tousChampsRemplis false, so champValideLumen
                        // is false and the save stops.
                        bool tousChampsRemplis = !String.IsNullOrWhiteSpace(textUsernameLumen.Text) && !String.IsNullOrWhiteSpace(textPasswordLumen.Text) && !String.IsNullOrWhiteSpace(textNumeroClientLumen.Text);
                        bool champValideLumen = tousChampsVides || tousChampsRemplis;

                        if (!champValideLumen)
                        {
                            string message = "Pour Lumen, les trois champs (nom d'utilisateur, mot de passe et numéro de client) sont obligatoires.";
                            if (Langue.IsAnglais())
                                message = "For Lumen, all three fields (username, password, and customer number) are required.";
                            customTabCtrl1.SelectedTab = tabCatalogueProduit;
                            // Only the first blank field is marked, in the order username,
                            // password, client number, and in this branch none receives focus. In
                            // the example above, the password box is the one marked.
                            if (String.IsNullOrWhiteSpace(textUsernameLumen.Text))
                                textUsernameLumen.BackColor = Util.GetCouleurTextbox;
                            else if (String.IsNullOrWhiteSpace(textPasswordLumen.Text))
                                textPasswordLumen.BackColor = Util.GetCouleurTextbox;
                            else if (String.IsNullOrWhiteSpace(textNumeroClientLumen.Text))
                                textNumeroClientLumen.BackColor = Util.GetCouleurTextbox;
                            MessageBox.Show(message, "Attention");
                            return false;
                        }

                        // Reached only when champValideLumen is true, so an all-empty set is
                        // refused here as well. Together with the check above, only a fully filled
                        // set of three gets past.
                        if (tousChampsVides)
                        {
                            string message = "Pour Lumen, vous devez remplir le nom d'utilisateur, le mot de passe et le numéro de client.";
                            if (Langue.IsAnglais())
                                message = "For Lumen, you must fill in username, password, and customer number.";
                            customTabCtrl1.SelectedTab = tabCatalogueProduit;
                            textUsernameLumen.BackColor = Util.GetCouleurTextbox;
                            textUsernameLumen.Focus();
                            MessageBox.Show(message, "Attention");
                            return false;
                        }

                        // Any change in type or in a trimmed credential forces a relink. So does a
                        // missing configuration or a new supplier. Null stored values compare as
                        // empty strings.
                        if (fournisseurEnCours != null)
                        {
                            // For an existing supplier the comparison below also includes the
                            // optional warehouse box, so editing only the warehouse is enough to
                            // set the flag.
                            if (configurationEnCours == null)
                            {
                                viderLienVersCatalogueFournisseur = true;
                            }
                            else if (configurationEnCours.TypeFournisseur != typeFournisseur ||
                                    (configurationEnCours.UsernameFournisseur ?? string.Empty).Trim() != textUsernameLumen.Text.Trim() ||
                                    (configurationEnCours.PasswordFournisseur ?? string.Empty).Trim() != textPasswordLumen.Text.Trim() ||
                                    (configurationEnCours.NumeroClientFournisseur ?? string.Empty).Trim() != textNumeroClientLumen.Text.Trim() ||
                                    (configurationEnCours.NumeroEntrepotFournisseur ?? string.Empty).Trim() != textEntrepotLumen.Text.Trim())
                            {
                                viderLienVersCatalogueFournisseur = true;
                            }
                        }
                        else
                        {
                            viderLienVersCatalogueFournisseur = true;
                        }
                    }
                    else if (estFournisseurFenvevio)
                    {
                        // Fenvevio reuses the Lumen username and password boxes. Both must be
                        // filled; the client number box is ignored.
                        bool tousChampsVides = String.IsNullOrWhiteSpace(textUsernameLumen.Text) && String.IsNullOrWhiteSpace(textPasswordLumen.Text);
                        // In this branch tousChampsVides only selects the wording of the message.
                        // Either way, a blank username or a blank password stops the save.
                        bool tousChampsRemplis = !String.IsNullOrWhiteSpace(textUsernameLumen.Text) && !String.IsNullOrWhiteSpace(textPasswordLumen.Text);

                        if (!tousChampsRemplis)
                        {
                            string message = tousChampsVides ? "Pour Fenvevio, vous devez remplir le nom d'utilisateur et le mot de passe." : "Pour Fenvevio, le nom d'utilisateur et le mot de passe sont obligatoires.";
                            if (Langue.IsAnglais())
                                message = tousChampsVides ? "For Fenvevio, you must fill in username and password." : "For Fenvevio, both username and password are required.";
                            customTabCtrl1.SelectedTab = tabCatalogueProduit;
                            // The username box is marked when blank; otherwise the password is the
                            // blank one. No field receives focus here.
                            if (String.IsNullOrWhiteSpace(textUsernameLumen.Text))
                                textUsernameLumen.BackColor = Util.GetCouleurTextbox;
                            else
                                textPasswordLumen.BackColor = Util.GetCouleurTextbox;
                            MessageBox.Show(message, "Attention");
                            return false;
                        }

                        // The relink rules match the estFournisseurLumen branch, but only the
                        // type, username and password are compared, since those are the fields
                        // this type uses.
                        if (fournisseurEnCours != null)
                        {
                            if (configurationEnCours == null)
                                viderLienVersCatalogueFournisseur = true;
                            else if (configurationEnCours.TypeFournisseur != typeFournisseur ||
                                    (configurationEnCours.UsernameFournisseur ?? string.Empty).Trim() != textUsernameLumen.Text.Trim() ||
                                    (configurationEnCours.PasswordFournisseur ?? string.Empty).Trim() != textPasswordLumen.Text.Trim())
                                viderLienVersCatalogueFournisseur = true;
                        }
                        else
                        {
                            viderLienVersCatalogueFournisseur = true;
                        }
                    }
                    else
                    {
                        // For key-based catalogues a relink happens only when a key is entered. On
                        // an existing configuration the key comparison ignores case. The relink is
                        // also skipped when the stored type is an Rensatix catalogue that already
                        // has a key.
                        if (fournisseurEnCours != null && !String.IsNullOrWhiteSpace(txtCleActivation.Text))
                        {
                            // Example: stored key "ABC1" and typed " abc1 " with the same type
                            // give equal trimmed lower-case keys, so there is no relink. Typing
                            // "XYZ9" also gives no relink when the stored type is
                            // FournisseurRensatix with a non-empty key, because the last clause
                            // fails.
                            if (configurationEnCours == null)
                                viderLienVersCatalogueFournisseur = true;
                            else if (configurationEnCours != null && (configurationEnCours.CleActivation.Trim().ToLower() != txtCleActivation.Text.Trim().ToLower() ||
                                                                       configurationEnCours.TypeFournisseur != typeFournisseur) &&
                                                                      (!Fournisseur.CatalogueFournisseur.FournisseurRensatix(configurationEnCours.TypeFournisseur) || String.IsNullOrWhiteSpace(configurationEnCours.CleActivation)))
                                viderLienVersCatalogueFournisseur = true;
                        }
                        else if (!String.IsNullOrWhiteSpace(txtCleActivation.Text))
                            viderLienVersCatalogueFournisseur = true;
                    }

                    // Filled only when the key check below runs. It holds what UserSql returns for
                    // the typed key at the selected company, and it is not read after validation.
                    UserSql.ConfigurationFournisseur cleFournisseurExternet = null;

                    // Starts from the supplier's own configuration, but any selected catalogue
                    // type replaces it with whichever configuration already uses that type. That
                    // may belong to another supplier, which the checks below rely on.
                    if (fournisseurEnCours != null && configurationEnCours != null)
                    {
                        // This is the starting value for an existing supplier with a stored
                        // configuration. With the type aucun selected it is kept as is, which the
                        // delete branch near the end relies on.
                        configuration = configurationEnCours;
                    }

                    if (typeFournisseur != Fournisseur.CatalogueFournisseur.FournisseurType.aucun)
                    {
                        // Example: the supplier's own configuration is of one type and another
                        // type is picked. If this lookup yields null, configuration becomes null,
                        // and a relink later fetches and rewrites the supplier's own row by id
                        // instead.
                        configuration = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(compagnie: fournisseurSelectionne, type: typeFournisseur);
                    }

                    // When relinking a key-based catalogue, the key is refused if the
                    // configuration already holds a different key. It is also refused if the key
                    // does not exist at the supplier, or if it is already active there. The
                    // active-key rule is waived at a grouping head office. A key marked
                    // FournisseurExterne passes.
                    if (viderLienVersCatalogueFournisseur && !estFournisseurLumen && !estFournisseurFenvevio)
                    {
                        string message = string.Empty;
                        // A configuration whose key is blank is not refused here; it falls through
                        // to the supplier-side lookup in the else branch.
                        if (configuration != null && !String.IsNullOrWhiteSpace(configuration.CleActivation) && configuration.CleActivation.Trim().ToLower() != txtCleActivation.Text.Trim().ToLower())
                        {
                            message = "Vous avez déjà configuré une clé d'activation pour le fournisseur sélectionné";
                            if (Langue.IsAnglais())
                                message = "You have already configured an activation key for the selected supplier";
                        }
                        else
                        {
                            // The lookup uses the typed key and the selected company string.
                            cleFournisseurExternet = UserSql.GetCleActivationFournisseur(txtCleActivation.Text, fournisseurSelectionne);
                            // Outcomes: null gives the "does not exist" message. A key that is not
                            // external, is active, equals the typed key ignoring case and spaces,
                            // and is not at a grouping head office gives "already activated". A
                            // key that is not external but inactive leaves the message empty and
                            // passes, and an external key skips both tests.
                            if (cleFournisseurExternet == null || !cleFournisseurExternet.FournisseurExterne)
                            {
                                if (cleFournisseurExternet == null)
                                {
                                    message = "La clé d'activation saisie n'existe pas chez le fournisseur";
                                    if (Langue.IsAnglais())
                                        message = "The activation key entered does not exist at the supplier";
                                }
                                else if (cleFournisseurExternet.Active && cleFournisseurExternet.CleActivation.Trim().ToLower() == txtCleActivation.Text.Trim().ToLower() && !Singleton.GetInstance.EstSiegeSocialRegroupement)
                                {
                                    message = "La clé d'activation saisie a déjà été activée chez le fournisseur";
                                    if (Langue.IsAnglais())
                                        message = "The activation key entered is already activated at the supplier";
                                }
                            }
                        }
                        // An empty message means every test passed. Otherwise the key box is
                        // marked and focused, whichever test failed.
                        if (!String.IsNullOrWhiteSpace(message))
                        {
                            customTabCtrl1.SelectedTab = tabCatalogueProduit;
                            txtCleActivation.BackColor = Util.GetCouleurTextbox;
                            txtCleActivation.Focus();
                            MessageBox.Show(message, "Attention");
                            return false;
                        }
                    }
                    else if (viderLienVersCatalogueFournisseur && estFournisseurLumen)
                    {
                        string message = string.Empty;
                        // A new supplier compares against 0, so any existing configuration of the
                        // selected type counts as belonging to another supplier and stops the
                        // save.
                        int idFournisseurActuel = fournisseurEnCours != null ? fournisseurEnCours.IdFournisseur : 0;
                        if (configuration != null && configuration.IdFournisseur != idFournisseurActuel)
                        {
                            message = "Vous avez déjà configuré des identifiants Lumen pour un autre fournisseur.";
                            if (Langue.IsAnglais())
                                message = "You have already configured Lumen credentials for another supplier.";
                        }

                        if (!String.IsNullOrWhiteSpace(message))
                        {
                            customTabCtrl1.SelectedTab = tabCatalogueProduit;
                            textUsernameLumen.BackColor = Util.GetCouleurTextbox;
                            textUsernameLumen.Focus();
                            MessageBox.Show(message, "Attention");
                            return false;
                        }
                    }
                    else if (viderLienVersCatalogueFournisseur && estFournisseurFenvevio)
                    {
                        string message = string.Empty;
                        // This is the same ownership test as the previous branch, applied to the
                        // estFournisseurFenvevio type. The username box is marked because this
                        // type uses the same credential boxes.
                        int idFournisseurActuel = fournisseurEnCours != null ? fournisseurEnCours.IdFournisseur : 0;
                        if (configuration != null && configuration.IdFournisseur != idFournisseurActuel)
                        {
                            message = "Vous avez déjà configuré des identifiants Fenvevio pour un autre fournisseur.";
                            if (Langue.IsAnglais())
                                message = "You have already configured Fenvevio credentials for another supplier.";
                        }

                        if (!String.IsNullOrWhiteSpace(message))
                        {
                            customTabCtrl1.SelectedTab = tabCatalogueProduit;
                            textUsernameLumen.BackColor = Util.GetCouleurTextbox;
                            textUsernameLumen.Focus();
                            MessageBox.Show(message, "Attention");
                            return false;
                        }
                    }
                }

                // Validation de la couleur à l'horaire
                if (ColorTranslator.ToHtml(txtCouleur.BackColor).ToLower() == "white")
                {
                    // The HTML form of the colour is lower-cased before the comparison. This check
                    // and the next one run whether or not any catalogue module is active.
                    customTabCtrl1.SelectedTab = tabFournisseurDeService;
                    string message = "La couleur à l'horaire ne peut pas être blanc, veuillez sélectionner une couleur différente.";
                    if (Langue.IsAnglais())
                        message = "The scheduler color cannot be white";
                    MessageBox.Show(message, "Attention");
                    return false;
                }

                // Vérifier si une couleur différente de "pas de couleur" est sélectionnée et si elle est déjà utilisée
                if (txtCouleur.BackColor != SystemColors.Control)
                {
                    // The colour is looked up by its HTML string, the same form stored in
                    // CouleurHoraire further down. The lookup is skipped when the box shows
                    // SystemColors.Control, which stands for no colour and is stored as null.
                    Fournisseur fournisseurAvecCouleurDejaUtilisee = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParCouleurHoraire(ColorTranslator.ToHtml(txtCouleur.BackColor));
                    // The supplier being edited may keep its own colour, while a new supplier
                    // (fournisseurEnCours null) conflicts with any match.
                    if (fournisseurAvecCouleurDejaUtilisee != null && 
                        (fournisseurEnCours == null || fournisseurAvecCouleurDejaUtilisee.IdFournisseur != fournisseurEnCours.IdFournisseur))
                    {
                        customTabCtrl1.SelectedTab = tabFournisseurDeService;
                        string message = $"La couleur à l'horaire spécifiée est déjà utilisée par {fournisseurAvecCouleurDejaUtilisee.Nom}. Veuillez sélectionner une couleur différente.";
                        if (Langue.IsAnglais())
                            message = $"The specified scheduler color is already used by {fournisseurAvecCouleurDejaUtilisee.Nom}. Please choose a different color.";
                        MessageBox.Show(message, "Attention");
                        return false;
                    }
                }

                // From here on there is no early return, so the cursor set here is put back to
                // Default just before the method returns true.
                this.Cursor = Cursors.AppStarting;

                // An existing supplier is looked up by its stored number, so the row is found even
                // if the number box was edited. A supplier not found by number is inserted with
                // the typed number.
                string numero = txtNumero.Text.Trim();
                // Example: an existing supplier stored as "F100" whose box now shows "F200" is
                // still fetched as "F100". No assignment below touches Numero, so the typed number
                // is used only when a new record is created.
                if (fournisseurEnCours != null)
                    numero = fournisseurEnCours.Numero;

                Fournisseur fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(numero);
                // A null result means a new record. Its id of 0 makes the write further down an
                // Insert.
                if (fournisseur == null)
                    fournisseur = new Fournisseur(0, txtNumero.Text.Trim());
                
                // An unknown "pay to" supplier number or purchase account number is saved as null
                // instead of being refused.
                int? idFournissureurPayerA = null;
                // Example: a "pay to" box holding a number that matches no supplier leaves IdPayeA
                // null and does not stop the save.
                if (!String.IsNullOrWhiteSpace(txtPayerA.Text))
                {
                    Fournisseur fournissureurPayerA = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtPayerA.Text.Trim());
                    if (fournissureurPayerA != null)
                        idFournissureurPayerA = fournissureurPayerA.IdFournisseur;
                }

                int? idCompteAchat = null;
                if (!String.IsNullOrWhiteSpace(txtCompteAchat.Text))
                {
                    // The account is looked up by its trimmed number, and only its IdCompteGL is
                    // kept.
                    CompteGL compteGLAchat = Singleton.GetInstance.GetDatabase.GetCompteGL.GetCompteParNumero(txtCompteAchat.Text.Trim());
                    if (compteGLAchat != null)
                        idCompteAchat = compteGLAchat.IdCompteGL;
                }

                fournisseur.Nom = txtNom.Text.Trim();
                // Only the address is upper-cased; the other text fields are stored trimmed as
                // typed.
                fournisseur.Adresse = txtAdresse.Text.Trim().ToUpper(); ;
                fournisseur.Ville = txtVille.Text.Trim();
                // Country and province were checked for null above, but the other combos below
                // were not. Convert.ToInt32 turns a null SelectedValue into 0, so an unselected
                // combo is stored as 0.
                fournisseur.IdPays = Convert.ToInt32(cmbPays.SelectedValue);
                fournisseur.IdProvince = Convert.ToInt32(cmbProvince.SelectedValue);
                fournisseur.CodePostal = txtCodePostal.Text.Trim();
                fournisseur.CleTri = txtCleTri.Text.Trim();
                fournisseur.Courriel = txtCourriel.Text.Trim();
                fournisseur.SiteWeb = txtSiteWeb.Text.Trim();
                // Integer combo values are cast to enums with no range check. The same holds for
                // Langue and TypeHoraire below.
                fournisseur.TypeFournisseur = (Fournisseur.Type)Convert.ToInt32(cmbTypeFournisseur.SelectedValue);
                fournisseur.Langue = (RENSATIX.Entites.Parametre.Langue)Convert.ToInt32(cmbLangue.SelectedValue);
                fournisseur.IdTaxeGroupe = Convert.ToInt32(cmbGroupeTaxe.SelectedValue);
                fournisseur.IdTermePaiement = Convert.ToInt32(cmbTermePaiement.SelectedValue);
                fournisseur.IdPayable = Convert.ToInt32(cmbPayable.SelectedValue);
                fournisseur.IdModePaiement = Convert.ToInt32(cmbModePaiement.SelectedValue);
                fournisseur.IdPayeA = idFournissureurPayerA;
                fournisseur.IdCompteAchat = idCompteAchat;
                fournisseur.NumeroTPS = txtTPS.Text.Trim();
                fournisseur.NumeroTVQ = txtTVQ.Text.Trim();
                fournisseur.LimiteAchat = Methodes.champDecimal(txtLimiteCredit.Text.Trim());
                fournisseur.Actif = chkActif.Checked;
                fournisseur.DesactiverCourrielAutomatique = chkDesactiverCourriel.Checked;
                fournisseur.IdTypeFournisseurService = Convert.ToInt32(cmbTypeFournisseurService.SelectedValue);
                fournisseur.IdModeLivraison = Convert.ToInt32(cmbDefautModeLivraison.SelectedValue);
                fournisseur.IdVehicule = Convert.ToInt32(cmbDefautVehicule.SelectedValue);
                // TypeHoraire goes through Convert.ToInt16 before the cast, unlike the Int32
                // conversions around it.
                fournisseur.TypeHoraire = (InstallationAssignation.Type)Convert.ToInt16(cmbTypeHoraire.SelectedValue);
                fournisseur.NumeroIdentification = txtNumeroCompagnieOuNas.Text.Trim();
                fournisseur.NumeroRBQ = txtRbq.Text.Trim();
                fournisseur.NumeroCCQ = txtCCQ.Text.Trim();
                fournisseur.NumeroNEQ = txtNEQ.Text.Trim();
                // The discount is typed as a percentage and stored as a fraction: 5 becomes 0.05.
                fournisseur.Escompte = Methodes.champDecimal(txtEscompte.Text.Trim()) / 100;
                fournisseur.InstitutionDD = txtInstitutionDD.Text.Trim();
                fournisseur.SuccursaleDD = txtSuccursaleDD.Text.Trim();
                fournisseur.CompteDD = txtCompteDD.Text.Trim();
                fournisseur.NomAffichage = txtNomAffichage.Text.Trim();
                fournisseur.Commentaire = txtCommentaire.Text.Trim();
                fournisseur.IdDevise = Convert.ToInt32(cmbDevise.SelectedValue);
                // The colour string is always set first and then replaced with null below when the
                // box shows SystemColors.Control, so "no colour" is never stored as a colour
                // string.
                fournisseur.CouleurHoraire = ColorTranslator.ToHtml(txtCouleur.BackColor);
                
                // Si aucune couleur n'est sélectionnée, mettre null dans la base de données
                if (txtCouleur.BackColor == SystemColors.Control)
                    fournisseur.CouleurHoraire = null;



                // Any state other than rdnNumeroCompagnie checked is stored as numeroNAS.
                if (rdnNumeroCompagnie.Checked)
                    fournisseur.TypeIdentificationFournisseur = Fournisseur.TypeIdentification.numeroCompagnie;
                else
                    fournisseur.TypeIdentificationFournisseur = Fournisseur.TypeIdentification.numeroNAS;

                // The supplier is written first so a new one gets its IdFournisseur before the
                // phones, margins and delivery rows that refer to it.
                if (fournisseur.IdFournisseur > 0)
                    fournisseur.Update();
                else
                    fournisseur.Insert();

                if (lstTelephonesEnCours != null)
                {
                    foreach (Fournisseur.Telephone telephone in lstTelephonesEnCours)
                    {
                        // New phone rows take the supplier id; those with no id yet are inserted,
                        // the others updated.
                        if (telephone.IdFournisseur <= 0)
                            telephone.IdFournisseur = fournisseur.IdFournisseur;
                        
                        // An id of 0 or less means the phone row was never stored. For a new
                        // supplier every row gets the id just assigned and is inserted.
                        if (telephone.IdTelephone <= 0)
                            telephone.Insert();
                        else
                            telephone.Update();
                    }
                }


                #region Gestion des groupes comptables pour les produits
                // Margins are keyed by category, supplier and the manufacturer text in
                // cmbFabricant.
                List<MargeProfit> lstMarge = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstMargeProfitParFournisseurParFabricant(fournisseur.IdFournisseur, cmbFabricant.Text.Trim());

                // Every row in lstParametresImportation is handled, one category per row, and each
                // is matched with the manufacturer text read from cmbFabricant.
                foreach (Fournisseur.ParametresImportation item in lstParametresImportation)
                {
                    // A row with zero markup and zero list-price discount means "no margin": any
                    // stored margin for that category is deleted and nothing is written. The extra
                    // discount is not considered.
                    if (item.Majoration == 0 && item.EscompteSurPDSF == 0)
                    {
                        // lstMarge was read once before the loop, so this lookup makes no new
                        // database call. A category with no stored margin has nothing to delete.
                        MargeProfit margeProfit = lstMarge.Find(et => et.IdCategorie == item.IdCategorie);
                        if (margeProfit != null)
                        {
                            // Suppression
                            margeProfit.Delete();
                        }

                        continue;
                    }

                    bool insert = false;
                    // Fetched per row by category, supplier and manufacturer, separately from
                    // lstMarge, so a margin deleted earlier in the loop does not affect this
                    // lookup for another category.
                    MargeProfit mp = Singleton.GetInstance.GetDatabase.GetCategorie.GetMargeProfit(item.IdCategorie, fournisseur.IdFournisseur, cmbFabricant.Text.Trim());

                    if (mp == null)
                    {
                        // A new margin takes the row's three values and the current time, and is
                        // flagged so it is inserted rather than updated.
                        mp = new MargeProfit(item.IdCategorie, fournisseur.IdFournisseur, cmbFabricant.Text.Trim(), item.Majoration, item.EscompteSurPDSF, item.EscompteSuppSurPDSF, DateTime.Now);
                        insert = true;
                    }

                    // Vérifier s'il y a eu des modifications d'escompte
                    bool escompteModifie = false;
                    // This is compared before the new values are assigned. A change in either
                    // discount uses the update that also records the last-modified date; a markup
                    // change alone does not.
                    if (mp.EscPrix.GetValueOrDefault() != item.EscompteSurPDSF || mp.EscAdditionnel.GetValueOrDefault() != item.EscompteSuppSurPDSF)
                        escompteModifie = true;
                    

                    mp.MajCout = item.Majoration;
                    mp.EscPrix = item.EscompteSurPDSF;
                    mp.EscAdditionnel = item.EscompteSuppSurPDSF;

                    // Example: stored EscPrix 0.10 and row EscompteSurPDSF 0.15 set
                    // escompteModifie, so the row is saved with UpdateEtUpdateDerniereModif.
                    // Changing only Majoration uses plain Update. A null stored discount counts as
                    // 0 in the comparison through GetValueOrDefault. A new margin always takes the
                    // Insert path.
                    if (insert)
                        mp.Insert();
                    else if (escompteModifie)
                        mp.UpdateEtUpdateDerniereModif();
                    else
                        mp.Update();
                }

                #endregion





                // Sending to accounting runs in the background and the save does not wait for it,
                // so a failure there does not stop the rest of the save.
                Parametre parametre = new Parametre(null, null, true);
                // The setting is read at save time; when accounting management is off, nothing is
                // sent.
                if (parametre.GestionDeLaComptabilite.On())
                {
                    // Processe receives the saved fournisseur, including an id set by Insert. The
                    // lambda captures it and the task is not awaited, so the method continues at
                    // once.
                    Processe processe = new Processe(fournisseur);
                    Task.Run(() => { processe.EnregistrerFournisseurDansAcomba(); });
                }

                #region Gestion comptable des livraisons

                // Read by supplier id, which for a new supplier is the id just assigned.
                Fournisseur.FournisseurLivraison config = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurLivraisonParIdFournisseur(fournisseur.IdFournisseur);

                // A delivery row is created only when the box is ticked. Unticking only clears an
                // existing flag and never deletes the row.
                if (chkCompleterLivraisonSurExpedition.Checked)
                {
                    if (config == null)
                    {
                        config = new Fournisseur.FournisseurLivraison(fournisseur.IdFournisseur, completerlivraisonsurexpedition: true);
                        config.Insert();
                    }
                    else
                    {
                        config.CompleterLivraisonSurExpedie = true;
                        config.Update();
                    }
                }
                else
                {
                    // An unticked box with no row, or with the flag already false, writes nothing.
                    if (config != null && config.CompleterLivraisonSurExpedie)
                    {
                        config.CompleterLivraisonSurExpedie = false;
                        config.Update();
                    }
                }
                #endregion






                // Relinking takes over a configuration found on another supplier; its key is moved
                // to this supplier only when the entered key matches. Otherwise this supplier's
                // own configuration is created or rewritten for the selected type.
                if ((Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Singleton.GetInstance.GetModuleCatalogueInterneActif) && viderLienVersCatalogueFournisseur)
                {
                    // Starts as null, but one of the two branches below always sets it before the
                    // activation test reads it.
                    Fournisseur.CatalogueFournisseur configurationCatalogue = null;
                    // Only a configuration found by type on another supplier lands here. A null
                    // configuration, or the supplier's own, goes to the else branch.
                    if (configuration != null && configuration.IdFournisseur != fournisseur.IdFournisseur)
                    {
                        // Example: another supplier holds key "K1" for this type and "k1 " is
                        // typed. The keys match after lower-casing and trimming, so the row is
                        // moved to this supplier.
                        if (configuration.CleActivation.ToLower().Trim() == txtCleActivation.Text.ToLower().Trim())
                        {
                            configuration.IdFournisseur = fournisseur.IdFournisseur;
                            configuration.UpdateFournisseurEtCleParType();
                        }

                        // The found configuration becomes configurationCatalogue even when the
                        // keys differ, so the activation test below reads its type and key.
                        configurationCatalogue = configuration;
                    }
                    else
                    {
                        // These values are recomputed because the earlier ones are scoped to the
                        // validation block. They are read from the same combo, which is unchanged
                        // since then.
                        string fournisseurSelectionne = Convert.ToString(cmbFournisseurCatalogue.SelectedValue);
                        Fournisseur.CatalogueFournisseur.FournisseurType typeFournisseur = Fournisseur.CatalogueFournisseur.GetTypeFournisseurParCompagnie(fournisseurSelectionne);
                        bool estFournisseurLumen = Fournisseur.CatalogueFournisseur.FournisseurLumen(typeFournisseur);
                        bool estFournisseurFenvevio = typeFournisseur == Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio;
                        // Fetched by the saved supplier's id, which for a new supplier is the id
                        // just assigned by Insert.
                        configurationCatalogue = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseur(fournisseur.IdFournisseur);
                        if (configurationCatalogue == null)
                        {
                            if (estFournisseurLumen)
                            {
                                // For the estFournisseurLumen type, the configuration is inserted
                                // with no key and the three credentials trimmed. A blank warehouse
                                // is stored as null rather than empty.
                                configurationCatalogue = new Fournisseur.CatalogueFournisseur(idFournisseur: fournisseur.IdFournisseur, cleActivation: String.Empty, typeFournisseur: typeFournisseur, fournisseurSelectionne: fournisseurSelectionne,
                                                                                  usernameFournisseur: textUsernameLumen.Text.Trim(), passwordFournisseur: textPasswordLumen.Text.Trim(), numeroClientFournisseur: textNumeroClientLumen.Text.Trim(),
                                                                                  numeroEntrepotFournisseur: String.IsNullOrWhiteSpace(textEntrepotLumen.Text) ? null : textEntrepotLumen.Text.Trim());
                            }
                            else if (estFournisseurFenvevio)
                            {
                                // Fenvevio stores no client number and always uses the fixed
                                // warehouse value "staging".
                                configurationCatalogue = new Fournisseur.CatalogueFournisseur(idFournisseur: fournisseur.IdFournisseur, cleActivation: String.Empty, typeFournisseur: typeFournisseur, fournisseurSelectionne: fournisseurSelectionne,
                                                                                  usernameFournisseur: textUsernameLumen.Text.Trim(), passwordFournisseur: textPasswordLumen.Text.Trim(), numeroClientFournisseur: String.Empty,
                                                                                  numeroEntrepotFournisseur: "staging");
                            }
                            else
                            {
                                // For a key-based type only the trimmed key is kept, and the
                                // credential fields are stored empty.
                                configurationCatalogue = new Fournisseur.CatalogueFournisseur(idFournisseur: fournisseur.IdFournisseur, cleActivation: txtCleActivation.Text.Trim(), typeFournisseur: typeFournisseur, fournisseurSelectionne: fournisseurSelectionne,
                                                                                  usernameFournisseur: String.Empty, passwordFournisseur: String.Empty, numeroClientFournisseur: String.Empty,
                                                                                  numeroEntrepotFournisseur: String.Empty);
                            }
                            configurationCatalogue.Insert();
                        }
                        else
                        {
                            // The selected company string goes into Database. Every catalogue
                            // field is overwritten for the chosen kind, so switching kind empties
                            // the fields the old kind used.
                            configurationCatalogue.Database = fournisseurSelectionne;
                            configurationCatalogue.TypeFournisseur = typeFournisseur;
                            if (estFournisseurLumen)
                            {
                                configurationCatalogue.CleActivation = String.Empty;
                                configurationCatalogue.UsernameFournisseur = textUsernameLumen.Text.Trim();
                                configurationCatalogue.PasswordFournisseur = textPasswordLumen.Text.Trim();
                                configurationCatalogue.NumeroClientFournisseur = textNumeroClientLumen.Text.Trim();
                                configurationCatalogue.NumeroEntrepotFournisseur = String.IsNullOrWhiteSpace(textEntrepotLumen.Text) ? null : textEntrepotLumen.Text.Trim();
                            }
                            else if (estFournisseurFenvevio)
                            {
                                configurationCatalogue.CleActivation = String.Empty;
                                configurationCatalogue.UsernameFournisseur = textUsernameLumen.Text.Trim();
                                configurationCatalogue.PasswordFournisseur = textPasswordLumen.Text.Trim();
                                configurationCatalogue.NumeroClientFournisseur = String.Empty;
                                configurationCatalogue.NumeroEntrepotFournisseur = "staging";
                            }
                            else
                            {
                                configurationCatalogue.CleActivation = txtCleActivation.Text.Trim();
                                configurationCatalogue.UsernameFournisseur = String.Empty;
                                configurationCatalogue.PasswordFournisseur = String.Empty;
                                configurationCatalogue.NumeroClientFournisseur = String.Empty;
                                configurationCatalogue.NumeroEntrepotFournisseur = String.Empty;
                            }
                            configurationCatalogue.Update();
                        }
                    }
                    
                    // Activer la clé
                    if (Fournisseur.CatalogueFournisseur.FournisseurRensatix(configurationCatalogue.TypeFournisseur) && !Fournisseur.CatalogueFournisseur.FournisseurLumen(configurationCatalogue.TypeFournisseur) && configurationCatalogue.TypeFournisseur != Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio)
                    {
                        UserSql.ActiverCleFournisseur(configurationCatalogue.CleActivation, configurationCatalogue.GetCompagnie);
                        cmbFournisseurCatalogue.Enabled = false;
                        txtCleActivation.ReadOnly = true;
                    }
                }
                else if ((Singleton.GetInstance.GetModuleCatalogueFournisseurActif || Singleton.GetInstance.GetModuleCatalogueInterneActif) && configuration != null && configuration.IdFournisseur == fournisseur.IdFournisseur && String.IsNullOrWhiteSpace(txtCleActivation.Text) && Fournisseur.CatalogueFournisseur.GetTypeFournisseurParCompagnie(Convert.ToString(cmbFournisseurCatalogue.SelectedValue)) == Fournisseur.CatalogueFournisseur.FournisseurType.aucun && !Fournisseur.CatalogueFournisseur.FournisseurLumen(configuration.TypeFournisseur) && configuration.TypeFournisseur != Fournisseur.CatalogueFournisseur.FournisseurType.fenvevio)
                {
                    // Suppression
                    configuration.Delete();
                }

                // ViderEcran with an empty string clears the form and focus returns to the number
                // box. Otherwise fournisseurEnCours is reloaded by the saved number, so the next
                // save treats this supplier as existing.
                if (viderEcran)
                {
                    ViderEcran(String.Empty);
                    txtNumero.Focus();
                }
                else if (!String.IsNullOrWhiteSpace(txtNumero.Text))
                    fournisseurEnCours = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(fournisseur.Numero);

                // Marks the form as saved and disables the save button until the next edit.
                isModify = false;

                // Reached only on success, because every failure path above returns before
                // isModify or the button is changed.
                qitmEnregistrer.Enabled = false;
                this.Cursor = Cursors.Default;
                return true;
            }
        }

    }
}
