// Bloc Designer manquant de Comptabilite.frmClient (InitializeDevExpressComponent) : les contrôles DevExpress des onglets Notes/Suivis et Historique des courriels, créés à la demande, disposés simplement et reliés à leurs gestionnaires.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient
    {
        private static RibbonControl Ruban(RibbonPage page, params RibbonPageGroup[] groupes)
        {
            var r = new RibbonControl();
            r.BeginInit();
            page.Groups.AddRange(groupes);
            r.Pages.Add(page);
            r.EndInit();
            return r;
        }

        private static BandedGridColumn Colonne(GridBand bande, AdvBandedGridView vue, string champ, int largeur)
        {
            var c = new BandedGridColumn { FieldName = champ, Name = "col" + champ, Caption = champ, Width = largeur };
            bande.Columns.Add(c);
            vue.Columns.Add(c);
            c.Visible = true;
            return c;
        }

        private void InitializeDevExpressComponent()
        {
            SuspendLayout();

            // Ruban des activités (onglet Notes / Suivis)
            repositoryItemComboBox6 = new RepositoryItemComboBox();
            repBarRappelComboBox = new RepositoryItemDateEdit();
            repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            repositoryItemButtonEdit2 = new RepositoryItemButtonEdit();
            btnRechercheUsagerDestination = new RepositoryItemButtonEdit();
            barActiviteGenerales = new BarCheckItem { Name = "barActiviteGenerales", Caption = "Activités générales" };
            barTransaction = new BarCheckItem { Name = "barTransaction", Caption = "Activité par transaction" };
            barStaticTransaction = new BarStaticItem { Name = "barStaticTransaction" };
            qitmEnregistrerSuivisNotes = new BarButtonItem { Name = "qitmEnregistrerSuivisNotes", Caption = "Enregistrer" };
            qtimDateDuJou = new BarButtonItem { Name = "qtimDateDuJou", Caption = "Date du jour" };
            dtpDateRappelSuivisNotes = new BarEditItem { Name = "dtpDateRappelSuivisNotes", Caption = "Date de l'activité", Edit = repBarRappelComboBox };
            barRappel = new BarEditItem { Name = "barRappel", Caption = "Rappel", Edit = repositoryItemComboBox6 };
            barRappelUsagers = new BarEditItem { Name = "barRappelUsagers", Caption = "Rappeler aux usagers", Edit = repositoryItemButtonEdit1, EditWidth = 160 };
            barUsagerDestination = new BarEditItem { Name = "barUsagerDestination", Caption = "Destiné à", Edit = btnRechercheUsagerDestination, EditWidth = 140 };
            barStatut = new BarListItem { Name = "barStatut" };
            barCategorieSuivi = new BarListItem { Name = "barCategorieSuivi", Caption = "Suivi" };
            btnAjouterRDV = new BarButtonItem { Name = "btnAjouterRDV", Caption = "Créer un rendez-vous" };
            qitmPieceJointeNotes = new BarButtonItem { Name = "qitmPieceJointeNotes", Caption = "Pièce jointe" };
            qtimEnvoyerCourriel = new BarButtonItem { Name = "qtimEnvoyerCourriel", Caption = "Envoyer un courriel" };
            chkAfficherFacturation = new BarCheckItem { Name = "chkAfficherFacturation", Caption = "Doit s'afficher à la facturation / paiement" };

            ribbonPageGroup1 = new RibbonPageGroup("Activité");
            ribbonPageGroup1.ItemLinks.AddRange(new BarItem[] { barActiviteGenerales, barTransaction, barStaticTransaction, qitmEnregistrerSuivisNotes, qtimDateDuJou, dtpDateRappelSuivisNotes });
            ribbonPageGroup2 = new RibbonPageGroup("Rappel");
            ribbonPageGroup2.ItemLinks.AddRange(new BarItem[] { barRappel, barRappelUsagers });
            ribbonPageGroup3 = new RibbonPageGroup("Plus...");
            ribbonPageGroup3.ItemLinks.Add(barUsagerDestination);
            ribbonPageGroup4 = new RibbonPageGroup();
            ribbonPageGroup4.ItemLinks.AddRange(new BarItem[] { barStatut, barCategorieSuivi, btnAjouterRDV, qitmPieceJointeNotes, qtimEnvoyerCourriel, chkAfficherFacturation });
            ribbonPage1 = new RibbonPage("Activité");
            ribbonControl1 = Ruban(ribbonPage1, ribbonPageGroup1, ribbonPageGroup4, ribbonPageGroup2, ribbonPageGroup3);
            ribbonControl1.Dock = DockStyle.None;
            ribbonControl1.Location = new Point(3, 3);
            ribbonControl1.Size = new Size(781, 98);
            ribbonControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tabNote.Controls.Add(ribbonControl1);

            txtMessageNote = new MemoEdit { Name = "txtMessageNote", Dock = DockStyle.Fill };
            pgeGroupPiecesJointeNotes = new RibbonPageGroup("Pièces jointes");
            ribbonPage2 = new RibbonPage();
            ribbonPiecesJointeNotes = Ruban(ribbonPage2, pgeGroupPiecesJointeNotes);
            ribbonPiecesJointeNotes.Dock = DockStyle.Bottom;
            ribbonPiecesJointeNotes.Height = 34;
            ribbonPiecesJointeNotes.Visible = false;
            splitMessContainer.Panel1.Controls.Add(txtMessageNote);
            splitMessContainer.Panel1.Controls.Add(ribbonPiecesJointeNotes);

            txtMessageLead = new MemoEdit { Name = "txtMessageLead", Location = new Point(3, 34), Size = new Size(775, 154) };
            txtMessageLead.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelLead.Controls.Add(txtMessageLead);

            // Historique des courriels
            advBandedGridView1 = new AdvBandedGridView();
            gridBand1 = new GridBand { Name = "gridBand1", Width = 20 };
            gridBand2 = new GridBand { Name = "gridBand2", Width = 300 };
            gridBand3 = new GridBand { Name = "gridBand3", Width = 120 };
            advBandedGridView1.Bands.AddRange(new[] { gridBand1, gridBand2, gridBand3 });
            bandedGridColumn1 = Colonne(gridBand1, advBandedGridView1, string.Empty, 20);
            bandedGridColumn1.Name = "bandedGridColumn1";
            colName = Colonne(gridBand2, advBandedGridView1, "Name", 150);
            colSubject = Colonne(gridBand2, advBandedGridView1, "Subject", 150);
            colImage = Colonne(gridBand3, advBandedGridView1, "Image", 20);
            colDate = Colonne(gridBand3, advBandedGridView1, "Date", 100);
            repositoryItemPictureEdit1 = new RepositoryItemPictureEdit();
            colImage.ColumnEdit = repositoryItemPictureEdit1;
            advBandedGridView1.OptionsView.ShowPreview = true;
            gridControl1 = new DevExpress.XtraGrid.GridControl { Name = "gridControl1", Location = new Point(3, 85), Size = new Size(443, 205) };
            gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridControl1.MainView = advBandedGridView1;
            gridControl1.ViewCollection.Add(advBandedGridView1);
            progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel { Name = "progressPanel1", Caption = "Chargement des courriels", Description = "Veuillez patienter ...", Location = new Point(120, 150), Size = new Size(220, 60) };
            splitContainer1.Panel1.Controls.Add(progressPanel1);
            splitContainer1.Panel1.Controls.Add(gridControl1);
            progressPanel1.BringToFront();

            lblDestinataires = new MemoEdit { Name = "lblDestinataires", ReadOnly = true, Location = new Point(30, 72), Size = new Size(283, 20) };
            lblCopyConforme = new MemoEdit { Name = "lblCopyConforme", ReadOnly = true, Location = new Point(30, 93), Size = new Size(283, 20) };
            lblBlankCopy = new MemoEdit { Name = "lblBlankCopy", ReadOnly = true, Location = new Point(30, 113), Size = new Size(283, 20) };
            pePhoto = new PictureEdit { Name = "pePhoto", Location = new Point(3, 5), Size = new Size(45, 45), Visible = false };
            customPanel2.Controls.AddRange(new Control[] { lblDestinataires, lblCopyConforme, lblBlankCopy, pePhoto });
            pgeGroupePieceJointeEmail = new RibbonPageGroup("Pièces jointes");
            ribbonPage3 = new RibbonPage();
            pgePieceJointeEmail = Ruban(ribbonPage3, pgeGroupePieceJointeEmail);
            pgePieceJointeEmail.Dock = DockStyle.None;
            pgePieceJointeEmail.Location = new Point(3, 215);
            pgePieceJointeEmail.Size = new Size(325, 34);
            richEditHtml = new DevExpress.XtraRichEdit.RichEditControl { Name = "richEditHtml", Location = new Point(3, 252), Size = new Size(325, 40), ReadOnly = true };
            richEditHtml.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer1.Panel2.Controls.Add(pgePieceJointeEmail);
            splitContainer1.Panel2.Controls.Add(richEditHtml);

            qitmEnregistrerSuivisNotes.ItemClick += qitmEnregistrerSuivisNotes_ItemClick;
            qtimDateDuJou.ItemClick += qtimDateDuJour_ItemClick;
            barActiviteGenerales.ItemClick += barActiviteGenerales_ItemClick;
            barTransaction.ItemClick += barTransaction_ItemClick;
            barStaticTransaction.ItemClick += barStaticTransaction_ItemClick;
            dtpDateRappelSuivisNotes.EditValueChanged += dtpDateRappelSuivisNotes_EditValueChanged;
            barRappel.EditValueChanged += barRappel_EditValueChanged;
            barRappelUsagers.EditValueChanged += barRappelUsager_EditValueChanged;
            barUsagerDestination.EditValueChanged += barUsagerDestination_EditValueChanged;
            repositoryItemButtonEdit1.ButtonPressed += btnRepositoryButton1_ButtonPressed;
            repositoryItemButtonEdit2.ButtonPressed += btnRepositoryButton2_ButtonPressed;
            btnRechercheUsagerDestination.ButtonPressed += btnRechercheUsagerDestination_ButtonPressed;
            barStatut.ItemClick += barStatut_ItemClick;
            barStatut.ListItemClick += barStatut_ListItemClick;
            barCategorieSuivi.ItemClick += barCategorieSuivi_ItemClick;
            barCategorieSuivi.ListItemClick += barCategorieSuivi_ListItemClick;
            btnAjouterRDV.ItemClick += btnAjouterRDV_ItemClick;
            qtimEnvoyerCourriel.ItemClick += qtimEnvoyerCourriel_ItemClick;
            chkAfficherFacturation.ItemClick += chkAfficherFacturation_ItemClick;
            txtMessageNote.Click += txtMessageNote_Click;
            advBandedGridView1.CustomDrawCell += advBandedGridView1_CustomDrawCell;
            advBandedGridView1.CustomDrawRowPreview += advBandedGridView1_CustomDrawRowPreview;
            advBandedGridView1.RowClick += advBandedGridView1_RowClick;
            richEditHtml.TextChanged += richEdit_TextChanged;

            ResumeLayout(false);
            PerformLayout();
            devExpressComponentsInitialized = true;
        }
    }
}
