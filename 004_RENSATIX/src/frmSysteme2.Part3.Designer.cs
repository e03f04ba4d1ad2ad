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
            pnlTestCourriel.Controls.Add(label233);
            pnlTestCourriel.Controls.Add(label232);
            pnlTestCourriel.Controls.Add(rdnCourrielTest);
            pnlTestCourriel.Controls.Add(rdnHoteSmtp);
            tabCourrielEnvoie.Controls.Add(pnlCourrielDefaut);
            pnlCourrielDefaut.Controls.Add(rdnCourrielDefaut);
            tabCourrielEnvoie.Controls.Add(pnlConfigurationSMTP);
            customTabCtrl5.Controls.Add(tabPageAdv5);
            tabPageAdv5.Controls.Add(pnlBonderetourClient);
            pnlBonderetourClient.Controls.Add(label148);
            pnlBonderetourClient.Controls.Add(label147);
            pnlBonderetourClient.Controls.Add(label146);
            pnlBonderetourClient.Controls.Add(label144);
            pnlBonderetourClient.Controls.Add(label143);
            pnlBonderetourClient.Controls.Add(label142);
            pnlBonderetourClient.Controls.Add(lblFactureRensatixSociete);
            pnlBonderetourClient.Controls.Add(nupSocieteFacture);
            pnlBonderetourClient.Controls.Add(nupTransaction);
            pnlBonderetourClient.Controls.Add(lblReferenceSociete);
            pnlBonderetourClient.Controls.Add(nupSocieteBonDeRequisition);
            pnlBonderetourClient.Controls.Add(lblBonDeRequisitionSociete);
            pnlBonderetourClient.Controls.Add(nupSocieteStock);
            pnlBonderetourClient.Controls.Add(lblStockSociete);
            pnlBonderetourClient.Controls.Add(nupSocieteBonDeCommande);
            pnlBonderetourClient.Controls.Add(nupSocieteAppelDeService);
            pnlBonderetourClient.Controls.Add(lblBonDeCommandeSociete);
            C(lblAppelServiceSociete, pnlBonderetourClient, "lblAppelServiceSociete", 6, 6, 130, 18, "Appel service societe");
            C(tabPageAdv6, customTabCtrl5, "tabPageAdv6", 0, 0, 0, 0);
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
            C(tabSolvaRia, customTabCtrl5, "tabSolvaRia", 0, 0, 0, 0, "Solva ria");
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
            C(label12, customPanel4, "label12", 6, 88, 130, 18);
            C(label10, customPanel4, "label10", 142, 88, 130, 18);
            C(label9, customPanel4, "label9", 278, 88, 130, 18);
            C(label3, customPanel4, "label3", 6, 112, 130, 18);
            C(label1, customPanel4, "label1", 142, 112, 130, 18);
            C(label23, customPanel4, "label23", 278, 112, 130, 18);
            C(dgvTelephonesCompagnies, customPanel4, "dgvTelephonesCompagnies", 6, 136, 560, 200);
            dgvTelephonesCompagnies.VirtualMode = true;
            Col(ColTypePhone, dgvTelephonesCompagnies, "ColTypePhone", "Type phone");
            Col(ColNumeroPhone, dgvTelephonesCompagnies, "ColNumeroPhone", "Numero phone");
            Col(ColPostePhone, dgvTelephonesCompagnies, "ColPostePhone", "Poste phone");
            Col(ColSupprimerPhone, dgvTelephonesCompagnies, "ColSupprimerPhone", "Supprimer phone");
            C(label15, customPanel4, "label15", 6, 342, 130, 18);
            C(txtSiteWebCompagnie, customPanel4, "txtSiteWebCompagnie", 142, 342, 130, 21);
            C(label14, customPanel4, "label14", 278, 342, 130, 18);
            C(txtCourrielCompagnie, customPanel4, "txtCourrielCompagnie", 6, 369, 130, 21);
            C(label13, customPanel4, "label13", 142, 369, 130, 18);
            C(cmbLangueCompagnie, customPanel4, "cmbLangueCompagnie", 278, 369, 150, 21);
            C(label11, customPanel4, "label11", 6, 396, 130, 18);
            C(txtCodePostalCompagnie, customPanel4, "txtCodePostalCompagnie", 142, 396, 130, 21);
            C(label8, customPanel4, "label8", 278, 396, 130, 18);
            C(cmbProvinceCompagnie, customPanel4, "cmbProvinceCompagnie", 6, 423, 150, 21);
            C(label7, customPanel4, "label7", 162, 423, 130, 18);
            C(cmbPaysCompagnie, customPanel4, "cmbPaysCompagnie", 6, 450, 150, 21);
            C(label6, customPanel4, "label6", 162, 450, 130, 18);
            C(txtVilleCompagnie, customPanel4, "txtVilleCompagnie", 298, 450, 130, 21);
            C(label5, customPanel4, "label5", 6, 477, 130, 18);
            C(txtAdresseCompagnie, customPanel4, "txtAdresseCompagnie", 6, 501, 300, 60);
            C(label4, customPanel4, "label4", 6, 567, 130, 18);
            C(txtNomCompagnie, customPanel4, "txtNomCompagnie", 142, 567, 130, 21);
            C(label2, customPanel4, "label2", 278, 567, 130, 18);
        }
    }
}
