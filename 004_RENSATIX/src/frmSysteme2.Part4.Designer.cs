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
            C(pnlNouvelleSuccursale, tabSuccursale, "pnlNouvelleSuccursale", 6, 6, 908, 908, "Nouvelle succursale");
            C(btnInfoEntrepot, pnlNouvelleSuccursale, "btnInfoEntrepot", 6, 6, 110, 23, "Info entrepot");
            C(chkEstEntrepot, pnlNouvelleSuccursale, "chkEstEntrepot", 122, 6, 200, 20, "Est entrepot");
            C(txtSiteWebSuccursale, pnlNouvelleSuccursale, "txtSiteWebSuccursale", 6, 35, 130, 21);
            C(lblSiteWebSuccursale, pnlNouvelleSuccursale, "lblSiteWebSuccursale", 142, 35, 130, 18, "Site web succursale");
            C(txtNomSuccursale, pnlNouvelleSuccursale, "txtNomSuccursale", 278, 35, 130, 21);
            C(lblNouvelleSuccursale, pnlNouvelleSuccursale, "lblNouvelleSuccursale", 6, 62, 130, 18, "Nouvelle succursale");
            C(label36, pnlNouvelleSuccursale, "label36", 142, 62, 130, 18);
            C(label58, pnlNouvelleSuccursale, "label58", 278, 62, 130, 18);
            C(txtAdresseSuccursale, pnlNouvelleSuccursale, "txtAdresseSuccursale", 6, 86, 300, 60);
            C(label57, pnlNouvelleSuccursale, "label57", 6, 152, 130, 18);
            C(label46, pnlNouvelleSuccursale, "label46", 142, 152, 130, 18);
            C(label49, pnlNouvelleSuccursale, "label49", 278, 152, 130, 18);
            C(chkActifSuccursale, pnlNouvelleSuccursale, "chkActifSuccursale", 6, 176, 200, 20, "Actif succursale");
            C(label50, pnlNouvelleSuccursale, "label50", 212, 176, 130, 18);
            C(label47, pnlNouvelleSuccursale, "label47", 6, 202, 130, 18);
            C(label51, pnlNouvelleSuccursale, "label51", 142, 202, 130, 18);
            C(dgvTelephonesSuccursale, pnlNouvelleSuccursale, "dgvTelephonesSuccursale", 6, 226, 560, 200);
            dgvTelephonesSuccursale.VirtualMode = true;
            Col(colTypeTelephoneSuccursale, dgvTelephonesSuccursale, "colTypeTelephoneSuccursale", "Type telephone succursale");
            Col(ColNumeroTelephoneSuccursale, dgvTelephonesSuccursale, "ColNumeroTelephoneSuccursale", "Numero telephone succursale");
            Col(ColPosteTelephoneSuccursale, dgvTelephonesSuccursale, "ColPosteTelephoneSuccursale", "Poste telephone succursale");
            Col(ColSupprimerTelephoneSuccursale, dgvTelephonesSuccursale, "ColSupprimerTelephoneSuccursale", "Supprimer telephone succursale");
            C(cmbLangueSuccursale, pnlNouvelleSuccursale, "cmbLangueSuccursale", 6, 432, 150, 21);
            C(label56, pnlNouvelleSuccursale, "label56", 162, 432, 130, 18);
            C(label52, pnlNouvelleSuccursale, "label52", 298, 432, 130, 18);
            C(txtVilleSuccursale, pnlNouvelleSuccursale, "txtVilleSuccursale", 6, 459, 130, 21);
            C(txtCodePostalSuccursale, pnlNouvelleSuccursale, "txtCodePostalSuccursale", 142, 459, 130, 21);
            C(label55, pnlNouvelleSuccursale, "label55", 278, 459, 130, 18);
            C(label53, pnlNouvelleSuccursale, "label53", 6, 486, 130, 18);
            C(cmbPaysSuccursale, pnlNouvelleSuccursale, "cmbPaysSuccursale", 142, 486, 150, 21);
            C(cmbProvinceSuccursale, pnlNouvelleSuccursale, "cmbProvinceSuccursale", 6, 513, 150, 21);
            C(label54, pnlNouvelleSuccursale, "label54", 162, 513, 130, 18);
            C(label48, pnlNouvelleSuccursale, "label48", 298, 513, 130, 18);
            C(label64, pnlNouvelleSuccursale, "label64", 6, 540, 130, 18);
            C(customTabCtrl3, pnlNouvelleSuccursale, "customTabCtrl3", 6, 564, 894, 336);
            C(tabImpEtEtiDefaut, customTabCtrl3, "tabImpEtEtiDefaut", 0, 0, 884, 64, "Imp et eti defaut");
            C(btnApplyPrintersAllUsers, tabImpEtEtiDefaut, "btnApplyPrintersAllUsers", 6, 6, 110, 23, "Apply printers all users");
            C(lblUsagerConfiguration, tabImpEtEtiDefaut, "lblUsagerConfiguration", 122, 6, 130, 18, "Usager configuration");
            C(label59, tabImpEtEtiDefaut, "label59", 258, 6, 130, 18);
            C(cmbImpEtiDefaut, tabImpEtEtiDefaut, "cmbImpEtiDefaut", 394, 6, 150, 21);
            C(label60, tabImpEtEtiDefaut, "label60", 550, 6, 130, 18);
            C(cmbModeleEtiDefaut, tabImpEtEtiDefaut, "cmbModeleEtiDefaut", 686, 6, 150, 21);
            C(label61, tabImpEtEtiDefaut, "label61", 6, 35, 130, 18);
            C(cmbImpRecuDefaut, tabImpEtEtiDefaut, "cmbImpRecuDefaut", 142, 35, 150, 21);
            C(lblModeleEtiquetteDefaut, tabImpEtEtiDefaut, "lblModeleEtiquetteDefaut", 298, 35, 130, 18, "Modele etiquette defaut");
            C(cmbImpLivraisonDefaut, tabImpEtEtiDefaut, "cmbImpLivraisonDefaut", 434, 35, 150, 21);
            C(label63, tabImpEtEtiDefaut, "label63", 590, 35, 130, 18);
            C(cmbImpCueilletteDefaut, tabImpEtEtiDefaut, "cmbImpCueilletteDefaut", 726, 35, 150, 21);
            C(tabLogoSuccursale, customTabCtrl3, "tabLogoSuccursale", 0, 0, 310, 38, "Logo succursale");
            C(label237, tabLogoSuccursale, "label237", 6, 6, 130, 18);
            C(btnSelectionerLogo, tabLogoSuccursale, "btnSelectionerLogo", 142, 6, 130, 18, "Selectioner logo");
            C(picLogoSuccursale, tabLogoSuccursale, "picLogoSuccursale", 278, 6, 24, 24);
            C(tabPageAdv1, customTabCtrl3, "tabPageAdv1", 0, 0, 824, 59);
            C(txtNomInstitution, tabPageAdv1, "txtNomInstitution", 6, 6, 130, 21);
            C(txtNomMembre, tabPageAdv1, "txtNomMembre", 142, 6, 130, 21);
            C(txtFolio, tabPageAdv1, "txtFolio", 278, 6, 130, 21);
            C(txtNoInstitution, tabPageAdv1, "txtNoInstitution", 414, 6, 130, 21);
            C(label68, tabPageAdv1, "label68", 550, 6, 130, 18);
            C(label67, tabPageAdv1, "label67", 686, 6, 130, 18);
            C(label66, tabPageAdv1, "label66", 6, 33, 130, 18);
            C(label65, tabPageAdv1, "label65", 142, 33, 130, 18);
            C(tabPageAdv3, customTabCtrl3, "tabPageAdv3", 0, 0, 710, 243);
            C(btnRechercherUsagerResponsable, tabPageAdv3, "btnRechercherUsagerResponsable", 6, 6, 26, 23, "Rechercher usager responsable");
            C(txtUsagerResponsable, tabPageAdv3, "txtUsagerResponsable", 38, 6, 130, 21);
            C(label70, tabPageAdv3, "label70", 174, 6, 130, 18);
            C(label69, tabPageAdv3, "label69", 310, 6, 130, 18);
            C(dgvResponsables, tabPageAdv3, "dgvResponsables", 6, 35, 560, 200);
            dgvResponsables.VirtualMode = true;
            Col(ColUsagerResponsable, dgvResponsables, "ColUsagerResponsable", "Usager responsable");
            Col(ColCourrielResponsable, dgvResponsables, "ColCourrielResponsable", "Courriel responsable");
            Col(ColSupprimerResponsable, dgvResponsables, "ColSupprimerResponsable", "Supprimer responsable");
            C(label35, tabPageAdv3, "label35", 572, 35, 130, 18);
            C(tabParametreDefaut, customTabCtrl3, "tabParametreDefaut", 0, 0, 588, 306, "Parametre defaut");
            C(customPanel8, tabParametreDefaut, "customPanel8", 6, 6, 574, 292);
            C(dgvEntrepot, customPanel8, "dgvEntrepot", 6, 6, 560, 200);
            dgvEntrepot.VirtualMode = true;
            Col(ColEntrepot, dgvEntrepot, "ColEntrepot", "Entrepot");
            Col(ColSelectionEntrepot, dgvEntrepot, "ColSelectionEntrepot", "Selection entrepot");
            C(label182, customPanel8, "label182", 6, 212, 130, 18);
            C(lblEmplacementLivraison, customPanel8, "lblEmplacementLivraison", 142, 212, 130, 18, "Emplacement livraison");
            C(lblEmplacementInstallation, customPanel8, "lblEmplacementInstallation", 278, 212, 130, 18, "Emplacement installation");
            C(lblEmplacementCueillette, customPanel8, "lblEmplacementCueillette", 6, 236, 130, 18, "Emplacement cueillette");
            C(cmbEmplacementCueillette, customPanel8, "cmbEmplacementCueillette", 142, 236, 150, 21);
            C(cmbEmplacementInstallation, customPanel8, "cmbEmplacementInstallation", 6, 263, 150, 21);
            C(cmbEmplacementLivraison, customPanel8, "cmbEmplacementLivraison", 162, 263, 150, 21);
            customTabCtrl3.Controls.Add(tabESuccursale);
            tabESuccursale.Controls.Add(PnlParamMarchandPourEnLigneRegroupement);
            PnlParamMarchandPourEnLigneRegroupement.Controls.Add(chkECueilletteNA);
            customTabCtrl3.Controls.Add(tabInventaireSuccursale);
            C(txtEscomptePayable, null, "txtEscomptePayable", 6, 6, 130, 21);
            C(label114, null, "label114", 142, 6, 130, 18);
            C(lblAPayer, null, "lblAPayer", 278, 6, 130, 18, "Apayer");
            C(btnRechercherAPayer, null, "btnRechercherAPayer", 414, 6, 26, 23, "Rechercher apayer");
            C(txtAPayer, null, "txtAPayer", 446, 6, 130, 21);
            C(label116, null, "label116", 582, 6, 130, 18);
            C(chkActifPayable, null, "chkActifPayable", 6, 35, 200, 20, "Actif payable");
            C(cmbPayableComptabilite, null, "cmbPayableComptabilite", 212, 35, 150, 21);
            C(label117, null, "label117", 368, 35, 130, 18);
            C(label118, null, "label118", 504, 35, 130, 18);
            C(label119, null, "label119", 640, 35, 130, 18);
            C(label120, null, "label120", 776, 35, 130, 18);
            C(label160, null, "label160", 6, 62, 130, 18);
        }
    }
}
