// Bloc Designer de frmSysteme2 : InitializeComponentPart4 (manquant), les contrôles que le code utilise, disposés simplement et reliés à leurs gestionnaires.
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    partial class frmSysteme2
    {
        private void InitializeComponentPart4()
        {
            C(tabSuccursale, null, "tabSuccursale", 0, 0, 0, 0, "Succursale");
            tabSuccursale.AutoScroll = true;
            // La fiche de la succursale à gauche (une donnée par ligne, son libellé devant), ses sous-onglets à droite, la liste des succursales dessous.
            C(pnlNouvelleSuccursale, tabSuccursale, "pnlNouvelleSuccursale", 6, 6, 450, 428, "Nouvelle succursale");
            C(lblNouvelleSuccursale, pnlNouvelleSuccursale, "lblNouvelleSuccursale", 6, 6, 438, 20, "Nouvelle succursale");
            C(label36, pnlNouvelleSuccursale, "label36", 20, 30, 115, 20, "Nom");
            C(txtNomSuccursale, pnlNouvelleSuccursale, "txtNomSuccursale", 140, 30, 300, 21);
            C(label46, pnlNouvelleSuccursale, "label46", 20, 55, 115, 20, "Adresse");
            C(txtAdresseSuccursale, pnlNouvelleSuccursale, "txtAdresseSuccursale", 140, 55, 300, 60);
            C(label56, pnlNouvelleSuccursale, "label56", 20, 119, 115, 20, "Ville");
            C(txtVilleSuccursale, pnlNouvelleSuccursale, "txtVilleSuccursale", 140, 119, 200, 21);
            C(label55, pnlNouvelleSuccursale, "label55", 20, 144, 115, 20, "Pays");
            C(cmbPaysSuccursale, pnlNouvelleSuccursale, "cmbPaysSuccursale", 140, 144, 200, 21);
            C(label54, pnlNouvelleSuccursale, "label54", 20, 169, 115, 20, "Province / État");
            C(cmbProvinceSuccursale, pnlNouvelleSuccursale, "cmbProvinceSuccursale", 140, 169, 200, 21);
            C(label53, pnlNouvelleSuccursale, "label53", 20, 194, 115, 20, "Code postal");
            C(txtCodePostalSuccursale, pnlNouvelleSuccursale, "txtCodePostalSuccursale", 140, 194, 100, 21);
            C(label52, pnlNouvelleSuccursale, "label52", 20, 219, 115, 20, "Langue");
            C(cmbLangueSuccursale, pnlNouvelleSuccursale, "cmbLangueSuccursale", 140, 219, 150, 21);
            C(lblSiteWebSuccursale, pnlNouvelleSuccursale, "lblSiteWebSuccursale", 20, 244, 115, 20, "Site web");
            C(txtSiteWebSuccursale, pnlNouvelleSuccursale, "txtSiteWebSuccursale", 140, 244, 300, 21);
            C(chkActifSuccursale, pnlNouvelleSuccursale, "chkActifSuccursale", 20, 269, 420, 20, "Actif");
            C(btnInfoEntrepot, pnlNouvelleSuccursale, "btnInfoEntrepot", 20, 293, 26, 23, "?");
            C(chkEstEntrepot, pnlNouvelleSuccursale, "chkEstEntrepot", 50, 295, 390, 20, "Est un entrepôt");
            C(label47, pnlNouvelleSuccursale, "label47", 20, 322, 420, 20, "Téléphones");
            C(dgvTelephonesSuccursale, pnlNouvelleSuccursale, "dgvTelephonesSuccursale", 20, 344, 420, 75);
            dgvTelephonesSuccursale.VirtualMode = true;
            dgvTelephonesSuccursale.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Col(colTypeTelephoneSuccursale, dgvTelephonesSuccursale, "colTypeTelephoneSuccursale", "Type");
            Col(ColNumeroTelephoneSuccursale, dgvTelephonesSuccursale, "ColNumeroTelephoneSuccursale", "Numéro");
            Col(ColPosteTelephoneSuccursale, dgvTelephonesSuccursale, "ColPosteTelephoneSuccursale", "Poste");
            Col(ColSupprimerTelephoneSuccursale, dgvTelephonesSuccursale, "ColSupprimerTelephoneSuccursale", "Supprimer");
            // Les astérisques des données que l'enregistrement exige (nom, adresse, ville, pays, province, langue), comme sur « Info de la société ».
            C(label58, pnlNouvelleSuccursale, "label58", 3, 30, 15, 18, "*").ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            C(label57, pnlNouvelleSuccursale, "label57", 3, 55, 15, 18, "*").ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            C(label49, pnlNouvelleSuccursale, "label49", 3, 119, 15, 18, "*").ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            C(label50, pnlNouvelleSuccursale, "label50", 3, 144, 15, 18, "*").ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            C(label51, pnlNouvelleSuccursale, "label51", 3, 169, 15, 18, "*").ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            C(label48, pnlNouvelleSuccursale, "label48", 3, 219, 15, 18, "*").ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            C(label64, tabSuccursale, "label64", 6, 440, 450, 20, "Succursales existantes");
            C(customTabCtrl3, tabSuccursale, "customTabCtrl3", 470, 6, 605, 261);
            C(tabImpEtEtiDefaut, customTabCtrl3, "tabImpEtEtiDefaut", 0, 0, 523, 235, "Imprimantes par défaut");
            C(label59, tabImpEtEtiDefaut, "label59", 6, 6, 250, 20, "Imprimante des bons de cueillette");
            C(cmbImpCueilletteDefaut, tabImpEtEtiDefaut, "cmbImpCueilletteDefaut", 260, 6, 250, 21);
            C(label60, tabImpEtEtiDefaut, "label60", 6, 31, 250, 20, "Imprimante des bons de préparation");
            C(cmbImpLivraisonDefaut, tabImpEtEtiDefaut, "cmbImpLivraisonDefaut", 260, 31, 250, 21);
            C(label61, tabImpEtEtiDefaut, "label61", 6, 56, 250, 20, "Imprimante des reçus");
            C(cmbImpRecuDefaut, tabImpEtEtiDefaut, "cmbImpRecuDefaut", 260, 56, 250, 21);
            C(label63, tabImpEtEtiDefaut, "label63", 6, 81, 250, 20, "Imprimante des étiquettes");
            C(cmbImpEtiDefaut, tabImpEtEtiDefaut, "cmbImpEtiDefaut", 260, 81, 250, 21);
            C(lblModeleEtiquetteDefaut, tabImpEtEtiDefaut, "lblModeleEtiquetteDefaut", 6, 106, 250, 20, "Modèle d'étiquette");
            C(cmbModeleEtiDefaut, tabImpEtEtiDefaut, "cmbModeleEtiDefaut", 260, 106, 250, 21);
            C(lblUsagerConfiguration, tabImpEtEtiDefaut, "lblUsagerConfiguration", 6, 135, 504, 20, "Veuillez noter que les imprimantes doivent être configurées par usager");
            C(btnApplyPrintersAllUsers, tabImpEtEtiDefaut, "btnApplyPrintersAllUsers", 6, 159, 504, 23, "Appliquer la configuration des imprimantes ci-dessus à tous les usagers");
            C(tabLogoSuccursale, customTabCtrl3, "tabLogoSuccursale", 0, 0, 523, 235, "Logo");
            C(btnSelectionerLogo, tabLogoSuccursale, "btnSelectionerLogo", 6, 6, 200, 20, "Sélectionner un logo");
            C(picLogoSuccursale, tabLogoSuccursale, "picLogoSuccursale", 6, 60, 400, 150).SizeMode = PictureBoxSizeMode.StretchImage;
            C(label237, tabLogoSuccursale, "label237", 6, 36, 504, 20, "* Taille idéale : 200 x 100 pixels (largeur x hauteur)");
            C(tabPageAdv1, customTabCtrl3, "tabPageAdv1", 0, 0, 523, 235, "Institution financière");
            C(label68, tabPageAdv1, "label68", 6, 6, 250, 20, "Nom de l'institution financière");
            C(txtNomInstitution, tabPageAdv1, "txtNomInstitution", 260, 6, 250, 21);
            C(label67, tabPageAdv1, "label67", 6, 31, 250, 20, "Nom du titulaire du compte");
            C(txtNomMembre, tabPageAdv1, "txtNomMembre", 260, 31, 250, 21);
            C(label66, tabPageAdv1, "label66", 6, 56, 250, 20, "Numéro d'identification de l'institution");
            C(txtNoInstitution, tabPageAdv1, "txtNoInstitution", 260, 56, 250, 21);
            C(label65, tabPageAdv1, "label65", 6, 81, 250, 20, "Numéro de compte");
            C(txtFolio, tabPageAdv1, "txtFolio", 260, 81, 250, 21);
            C(tabPageAdv3, customTabCtrl3, "tabPageAdv3", 0, 0, 523, 235, "Responsables");
            C(label69, tabPageAdv3, "label69", 6, 6, 504, 20, "Ajouter un responsable");
            C(label70, tabPageAdv3, "label70", 6, 30, 80, 20, "Usager");
            C(txtUsagerResponsable, tabPageAdv3, "txtUsagerResponsable", 90, 30, 150, 21);
            C(btnRechercherUsagerResponsable, tabPageAdv3, "btnRechercherUsagerResponsable", 244, 29, 26, 23, "...");
            C(label35, tabPageAdv3, "label35", 6, 58, 504, 20, "Responsables existants");
            C(dgvResponsables, tabPageAdv3, "dgvResponsables", 6, 80, 500, 150);
            dgvResponsables.VirtualMode = true;
            Col(ColUsagerResponsable, dgvResponsables, "ColUsagerResponsable", "Usager");
            Col(ColCourrielResponsable, dgvResponsables, "ColCourrielResponsable", "Courriel");
            Col(ColSupprimerResponsable, dgvResponsables, "ColSupprimerResponsable", "Supprimer");
            C(tabParametreDefaut, customTabCtrl3, "tabParametreDefaut", 0, 0, 523, 235, "Paramètres par défaut");
            C(customPanel8, tabParametreDefaut, "customPanel8", 0, 0, 520, 235);
            C(lblEmplacementLivraison, customPanel8, "lblEmplacementLivraison", 6, 6, 250, 20, "Emplacement d'expédition des livraisons");
            C(cmbEmplacementLivraison, customPanel8, "cmbEmplacementLivraison", 260, 6, 250, 21);
            C(lblEmplacementInstallation, customPanel8, "lblEmplacementInstallation", 6, 31, 250, 20, "Emplacement d'expédition des installations");
            C(cmbEmplacementInstallation, customPanel8, "cmbEmplacementInstallation", 260, 31, 250, 21);
            C(lblEmplacementCueillette, customPanel8, "lblEmplacementCueillette", 6, 56, 250, 20, "Emplacement de cueillette");
            C(cmbEmplacementCueillette, customPanel8, "cmbEmplacementCueillette", 260, 56, 250, 21);
            C(label182, customPanel8, "label182", 6, 85, 504, 20, "Sélectionnez les emplacements qui desservent ce point de vente");
            C(dgvEntrepot, customPanel8, "dgvEntrepot", 6, 107, 400, 120);
            dgvEntrepot.VirtualMode = true;
            Col(ColEntrepot, dgvEntrepot, "ColEntrepot", "Emplacement");
            Col(ColSelectionEntrepot, dgvEntrepot, "ColSelectionEntrepot", "Sélection");
            customTabCtrl3.Controls.Add(tabESuccursale);
            tabESuccursale.Controls.Add(PnlParamMarchandPourEnLigneRegroupement);
            PnlParamMarchandPourEnLigneRegroupement.Controls.Add(chkECueilletteNA);
            customTabCtrl3.Controls.Add(tabInventaireSuccursale);
            // Ceux de « Comptabilité › Payable » (InitializeComponentPart7 les y ajoute), placés comme leurs jumeaux de « Recevable », les astérisques devant les données exigées.
            C(cmbPayableComptabilite, null, "cmbPayableComptabilite", 167, 61, 313, 23);
            C(chkActifPayable, null, "chkActifPayable", 497, 63, 60, 19, "Actif");
            C(label116, null, "label116", 18, 109, 145, 20, "Compte à payer");
            C(txtAPayer, null, "txtAPayer", 167, 106, 100, 21);
            C(btnRechercherAPayer, null, "btnRechercherAPayer", 273, 106, 21, 21, "...");
            C(lblAPayer, null, "lblAPayer", 300, 106, 180, 21);
            C(label114, null, "label114", 18, 139, 145, 20, "Escompte sur achat");
            C(txtEscomptePayable, null, "txtEscomptePayable", 167, 136, 100, 21);
            C(btnRechercherEscomptePayable, null, "btnRechercherEscomptePayable", 273, 136, 21, 21, "...");
            C(label117, null, "label117", 3, 63, 15, 18, "*").ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            C(label118, null, "label118", 3, 110, 15, 18, "*").ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            C(label119, null, "label119", 3, 140, 15, 18, "*").ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            C(label120, null, "label120", 479, 110, 15, 18, "*").ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            C(label160, null, "label160", 479, 140, 15, 18, "*").ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
        }
    }
}
