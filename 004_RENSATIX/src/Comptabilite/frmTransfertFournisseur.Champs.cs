using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENSATIX.Comptabilite
{
    public partial class frmTransfertFournisseur : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
#if false // déjà déclaré dans frmTransfertFournisseur.cs
        List<Fournisseur.Transfert.Facture> lstFactures;
        List<Fournisseur.Transfert.Paiement> lstPaiements;
        List<Fournisseur.Transfert.Inscription> lstInscriptions;
        List<Fournisseur.Transfert.GrandLivre> lstGrandLivre;
        private ControlesRensatix.ChoixDate dtpInscription;
        private RadioButton rdnTransfererSelonDate;
        private Label lblPeriode;
        private ComboBox cmbPeriode;
        private Label label3;
        private ComboBox cmbExercice;
        private Label label2;
        private RadioButton rdnTransfererSelonPeriode;
        private RadioButton rdnEcritureSommaire;
        private CustomCtrl.CustomTabCtrl customTabCtrl1;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabListeFactures;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabListePaiements;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabInscriptions;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabGrandLivre;
        private CustomCtrl.CustomDataGridView dgvFactures;
        private CustomCtrl.CustomDataGridView dgvPaiements;
        private CustomCtrl.CustomDataGridView dgvInscriptions;
        private DataGridViewTextBoxColumn ColPayableInscription;
        private DataGridViewTextBoxColumn ColTypeInscription;
        private DataGridViewTextBoxColumn ColNumeroInscription;
        private DataGridViewTextBoxColumn ColDateInscription;
        private DataGridViewTextBoxColumn ColFournisseurInscription;
        private DataGridViewTextBoxColumn ColNumeroCompteInscription;
        private DataGridViewTextBoxColumn ColCompteInscription;
        private DataGridViewTextBoxColumn ColMontantInscription;
        private DataGridViewTextBoxColumn ColDeviseInscription;
        private CustomCtrl.CustomDataGridView dgvGrandLivre;
        private DataGridViewTextBoxColumn ColCompteGL;
        private ComboBox cmbTypeFacture;
        private ComboBox cmbDeviseFacture;
        private TextBox txtTotal;
        private TextBox txtTaxe2;
        private TextBox txtTaxe1;
        private TextBox txtEscompte;
        private TextBox txtTransport;
        private TextBox txtSousTotal;
        private TextBox txtFournisseurFacture;
        private TextBox txtReferenceFacture;
        private TextBox txtDateFacture;
        private TextBox txtFacture;
        private ComboBox cmbPayableFacture;
        private Label label5;
        private TextBox txtUsagerPaiement;
        private ComboBox cmbModePaiement;
        private ComboBox cmbDevisePaiement;
        private TextBox txtEscomptePaiement;
        private TextBox txtMontantPaiement;
        private TextBox txtDatePayePaiement;
        private TextBox txtFacturePaiement;
        private TextBox txtFournisseurPaiement;
        private TextBox txtNumeroPaiement;
        private ComboBox cmbTypePaiement;
        private ComboBox cmbPayablePaiement;
        private Label label6;
        private CheckBox chkInclureGainsPertes;
        private Label label4;
        private CheckBox chkInclurePaiementDepot;
        private DataGridViewTextBoxColumn ColPayablePaiement;
        private DataGridViewTextBoxColumn ColTypePaiement;
        private DataGridViewTextBoxColumn ColNumeroPaiement;
        private DataGridViewTextBoxColumn ColFournisseurPaiement;
        private DataGridViewTextBoxColumn ColFacturePaiement;
        private DataGridViewTextBoxColumn ColDatePayePaiement;
        private DataGridViewTextBoxColumn ColMontantPaiement;
        private DataGridViewTextBoxColumn ColEscomptePaiement;
        private DataGridViewTextBoxColumn ColDevisePaiement;
        private DataGridViewTextBoxColumn ColModePaiement;
        private DataGridViewTextBoxColumn ColUsagerPaiement;
        private CheckBox chkInclureFactureCredit;
        private ComboBox cmbDeviseInscription;
        private TextBox txtMontantInscription;
        private TextBox txtCompteInscription;
        private TextBox txtNumeroCompteInscription;
        private TextBox txtFournisseurInscription;
        private TextBox txtDateInscription;
        private TextBox txtNumeroInscription;
        private ComboBox cmbTypeInscription;
        private ComboBox cmbPayableInscription;
        private Label label8;
        private Qios.DevSuite.Components.QMenuItem qitmTransfererSeulementFacture;
        private Qios.DevSuite.Components.QMenuItem qitmTransfererSeulementPaiement;
        private DataGridViewTextBoxColumn ColPayableFacture;
        private DataGridViewTextBoxColumn ColTypeFacture;
        private DataGridViewTextBoxColumn ColNumeroFacture;
        private DataGridViewTextBoxColumn ColDateFacture;
        private DataGridViewTextBoxColumn ColReferenceFacture;
        private DataGridViewTextBoxColumn ColFournisseurFacture;
        private DataGridViewTextBoxColumn ColSousTotalFacture;
        private DataGridViewTextBoxColumn ColTransportFacture;
        private DataGridViewTextBoxColumn ColEscompteFacture;
        private DataGridViewTextBoxColumn ColTPSFacture;
        private DataGridViewTextBoxColumn ColTVPFacture;
        private DataGridViewTextBoxColumn ColTotalFacture;
        private DataGridViewTextBoxColumn ColDeviseFacture;
        private ComboBox cmbSuccursale;
        private System.ComponentModel.IContainer components;
#endif

        /// <summary>
        /// Each editor above the grid is sized to its column width minus 2 and placed 2 pixels
        /// after the previous editor. Its column of 100 pixels gives an editor 98 wide, so the next
        /// one starts 100 pixels further on and the editors stay lined up with the column borders.
        /// Each Location reads the one set just before it, so the statements must stay in this
        /// order: moving one line shifts every editor to its right.
        /// </summary>
        private void frmTransfertFournisseur_SizeChanged(object sender, EventArgs e)
        {
            //Mise à jour de la largeur de la ligne de saisie si il y a eu un changement
            if (cmbPayableFacture.Visible) cmbPayableFacture.Width = (dgvFactures.Columns["ColPayableFacture"].Width - 2);
            // When the payable combo is hidden, the type combo takes its place at x = 0. The
            // combos sit at y 14 rather than 16 so that their taller box lines up with the text
            // boxes.
            cmbTypeFacture.Width = (dgvFactures.Columns["ColTypeFacture"].Width - 2);
            if (cmbPayableFacture.Visible) cmbTypeFacture.Location = new System.Drawing.Point(cmbPayableFacture.Location.X + cmbPayableFacture.Width + 2, 14);
            else cmbTypeFacture.Location = new System.Drawing.Point(0, 14);
            txtFacture.Width = (dgvFactures.Columns["ColNumeroFacture"].Width - 2);
            txtFacture.Location = new System.Drawing.Point(cmbTypeFacture.Location.X + cmbTypeFacture.Width + 2, 16);
            txtDateFacture.Width = (dgvFactures.Columns["ColDateFacture"].Width - 2);
            txtDateFacture.Location = new System.Drawing.Point(txtFacture.Location.X + txtFacture.Width + 2, 16);
            txtReferenceFacture.Width = (dgvFactures.Columns["ColReferenceFacture"].Width - 2);
            txtReferenceFacture.Location = new System.Drawing.Point(txtDateFacture.Location.X + txtDateFacture.Width + 2, 16);
            txtFournisseurFacture.Width = (dgvFactures.Columns["ColFournisseurFacture"].Width - 2);
            txtFournisseurFacture.Location = new System.Drawing.Point(txtReferenceFacture.Location.X + txtReferenceFacture.Width + 2, 16);
            txtSousTotal.Width = (dgvFactures.Columns["ColSousTotalFacture"].Width - 2);
            txtSousTotal.Location = new System.Drawing.Point(txtFournisseurFacture.Location.X + txtFournisseurFacture.Width + 2, 16);
            txtTransport.Width = (dgvFactures.Columns["ColTransportFacture"].Width - 2);
            txtTransport.Location = new System.Drawing.Point(txtSousTotal.Location.X + txtSousTotal.Width + 2, 16);
            txtEscompte.Width = (dgvFactures.Columns["ColEscompteFacture"].Width - 2);
            txtEscompte.Location = new System.Drawing.Point(txtTransport.Location.X + txtTransport.Width + 2, 16);
            txtTaxe1.Width = (dgvFactures.Columns["ColTPSFacture"].Width - 2);
            txtTaxe1.Location = new System.Drawing.Point(txtEscompte.Location.X + txtEscompte.Width + 2, 16);
            txtTaxe2.Width = (dgvFactures.Columns["ColTVPFacture"].Width - 2);
            txtTaxe2.Location = new System.Drawing.Point(txtTaxe1.Location.X + txtTaxe1.Width + 2, 16);
            txtTotal.Width = (dgvFactures.Columns["ColTotalFacture"].Width - 2);
            txtTotal.Location = new System.Drawing.Point(txtTaxe2.Location.X + txtTaxe2.Width + 2, 16);
            // The currency combo is laid out only when visible. It is the last editor in the row,
            // so skipping it moves nothing else.
            if (cmbDeviseFacture.Visible)
            {
                cmbDeviseFacture.Width = (dgvFactures.Columns["ColDeviseFacture"].Width - 2);
                cmbDeviseFacture.Location = new System.Drawing.Point(txtTotal.Location.X + txtTotal.Width + 2, 14);
            }

            // The payment row follows the same chain as the invoice row, with combos at y 15 and
            // text boxes at y 17.
            if (cmbPayablePaiement.Visible) cmbPayablePaiement.Width = (dgvPaiements.Columns["ColPayablePaiement"].Width - 2);
            cmbTypePaiement.Width = (dgvPaiements.Columns["ColTypePaiement"].Width - 2);
            if (cmbPayablePaiement.Visible) cmbTypePaiement.Location = new System.Drawing.Point(cmbPayablePaiement.Location.X + cmbPayablePaiement.Width + 2, 15);
            else cmbTypePaiement.Location = new System.Drawing.Point(0, 15);
            txtNumeroPaiement.Width = (dgvPaiements.Columns["ColNumeroPaiement"].Width - 2);
            txtNumeroPaiement.Location = new System.Drawing.Point(cmbTypePaiement.Location.X + cmbTypePaiement.Width + 2, 17);
            txtFournisseurPaiement.Width = (dgvPaiements.Columns["ColFournisseurPaiement"].Width - 2);
            txtFournisseurPaiement.Location = new System.Drawing.Point(txtNumeroPaiement.Location.X + txtNumeroPaiement.Width + 2, 17);
            txtFacturePaiement.Width = (dgvPaiements.Columns["ColFacturePaiement"].Width - 2);
            txtFacturePaiement.Location = new System.Drawing.Point(txtFournisseurPaiement.Location.X + txtFournisseurPaiement.Width + 2, 17);
            txtDatePayePaiement.Width = (dgvPaiements.Columns["ColDatePayePaiement"].Width - 2);
            txtDatePayePaiement.Location = new System.Drawing.Point(txtFacturePaiement.Location.X + txtFacturePaiement.Width + 2, 17);
            txtMontantPaiement.Width = (dgvPaiements.Columns["ColMontantPaiement"].Width - 2);
            txtMontantPaiement.Location = new System.Drawing.Point(txtDatePayePaiement.Location.X + txtDatePayePaiement.Width + 2, 17);
            txtEscomptePaiement.Width = (dgvPaiements.Columns["ColEscomptePaiement"].Width - 2);
            txtEscomptePaiement.Location = new System.Drawing.Point(txtMontantPaiement.Location.X + txtMontantPaiement.Width + 2, 17);
            // The mode combo follows the currency combo when that combo is shown, otherwise it
            // follows the discount box directly. The user box is placed after the mode combo, so
            // the mode combo must be positioned first.
            if(cmbDevisePaiement.Visible)
            {
                cmbDevisePaiement.Width = (dgvPaiements.Columns["ColDevisePaiement"].Width - 2);
                cmbDevisePaiement.Location = new System.Drawing.Point(txtEscomptePaiement.Location.X + txtEscomptePaiement.Width + 2, 17);
                cmbModePaiement.Width = (dgvPaiements.Columns["ColModePaiement"].Width - 2);
                cmbModePaiement.Location = new System.Drawing.Point(cmbDevisePaiement.Location.X + cmbDevisePaiement.Width + 2, 17);
            }
            else
            {
                cmbModePaiement.Width = (dgvPaiements.Columns["ColModePaiement"].Width - 2);
                cmbModePaiement.Location = new System.Drawing.Point(txtEscomptePaiement.Location.X + txtEscomptePaiement.Width + 2, 17);
            }
            txtUsagerPaiement.Width = (dgvPaiements.Columns["ColUsagerPaiement"].Width - 2);
            txtUsagerPaiement.Location = new System.Drawing.Point(cmbModePaiement.Location.X + cmbModePaiement.Width + 2, 17);

            // The entries row uses the same chain, with combos at y 28 and text boxes at y 30,
            // lower than the other rows.
            if (cmbPayableInscription.Visible) cmbPayableInscription.Width = (dgvInscriptions.Columns["ColPayableInscription"].Width - 2);
            cmbTypeInscription.Width = (dgvInscriptions.Columns["ColTypeInscription"].Width - 2);
            if (cmbPayableInscription.Visible) cmbTypeInscription.Location = new System.Drawing.Point(cmbPayableInscription.Location.X + cmbPayableInscription.Width + 2, 28);
            else cmbTypeInscription.Location = new System.Drawing.Point(0, 28);
            txtNumeroInscription.Width = (dgvInscriptions.Columns["ColNumeroInscription"].Width - 2);
            txtNumeroInscription.Location = new System.Drawing.Point(cmbTypeInscription.Location.X + cmbTypeInscription.Width + 2, 30);
            txtDateInscription.Width = (dgvInscriptions.Columns["ColDateInscription"].Width - 2);
            txtDateInscription.Location = new System.Drawing.Point(txtNumeroInscription.Location.X + txtNumeroInscription.Width + 2, 30);
            txtFournisseurInscription.Width = (dgvInscriptions.Columns["ColFournisseurInscription"].Width - 2);
            txtFournisseurInscription.Location = new System.Drawing.Point(txtDateInscription.Location.X + txtDateInscription.Width + 2, 30);
            txtNumeroCompteInscription.Width = (dgvInscriptions.Columns["ColNumeroCompteInscription"].Width - 2);
            txtNumeroCompteInscription.Location = new System.Drawing.Point(txtFournisseurInscription.Location.X + txtFournisseurInscription.Width + 2, 30);
            txtCompteInscription.Width = (dgvInscriptions.Columns["ColCompteInscription"].Width - 2);
            txtCompteInscription.Location = new System.Drawing.Point(txtNumeroCompteInscription.Location.X + txtNumeroCompteInscription.Width + 2, 30);
            txtMontantInscription.Width = (dgvInscriptions.Columns["ColMontantInscription"].Width - 2);
            txtMontantInscription.Location = new System.Drawing.Point(txtCompteInscription.Location.X + txtCompteInscription.Width + 2, 30);
            if (cmbDeviseInscription.Visible)
            {
                cmbDeviseInscription.Width = (dgvInscriptions.Columns["ColDeviseInscription"].Width - 2);
                cmbDeviseInscription.Location = new System.Drawing.Point(txtMontantInscription.Location.X + txtMontantInscription.Width + 2, 28);
            }

            //label5
            label5.Location = new System.Drawing.Point(txtDateFacture.Location.X + 4, 3);
            //label6
            label6.Location = new System.Drawing.Point(txtDatePayePaiement.Location.X + 4, 3);
            //label8
            label8.Location = new System.Drawing.Point(txtDateInscription.Location.X + 4, 19);
        }
        /// <summary>
        /// The report receives only the detail lines, so subtotal or other non-detail lines shown
        /// in the grid are left out of the printout. A null or empty list returns before any report
        /// or print window is created.
        /// </summary>
        private void btnImprimerListeFactures_Click(object sender, EventArgs e)
        {
            if (lstFactures == null || !(lstFactures.Count > 0)) return;

            Cursor = Cursors.AppStarting;
            // The company name is copied into the header only when company info is returned. The
            // period shown is the entry date picker's date, whatever transfer mode is selected.
            Entites.Parametre.InfoCompagnie org_info = new Entites.Parametre.InfoCompagnie(null, null, true);
            Rapports.ReportHeader rpth = new Rapports.ReportHeader();
            if (org_info != null) rpth.Company = org_info.Nom;
            rpth.FromDate = dtpInscription.Date;
            if (Langue.IsAnglais()) rpth.Title = "LIST OF INVOICES - SUPPLIER";//"Liste des factures - Fournisseur"
            else rpth.Title = "LISTE DES FACTURES - FOURNISSEUR";

            var rpt = new XtraRapportFournisseur.XtraListeFacture(rpth, lstFactures.FindAll(f => f.TypeDeLigne == Fournisseur.Transfert.Facture.TypeLigne.detail));
            rpt.DisableGroupOrder();
            rpt.CreateDocument();

            frmPrint frmP = new frmPrint(rpt);
            frmP.Show();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The click is ignored on the header row (index -1), on the row headers (column -1),
        /// beyond the list, and on non-detail lines. The row index is used directly as an index
        /// into lstGrandLivre, so the grid rows must stay in the same order as that list.
        /// </summary>
        private void dgvGrandLivre_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!(e.RowIndex > -1 && e.RowIndex < lstGrandLivre.Count && e.ColumnIndex > -1 && lstGrandLivre[e.RowIndex].TypeDeLigne == Fournisseur.Transfert.GrandLivre.TypeLigne.detail)) return;

            if(dgvGrandLivre.Columns[e.ColumnIndex].Name == "ColCompteGL")
            {
                //Desactiver l'évènement de changement de texte car sinon la vue par datagridview change avant que l'onglet de compte fournisseur prend le focus
                txtNumeroCompteInscription.TextChanged -= TextChangedEvent;
                //On va chercher le numéro du compte
                txtNumeroCompteInscription.Text = lstGrandLivre[e.RowIndex].NumeroCompte;
                //Retour l'événement de changement de texte comme il était avant
                txtNumeroCompteInscription.TextChanged += TextChangedEvent;

                //On sélectionne l'onglet des inscriptions
                customTabCtrl1.SelectedTab = tabInscriptions;
            }
        }

        /// <summary>
        /// Same layout as the invoice list: only detail payment lines are printed, and a null or
        /// empty list prints nothing.
        /// </summary>
        private void btnImprimerListePaiements_Click(object sender, EventArgs e)
        {
            if (lstPaiements == null || !(lstPaiements.Count > 0)) return;

            Cursor = Cursors.AppStarting;
            Entites.Parametre.InfoCompagnie org_info = new Entites.Parametre.InfoCompagnie(null, null, true);
            Rapports.ReportHeader rpth = new Rapports.ReportHeader();
            if (org_info != null) rpth.Company = org_info.Nom;
            rpth.FromDate = dtpInscription.Date;
            if (Langue.IsAnglais()) rpth.Title = "LIST OF PAYMENTS - SUPPLIER";//"Liste des paiements - Fournisseur"
            else rpth.Title = "LISTE DES PAIEMENTS - FOURNISSEUR";

            var rpt = new XtraRapportFournisseur.XtraListePaiement(rpth, lstPaiements.FindAll(p => p.TypeDeLigne == Fournisseur.Transfert.Paiement.TypeLigne.detail));
            rpt.DisableSortOrder();
            rpt.CreateDocument();

            frmPrint frmP = new frmPrint(rpt);
            frmP.Show();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only detail entry lines are printed. A null or empty list prints nothing.
        /// </summary>
        private void btnImprimerInscriptions_Click(object sender, EventArgs e)
        {
            if (lstInscriptions == null || !(lstInscriptions.Count > 0)) return;

            Cursor = Cursors.AppStarting;
            Entites.Parametre.InfoCompagnie org_info = new Entites.Parametre.InfoCompagnie(null, null, true);
            Rapports.ReportHeader rpth = new Rapports.ReportHeader();
            if (org_info != null) rpth.Company = org_info.Nom;
            rpth.FromDate = dtpInscription.Date;
            if (Langue.IsAnglais()) rpth.Title = "ENTRIES - SUPPLIER";//"Inscriptions - Fournisseur"
            else rpth.Title = "INSCRIPTIONS - FOURNISSEUR";

            var rpt = new XtraRapportFournisseur.XtraInscriptions(rpth, lstInscriptions.FindAll(ins => ins.TypeDeLigne == Fournisseur.Transfert.Inscription.TypeLigne.detail));
            rpt.CreateDocument();

            frmPrint frmP = new frmPrint(rpt);
            frmP.Show();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only detail ledger lines are printed. A null or empty list prints nothing.
        /// </summary>
        private void btnImprimerGrandLivre_Click(object sender, EventArgs e)
        {
            if (lstGrandLivre == null || !(lstGrandLivre.Count > 0)) return;

            Cursor = Cursors.AppStarting;
            Entites.Parametre.InfoCompagnie org_info = new Entites.Parametre.InfoCompagnie(null, null, true);
            Rapports.ReportHeader rpth = new Rapports.ReportHeader();
            if (org_info != null) rpth.Company = org_info.Nom;
            rpth.FromDate = dtpInscription.Date;
            if (Langue.IsAnglais()) rpth.Title = "GENERAL LEDGER - SUPPLIER";//"Grand Livre - Fournisseur"
            else rpth.Title = "GRAND LIVRE - FOURNISSEUR";

            var rpt = new XtraRapportFournisseur.XtraGrandLivre(rpth, lstGrandLivre.FindAll(gl => gl.TypeDeLigne == Fournisseur.Transfert.GrandLivre.TypeLigne.detail));
            rpt.CreateDocument();

            frmPrint frmP = new frmPrint(rpt);
            frmP.Show();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// A summary entry can only be transferred by period. The period option is forced on and
        /// the date option is disabled until detailed entries are chosen again. The choice is saved
        /// for the current user each time the option changes.
        /// </summary>
        private void rdnEcritureSommaire_CheckedChanged_1(object sender, EventArgs e)
        {
            Entites.Parametre.Comptabilite.Usager.EcritureGenere ecr;

            if (rdnEcritureSommaire.Checked)
            {
                //Changer pour période si on sélectionne sommaire
                rdnTransfererSelonPeriode.Checked = true;
                rdnTransfererSelonDate.Enabled = false;

                //C pour sommaire
                ecr = Entites.Parametre.Comptabilite.Usager.EcritureGenere.sommaire;
            }
            else
            {
                //Activation du choix selon date
                rdnTransfererSelonDate.Enabled = true;

                //C pour détaillé
                ecr = Entites.Parametre.Comptabilite.Usager.EcritureGenere.detaille;

            }

            //Mettre à jour en base de données l'option selectionner
            Entites.Parametre.Comptabilite.Usager userParametre = new Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);
            // The choice is written to the database immediately, so the next opening of the window
            // starts with the same option.
            userParametre.UpdateEcritureGenere_f(ecr);
        }

        /// <summary>
        /// The index and value are both checked because SelectedValue can be null while the list is
        /// being bound. In that case the period description is cleared instead of being looked up.
        /// </summary>
        private void cmbPeriode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbPeriode.SelectedIndex <= -1 || cmbPeriode.SelectedValue == null)
            {
                lblPeriode.ResetText();
            }
            else
            {
                var val = Entites.Singleton.GetInstance.GetDatabase.GetExercice.GetPeriode(Convert.ToInt32(cmbPeriode.SelectedValue));
                lblPeriode.Text = val.Description;
            }

        }

        /// <summary>
        /// The method tests the period option, not the sender, so it gives the same result
        /// whichever of the two radio buttons raised the event. The year and period selectors are
        /// shown only in period mode, and the mode is saved for the current user.
        /// </summary>
        private void rdnTransfererSelonDate_CheckedChanged(object sender, EventArgs e)
        {
            Entites.Parametre.Comptabilite.Usager.TransfereSelon transfereSelon;

            if (rdnTransfererSelonPeriode.Checked)
            {
                //Montrer l'exercice et la période
                cmbExercice.Visible = true;
                cmbPeriode.Visible = true;
                lblPeriode.Visible = true;
                label2.Visible = true;
                label3.Visible = true;

                //C pour sélectionne selon période
                transfereSelon = Entites.Parametre.Comptabilite.Usager.TransfereSelon.periode;
            }
            else
            {
                //Cacher l'exercice et la période
                cmbExercice.Visible = false;
                cmbPeriode.Visible = false;
                lblPeriode.Visible = false;
                label2.Visible = false;
                label3.Visible = false;

                //C pour sélectionne selon date d'inscription
                transfereSelon = Entites.Parametre.Comptabilite.Usager.TransfereSelon.dateInscription;
            }

            //Mettre à jour en base de données l'option selectionner
            Entites.Parametre.Comptabilite.Usager userParametre = new Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);
            userParametre.UpdateTransfereSelon_f(transfereSelon);
        }

        /// <summary>
        /// The include options are always unchecked before the toggle, so switching to invoices
        /// only never keeps payment options checked while they are hidden.
        /// </summary>
        private void qitmTransfererSeulementFacture_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Entites.Parametre.Comptabilite.Usager userParametre = new Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);

            //Désactiver les option de gains/pertes et paiements en dépot
            chkInclureGainsPertes.Checked = false;
            chkInclureFactureCredit.Checked = false;
            chkInclurePaiementDepot.Checked = false;

            //Inverser l'option
            qitmTransfererSeulementFacture.Checked = !qitmTransfererSeulementFacture.Checked;
            if (qitmTransfererSeulementFacture.Checked)
            {
                qitmTransfererSeulementPaiement.Checked = false;

                tabListeFactures.TabVisible = true;
                tabListePaiements.TabVisible = false;
                label4.Visible = false;
                chkInclureGainsPertes.Visible = false;
                chkInclureFactureCredit.Visible = false;
                chkInclurePaiementDepot.Visible = false;

                userParametre.UpdateTransfererSeulement_f(Entites.Parametre.Comptabilite.Usager.TransfererSeulement.seulementFactures);
            }
            // When neither restriction is left checked, both tabs and all include options are
            // shown again and the saved setting returns to na. Only one of the two saved values is
            // written per click.
            if(!qitmTransfererSeulementFacture.Checked && !qitmTransfererSeulementPaiement.Checked)
            {
                tabListeFactures.TabVisible = true;
                tabListePaiements.TabVisible = true;
                label4.Visible = true;
                chkInclureGainsPertes.Visible = true;
                chkInclureFactureCredit.Visible = true;
                chkInclurePaiementDepot.Visible = true;
                
                userParametre.UpdateTransfererSeulement_f(Entites.Parametre.Comptabilite.Usager.TransfererSeulement.na);
            }

            //Si le spécifique est affiché alors on recharge le grand livre
            if (customTabCtrl1.SelectedTab == tabGrandLivre) RemplirTblGrandLivre(true);
        }

        /// <summary>
        /// This mirrors the invoice-only handler. The gain/loss and credit invoice options stay
        /// visible because they apply to payments, but payment on deposit is hidden.
        /// </summary>
        private void qitmTransfererSeulementPaiement_MenuItemActivated(object sender, Qios.DevSuite.Components.QMenuEventArgs e)
        {
            Entites.Parametre.Comptabilite.Usager userParametre = new Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);

            //Désactiver les option de gains/pertes et paiements en dépot
            chkInclureGainsPertes.Checked = false;
            chkInclureFactureCredit.Checked = false;
            chkInclurePaiementDepot.Checked = false;

            //Inverser l'option
            qitmTransfererSeulementPaiement.Checked = !qitmTransfererSeulementPaiement.Checked;
            if(qitmTransfererSeulementPaiement.Checked)
            {
                qitmTransfererSeulementFacture.Checked = false;

                tabListeFactures.TabVisible = false;
                tabListePaiements.TabVisible = true;
                label4.Visible = true;
                chkInclureGainsPertes.Visible = true;
                chkInclureFactureCredit.Visible = true;
                chkInclurePaiementDepot.Visible = false;//Pas de paiement au dépot pour seulement paiements

                userParametre.UpdateTransfererSeulement_f(Entites.Parametre.Comptabilite.Usager.TransfererSeulement.seulementPaiements);
            }
            // Neither restriction is active, so the full set of tabs and options comes back and na
            // is saved.
            if (!qitmTransfererSeulementFacture.Checked && !qitmTransfererSeulementPaiement.Checked)
            {
                tabListeFactures.TabVisible = true;
                tabListePaiements.TabVisible = true;
                label4.Visible = true;
                chkInclureGainsPertes.Visible = true;
                chkInclureFactureCredit.Visible = true;
                chkInclurePaiementDepot.Visible = true;

                userParametre.UpdateTransfererSeulement_f(Entites.Parametre.Comptabilite.Usager.TransfererSeulement.na);
            }

            //Si le spécifique est affiché alors on recharge le grand livre
            if (customTabCtrl1.SelectedTab == tabGrandLivre) RemplirTblGrandLivre(true);
        }
        /// <summary>
        /// The chosen branch is saved for the current user. A null SelectedValue converts to 0,
        /// which is then saved as the branch.
        /// </summary>
        private void cmbSuccursale_SelectedIndexChanged(object sender, EventArgs e)
        {
            Entites.Parametre.Comptabilite.Usager userParametre = new Entites.Parametre.Comptabilite.Usager(1, Auth.Usager.Id);
            userParametre.UpdateIdSuccursaleTransfertFournisseur(Convert.ToInt32(cmbSuccursale.SelectedValue));

            // The tab change handler is called with a null sender to reload whichever tab is
            // showing for the new branch. That handler must therefore not rely on the sender.
            customTabCtrl1_SelectedIndexChanged(null, new EventArgs());
        }

        /// <summary>
        /// Components created by the designer are released only on explicit disposal, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
