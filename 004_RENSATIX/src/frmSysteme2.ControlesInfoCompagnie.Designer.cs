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
            // « Paramètres supplémentaires » et l'onglet du regroupement : un paramètre par rangée, sa légende devant son champ, les titres au-dessus ; les onglets défilent.
            C(tabPageAdv6, customTabCtrl5, "tabPageAdv6", 0, 0, 0, 0, "Paramètres supplémentaires");
            tabPageAdv6.AutoScroll = true;
            C(pnlDraveRia, tabPageAdv6, "pnlDraveRia", 6, 6, 590, 29);
            C(chkDrataRa, pnlDraveRia, "chkDrataRa", 6, 6, 300, 20, "Vendez-vous de la peinture DrataRa ?");
            C(btnDrataRaInfo, pnlDraveRia, "btnDrataRaInfo", 310, 3, 26, 23, "?");
            C(pnlBenjMoore, tabPageAdv6, "pnlBenjMoore", 6, 35, 590, 93);
            C(label196, pnlBenjMoore, "label196", 6, 6, 130, 20, "Représentant (OSR)");
            C(txtUsagerOSR, pnlBenjMoore, "txtUsagerOSR", 140, 6, 130, 21);
            C(btnRechercherUsager, pnlBenjMoore, "btnRechercherUsager", 274, 5, 26, 23, "...");
            C(btnInfoRepOSR, pnlBenjMoore, "btnInfoRepOSR", 304, 5, 26, 23, "?");
            C(lblNomRepresentantOSR, pnlBenjMoore, "lblNomRepresentantOSR", 334, 6, 250, 20);
            C(label195, pnlBenjMoore, "label195", 6, 35, 130, 20, "Numéro OSR");
            C(txtNumeroOSR, pnlBenjMoore, "txtNumeroOSR", 140, 35, 130, 21);
            C(btnOsrInfo, pnlBenjMoore, "btnOsrInfo", 274, 34, 26, 23, "?");
            C(label194, pnlBenjMoore, "label194", 6, 64, 130, 20, "Outlet");
            C(txtOutlet, pnlBenjMoore, "txtOutlet", 140, 64, 130, 21);
            C(btnInfoOutlet, pnlBenjMoore, "btnInfoOutlet", 274, 63, 26, 23, "?");
            C(paramSupervisor, tabPageAdv6, "paramSupervisor", 6, 134, 590, 550);
            C(lblLicence, paramSupervisor, "lblLicence", 6, 6, 488, 20, "Licence");
            C(lblLicenceComplete, paramSupervisor, "lblLicenceComplete", 6, 30, 200, 20, "Licence complète");
            C(txtLicenceComplete, paramSupervisor, "txtLicenceComplete", 210, 30, 130, 21);
            C(lblLicenceLite, paramSupervisor, "lblLicenceLite", 6, 55, 200, 20, "Licence lite");
            C(txtLicenceLite, paramSupervisor, "txtLicenceLite", 210, 55, 130, 21);
            C(label187, paramSupervisor, "label187", 6, 86, 488, 20, "Application mobile");
            C(label188, paramSupervisor, "label188", 6, 110, 200, 20, "Adresse IP");
            C(txtAdresseIP, paramSupervisor, "txtAdresseIP", 210, 110, 200, 21);
            C(label189, paramSupervisor, "label189", 6, 135, 200, 20, "Port");
            C(txtPort, paramSupervisor, "txtPort", 210, 135, 80, 21);
            C(label166, paramSupervisor, "label166", 6, 166, 488, 20, "Statut des services Windows");
            C(labStatutWebSvcHost, paramSupervisor, "labStatutWebSvcHost", 6, 190, 200, 20);
            C(btnStart, paramSupervisor, "btnStart", 210, 189, 110, 23, "Démarrer");
            C(btnRestart, paramSupervisor, "btnRestart", 324, 189, 110, 23, "Redémarrer");
            C(label168, paramSupervisor, "label168", 6, 216, 578, 20, "*** Les droits d'administrateur sont requis pour démarrer et redémarrer le service Windows.");
            C(label169, paramSupervisor, "label169", 6, 246, 488, 20, "Statut des événements MySQL");
            C(label167, paramSupervisor, "label167", 500, 246, 84, 20);
            C(dgvEvents, paramSupervisor, "dgvEvents", 6, 270, 314, 113);
            dgvEvents.VirtualMode = true;
            Col(ColNom, dgvEvents, "ColNom", "Nom");
            Col(ColInstalle, dgvEvents, "ColInstalle", "Installation");
            Col(ColActif, dgvEvents, "ColActif", "Statut");
            C(labSeparator, paramSupervisor, "labSeparator", 6, 391, 578, 2);
            C(label97, paramSupervisor, "label97", 6, 397, 488, 20);
            C(label100, paramSupervisor, "label100", 6, 421, 200, 20, "Numéro de compte ARC (T5018)");
            C(txtNoCompteARC, paramSupervisor, "txtNoCompteARC", 210, 421, 200, 21);
            C(lblNEQSociete, paramSupervisor, "lblNEQSociete", 6, 446, 200, 20);
            C(txtNEQ, paramSupervisor, "txtNEQ", 210, 446, 200, 21);
            C(lblLicenseRBQSociete, paramSupervisor, "lblLicenseRBQSociete", 6, 471, 200, 20, "Licence RBQ");
            C(txtRBQ, paramSupervisor, "txtRBQ", 210, 471, 200, 21);
            C(lblTPSSociete, paramSupervisor, "lblTPSSociete", 6, 496, 200, 20);
            C(txtTPS, paramSupervisor, "txtTPS", 210, 496, 200, 21);
            C(lblTVPSociete, paramSupervisor, "lblTVPSociete", 6, 521, 200, 20);
            C(txtTVP, paramSupervisor, "txtTVP", 210, 521, 200, 21);
            C(tabSolvaRia, customTabCtrl5, "tabSolvaRia", 0, 0, 0, 0, "Solvaria");
            tabSolvaRia.AutoScroll = true;
            C(label192, tabSolvaRia, "label192", 6, 6, 230, 20, "Clé d'activation du regroupement");
            C(txtIdentifiantRensatix, tabSolvaRia, "txtIdentifiantRensatix", 240, 6, 250, 21);
            C(btnInfoClientRensatix, tabSolvaRia, "btnInfoClientRensatix", 494, 5, 26, 23, "?");
            C(btnRequestActivationKey, tabSolvaRia, "btnRequestActivationKey", 240, 33, 280, 23, "Envoyer une demande de clé d'activation");
            C(btnChampsASynchroniser, tabSolvaRia, "btnChampsASynchroniser", 6, 68, 360, 23, "Gérer les informations synchronisées par catégorie");
            C(btnExclureFournisseur, tabSolvaRia, "btnExclureFournisseur", 6, 97, 360, 23, "Exclure des fournisseurs de la synchronisation");
            C(btnReferencement, tabSolvaRia, "btnReferencement", 6, 126, 160, 23, "Référencement");
            C(btnConsentementPartageSolvaria, tabSolvaRia, "btnConsentementPartageSolvaria", 6, 155, 400, 23, "Consentement - Partage des données avec le siège social");
            C(label191, tabSolvaRia, "label191", 410, 155, 174, 20);
            C(label190, tabSolvaRia, "label190", 6, 192, 300, 20, "Historique des mises à jour");
            C(btnForcerUpdate, tabSolvaRia, "btnForcerUpdate", 310, 190, 280, 23, "Synchroniser les mises à jour en attente");
            C(dgvFichiers, tabSolvaRia, "dgvFichiers", 6, 219, 600, 324);
            dgvFichiers.VirtualMode = true;
            Col(ColNumero, dgvFichiers, "ColNumero", "Numéro");
            Col(ColDate, dgvFichiers, "ColDate", "Date");
            Col(ColFichier, dgvFichiers, "ColFichier", "Fichier");
            Col(ColType, dgvFichiers, "ColType", "Type");
            C(customPanel4, tabSolvaRia, "customPanel4", 6, 549, 590, 64);
            C(label86, customPanel4, "label86", 6, 6, 280, 20, "Répertoire des fichiers Solvaria téléchargés");
            C(btnRepertoireSolvaRia, customPanel4, "btnRepertoireSolvaRia", 290, 5, 26, 23, "...");
            C(lblRepertoireSolvaRia, customPanel4, "lblRepertoireSolvaRia", 320, 6, 264, 20);
            C(label161, customPanel4, "label161", 6, 35, 280, 20, "Répertoire des fichiers CTRL");
            C(btnRepertoireCTRL, customPanel4, "btnRepertoireCTRL", 290, 34, 26, 23, "...");
            C(lblRepertoireCTRL, customPanel4, "lblRepertoireCTRL", 320, 35, 264, 20);
            C(label85, customPanel4, "label85", 6, 60, 0, 0);
            C(label162, customPanel4, "label162", 6, 60, 0, 0);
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
