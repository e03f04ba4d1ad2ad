// Bloc Designer de frmSysteme2 : InitializeComponentPart3 (manquant), les contrôles que le code utilise, disposés simplement et reliés à leurs gestionnaires.
using System.Drawing;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX.CustomCtrl;

namespace RENSATIX
{
    partial class frmSysteme2
    {
        private System.Windows.Forms.Panel pnlDraveRia = new System.Windows.Forms.Panel();

        private static T C<T>(T c, Control parent, string name, int x, int y, int w, int h, string text = null) where T : Control
        {
            c.Name = name; c.Location = new Point(x, y); c.Size = new Size(w, h);
            if (text != null) c.Text = text;
            parent?.Controls.Add(c);
            return c;
        }

        private static T Col<T>(T c, DataGridView g, string name, string header) where T : DataGridViewColumn
        {
            c.Name = name; c.HeaderText = header;
            g?.Columns.Add(c);
            return c;
        }

        private static void Cols(DataGridView g, params string[] noms) { foreach (var n in noms) g.Columns.Add(n, n); }

        private void InitializeComponentPart3()
        {
            qitmQuitter.Title = "Quitter";
            qitmAnnuler.Title = "Annuler";
            qitmEnregistrer.Title = "Enregistrer";
            customTabCtrl1.Controls.Add(tabInfoCompagnie);
            tabInfoCompagnie.Controls.Add(btnInfoNomAbrege);
            tabInfoCompagnie.Controls.Add(label234);
            tabInfoCompagnie.Controls.Add(label90);
            tabInfoCompagnie.Controls.Add(txtNomAbrege);
            tabInfoCompagnie.Controls.Add(label94);
            tabInfoCompagnie.Controls.Add(customTabCtrl5);
            customTabCtrl5.Controls.Add(tabCourrielEnvoie);
            tabCourrielEnvoie.Controls.Add(pnlTestCourriel);
            tabCourrielEnvoie.Controls.Add(pnlCourrielDefaut);
            tabCourrielEnvoie.Controls.Add(pnlConfigurationSMTP);
            customTabCtrl5.Controls.Add(tabPageAdv5);
            tabPageAdv5.Controls.Add(pnlBonderetourClient);
            C(lblAppelServiceSociete, tabPageAdv5, "lblAppelServiceSociete", 20, 88, 170, 18, "Appel de service");
            C(lblBonDeCommandeSociete, tabPageAdv5, "lblBonDeCommandeSociete", 20, 121, 170, 18, "Bon de commande");
            C(tabPageAdv6, customTabCtrl5, "tabPageAdv6", 0, 0, 0, 0, "Paramètres supplémentaires");
            C(pnlBenjMoore, tabPageAdv6, "pnlBenjMoore", 6, 6, 312, 61, "Benj moore");
            C(btnRechercherUsager, pnlBenjMoore, "btnRechercherUsager", 6, 6, 26, 23, "Rechercher usager");
            C(label196, pnlBenjMoore, "label196", 38, 6, 130, 18);
            C(label195, pnlBenjMoore, "label195", 174, 6, 130, 18);
            C(label194, pnlBenjMoore, "label194", 6, 35, 130, 18);
            C(paramSupervisor, tabPageAdv6, "paramSupervisor", 6, 73, 574, 506);
            C(txtLicenceComplete, paramSupervisor, "txtLicenceComplete", 6, 6, 130, 21);
            C(lblLicenceComplete, paramSupervisor, "lblLicenceComplete", 142, 6, 130, 18, "Licence complete");
            C(txtLicenceLite, paramSupervisor, "txtLicenceLite", 278, 6, 130, 21);
            C(lblLicence, paramSupervisor, "lblLicence", 6, 33, 130, 18, "Licence");
            C(lblLicenceLite, paramSupervisor, "lblLicenceLite", 142, 33, 130, 18, "Licence lite");
            C(txtPort, paramSupervisor, "txtPort", 278, 33, 130, 21);
            C(label189, paramSupervisor, "label189", 6, 60, 130, 18);
            C(txtAdresseIP, paramSupervisor, "txtAdresseIP", 142, 60, 130, 21);
            C(label188, paramSupervisor, "label188", 278, 60, 130, 18);
            C(label187, paramSupervisor, "label187", 6, 87, 130, 18);
            C(label166, paramSupervisor, "label166", 142, 87, 130, 18);
            C(label169, paramSupervisor, "label169", 278, 87, 130, 18);
            C(label167, paramSupervisor, "label167", 6, 111, 130, 18);
            C(dgvEvents, paramSupervisor, "dgvEvents", 6, 135, 560, 200);
            dgvEvents.VirtualMode = true;
            Col(ColNom, dgvEvents, "ColNom", "Nom");
            Col(ColInstalle, dgvEvents, "ColInstalle", "Installe");
            Col(ColActif, dgvEvents, "ColActif", "Actif");
            C(labStatutWebSvcHost, paramSupervisor, "labStatutWebSvcHost", 6, 341, 130, 18);
            C(label168, paramSupervisor, "label168", 142, 341, 130, 18);
            C(btnStart, paramSupervisor, "btnStart", 278, 341, 110, 23, "Start");
            C(btnRestart, paramSupervisor, "btnRestart", 6, 370, 110, 23, "Restart");
            C(labSeparator, paramSupervisor, "labSeparator", 122, 370, 130, 18);
            C(label97, paramSupervisor, "label97", 258, 370, 130, 18);
            C(txtNoCompteARC, paramSupervisor, "txtNoCompteARC", 6, 399, 130, 21);
            C(label100, paramSupervisor, "label100", 142, 399, 130, 18);
            C(txtNEQ, paramSupervisor, "txtNEQ", 278, 399, 130, 21);
            C(lblNEQSociete, paramSupervisor, "lblNEQSociete", 6, 426, 130, 18, "Neqsociete");
            C(txtRBQ, paramSupervisor, "txtRBQ", 142, 426, 130, 21);
            C(txtTVP, paramSupervisor, "txtTVP", 278, 426, 130, 21);
            C(lblLicenseRBQSociete, paramSupervisor, "lblLicenseRBQSociete", 6, 453, 130, 18, "License rbqsociete");
            C(lblTVPSociete, paramSupervisor, "lblTVPSociete", 142, 453, 130, 18, "Tvpsociete");
            C(lblTPSSociete, paramSupervisor, "lblTPSSociete", 278, 453, 130, 18, "Tpssociete");
            C(txtTPS, paramSupervisor, "txtTPS", 6, 477, 130, 21);
            C(pnlDraveRia, tabPageAdv6, "pnlDraveRia", 6, 585, 396, 124, "Drave ria");
            C(btnDrataRaInfo, pnlDraveRia, "btnDrataRaInfo", 6, 6, 110, 23, "Drata ra info");
            C(chkDrataRa, pnlDraveRia, "chkDrataRa", 122, 6, 200, 20, "Drata ra");
            C(btnInfoRepOSR, pnlDraveRia, "btnInfoRepOSR", 6, 35, 110, 23, "Info rep osr");
            C(lblNomRepresentantOSR, pnlDraveRia, "lblNomRepresentantOSR", 122, 35, 130, 18, "Nom representant osr");
            C(txtUsagerOSR, pnlDraveRia, "txtUsagerOSR", 258, 35, 130, 21);
            C(txtNumeroOSR, pnlDraveRia, "txtNumeroOSR", 6, 64, 130, 21);
            C(btnOsrInfo, pnlDraveRia, "btnOsrInfo", 142, 64, 110, 23, "Osr info");
            C(txtOutlet, pnlDraveRia, "txtOutlet", 258, 64, 130, 21);
            C(btnInfoOutlet, pnlDraveRia, "btnInfoOutlet", 6, 93, 110, 23, "Info outlet");
            C(tabSolvaRia, customTabCtrl5, "tabSolvaRia", 0, 0, 0, 0, "Solvaria");
            C(btnChampsASynchroniser, tabSolvaRia, "btnChampsASynchroniser", 6, 6, 110, 23, "Champs asynchroniser");
            C(btnReferencement, tabSolvaRia, "btnReferencement", 122, 6, 110, 23, "Referencement");
            C(btnExclureFournisseur, tabSolvaRia, "btnExclureFournisseur", 238, 6, 110, 23, "Exclure fournisseur");
            C(btnConsentementPartageSolvaria, tabSolvaRia, "btnConsentementPartageSolvaria", 6, 35, 110, 23, "Consentement partage solvaria");
            C(btnForcerUpdate, tabSolvaRia, "btnForcerUpdate", 122, 35, 110, 23, "Forcer update");
            C(label190, tabSolvaRia, "label190", 238, 35, 130, 18);
            C(dgvFichiers, tabSolvaRia, "dgvFichiers", 6, 64, 560, 200);
            dgvFichiers.VirtualMode = true;
            Col(ColNumero, dgvFichiers, "ColNumero", "Numero");
            Col(ColDate, dgvFichiers, "ColDate", "Date");
            Col(ColFichier, dgvFichiers, "ColFichier", "Fichier");
            Col(ColType, dgvFichiers, "ColType", "Type");
            C(label191, tabSolvaRia, "label191", 6, 270, 130, 18);
            C(label192, tabSolvaRia, "label192", 142, 270, 130, 18);
            C(txtIdentifiantRensatix, tabSolvaRia, "txtIdentifiantRensatix", 6, 294, 130, 21);
            C(btnInfoClientRensatix, tabSolvaRia, "btnInfoClientRensatix", 142, 294, 110, 23, "Info client rensatix");
            C(customPanel4, tabSolvaRia, "customPanel4", 6, 323, 574, 596);
            C(label86, customPanel4, "label86", 6, 6, 130, 18);
            C(btnRepertoireCTRL, customPanel4, "btnRepertoireCTRL", 142, 6, 110, 23, "Repertoire ctrl");
            C(label85, customPanel4, "label85", 258, 6, 130, 18);
            C(lblRepertoireCTRL, customPanel4, "lblRepertoireCTRL", 6, 35, 130, 18, "Repertoire ctrl");
            C(lblRepertoireSolvaRia, customPanel4, "lblRepertoireSolvaRia", 142, 35, 130, 18, "Repertoire solva ria");
            C(label161, customPanel4, "label161", 278, 35, 130, 18);
            C(btnRepertoireSolvaRia, customPanel4, "btnRepertoireSolvaRia", 6, 59, 110, 23, "Repertoire solva ria");
            C(label162, customPanel4, "label162", 122, 59, 130, 18);
            C(btnRequestActivationKey, customPanel4, "btnRequestActivationKey", 258, 59, 110, 23, "Request activation key");
            // Les champs de la société sont sur l'onglet « Info de la société » (InitializeComponentPart2 les y ajoute), à gauche des sous-onglets.
            C(label2, tabInfoCompagnie, "label2", 20, 17, 85, 18, "Nom");
            C(txtNomCompagnie, tabInfoCompagnie, "txtNomCompagnie", 108, 14, 300, 21);
            C(label4, tabInfoCompagnie, "label4", 20, 77, 85, 18, "Adresse");
            C(txtAdresseCompagnie, tabInfoCompagnie, "txtAdresseCompagnie", 108, 74, 300, 45);
            C(label5, tabInfoCompagnie, "label5", 20, 131, 85, 18, "Ville");
            C(txtVilleCompagnie, tabInfoCompagnie, "txtVilleCompagnie", 108, 128, 300, 21);
            C(label6, tabInfoCompagnie, "label6", 20, 161, 85, 18, "Pays");
            C(cmbPaysCompagnie, tabInfoCompagnie, "cmbPaysCompagnie", 108, 158, 200, 21);
            C(label7, tabInfoCompagnie, "label7", 20, 191, 85, 18, "Province / État");
            C(cmbProvinceCompagnie, tabInfoCompagnie, "cmbProvinceCompagnie", 108, 188, 200, 21);
            C(label8, tabInfoCompagnie, "label8", 20, 221, 85, 18, "Code postal");
            C(txtCodePostalCompagnie, tabInfoCompagnie, "txtCodePostalCompagnie", 108, 218, 100, 21);
            C(label11, tabInfoCompagnie, "label11", 20, 251, 85, 18, "Langue");
            C(cmbLangueCompagnie, tabInfoCompagnie, "cmbLangueCompagnie", 108, 248, 150, 21);
            C(label13, tabInfoCompagnie, "label13", 20, 281, 85, 18, "Courriel");
            C(txtCourrielCompagnie, tabInfoCompagnie, "txtCourrielCompagnie", 108, 278, 300, 21);
            C(label14, tabInfoCompagnie, "label14", 20, 311, 85, 18, "Site web");
            C(txtSiteWebCompagnie, tabInfoCompagnie, "txtSiteWebCompagnie", 108, 308, 300, 21);
            C(label15, tabInfoCompagnie, "label15", 20, 341, 85, 18, "Téléphones");
            C(dgvTelephonesCompagnies, tabInfoCompagnie, "dgvTelephonesCompagnies", 20, 361, 395, 125);
            dgvTelephonesCompagnies.VirtualMode = true;
            Col(ColTypePhone, dgvTelephonesCompagnies, "ColTypePhone", "Type");
            Col(ColNumeroPhone, dgvTelephonesCompagnies, "ColNumeroPhone", "Numéro");
            Col(ColPostePhone, dgvTelephonesCompagnies, "ColPostePhone", "Poste");
            Col(ColSupprimerPhone, dgvTelephonesCompagnies, "ColSupprimerPhone", "");
            // Les astérisques des champs obligatoires, comme label90 devant le nom abrégé.
            C(label12, tabInfoCompagnie, "label12", 3, 15, 15, 18, "*").ForeColor = Color.FromArgb(192, 0, 0);
            C(label10, tabInfoCompagnie, "label10", 3, 75, 15, 18, "*").ForeColor = Color.FromArgb(192, 0, 0);
            C(label9, tabInfoCompagnie, "label9", 3, 129, 15, 18, "*").ForeColor = Color.FromArgb(192, 0, 0);
            C(label3, tabInfoCompagnie, "label3", 3, 159, 15, 18, "*").ForeColor = Color.FromArgb(192, 0, 0);
            C(label1, tabInfoCompagnie, "label1", 3, 189, 15, 18, "*").ForeColor = Color.FromArgb(192, 0, 0);
            C(label23, tabInfoCompagnie, "label23", 3, 219, 15, 18, "*").ForeColor = Color.FromArgb(192, 0, 0);
        }
    }
}
