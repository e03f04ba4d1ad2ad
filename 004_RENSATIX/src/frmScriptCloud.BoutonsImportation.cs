/*
 * One-off migration steps, each started by a ribbon button on this form. The steps are: storing
 * price-list files as database records, applying default folders and the mail platform to each
 * active user's environment, clearing stored passwords, pushing active users to the cloud user
 * service (with a dry-run variant), and starting Shopify product jobs on background tasks. The
 * user loops share one pattern. VerifierFichierLog opens the run's log, SetMax, SetProgress and
 * SetQuantite drive the progress display, skipped users are explained through WriteToLog, and the
 * button turns GreenYellow when the loop ends.
 */
using ClosedXML.Excel;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using ShopifySync;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmScriptCloud : QRibbonForm
    {
        private void btnListePrix_Click(object sender, EventArgs e)
        {
            VerifierFichierLog("Script liste de prix");
            // Settings are read from a fresh Parametre each time, so the script uses the values in
            // effect when the button is pressed.
            Parametre p = new Parametre(null, null, true);  
            string chemin = p.RepertoireListeDePrix;
            // A missing price-list folder stops the handler here, before the cursor changes or any
            // record is written.
            if (!Directory.Exists(chemin))
            {
                string message = "Le chemin de liste de prix n'a pas été trouvé";
                MessageBox.Show(message, "Attention");
                return;
            }

            this.Cursor = Cursors.AppStarting;
            string[] fichiers = Directory.GetFiles(chemin);
            // Only files directly in the folder are handled here. Each one becomes a ListePrix
            // record with id 0, its file name, its extension, the current time and the logged-on
            // user's id.
            foreach (string fichier in fichiers)
            {
                ListePrix listePrix = new ListePrix(0, Path.GetFileName(fichier), Path.GetExtension(fichier), DateTime.Now, Auth.Usager.Id,null);
                // Errors are caught per file, so one unreadable or rejected file is logged and the
                // loop moves on to the next file.
                try
                {
                    byte[] documentEncrypte = File.ReadAllBytes(fichier);
                    // The raw file bytes are passed through CompressByteArray, and the compressed
                    // result is what gets stored as the attachment blob.
                    listePrix.PieceJointe_Blob = Methodes.CompressByteArray(documentEncrypte); 
                    listePrix.Insert();
                }
                catch (Exception ex)
                {
                    WriteToLog(ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
            // Each immediate subfolder is then handed to CreateDirectoryAndFiles, one call per
            // subfolder, after all top-level files are done.
            string[] repertoires = Directory.GetDirectories(chemin);
            foreach (string repertoire in repertoires)
            {
                CreateDirectoryAndFiles(repertoire);
            }
            // The cursor is restored and the button turned green only when both loops finish
            // without an uncaught exception.
            this.Cursor = Cursors.Default;
            btnListePrix.BackColor = Color.GreenYellow;
        }
        private void btnRepertoireEtApplication_Click(object sender, EventArgs e)
        {
            VerifierFichierLog("Script repertoires et environnement par défaut");
            // Only active users are processed. The progress bar maximum equals their count, and i
            // counts users from 1 to that count.
            List<Usager> lstUsagers = Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersActifs();
            int i = 0;
            SetMax(lstUsagers.Count);
            Parametre p = new Parametre(null, null, true);            
            // env supplies the mail program executable paths. They are used only when the global
            // platform setting is left to each user.
            Parametre.Environnement env = new Parametre.Environnement();
            foreach (Usager usager in lstUsagers)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstUsagers.Count.ToString());

                Usager.Environnement environnement = Singleton.GetInstance.GetDatabase.GetUsager.GetEnvironnementParUsager(usager.Id);
                // A user with no environment row gets one inserted from the default folders. An
                // existing row has all five folders overwritten with the defaults, so any per-user
                // folder customisation is replaced.
                if (environnement == null)
                {
                    environnement = new Usager.Environnement(usager.Id, p.RepertoireCourriel, p.RepertoireNuage, p.RepertoireTraitementTexte, p.RepertoireTableur, p.RepertoirePiecesJointes);
                    environnement.Insert();

                }
                else
                {
                    environnement.RepertoirePiecesJointes = p.RepertoirePiecesJointes;
                    environnement.RepertoireNuage = p.RepertoireNuage;
                    environnement.RepertoireCourriel = p.RepertoireCourriel;
                    environnement.RepertoireTraitementTexte = p.RepertoireTraitementTexte;
                    environnement.RepertoireTableur = p.RepertoireTableur;
                    environnement.Update();
                }
                // A fixed global platform (eM Client, Outlook 365 or Thunderbird) is copied onto
                // the user. When the global choice is "usager", the user's own platform is kept
                // instead.
                if(p.PlatformeDesCourriels == Parametre.PlatformeCourriel.eMClient)
                    usager.PlatformeCourrielUsager = Usager.PlatformeCourriel.eMClient;
                else if(p.PlatformeDesCourriels == Parametre.PlatformeCourriel.outlook365)
                    usager.PlatformeCourrielUsager = Usager.PlatformeCourriel.outlook365;
                else if(p.PlatformeDesCourriels == Parametre.PlatformeCourriel.thunderbird)
                    usager.PlatformeCourrielUsager = Usager.PlatformeCourriel.thunderbird; 
                else if(p.PlatformeDesCourriels == Parametre.PlatformeCourriel.usager)
                {
                    // With the per-user choice, RepertoireCourriel is overwritten with the
                    // executable path of the user's platform and saved a second time. For example,
                    // a user on Thunderbird gets env.ThunderbirdExePath. A user whose platform
                    // matches none of the three keeps the default folder set above.
                    if (usager.PlatformeCourrielUsager == Usager.PlatformeCourriel.eMClient)
                    {
                        environnement.RepertoireCourriel = env.EmClientExePath;
                        environnement.Update();
                    }
                    else if (usager.PlatformeCourrielUsager == Usager.PlatformeCourriel.outlook365)
                    {
                        environnement.RepertoireCourriel = env.OutlookExePath;
                        environnement.Update();
                    }
                    else if (usager.PlatformeCourrielUsager == Usager.PlatformeCourriel.thunderbird)
                    {
                        environnement.RepertoireCourriel = env.ThunderbirdExePath;
                        environnement.Update();
                    }
                }
                // The platform is saved for every user, including those whose value did not
                // change.
                usager.UpdatePlatformeCourriel();
            }
            btnRepertoireEtApplication.BackColor = Color.GreenYellow;
        }

        private void btnViderMotDePasse_Click(object sender, EventArgs e)
        {
            string message = "Désirez-vous vider les mots de passe de la table usager? Cette action est irréversible.";
            // Only an explicit Yes runs EmptyPassword. Answering No leaves the user table
            // untouched.
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
            { 
                Singleton.GetInstance.GetDatabase.GetUsager.EmptyPassword();
                btnRepertoireEtApplication.BackColor = Color.GreenYellow; ;
            }
        }

        private void btnImporterUsagerCloud_Click(object sender, EventArgs e)
        {
            VerifierFichierLog("Script Importation usager au cloud");
            List<Usager> lstUsagers = Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersActifs();
            int i = 0;
            SetMax(lstUsagers.Count);
            foreach (Usager usager in lstUsagers)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstUsagers.Count.ToString());
                // Model users, teams and the account named "supervisor" are skipped before any
                // validation or network call.
                if (usager.Modele || usager.EstEquipe)
                    continue;
                //supprimer supervisor
                if (usager.NomUsager.Equals("supervisor"))
                    continue;

                //validation mot de passe
                bool motdepasseCorrect = ValiderMotdepasse(usager.MotDePasse);
                //validation courriel
                bool courrielCorrect = ValiderCourriel(usager.Courriel);
                if (!courrielCorrect)
                {
                    WriteToLog("Usager rejeté (courriel invalide): " + usager.NomUsager + ", Courriel: " + usager.Courriel + Environment.NewLine);
                    continue;
                }

                // The cloud is searched by e-mail. A null or non-success response is treated as a
                // connection problem, so the user is logged and skipped, not created.
                HttpResponseMessage response = UserSql.GetResponseNomUsagerParCourriel(usager.Courriel);
                //si la réponse est en erreur on passe au suivant
                if (response == null || !response.IsSuccessStatusCode)
                {
                    WriteToLog("Impossible d'établir une connexion au serveur avec cet usager: " + usager.NomUsager + ", Courriel: " + usager.Courriel + Environment.NewLine);
                    continue;
                }
                // The response body is read synchronously through .Result, so each user is fully
                // processed before the loop advances.
                Entites.UserSql.RootUsager usagerCompagnie = response.Content.ReadAsAsync<Entites.UserSql.RootUsager>().Result;
                // A non-blank NomUsager means this e-mail already belongs to a cloud user. That
                // user may only be attached to this company if it already belongs to the current
                // client or to a client sharing its key.
                if (usagerCompagnie != null && !string.IsNullOrWhiteSpace(usagerCompagnie.NomUsager))
                {
                    //On vérifie si le client de l'usager est different du client courant
                    List<UserSql.Client> lstClientUsager = new List<UserSql.Client>();
                    List<UserSql.Client> lstClientAVerifier = new List<UserSql.Client>();
                    UserSql.Client client = UserSql.GetInformationClient(Util.IdClientRensatix);
                    lstClientUsager = UserSql.GetLstClientPourUsager(usagerCompagnie.IdUsagerRensatix);
                    // When the current client has a ClePartage, the clients sharing that key are
                    // fetched. A failed or null response leaves the list empty, which falls back
                    // to the single-client check below.
                    if (!string.IsNullOrWhiteSpace(client.ClePartage))
                    {
                        HttpResponseMessage responseListeclients = UserSql.GetLstClientParClePartage(client.ClePartage);
                        if (responseListeclients != null)
                        {
                            if (responseListeclients.IsSuccessStatusCode)
                                lstClientAVerifier = responseListeclients.Content.ReadAsAsync<List<UserSql.Client>>().Result;
                        }
                    }

                    // continuer starts true and means "reject". It turns false only when a
                    // matching client is found.
                    bool continuer = true;
                    // Example: with no shared clients, a user whose clients include
                    // Util.IdClientRensatix is accepted. With shared clients {A, B}, a user in
                    // clients {C, B} matches on B and is accepted, while a user only in {C} is
                    // rejected as "already used".
                    if (lstClientAVerifier.Count == 0)
                    {
                        if (lstClientUsager.Find(c => c.IdClient == Util.IdClientRensatix) != null)
                            continuer = false;
                    }
                    else
                    {
                        foreach (Entites.UserSql.Client c in lstClientUsager)
                        {
                            if (lstClientAVerifier.Find(cc => cc.IdClient == c.IdClient) != null)
                            {
                                continuer = false;
                                break;
                            }
                        }
                    }
                    if (continuer)
                    {
                        WriteToLog("Usager rejeté (Le courriel de cet usager est déjà utilisé): " + usager.NomUsager + ", Courriel: " + usager.Courriel + Environment.NewLine);
                        continue;
                    }


                    // An accepted existing user is granted privileges on the logged-on database
                    // and then given a licence entry with 0 as the last argument.
                    UserSql.GrantPrivilegeSurCompagnie(usagerCompagnie.NomUsager, Util.DatabaseLoggedOn);
                    UserSql.AjouterUsagerLicence(usagerCompagnie.IdUsagerRensatix, Util.DatabaseLoggedOn, 0);
                } else
                {
                    // With no cloud user found, the stored password must pass validation before
                    // AjouterUsagerRensatixAuCloud creates the account from the user's e-mail and
                    // password.
                    if (!motdepasseCorrect)
                    {
                        WriteToLog("Usager rejeté (mot de passe invalide): " + usager.NomUsager + ", Courriel: " + usager.Courriel + Environment.NewLine);
                        continue;
                    }
                    //ajoute à la compagnie sql
                    bool reponse = AjouterUsagerRensatixAuCloud(usager.Courriel, usager.MotDePasse);
                    //écrit l'erreur si ça n'a pas fonctionné
                    if (!reponse)
                        WriteToLog("Erreur d'ajout de l'usager au cloud: " + usager.NomUsager + ", Courriel: " + usager.Courriel + Environment.NewLine);
                }
            }
            btnImporterUsagerCloud.BackColor = Color.GreenYellow;
        }

        /// <summary>
        /// Runs the same checks and lookups as the cloud import without granting privileges, adding
        /// licences or creating accounts. The only outcome is the list of rejected users written to
        /// the log.
        /// </summary>
        private void btnTesterImportationCloud_Click(object sender, EventArgs e)
        {
            VerifierFichierLog("Script test importation usagers au cloud");
            List<Usager> lstUsagers = Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersActifs();
            int i = 0;
            SetMax(lstUsagers.Count);
            foreach (Usager usager in lstUsagers)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstUsagers.Count.ToString());
                //supprimer supervisor
                if (usager.NomUsager.Equals("supervisor"))
                    continue;
                if (usager.Modele || usager.EstEquipe)
                    continue;

                //validation mot de passe
                bool motdepasseCorrect = ValiderMotdepasse(usager.MotDePasse);
                //validation courriel
                bool courrielCorrect = ValiderCourriel(usager.Courriel);
                if (!courrielCorrect)
                {
                    WriteToLog("Usager rejeté (courriel invalide): " + usager.NomUsager + ", Courriel: " + usager.Courriel + Environment.NewLine);
                    continue;
                }

                //Voir si un usager avec les même à déjà une compagnie avec ce même usager
                HttpResponseMessage response = UserSql.GetResponseNomUsagerParCourriel(usager.Courriel);
                //si la réponse est en erreur on passe au suivant
                if (response == null || !response.IsSuccessStatusCode)
                {
                    WriteToLog("Impossible d'établir une connexion au serveur avec cet usager: " + usager.NomUsager + ", Courriel: " + usager.Courriel + Environment.NewLine);
                    continue;
                }
                Entites.UserSql.RootUsager usagerCompagnie = response.Content.ReadAsAsync<Entites.UserSql.RootUsager>().Result;
                if (usagerCompagnie != null && !string.IsNullOrWhiteSpace(usagerCompagnie.NomUsager))
                {
                    //On vérifie si le client de l'usager est different du client courant
                    List<UserSql.Client> lstClientUsager = new List<UserSql.Client>();
                    List<UserSql.Client> lstClientAVerifier = new List<UserSql.Client>();
                    UserSql.Client client = UserSql.GetInformationClient(Util.IdClientRensatix);
                    lstClientUsager = UserSql.GetLstClientPourUsager(usagerCompagnie.IdUsagerRensatix);
                    if (!string.IsNullOrWhiteSpace(client.ClePartage))
                    {
                        HttpResponseMessage responseListeclients = UserSql.GetLstClientParClePartage(client.ClePartage);
                        if (responseListeclients != null)
                        {
                            if (responseListeclients.IsSuccessStatusCode)
                                lstClientAVerifier = responseListeclients.Content.ReadAsAsync<List<UserSql.Client>>().Result;
                        }
                    }

                    bool continuer = true;
                    if (lstClientAVerifier.Count == 0)
                    {
                        if (lstClientUsager.Find(c => c.IdClient == Util.IdClientRensatix) != null)
                            continuer = false;
                    }
                    else
                    {
                        foreach (Entites.UserSql.Client c in lstClientUsager)
                        {
                            if (lstClientAVerifier.Find(cc => cc.IdClient == c.IdClient) != null)
                            {
                                continuer = false;
                                break;
                            }
                        }
                    }
                    // Users who pass the client-membership check are not logged. Only rejections
                    // appear, so a clean log means the import would attach every found user.
                    if (continuer)
                    {
                        WriteToLog("Usager rejeté (Le courriel de cet usager est déjà utilisé): " + usager.NomUsager + ", Courriel: " + usager.Courriel + Environment.NewLine);
                        continue;
                    }
                }
                else
                {
                    // In the dry run, a new user with a valid password produces no log line,
                    // because the account creation step is left out.
                    if (!motdepasseCorrect)
                    {
                        WriteToLog("Usager rejeté (mot de passe invalide): " + usager.NomUsager + ", Courriel: " + usager.Courriel + Environment.NewLine);
                        continue;
                    }
                }
            }
            btnTesterImportationCloud.BackColor = Color.GreenYellow;
        }
        private void btnImporterProduitShopifyLog_Click(object sender, EventArgs e)
        {   
                // The Shopify log job runs for the main shop on a thread-pool task, so the form
                // stays responsive. The task is handed to HandleTask.
                HandleTask(Task.Run(() => LogsImportationProduitACreerShopifyNonExistantDansRensatix(ShopifySync.Synchronisation.Boutique.boutiquePrincipal)));
        }
        private void btnImportationProduitShopify_Click(object sender, EventArgs e)
        {
            string message = "Désirez-vous vraiment importer les produits Shopify dans Rensatix?";
            // Only No aborts. A Yes answer falls through to the block below, which starts the
            // import.
            if (MessageBox.Show(message, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;
            {
                // The product import runs on a thread-pool task, and that task is passed to
                // HandleTask just like the log job.
                HandleTask(Task.Run(() => ImporterProduitShopifyZenveVel()));
            }
        }
    }
}
