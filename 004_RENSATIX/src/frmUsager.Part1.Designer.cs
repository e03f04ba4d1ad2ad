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
            C(qToolBar, null, "qToolBar", 0, 28, 300, 25);
            C(lblNomUtilisateur, null, "lblNomUtilisateur", 8, 60, 130, 18, "Nom utilisateur");
            C(txtNomUtilisateur, null, "txtNomUtilisateur", 144, 60, 130, 21);
            C(txtCourriel, this, "txtCourriel", 280, 60, 130, 21);
            C(lblCommentaire, null, "lblCommentaire", 416, 60, 130, 18, "Commentaire");
            C(chkCreerModele, null, "chkCreerModele", 552, 60, 200, 20, "Creer modele");
            C(qToolBar2, null, "qToolBar2", 306, 28, 300, 25);
            qitmNouveau.Title = "Nouveau";
            qToolBar2.Items.Add(qitmNouveau);
            qitmPremier.Title = "Premier";
            qToolBar2.Items.Add(qitmPremier);
            qitmPrecedent.Title = "Precedent";
            qToolBar2.Items.Add(qitmPrecedent);
            qitmSuivant.Title = "Suivant";
            qToolBar2.Items.Add(qitmSuivant);
            qitmDernier.Title = "Dernier";
            qToolBar2.Items.Add(qitmDernier);
            C(cboSuccursale, null, "cboSuccursale", 758, 60, 150, 21);
            C(lblSuccursale, null, "lblSuccursale", 914, 60, 130, 18, "Succursale");
            C(lblPrenom, null, "lblPrenom", 1050, 60, 130, 18, "Prenom");
            C(txtPrenom, null, "txtPrenom", 8, 87, 130, 21);
            C(lblNom, null, "lblNom", 144, 87, 130, 18, "Nom");
            C(txtNom, null, "txtNom", 280, 87, 130, 21);
            C(txtCommentaire, null, "txtCommentaire", 416, 87, 130, 21);
            C(qToolBar1, this, "qToolBar1", 612, 28, 300, 25);
            qitmQuitter.Title = "Quitter";
            qToolBar1.Items.Add(qitmQuitter);
            qitmEnregistrer.Title = "Enregistrer";
            qToolBar1.Items.Add(qitmEnregistrer);
            qitmAnnuler.Title = "Annuler";
            qToolBar1.Items.Add(qitmAnnuler);
            C(chkActif, null, "chkActif", 552, 87, 200, 20, "Actif");
            C(rdxFabrication, groupBoxFeuilleDeTemps, "rdxFabrication", 6, 20, 170, 20, "Fabrication");
            C(lblMotDePasse, grpGroupesNotif, "lblMotDePasse", 6, 20, 130, 18, "Mot de passe");
            C(txtMotDePasse, grpGroupesNotif, "txtMotDePasse", 142, 20, 130, 21);
            C(btnModifierMotDePasse, grpGroupesNotif, "btnModifierMotDePasse", 278, 20, 110, 23, "Modifier mot de passe");
            C(rdxSousTraitant, qTabComptabilité, "rdxSousTraitant", 6, 6, 170, 20, "Sous traitant");
            C(rdxNomade, tabCrm, "rdxNomade", 6, 6, 170, 20, "Nomade");
            C(lblCourriel, groupBox5, "lblCourriel", 6, 6, 130, 18, "Courriel");
            C(btnRechercherNumero, null, "btnRechercherNumero", 758, 87, 24, 24);
            C(txtNumero, null, "txtNumero", 788, 87, 130, 21);
            C(lblNumVendeurAcomba, null, "lblNumVendeurAcomba", 924, 87, 130, 18, "Num vendeur acomba");
            C(groupBox4, null, "groupBox4", 8, 117, 360, 48);
            C(radFrancais, groupBox4, "radFrancais", 6, 20, 170, 20, "Francais");
            C(radAnglais, groupBox4, "radAnglais", 182, 20, 170, 20, "Anglais");
            C(radEquipe, null, "radEquipe", 374, 117, 200, 20, "Equipe");
            C(lblLangue, null, "lblLangue", 580, 117, 130, 18, "Langue");
            C(chkUsagerComptoir, null, "chkUsagerComptoir", 716, 117, 200, 20, "Usager comptoir");
            C(label1, null, "label1", 922, 117, 130, 18);
            C(numInstance, null, "numInstance", 1058, 117, 80, 21);
            C(label10, null, "label10", 8, 171, 130, 18);
            C(txtMotDePasseCourriel, null, "txtMotDePasseCourriel", 144, 171, 130, 21);
            C(btnHelpMotDePasseCourriel, null, "btnHelpMotDePasseCourriel", 280, 171, 110, 23, "Help mot de passe courriel");
            C(btnEquipesUsagers, null, "btnEquipesUsagers", 396, 171, 110, 23, "Equipes usagers");
            C(label13, null, "label13", 512, 171, 130, 18);
            C(txtNIP, null, "txtNIP", 648, 171, 130, 21);
            C(btnInfoNip, null, "btnInfoNip", 784, 171, 110, 23, "Info nip");
            C(qToolBar3, null, "qToolBar3", 918, 28, 300, 25);
            qitmChangerNomUtilisateur.Title = "Changer nom utilisateur";
            qToolBar3.Items.Add(qitmChangerNomUtilisateur);
            qitmRechercheUsager.Title = "Recherche usager";
            qToolBar3.Items.Add(qitmRechercheUsager);
            qitmSousTraitant.Title = "Sous traitant";
            qToolBar3.Items.Add(qitmSousTraitant);
            C(lblLicence, null, "lblLicence", 900, 171, 130, 18, "Licence");
            C(groupLicence, null, "groupLicence", 8, 200, 360, 48, "Licence");
            C(rdxLite, groupLicence, "rdxLite", 6, 20, 170, 20, "Lite");
            C(rdxComplete, groupLicence, "rdxComplete", 182, 20, 170, 20, "Complete");
            C(groupLogin, null, "groupLogin", 374, 200, 396, 51, "Login");
            C(label7, groupLogin, "label7", 6, 20, 130, 18);
            C(label6, groupLogin, "label6", 142, 20, 130, 18);
            C(btnInfoCredentials, groupLogin, "btnInfoCredentials", 278, 20, 110, 23, "Info credentials");
            C(btnInfoLicence, null, "btnInfoLicence", 776, 200, 110, 23, "Info licence");
            C(label36, null, "label36", 892, 200, 130, 18);
            C(label37, null, "label37", 1028, 200, 130, 18);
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
