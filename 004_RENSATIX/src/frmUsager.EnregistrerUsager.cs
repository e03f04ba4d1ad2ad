/*
 * Saves the user edited on this form. It first checks the email and password and keeps the user's
 * cloud login account in step through UserSql, then copies the form fields onto an Usager, saves
 * it, and writes the rows that depend on its Id. In creation mode (usagerEnCours null), a typed
 * email is checked against local users before a cloud account is added. In edit mode, a changed
 * email, a typed password or a changed license each trigger their own calls to the user service
 * before anything local is written. A failed check before the save returns null; once
 * usager.Enregistrer has run, the method returns the usager even if a later redirection check
 * stops it early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using RENSATIX.Entites;
using MySqlConnector;
using RENSATIX.Comptabilite;
using DevExpress.Utils.Display;
using DevExpress.Utils;
using System.Net.Mail;
using Ionic.Zip;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmUsager : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Returns null without writing anything locally when the user name box is empty, or when
        /// any email, password or cloud step before the save fails. Otherwise it returns the saved
        /// user. It also leaves usagerEnCours pointing at that object, so the next save from the
        /// form runs in edit mode.
        /// </summary>
        private Usager enregistrerUsager()
        {
            string strNoVendeur = "";
            // Everything below depends on the user name box holding text, as judged by
            // Methodes.IsEmpty. When it is empty, the final else moves focus to that box and the
            // method returns null.
            if (!(Methodes.IsEmpty(txtNomUtilisateur)))
            {
                Usager usager;
                // The service supplier is looked up by the trimmed number typed in txtFournService
                // before any save, so it can be linked and updated in the "action livreurs"
                // region. A blank box leaves fourn null, and IdFournisseurService is then stored
                // as 0.
                Fournisseur fourn = null;
                if (!string.IsNullOrWhiteSpace(txtFournService.Text))
                    fourn = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournService.Text.Trim());
                // Set only when this call creates the user. Near the end it decides whether the
                // invitation message for subcontractor licenses is built.
                bool bolIsNew = false;

                //Enregistrement de l'usager dans rensatix commande
                if (usagerEnCours == null)
                {
                    bolIsNew = true;
                    usager = new Usager();
                    // In creation mode ValiderCourriel runs even when the email box is blank. In
                    // edit mode it runs only when an email is typed.
                    if (!ValiderCourriel())
                        return null;
                    // A new user without an email skips the password rules, the duplicate check
                    // and the cloud account, and is saved locally only.
                    if (!string.IsNullOrWhiteSpace(txtCourriel.Text))
                    {
                        // The password rules only apply when a password was typed. A new user with
                        // an email but no password still reaches AjouterUsagerRensatixAuCloud.
                        if (!string.IsNullOrWhiteSpace(txtMotDePasse.Text))
                        {
                            if (!ValiderMotDePasse())
                                return null;
                        }
                        // The duplicate check is made against users of the current company, on the
                        // trimmed email. A match stops the save before any cloud account is
                        // created.
                        Usager usagerExiste = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParCourriel(txtCourriel.Text.Trim());
                        if (usagerExiste != null)
                        {
                            string stmsg = "Le courriel saisi est déjà attribué à un autre usager de votre compagnie, veuillez en saisir un différent";
                            if (Langue.IsAnglais())
                                stmsg = "The entered email address is already in used in your company, please enter a different one";
                            MessageBox.Show(stmsg, "Attention");
                            return null;
                        }

                        // The cloud account is created here, before usager.Enregistrer writes the
                        // local row further down.
                        if (!AjouterUsagerRensatixAuCloud())
                            return null;
                    }
                }
                else
                {
                    // Edit mode works on the loaded usagerEnCours object itself, so the form
                    // values copied below overwrite its fields in place.
                    usager = usagerEnCours;
                    if (!string.IsNullOrWhiteSpace(txtCourriel.Text))
                    {
                        if (!ValiderCourriel())
                            return null;
                        // This branch handles a user whose existing email is being changed. The
                        // else-if further down handles a user gaining a first email. When the
                        // email is unchanged, neither branch runs.
                        if (txtCourriel.Text.Trim() != usagerEnCours.Courriel.Trim() && !string.IsNullOrWhiteSpace(usagerEnCours.Courriel))
                        {
                            // The same local duplicate check as in creation mode, made here
                            // against the new email.
                            Usager usagerExiste = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParCourriel(txtCourriel.Text.Trim());
                            if (usagerExiste != null)
                            {
                                string stmsg = "Le courriel saisi est déjà attribué à un autre usager de votre compagnie, veuillez en saisir un différent";
                                if (Langue.IsAnglais())
                                    stmsg = "The entered email address is already in used in your company, please enter a different one";
                                MessageBox.Show(stmsg, "Attention");
                                return null;
                            }
                            // The cloud account is looked up by the old email,
                            // usagerEnCours.Courriel, because the service still knows the user by
                            // that address.
                            HttpResponseMessage response = UserSql.GetResponseNomUsagerParCourriel(usagerEnCours.Courriel.Trim());
                            if (response == null)
                                return null;
                            if (!response.IsSuccessStatusCode)
                                return null;

                            // ReadAsAsync(...).Result waits on the calling thread until the body
                            // is parsed. A null body or an empty NomUsager both count as "no
                            // account for the old email".
                            UserSql.RootUsager usagerDBG = response.Content.ReadAsAsync<UserSql.RootUsager>().Result;
                            string strUsername = usagerDBG == null ? string.Empty : usagerDBG.NomUsager;
                            if (string.IsNullOrWhiteSpace(strUsername))
                            {
                                //l'usager a déjà un courriel dans le userManager mais cet usager n'existe pas dans la manager, on l'ajoute au cloud
                                if (!AjouterUsagerRensatixAuCloud())
                                    return null;
                            }
                            else
                            {
                                // An IdClientRensatix above 1 marks an account whose email cannot
                                // be changed from this screen. The user is sent to support and
                                // nothing is saved.
                                if (usagerDBG != null && usagerDBG.IdClientRensatix > 1)
                                {
                                    string stmsg = "Vous ne pouvez pas mettre à jour le courriel d'un usager qui a un compte Rensatix. Veuillez demander à cet utilisateur de communiquer avec le support de rensatix pour se faire: support@rensatix.example";
                                    if (Langue.IsAnglais())
                                        stmsg = "You cannot update the email address of a user who has a Rensatix account. " +
                                            "Please ask this user to contact Rensatix support to do so: support@rensatix.example";
                                    MessageBox.Show(stmsg, "Attention");
                                    return null;
                                }
                                // The old account exists, so the new email is looked up as well.
                                // If no account uses it, the old account's email is renamed. If
                                // another account owns it, the code decides whether that account
                                // may be shared with this company.
                                response = UserSql.GetResponseNomUsagerParCourriel(txtCourriel.Text.Trim());
                                if (response == null)
                                    return null;
                                if (!response.IsSuccessStatusCode)
                                    return null;
                                UserSql.RootUsager usager2 = response.Content.ReadAsAsync<UserSql.RootUsager>().Result;
                                string strUsernameNouveau = usager2 == null ? string.Empty : usager2.NomUsager;
                                if (string.IsNullOrWhiteSpace(strUsernameNouveau))
                                {
                                    // The account found by the old email (strUsername) keeps its
                                    // login name and only has its email replaced. A false result
                                    // stops the save.
                                    if (!UserSql.UpdateCourrielParUsername(txtCourriel.Text.Trim(), strUsername))
                                        return null;
                                }
                                else if (usager2 != null)
                                {
                                    // lstClientExistant lists the clients that the account owning
                                    // the new email already belongs to. lstClientActuel lists the
                                    // clients sharing this company's ClePartage; it stays empty
                                    // when the key is blank, the request returns null or the
                                    // status is not a success.
                                    List<UserSql.Client> lstClientExistant = new List<UserSql.Client>();
                                    List<UserSql.Client> lstClientActuel = new List<UserSql.Client>();
                                    UserSql.Client clt = UserSql.GetInformationClient(Util.IdClientRensatix);
                                    lstClientExistant = UserSql.GetLstClientPourUsager(usager2.IdUsagerRensatix);
                                    if (!string.IsNullOrWhiteSpace(clt.ClePartage))
                                    {
                                        HttpResponseMessage responseCleP = UserSql.GetLstClientParClePartage(clt.ClePartage);
                                        if (responseCleP != null)
                                        {
                                            if (responseCleP.IsSuccessStatusCode)
                                                lstClientActuel = responseCleP.Content.ReadAsAsync<List<UserSql.Client>>().Result;
                                        }
                                    }
                                    // The email stays refused unless the other account is tied to
                                    // this client or to a client sharing its key. Example: the
                                    // account belongs to clients {5, 9}. With no sharing list and
                                    // current client 9, the Find matches 9 and the email is
                                    // accepted. With a sharing list {3, 4}, nothing matches and
                                    // the email is refused.
                                    bool estNouvelleClePartage = true;
                                    // With no sharing list, only the current client id
                                    // (Util.IdClientRensatix) can make the other account
                                    // acceptable.
                                    if (lstClientActuel.Count == 0)
                                    {
                                        if (lstClientExistant.Find(c => c.IdClient == Util.IdClientRensatix) != null)
                                            estNouvelleClePartage = false;
                                    }
                                    else
                                    {
                                        //vérifier si le nouveau client peut avoir le même usager...
                                        foreach (UserSql.Client c in lstClientExistant)
                                        {
                                            if (lstClientActuel.Find(cc => cc.IdClient == c.IdClient) != null)
                                            {
                                                estNouvelleClePartage = false;
                                                break;
                                            }
                                        }
                                    }

                                    // A refusal puts focus in the email box, colours it with
                                    // Util.GetCouleurTextbox and returns before any local write.
                                    if (estNouvelleClePartage)
                                    {
                                        string strmsg = "Le courriel saisi est déjà utilisé, veuillez en saisir un différent.";
                                        if (Langue.IsAnglais())
                                            strmsg = "The entered email address is already used, please enter a different one";
                                        txtCourriel.Focus();
                                        txtCourriel.BackColor = Util.GetCouleurTextbox;
                                        MessageBox.Show(strmsg, "Attention");
                                        return null;
                                    }
                                    // The email is accepted, so the existing login is reused. The
                                    // password box is cleared and disabled, which also makes the
                                    // password block below skip. The account then gets rights on
                                    // this company database and a license row.
                                    string strinfo = "Le courriel saisi existe déjà dans une autre de vos compagnies. Les identifiants de connexion seront importés dans la compagnie actuelle.";
                                    if (Langue.IsAnglais())
                                        strinfo = "The entered email address is already used in another company. The login credentials will be imported into this one.";
                                    txtMotDePasse.ResetText();
                                    txtMotDePasse.Enabled = false;
                                    MessageBox.Show(strinfo, "Attention");
                                    UserSql.GrantPrivilegeSurCompagnie(usager2.NomUsager, Util.DatabaseLoggedOn);
                                    // The license defaults to complete. rdxComplete is not tested
                                    // here because its result would be the same as the default.
                                    Usager.License lcs = Usager.License.complete;
                                    if (rdxLite.Checked) lcs = Usager.License.lite;
                                    else if (rdxNomade.Checked) lcs = Usager.License.nomade;
                                    else if (rdxSousTraitant.Checked) lcs = Usager.License.soustraitant;
                                    else if (rdxFabrication.Checked) lcs = Usager.License.fabrication;
                                    // The license row is written for usager2, the account that
                                    // owns the new email, not for the account found by the old
                                    // one.
                                    UserSql.AjouterUsagerLicence(usager2.IdUsagerRensatix, Util.DatabaseLoggedOn, (int)lcs);
                                }
                            }
                        }
                        else if (txtCourriel.Text.Trim() != usagerEnCours.Courriel.Trim() && string.IsNullOrWhiteSpace(usagerEnCours.Courriel))
                        {
                            // The user had no email before, so after the local duplicate check a
                            // cloud account is created, as for a new user.
                            Usager usagerExiste = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParCourriel(txtCourriel.Text.Trim());
                            if (usagerExiste != null)
                            {
                                string stmsg = "Le courriel saisi est déjà attribué à un autre usager de votre compagnie, veuillez en saisir un différent";
                                if (Langue.IsAnglais())
                                    stmsg = "The entered email address is already in used in your company, please enter a different one";
                                MessageBox.Show(stmsg, "Attention");
                                return null;
                            }

                            if (!AjouterUsagerRensatixAuCloud())
                                return null;
                        }
                    }
                    // A blank password box leaves the cloud password unchanged. The lookup uses
                    // the email now in the box, which is already the new address when the rename
                    // branch above ran.
                    if (!string.IsNullOrWhiteSpace(txtMotDePasse.Text))
                    {
                        if (!ValiderMotDePasse())
                            return null;
                        // When the email box is empty, this lookup is still made with an empty
                        // address.
                        HttpResponseMessage response = UserSql.GetResponseNomUsagerParCourriel(txtCourriel.Text.Trim());
                        if (response == null)
                            return null;
                        if (!response.IsSuccessStatusCode)
                            return null;
                        UserSql.RootUsager usagerDBG = response.Content.ReadAsAsync<UserSql.RootUsager>().Result;
                        string strUsername = usagerDBG == null ? string.Empty : usagerDBG.NomUsager;
                        if (string.IsNullOrWhiteSpace(strUsername))
                        {
                            //si le mot de passe a changé et que l'usager n'existe pas dans le manager,
                            //l'usager est ajouté au cloud pour récupération
                            if (!AjouterUsagerRensatixAuCloud())
                                return null;
                        }
                        else
                        {
                            //si l'usager existe, on update le mot de passe
                            if (usagerDBG != null && usagerDBG.IdClientRensatix > 1)
                            {
                                string stmsg = "Vous ne pouvez pas mettre à jour le mot de passe d'un usager qui a un compte Rensatix. Veuillez demander à cet utilisateur de communiquer avec le support de rensatix pour le faire: support@rensatix.example";
                                if (Langue.IsAnglais())
                                    stmsg = "You cannot update the password of a user who has a Rensatix account. " +
                                        "Please ask this user to contact Rensatix support to do so: support@rensatix.example";
                                MessageBox.Show(stmsg, "Attention");
                                return null;
                            }
                            if (!UserSql.UpdateMotDePasseParUsername(strUsername, txtMotDePasse.Text.Trim(), Util.IdClientRensatix))
                                return null;
                            // If the edited user is the MySQL login in use (compared
                            // case-insensitively), the cached Util.MysqlAuthentication is updated
                            // too, so later connections use the new password.
                            if (Util.MysqlUser.ToUpper() == strUsername.ToUpper())
                                Util.MysqlAuthentication = txtMotDePasse.Text.Trim();
                        }
                    }
                    // usager.Licence still holds the loaded value here, because the form fields
                    // are copied onto the user only further down. That is what lets this
                    // comparison detect a license change and push it for this company database.
                    Usager.License licenseTestSoussTraitant = Usager.License.complete;
                    if (rdxLite.Checked) licenseTestSoussTraitant = Usager.License.lite;
                    else if (rdxComplete.Checked) licenseTestSoussTraitant = Usager.License.complete;
                    else if (rdxNomade.Checked) licenseTestSoussTraitant = Usager.License.nomade;
                    else if (rdxSousTraitant.Checked) licenseTestSoussTraitant = Usager.License.soustraitant;
                    else if (rdxFabrication.Checked) licenseTestSoussTraitant = Usager.License.fabrication;
                    if (licenseTestSoussTraitant != usager.Licence)
                    {
                        // The account is found by the email now in the box, so after an email
                        // rename the updated account is the one whose license changes.
                        HttpResponseMessage response = UserSql.GetResponseNomUsagerParCourriel(txtCourriel.Text.Trim());
                        if (response == null)
                            return null;
                        if (!response.IsSuccessStatusCode)
                            return null;

                        UserSql.RootUsager usagerDBG = response.Content.ReadAsAsync<UserSql.RootUsager>().Result;
                        // This reads usagerDBG.IdUsagerRensatix without a null check, so the
                        // service must return a body for the current email.
                        UserSql.UpdateTypeLicensePourUsager(Util.DatabaseLoggedOn, usagerDBG.IdUsagerRensatix, (int)licenseTestSoussTraitant);
                    }

                    // Runs only when an existing email was replaced by a new non-empty one.
                    // usagerEnCours.Courriel still holds the old address at this point, since the
                    // new email is assigned below.
                    if (!string.IsNullOrWhiteSpace(txtCourriel.Text.Trim()) && !string.IsNullOrWhiteSpace(usagerEnCours.Courriel) &&
                        txtCourriel.Text.Trim() != usagerEnCours.Courriel.Trim() && !string.IsNullOrWhiteSpace(usagerEnCours.Courriel))
                    {
                        //on update le courriel des usagers des autres compagnies qui ont le même courriel contenant le compte original
                        List<UserSql.CompanyUsager> lstCompteUsager = new List<UserSql.CompanyUsager>();
                        // A client id of 0 or less skips this propagation entirely. A failed or
                        // null response leaves the company list empty, so no other company is
                        // touched.
                        if (Util.IdClientRensatix > 0)
                        {
                            HttpResponseMessage responseReference = UserSql.GetAllCompagnieParClient(Util.IdClientRensatix);
                            if (responseReference != null)
                            {
                                if (responseReference.IsSuccessStatusCode)
                                    lstCompteUsager = responseReference.Content.ReadAsAsync<List<UserSql.CompanyUsager>>().Result;
                            }

                            //pout chaque compagnie on met à jour le courriel de tous les usagers qui est indentique à celui saisi
                            foreach (UserSql.CompanyUsager c in lstCompteUsager.FindAll(c => c.Compagnie != Util.DatabaseLoggedOn))
                            {
                                UserSql.UpdateCourrielUsagerParCompagnie(c.Compagnie, usagerEnCours.Courriel, txtCourriel.Text.Trim());
                            }
                        }
                    }

                }

                // usagerEnCours is pointed at the object before its fields are set. For a new
                // user, this makes later saves from the same form take the edit path.
                usagerEnCours = usager;
                usager.NomUsager = txtNomUtilisateur.Text.Trim();
                // The local password field is always emptied. A typed password reaches only the
                // cloud account, through the UserSql calls above.
                usager.MotDePasse = string.Empty;
                usager.Nom = txtNom.Text.Trim();
                usager.Prenom = txtPrenom.Text.Trim();
                // A team takes its names from the team boxes, which replaces the person names just
                // set.
                if (radEquipe.Checked)
                {
                    usager.Nom = txtNomEquipe.Text.Trim();
                    usager.Prenom = txtPrenomEquipe.Text.Trim();
                }
                usager.Actif = chkActif.Checked;
                usager.Modele = chkCreerModele.Checked;
                usager.Courriel = txtCourriel.Text.Trim();
                usager.MotDePasseCourriel = txtMotDePasseCourriel.Text.Trim();
                usager.Commentaire = txtCommentaire.Text.Trim();
                usager.TauxCommission = Methodes.champDouble(txtTauxCommissions.Text);
                usager.MenuParDefaut = (Usager.DefaultMenu)Convert.ToInt16(cboMenu.SelectedValue);
                usager.UsagerComptoir = chkUsagerComptoir.Checked;
                usager.CommissionAppliqueA = radSurProf.Checked;
                usager.EstEquipe = radEquipe.Checked;
                usager.CouponCaisse = chkCouponCaisse.Checked;
                usager.NbreInstance = Convert.ToInt32(numInstance.Value);
                usager.NIP = txtNIP.Text.Trim();

                // Visibility defaults to Regroupement. Only a head-office company
                // (EstSiegeSocialRegroupement) can choose SiegeSocial or Tous, and Tous is used
                // when neither of the other two buttons is checked.
                usager.VisibiliteUsager = Usager.Visibilite.Regroupement;
                if (Singleton.GetInstance.EstSiegeSocialRegroupement)
                {
                    if (rdxSiegeSocial.Checked)
                        usager.VisibiliteUsager = Usager.Visibilite.SiegeSocial;
                    else if (rdxRegroupement.Checked)
                        usager.VisibiliteUsager = Usager.Visibilite.Regroupement;
                    else
                        usager.VisibiliteUsager = Usager.Visibilite.Tous;
                }

                // When no printer is selected, an empty string is stored rather than null. The
                // same applies to the receipt printer below.
                if (cmbImpCouponCaisse.SelectedItem != null)
                    usager.ImprimanteCouponCaisse = (string)cmbImpCouponCaisse.SelectedItem;
                else
                    usager.ImprimanteCouponCaisse = string.Empty;
                if (cmbImpRecu.SelectedItem != null)
                    usager.ImprimanteRecuDefault = (string)cmbImpRecu.SelectedItem;
                else
                    usager.ImprimanteRecuDefault = string.Empty;
                // Langue is stored as 0 when French is chosen and 1 otherwise. The invitation at
                // the end turns 1 into true with Convert.ToBoolean and writes it in English.
                if (radFrancais.Checked)
                {
                    usager.Langue = 0;
                }
                else
                {
                    usager.Langue = 1;
                }
                // With no branch selected, the user gets the logged-in branch (Auth.IdSuccursale).
                // Otherwise the combo index is used directly on listeSuccursales, so the two must
                // stay in the same order.
                if (cboSuccursale.SelectedIndex == -1)
                {
                    usager.IdSuccursale = Auth.IdSuccursale;
                }
                else
                {
                    usager.IdSuccursale = listeSuccursales[cboSuccursale.SelectedIndex].numero;
                }
                // A template user overrides the typed names: Prenom becomes the localized "Modele"
                // string and Nom is emptied, even for a team.
                if (usager.Modele)
                {
                    usager.Prenom = Langue.GetChaine("Modele");
                    usager.Nom = "";
                }

                // NoVendeur stores txtNumero's text untrimmed when it is not blank, and an empty
                // string when it is.
                if (!string.IsNullOrWhiteSpace(txtNumero.Text))
                {
                    usager.NoVendeur = txtNumero.Text;
                    strNoVendeur = txtNumero.Text;
                }
                else
                {
                    usager.NoVendeur = "";
                }
                // IdModele is reset to 0 only when no template or the first entry is selected. Any
                // other selection leaves whatever IdModele the object already held.
                if (cboGeneralModele.SelectedIndex == -1 || cboGeneralModele.SelectedIndex == 0) usager.IdModele = 0;

                // If none of the mail-platform buttons is checked, PlatformeCourrielUsager keeps
                // its previous value.
                if (rdnOutlook.Checked) usager.PlatformeCourrielUsager = Usager.PlatformeCourriel.outlook365;
                else if (rdnThunderbird.Checked) usager.PlatformeCourrielUsager = Usager.PlatformeCourriel.thunderbird;
                else if (rdnEMClient.Checked) usager.PlatformeCourrielUsager = Usager.PlatformeCourriel.eMClient;

                // If none of the license buttons is checked, Licence keeps its previous value.
                // This matches the default used by the license comparison above only when that
                // value is complete.
                if (rdxLite.Checked) usager.Licence = Usager.License.lite;
                else if (rdxComplete.Checked) usager.Licence = Usager.License.complete;
                else if (rdxNomade.Checked) usager.Licence = Usager.License.nomade;
                else if (rdxSousTraitant.Checked) usager.Licence = Usager.License.soustraitant;
                else if (rdxFabrication.Checked) usager.Licence = Usager.License.fabrication;

                // The selected value is converted to Int16 and cast to TypeEmploye. The role rules
                // in the next region depend on this value.
                usager.TypeDEmploye = (Usager.TypeEmploye)Convert.ToInt16(cmbTypeEmploye.SelectedValue);
                #region action livreurs
                // The linked supplier is updated to match the user's role. An employee supplier
                // gets the typed first and last names as its display name. Delivery staff get a
                // delivery schedule, and installers get an installation schedule.
                if (fourn != null)
                {
                    usager.IdFournisseurService = fourn.IdFournisseur;
                    if (fourn.TypeFournisseur == Fournisseur.Type.employe)
                    {
                        fourn.NomAffichage = (txtPrenom.Text + " " + txtNom.Text).TrimStart(new char[0]);
                    }
                    if (usager.TypeDEmploye == Usager.TypeEmploye.livreur)
                    {
                        // The supplier's service type is replaced by the first delivery type only
                        // when its current type is unset, missing from the list, or not a delivery
                        // type. If the list has no delivery type, the supplier's type is left
                        // alone.
                        List<TypeEntite> _lstTypeFS = Singleton.GetInstance.GetDatabase.GetTypeEntite.GetListeType(TypesEntite.FournisseurService, null, null, true);
                        TypeEntite _typeLivraison = _lstTypeFS.Find(f => f.EstLivraison);
                        if (_typeLivraison != null)
                        {
                            if (!(fourn.IdTypeFournisseurService > 0 &&
                                _lstTypeFS.Find(t => t.Id == fourn.IdTypeFournisseurService.Value) != null &&
                                    _lstTypeFS.Find(t => t.Id == fourn.IdTypeFournisseurService.Value).EstLivraison))
                            {
                                fourn.IdTypeFournisseurService = _typeLivraison.Id;
                            }

                        }
                        fourn.TypeHoraire = InstallationAssignation.Type.livraison;
                    }
                    else if (usager.TypeDEmploye == Usager.TypeEmploye.installateurexterne ||
                        usager.TypeDEmploye == Usager.TypeEmploye.installateurinterne)
                    {
                        fourn.TypeHoraire = InstallationAssignation.Type.installation;
                    }
                    // Update runs whenever a supplier was found, even when none of the role rules
                    // changed it.
                    fourn.Update();
                }
                else
                    usager.IdFournisseurService = 0;
                #endregion
                #region rappel et depunch notifications
                // Each reminder or auto-unpunch setting keeps only the time of day from its
                // picker. An unchecked box stores null, which clears that setting.
                if (chkRappelNotification.Checked)
                {
                    usager.RappelPoinconApresDebutTravail = dateTimePickerRappelNotification.Value.TimeOfDay;
                }
                else
                {
                    usager.RappelPoinconApresDebutTravail = null;
                }
                if (chkDepunchApresDebut.Checked)
                {
                    usager.DepoinconApresDebutTravail = dateTimePickerDepunchApresDebutTravail.Value.TimeOfDay;
                }
                else
                {
                    usager.DepoinconApresDebutTravail = null;
                }
                if (chkDepunchHeureJournee.Checked)
                {
                    usager.DepoinconHeureJournee = dateTimePickerDepunchHeureJournee.Value.TimeOfDay;
                }
                else
                {
                    usager.DepoinconHeureJournee = null;
                }
                #endregion

                // The local save. Every region below reads usager.Id, and every check that returns
                // null comes before this call.
                usager.Enregistrer();

                if (usager.EstEquipe)
                {
                    // The loop bound i is read once from dgvEquipe.Rows.Count. Column 5 holds the
                    // member id and column 3 the share as a percentage, so 25 is stored as a
                    // Participation of 0.25.
                    for (int i = dgvEquipe.Rows.Count, y = 0; y < i; y++)
                    {
                        Equipe equipe = new Equipe();
                        equipe.Id = usager.Id;
                        equipe.IdVendeur = Convert.ToInt32(dgvEquipe.Rows[y].Cells[5].Value);
                        equipe.Participation = Convert.ToDouble(dgvEquipe.Rows[y].Cells[3].Value) / 100;
                        equipe.Enregistrer();
                    }
                }

                // Every group in chlGroupe is written: checked groups as true and unchecked ones
                // as false, so unticking a group turns it off. The group value is the first column
                // of the bound row, cast to GroupNotification.
                for (int x = 0; x < chlGroupe.Items.Count; x++)
                {
                    if (chlGroupe.GetItemChecked(x))
                    {
                        if (usager != null)
                        {
                            Notification.GroupNotification groupSelect = (Notification.GroupNotification)
                                Convert.ToInt32(((DataRowView)chlGroupe.Items[x]).Row.ItemArray[0]);
                            Singleton.GetInstance.GetDatabase.GetNotification.EnregistrerGroupNotif(usager.Id, true, groupSelect);
                        }
                    }
                    else
                    {
                        if (usager != null)
                        {
                            Notification.GroupNotification groupUnSelect = (Notification.GroupNotification)
                                Convert.ToInt32(((DataRowView)chlGroupe.Items[x]).Row.ItemArray[0]);
                            Singleton.GetInstance.GetDatabase.GetNotification.EnregistrerGroupNotif(
                                usager.Id, false, groupUnSelect);
                        }
                    }
                }
                #region divisions
                Parametre parametre = new Parametre();
                // Divisions are rewritten only when division billing is on. All of the user's rows
                // are deleted, then one row is inserted for each id in the comma-separated checked
                // list, skipping blanks. An empty selection leaves the user with no division.
                if (parametre.FacturationParDivision)
                {
                    usager.DeleteDivision();
                    string strDivisions = (string)cmbDivisions.Properties.GetCheckedItems();
                    foreach (string strDivision in strDivisions.Split(new char[] { ',' }))
                    {
                        if (string.IsNullOrWhiteSpace(strDivision))
                            continue;
                        Usager.Division division = new Usager.Division(usager.Id, Convert.ToInt32(strDivision));
                        division.Insert(null, null);
                    }
                }
                #endregion
                #region exception de commission par categorie
                // One connection and one command serve every row. Only the parameter values and
                // CommandText change from one row to the next.
                using (Connexion ExcCommConn = new Connexion(true))
                {
                    MySqlCommand query = ExcCommConn.MySqlCommande;
                    query.Parameters.Add("@taux", MySqlDbType.Float);
                    query.Parameters.Add("@idusager", MySqlDbType.Int32);
                    query.Parameters.Add("@idcategorie", MySqlDbType.Int32);
                    query.Connection.Open();
                    for (int counter = 0; counter < dgvExceptionCat.RowCount; counter++)
                    {
                        DataGridViewComboBoxCell dgvCmbCell = (DataGridViewComboBoxCell)dgvExceptionCat.Rows[counter].Cells[0];
                        // The category is matched on its English or its French description, since
                        // the combo cell holds the displayed text. A row whose text matches no
                        // category is skipped.
                        Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.DescriptionAn == (string)dgvCmbCell.Value || c.DescriptionFr == (string)dgvCmbCell.Value);
                        if (cat != null)
                        {
                            // The rate column is a percentage, so 12.5 is stored as 0.125. A
                            // negative value skips the row and leaves any stored exception
                            // unchanged.
                            float Val = (float)Methodes.champDouble((string)dgvExceptionCat.Rows[counter].Cells[1].Value);
                            if (Val >= 0)
                            {
                                query.Parameters["@taux"].Value = Val / 100;
                                query.Parameters["@idusager"].Value = usager.Id;
                                query.Parameters["@idcategorie"].Value = cat.IdCategorie;
                                // Existence is checked per row, so the first save inserts the
                                // (user, category) pair and later saves update its rate.
                                if (!Usager.ExceptionExistParCat(cat.IdCategorie, usager.Id)) query.CommandText = "insert into exception_commission values(@idusager, @idcategorie, @taux);";
                                else query.CommandText = "update exception_commission set taux = @taux where idusager = @idusager and idcategorie = @idcategorie;";
                                query.ExecuteNonQuery();

                                // After a row is written, its category cell is locked so the row
                                // stays tied to the pair just saved.
                                dgvCmbCell.ReadOnly = true;
                            }
                        }
                    }
                    query.Connection.Close();
                    query.Parameters.Clear();
                }
                #endregion
                #region redirections
                // Loads the user's existing redirection, or builds a new one for usager.Id. Team
                // and individual users read separate sets of controls but follow the same rules.
                // If no redirection button is checked, the loaded values are saved unchanged.
                Usager.Redirection redirection = Singleton.GetInstance.GetDatabase.GetNotification.GetRedirection(usager.Id, null, null, true);
                if (redirection == null)
                    redirection = new Usager.Redirection(usager.Id);
                if (radEquipe.Checked)
                {
                    if (rdnRedirectionAucuneEquipe.Checked)
                    {
                        redirection.IdUsagerDesRedirections = 0;
                        // new DateTime(1, 1, 1) equals DateTime.MinValue and is used as "no date"
                        // for both Du and Au.
                        redirection.Du = new DateTime(1, 1, 1);
                        redirection.Au = new DateTime(1, 1, 1);
                        redirection.StatutDesRedirections = Usager.Redirection.Statut.aucune;
                    }
                    else if (rdnRedirectionPeriodeEquipe.Checked)
                    {
                        redirection.Du = dtpRedirectionDuEquipe.Date;
                        redirection.Au = dtpRedirectionAuEquipe.Date;
                        // A period is rejected when either of its dates is still at that "no date"
                        // value.
                        if (redirection.Du.Date == new DateTime(1, 1, 1) || redirection.Au.Date == new DateTime(1, 1, 1))
                        {
                            string StrMsg;
                            if (Langue.IsAnglais())
                                StrMsg = "The period for redirection is invalid";
                            else
                                StrMsg = "La période pour la redirection est invalide";
                            MessageBox.Show(StrMsg);
                            // These early returns come after usager.Enregistrer, so the user and
                            // the regions above are already saved. Only the redirection, order
                            // categories, punch locations and invitation are skipped, and the
                            // caller still receives a non-null user.
                            return usager;
                        }
                        // The target user is found by the user name typed in the box. An unknown
                        // name stops here, and the status is not changed.
                        Usager usagerRed = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParNomUsager(txtUsagerRedirectionEquipe.Text.Trim());
                        if (usagerRed == null)
                        {
                            string StrMsg;
                            if (Langue.IsAnglais())
                                StrMsg = "The user of redirection is invalid";
                            else
                                StrMsg = "L'usager des redirections est invalide";
                            MessageBox.Show(StrMsg);
                            return usager;
                        }
                        redirection.IdUsagerDesRedirections = usagerRed.Id;
                        redirection.StatutDesRedirections = Usager.Redirection.Statut.pourUnePeriode;
                    }
                    else if (rdnRedirectionToujoursEquipe.Checked)
                    {
                        Usager usagerRed = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParNomUsager(txtUsagerRedirectionEquipe.Text.Trim());
                        if (usagerRed == null)
                        {
                            string StrMsg;
                            if (Langue.IsAnglais())
                                StrMsg = "The user of redirection is invalid";
                            else
                                StrMsg = "L'usager des redirections est invalide";
                            MessageBox.Show(StrMsg);
                            return usager;
                        }
                        redirection.Du = new DateTime(1, 1, 1);
                        redirection.Au = new DateTime(1, 1, 1);
                        redirection.IdUsagerDesRedirections = usagerRed.Id;
                        redirection.StatutDesRedirections = Usager.Redirection.Statut.toujours;
                    }
                }
                else
                {
                    // The individual branch applies the same three choices as the team branch,
                    // reading the non-team controls.
                    if (rdnRedirectionAucune.Checked)
                    {
                        redirection.IdUsagerDesRedirections = 0;
                        redirection.Du = new DateTime(1, 1, 1);
                        redirection.Au = new DateTime(1, 1, 1);
                        redirection.StatutDesRedirections = Usager.Redirection.Statut.aucune;
                    }
                    else if (rdnRedirectionPeriode.Checked)
                    {
                        redirection.Du = dtpRedirectionDu.Date;
                        redirection.Au = dtpRedirectionAu.Date;
                        if (redirection.Du.Date == new DateTime(1, 1, 1) || redirection.Au.Date == new DateTime(1, 1, 1))
                        {
                            string StrMsg;
                            if (Langue.IsAnglais())
                                StrMsg = "The period for redirection is invalid";
                            else
                                StrMsg = "La période pour la redirection est invalide";
                            MessageBox.Show(StrMsg);
                            return usager;
                        }
                        Usager usagerRed = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParNomUsager(txtUsagerRedirection.Text.Trim());
                        if (usagerRed == null)
                        {
                            string StrMsg;
                            if (Langue.IsAnglais())
                                StrMsg = "The user of redirection is invalid";
                            else
                                StrMsg = "L'usager des redirections est invalide";
                            MessageBox.Show(StrMsg);
                            return usager;
                        }
                        redirection.IdUsagerDesRedirections = usagerRed.Id;
                        redirection.StatutDesRedirections = Usager.Redirection.Statut.pourUnePeriode;
                    }
                    else if (rdnRedirectionToujours.Checked)
                    {
                        Usager usagerRed = Singleton.GetInstance.GetDatabase.GetUsager.GetUsagerParNomUsager(txtUsagerRedirection.Text.Trim());
                        if (usagerRed == null)
                        {
                            string StrMsg;
                            if (Langue.IsAnglais())
                                StrMsg = "The user of redirection is invalid";
                            else
                                StrMsg = "L'usager des redirections est invalide";
                            MessageBox.Show(StrMsg);
                            return usager;
                        }
                        redirection.Du = new DateTime(1, 1, 1);
                        redirection.Au = new DateTime(1, 1, 1);
                        redirection.IdUsagerDesRedirections = usagerRed.Id;
                        redirection.StatutDesRedirections = Usager.Redirection.Statut.toujours;
                    }
                }
                // Existe decides between Update and Insert, so choosing "none" still stores a row
                // with status aucune.
                if (redirection.Existe())
                    redirection.Update();
                else redirection.Insert();
                #endregion
                #region category
                // Order categories are replaced as a whole: all of the user's rows are deleted,
                // then one row is inserted for each checked item. The category id comes from the
                // first column of its bound row.
                Singleton.GetInstance.GetDatabase.GetUsager.DeleteCategoriesDeCommandeParUsager(usager.Id);
                for (int i = 0; i < lstCategories.Items.Count; i++)
                {
                    if (lstCategories.GetItemChecked(i))
                    {
                        DataRowView cat;
                        cat = (DataRowView)lstCategories.Items[i];
                        Usager.CategoriesDeCommande categoriesDeCommande = new Usager.CategoriesDeCommande(usager.Id, Convert.ToInt32(cat.Row[0]));
                        categoriesDeCommande.Insert();
                    }
                }
                #endregion
                #region emplacement des clients pour Punch
                // Only punch locations whose selection changed since loading are written. Newly
                // selected ones are inserted and deselected ones are deleted.
                // SelectionnerOriginale is then reset, so a second save does not repeat the
                // change.
                if (lstEmplacement != null && lstEmplacement.Count > 0)
                {
                    // All inserts and deletes in this region share one opened command. It is
                    // closed and disposed after the loop.
                    Connexion connUpsert = new Connexion(true);
                    connUpsert.MySqlCommande.Connection.Open();
                    lstEmplacement.ForEach(e =>
                    {
                        if (e.Selectionner != e.SelectionnerOriginale)
                        {
                            if (e.Selectionner)
                            {
                                Shift.EmplacementPunch.EmplacementPunchUsager x = new Shift.EmplacementPunch.EmplacementPunchUsager(e.IdEmplacementPunch, usager.Id);
                                x.Insert(connUpsert.MySqlCommande);
                            }
                            else
                            {
                                Shift.EmplacementPunch.EmplacementPunchUsager.DeleteEmplacementPunchUsager(
                                    connUpsert.MySqlCommande, e.IdEmplacementPunch, usager.Id);
                            }
                            e.SelectionnerOriginale = e.Selectionner;
                        }
                    });
                    connUpsert.MySqlCommande.Connection.Close();
                    connUpsert.Dispose();
                }
                #endregion
                #region envoyer les courriels (in the cloud) sous traitants
                // Runs only for a user created by this call, with a subcontractor license and a
                // typed email. The subject and body are written in the user's language and passed
                // to Methodes.OuvrirClientDeMessagerieAvecPJs with the typed email as the only
                // recipient.
                if (bolIsNew && usager.Licence == Usager.License.soustraitant && !string.IsNullOrWhiteSpace(txtCourriel.Text))
                {
                    string strSujet = string.Empty;
                    string strCorps = string.Empty;
                    // InfoCompagnie supplies the company name used in both the subject and the
                    // body.
                    Parametre.InfoCompagnie infoCompagnie = new Parametre.InfoCompagnie();
                    if (Convert.ToBoolean(usager.Langue))
                    {
                        strSujet = "Access to Rensatix for " + infoCompagnie.Nom;
                        strCorps += "Hello," + Environment.NewLine + Environment.NewLine;
                        strCorps += string.Format("You can now use the Rensatix application to log in and access our company {0}.", infoCompagnie.Nom) + Environment.NewLine + Environment.NewLine;
                        strCorps += "If you have any questions, please do not hesitate to contact us." + Environment.NewLine + Environment.NewLine;
                        strCorps += "Best regards,";
                    }
                    else
                    {
                        strSujet = "Accès rensatix à " + infoCompagnie.Nom;
                        strCorps += "Bonjour, " + Environment.NewLine + Environment.NewLine;
                        strCorps += string.Format("Vous pouvez désormais utiliser l'application rensatix pour vous connecter et avoir accès à notre compagnie {0}.", infoCompagnie.Nom) + Environment.NewLine + Environment.NewLine;
                        strCorps += string.Format("Si vous avez des questions n'hésitez pas à communiquer avec nous.", infoCompagnie.Nom) + Environment.NewLine + Environment.NewLine;
                        strCorps += "Cordialement,";
                    }
                    Methodes.OuvrirClientDeMessagerieAvecPJs(new List<string> { txtCourriel.Text },
                       strSujet, strCorps);
                }
                #endregion
                // Every region has run; the caller receives the saved user.
                return usager;
            }
            else txtNomUtilisateur.Focus();
            // Null from this return means the user name box was empty.
            return null;
        }
    }
}
