// Bloc Designer de frmUsager : InitializeComponentPart1 (manquant), les contrôles que les parties 2 à 5 ne disposent pas, placés simplement et reliés à leurs gestionnaires.
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    partial class frmUsager
    {
        private void InitializeComponentPart1()
        {
            contextMenuStrip1.Name = "contextMenuStrip1";
            C(qToolBarHost1, null, "qToolBarHost1", 0, 28, 1200, 30);
            C(qToolBar, null, "qToolBar", 1055, 28, 20, 25);
            // L'en-tête de la fiche (les onglets commencent en Y = 252, le type d'employé est en 1050, 76 : parties 2 à 5).
            // Rangée 1 : nom d'utilisateur, prénom, nom, actif, modèle.
            C(lblNomUtilisateur, null, "lblNomUtilisateur", 8, 63, 110, 18, "Nom d'utilisateur");
            C(txtNomUtilisateur, null, "txtNomUtilisateur", 120, 60, 160, 21);
            C(lblPrenom, null, "lblPrenom", 300, 63, 70, 18, "Prénom");
            C(txtPrenom, null, "txtPrenom", 375, 60, 150, 21);
            C(lblNom, null, "lblNom", 545, 63, 50, 18, "Nom");
            C(txtNom, null, "txtNom", 600, 60, 150, 21);
            C(chkActif, null, "chkActif", 760, 60, 70, 18, "Actif");
            C(chkCreerModele, null, "chkCreerModele", 835, 60, 120, 18, "Créer un modèle");
            C(qToolBar2, null, "qToolBar2", 10, 28, 355, 25);
            qitmNouveau.Title = "Nouveau";
            qToolBar2.Items.Add(qitmNouveau);
            qitmPremier.Title = "Premier";
            qToolBar2.Items.Add(qitmPremier);
            qitmPrecedent.Title = "Précédent";
            qToolBar2.Items.Add(qitmPrecedent);
            qitmSuivant.Title = "Suivant";
            qToolBar2.Items.Add(qitmSuivant);
            qitmDernier.Title = "Dernier";
            qToolBar2.Items.Add(qitmDernier);
            // Rangée 2 : succursale, numéro de vendeur, commentaire (le type d'employé à droite).
            C(lblSuccursale, null, "lblSuccursale", 8, 93, 110, 18, "Succursale");
            C(cboSuccursale, null, "cboSuccursale", 120, 90, 160, 21);
            C(lblNumVendeurAcomba, null, "lblNumVendeurAcomba", 300, 93, 125, 18, "Numéro de vendeur");
            C(txtNumero, null, "txtNumero", 425, 90, 100, 21);
            C(btnRechercherNumero, null, "btnRechercherNumero", 528, 89, 24, 24);
            C(lblCommentaire, null, "lblCommentaire", 570, 93, 85, 18, "Commentaire");
            C(txtCommentaire, null, "txtCommentaire", 660, 90, 260, 21);
            C(label37, null, "label37", 951, 79, 95, 18, "Type d'employé");
            C(qToolBar1, this, "qToolBar1", 370, 28, 210, 25);
            qitmQuitter.Title = "Quitter";
            qToolBar1.Items.Add(qitmQuitter);
            qitmEnregistrer.Title = "Enregistrer";
            qToolBar1.Items.Add(qitmEnregistrer);
            qitmAnnuler.Title = "Annuler";
            qToolBar1.Items.Add(qitmAnnuler);
            // Rangée 3 : langue, équipe, poste de comptoir, nombre d'instances.
            C(lblLangue, null, "lblLangue", 8, 127, 60, 18, "Langue");
            C(groupBox4, null, "groupBox4", 70, 114, 220, 38);
            C(radFrancais, groupBox4, "radFrancais", 8, 12, 100, 20, "Français");
            C(radAnglais, groupBox4, "radAnglais", 110, 12, 100, 20, "Anglais");
            C(radEquipe, null, "radEquipe", 310, 125, 200, 20, "Cet usager est une équipe");
            C(chkUsagerComptoir, null, "chkUsagerComptoir", 520, 125, 330, 20, "Est un poste de caisse / vente au comptoir / entrepôt");
            C(label1, null, "label1", 860, 127, 300, 18, "Nombre maximal d'instances simultanées de Rensatix");
            C(numInstance, null, "numInstance", 1165, 124, 60, 21);
            // Rangée 4 : mot de passe du courriel, NIP, équipes (le changement de succursale en 951, 151).
            C(label10, null, "label10", 8, 155, 150, 18, "Mot de passe (courriel)");
            C(txtMotDePasseCourriel, null, "txtMotDePasseCourriel", 160, 152, 140, 21);
            C(btnHelpMotDePasseCourriel, null, "btnHelpMotDePasseCourriel", 303, 151, 26, 23, "?");
            C(label13, null, "label13", 350, 155, 40, 18, "NIP");
            C(txtNIP, null, "txtNIP", 392, 152, 80, 21);
            C(btnInfoNip, null, "btnInfoNip", 475, 151, 26, 23, "?");
            C(btnEquipesUsagers, null, "btnEquipesUsagers", 520, 150, 260, 24, "Afficher les équipes de cet usager");
            C(qToolBar3, null, "qToolBar3", 590, 28, 460, 25);
            qitmChangerNomUtilisateur.Title = "Changer le nom d'utilisateur";
            qToolBar3.Items.Add(qitmChangerNomUtilisateur);
            qitmRechercheUsager.Title = "Rechercher un usager";
            qToolBar3.Items.Add(qitmRechercheUsager);
            qitmSousTraitant.Title = "Sous-traitant";
            qToolBar3.Items.Add(qitmSousTraitant);
            // Rangée 5 : la licence (ses cinq types dans un seul groupe de boutons radio) et les identifiants de connexion.
            C(lblLicence, null, "lblLicence", 8, 190, 60, 18, "Licence");
            C(groupLicence, null, "groupLicence", 70, 178, 500, 68, "");
            C(rdxLite, groupLicence, "rdxLite", 8, 16, 110, 20, "Lite");
            C(rdxComplete, groupLicence, "rdxComplete", 120, 16, 110, 20, "Complète");
            C(rdxNomade, groupLicence, "rdxNomade", 240, 16, 130, 20, "Nomade web");
            C(rdxSousTraitant, groupLicence, "rdxSousTraitant", 8, 40, 110, 20, "Sous-traitant");
            C(rdxFabrication, groupLicence, "rdxFabrication", 120, 40, 110, 20, "Fabrication");
            C(btnInfoLicence, null, "btnInfoLicence", 575, 182, 26, 23, "?");
            C(groupLogin, null, "groupLogin", 610, 178, 630, 68, "Identifiants de connexion");
            C(lblCourriel, groupLogin, "lblCourriel", 8, 22, 70, 18, "Courriel");
            C(txtCourriel, groupLogin, "txtCourriel", 80, 19, 220, 21);
            C(lblMotDePasse, groupLogin, "lblMotDePasse", 310, 22, 85, 18, "Mot de passe");
            C(txtMotDePasse, groupLogin, "txtMotDePasse", 400, 19, 100, 21);
            C(btnModifierMotDePasse, groupLogin, "btnModifierMotDePasse", 505, 18, 115, 24, "Modifier");
            C(btnInfoCredentials, groupLogin, "btnInfoCredentials", 8, 42, 26, 23, "?");
            C(label7, null, "label7", 0, 0, 0, 0);
            C(label6, null, "label6", 0, 0, 0, 0);
            C(label36, null, "label36", 0, 0, 0, 0);
            radFrancais.CheckedChanged += radFrancais_CheckedChanged;
            radAnglais.CheckedChanged += radAnglais_CheckedChanged;
            chkUsagerComptoir.CheckedChanged += chkUsagerComptoir_CheckedChanged;
            radEquipe.CheckedChanged += radEquipe_CheckedChanged;
            btnHelpMotDePasseCourriel.Click += btnHelpMotDePasseCourriel_Click;
            btnEquipesUsagers.Click += btnEquipesUsagers_Click;
            txtNIP.KeyPress += txtNIP_KeyPress;
            txtNIP.Validating += txtNIP_Validating;
            txtNIP.TextChanged += txtNIP_TextChanged;
            qitmNouveau.MenuItemActivated += qitmNouveau_MenuItemActivated;
            qitmEnregistrer.MenuItemActivated += qitmEnregistrer_MenuItemActivated;
            qitmPremier.MenuItemActivated += qitmPremier_MenuItemActivated;
            qitmDernier.MenuItemActivated += qitmDernier_MenuItemActivated;
            qitmSuivant.MenuItemActivated += qitmSuivant_MenuItemActivated;
            qitmPrecedent.MenuItemActivated += qitmPrecedent_MenuItemActivated;
            qitmAnnuler.MenuItemActivated += qitmAnnuler_MenuItemActivated;
            qitmQuitter.MenuItemActivated += qitmQuitter_MenuItemActivated;
            btnRechercherNumero.Click += btnRechercherNumero_Click;
            btnModifierMotDePasse.Click += btnModifierMotDePasse_Click;
            rdxSousTraitant.CheckedChanged += rdxSousTraitant_CheckedChanged;
            qitmSousTraitant.MenuItemActivated += qitmSousTraitant_MenuItemActivated;
            rdxFabrication.CheckedChanged += rdxFabrication_CheckedChanged;
        }
    }
}
