using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using ClosedXML.Excel;
using Syncfusion.Windows.Forms.Tools;
using DevExpress.XtraEditors.ButtonPanel;
using System.Linq.Expressions;
using System.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms.DataVisualization.Charting;
using RENSATIX.Flickering;
using System.Security.Cryptography;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace RENSATIX
{
    public partial class frmTransaction2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
#if false // déjà déclaré dans frmTransaction2.cs
        Entites.Transaction transactionEnCours = null;
        bool isModify = false;
        Font fontNoteDetail;
        Font fontNotePJ;
        Font fontBold;
        Font fontBoldUnderLine;
        bool[] isFilled;
        bool[] activiteAvenir;
        bool[] activitePasser;
        bool[] activitePresent;
        List<RENSATIX.Ensemble_produits.EnsembleProduit.Detail> lstEnsembleDetails;
        List<int> lstIdTransactionEnsembleOuvert;
        bool IgnorerLivraisonAutomatique = false;
        private Font linkFont;
#endif

        /// <summary>
        /// Fills the form for the transaction whose id is given. The controls are set up and the
        /// lookup lists are bound first, and the transaction is loaded after that. The CRM notes
        /// are updated last, on one connection that stays open until the end. The transaction's
        /// values only land in list entries that already exist, so loading it earlier would find
        /// those lists empty.
        /// </summary>
        void Chargement(int idTransac)
        {
            linkFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline);
            if (Langue.IsAnglais())
            {
                toolTip1.SetToolTip(btnInstallationDetaille, "Detail your installation (F6)");
                toolTip1.SetToolTip(lblDescription, "Expand \"Description\" field");
                toolTip1.SetToolTip(txtDescription, "Expand field (F1)");
                toolTip1.SetToolTip(btnStoreToile, "Order Form for Blind / Shade");
            }
            else
            {
                toolTip1.SetToolTip(btnInstallationDetaille, "Détailler votre installation (F6)");
                toolTip1.SetToolTip(lblDescription, "Agrandir le champ « Description »");
                toolTip1.SetToolTip(txtDescription, "Agrandir le champ (F1)");
                toolTip1.SetToolTip(btnStoreToile, "Formulaire de commande pour store / toile");
            }

            // When CRM is on, the activity tab and tools replace the note tab and reminder. When
            // it is off, the reminder is shown but disabled.
            if (Singleton.GetInstance.GetCrmActif)
            {
                tabNote.TabVisible = false;
                qitmRappel.Visible = false;
                qitmRappel.Enabled = false;
                qToolActiviteUp.Visible = true;
                qToolNote.Visible = true;
                qToolRDV.Visible = true;
                qToolProchainSuivi.Visible = true;
            }
            else
            {
                tabActivite.TabVisible = false;
                qToolActiviteUp.Visible = false;
                qToolNote.Visible = false;
                qToolRDV.Visible = false;
                qToolProchainSuivi.Visible = false;
                qitmRappel.Visible = true;
                qitmRappel.Enabled = false;
            }
            lstIdTransactionEnsembleOuvert = new List<int>();
            dtpDatePaiement.Date = DateTime.Now;
            dtpDateRequise.Date = DateTime.Now;
            dtpDateTransac.Date = DateTime.Now;
            dtpDateExpedition.Date = DateTime.Now;
            // The required and shipping dates start blank. The Date assignment above only sets
            // their value before the text is cleared.
            dtpDateRequise.txtDate.ResetText();
            dtpDateExpedition.txtDate.ResetText();

            fontNoteDetail = new Font("Microsoft Sans Serif", 9);
            fontNotePJ = new Font("Microsoft Sans Serif", 9, FontStyle.Underline);
            fontBold = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            fontBoldUnderLine = new Font("Microsoft Sans Serif", 9, FontStyle.Bold | FontStyle.Underline);

            EvenementControle Evenement = new EvenementControle(this);
            // The controls listed here get shared Enter-key handling. A new input should be added
            // to this array to behave the same way.
            Evenement.ActiverEntree(new Control[] { txtReference, txtClient, txtVendeur, dtpDateTransac.txtDate,
                dtpDateRequise.txtDate, txtProduit, txtDescription, txtQte, txtCout,
                txtPrix, txtEscompte, txtNote, txtFournisseur, cmbTypeVente, txtExpediePar, txtExpedieA1,
                txtExpedieA2, txtExpedieA3, txtExpedieA4, txtCommandeClient, txtProjet, txtNoteFacture,
                cmbSuccursale, txtTitreNote, dtpDatePaiement.txtDate, txtMontantPaiement, cmbModePaiement,
                txtReferenceTransacAssoc, cmbUM, txtPieces, txtNbrePorte, txtRetenueFacture, txtAppelService,
                cmbDivisions, txtAutorisationTelnoTor, dtpDateExpedition.txtDate, cmbStatutCommande,
                txtUsagerRedirection, txtReferencement,chkPaiementMoto});

            // dtpDateTransac_DateValide is attached before Modified, so it runs first when the
            // transaction date is confirmed.
            dtpDateTransac.DateValide += new EventHandler(dtpDateTransac_DateValide);
            dtpDateTransac.DateValide += new EventHandler(Modified);
            dtpDateRequise.DateValide += new EventHandler(Modified);
            cmbTypeVente.SelectedIndexChanged += new EventHandler(Modified);
            cmbSuccursale.SelectedIndexChanged += new EventHandler(Modified);
            txtExpedieA1.TextChanged += new EventHandler(Modified);
            txtExpedieA2.TextChanged += new EventHandler(Modified);
            txtExpedieA3.TextChanged += new EventHandler(Modified);
            txtExpedieA4.TextChanged += new EventHandler(Modified);
            txtExpediePar.TextChanged += new EventHandler(Modified);
            txtProjet.TextChanged += new EventHandler(Modified);
            txtCommandeClient.TextChanged += new EventHandler(Modified);
            txtNoteFacture.TextChanged += new EventHandler(Modified);
            txtAutorisationTelnoTor.TextChanged += new EventHandler(Modified);
            txtReferencement.TextChanged += new EventHandler(Modified);
            txtUsagerRedirection.TextChanged += new EventHandler(Modified);

            // The product-set search replaces the detailed-installation image and tooltip set
            // above. The F6 tooltip text is overwritten here.
            btnInstallationDetaille.Visible = true;
            btnInstallationDetaille.Image = Properties.Resources.recherche_d_ensemble_de_produits_16_x_161;
            if(Langue.IsAnglais()) toolTip1.SetToolTip(btnInstallationDetaille, "Set of products search");
            else toolTip1.SetToolTip(btnInstallationDetaille, "Recherche d'ensemble de produits");
            lstEnsembleDetails = new List<RENSATIX.Ensemble_produits.EnsembleProduit.Detail>();

            #region Succursale

            // Type de vente pour le regroupement des transactions
            cmbTypeVente.ValueMember = "Id";

            if (Langue.IsAnglais()) cmbTypeVente.DisplayMember = "DescriptionAn";
            else cmbTypeVente.DisplayMember = "DescriptionFr";

            List<TypeEntite> LstTypeEntite = new List<TypeEntite>();
            // The sale types are copied into a new list, so the combo box does not bind straight
            // to the shared singleton list.
            LstTypeEntite.AddRange(Entites.Singleton.GetInstance.LstBatiments);

            cmbTypeVente.DataSource = LstTypeEntite;

            // Clears the selection that binding a data source sets by default. The transaction's
            // own sale type is applied later.
            cmbTypeVente.SelectedIndex = -1;

            cmbSuccursale.ValueMember = "numero";
            cmbSuccursale.DisplayMember = "NomAffichage";
            // The transaction branch list holds only active branches that are not warehouses. If
            // the user's branch is not in this list, setting SelectedValue leaves no valid
            // selection.
            cmbSuccursale.DataSource = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true && s.EstEntrepot == false);
            cmbSuccursale.SelectedValue = Auth.IdSuccursale;

            List<Succursale> LstSucc = Singleton.GetInstance.LstSuccursales.FindAll(s => s.statut == true);
            // The selection filter has a first entry with id 0 that stands for all active
            // branches. It starts with nothing selected.
            LstSucc.Insert(0, new Succursale(0, Langue.IsAnglais() ? "Every branches" : "Toutes les succursales"));

            cmbSuccursaleSelectionnee.ValueMember = "numero";
            cmbSuccursaleSelectionnee.DisplayMember = "NomAffichage";
            cmbSuccursaleSelectionnee.DataSource = LstSucc;

            cmbSuccursaleSelectionnee.SelectedIndex = -1;

            #endregion

            #region Mesure

            List<Mesure> LstMesures = new List<Mesure>();
            // The first entry is an empty unit, so a line can have no unit of measure. The rest is
            // a copy of the shared list, so inserting here leaves the singleton untouched.
            LstMesures.Add(new Mesure());
            LstMesures.AddRange(Singleton.GetInstance.LstMesures.GetRange(0, Singleton.GetInstance.LstMesures.Count));

            cmbUM.ValueMember = "Id";
            cmbUM.DisplayMember = "Code";
            cmbUM.DataSource = LstMesures;

            #endregion

            #region Statut commande instal/Livr

            System.Data.DataTable statuts = new System.Data.DataTable();
            statuts.Columns.Add("Id");
            statuts.Columns.Add("Description");

            // Status 0 means "not applicable" and is the default. The enum values follow it, so no
            // enum member should have the value 0.
            statuts.Rows.Add(0, Langue.IsAnglais() ? "N/A STATUS" : "STATUT N/A");

            foreach (Transaction.Detail.StatutCommande statut in Enum.GetValues(typeof(Transaction.Detail.StatutCommande)).Cast<Transaction.Detail.StatutCommande>())
            {
                statuts.Rows.Add((int)statut,
                Transaction.Detail.StatutCommandeToString(statut, Langue.IsAnglais()));
            }

            cmbStatutCommande.ValueMember = "Id";
            cmbStatutCommande.DisplayMember = "Description";
            cmbStatutCommande.DataSource = statuts;
            cmbStatutCommande.SelectedValue = 0;
            #endregion

            cmbFacture.ValueMember = "IdFacture";
            cmbFacture.DisplayMember = "Numero";

            Connexion cnx = new Connexion();
            cnx.MySqlCommande.Connection.Open();

            //TERME_DE_PAIEMENT
            List<TermePaiement> lstTermePaiement = Singleton.GetInstance.GetDatabase2.GetTermePaiement.GetLstTermePaiement(cnx.MySqlCommande);
            // Adds an empty payment term with id 0 at the top, so a transaction without a term
            // still has a matching entry.
            lstTermePaiement.Insert(0, new TermePaiement(0, string.Empty, string.Empty, string.Empty, TermePaiement.TypeDeTerme.payableSurLivraison, null, null, null, null, null, null, null, null));
            lblModalitePaiement.ValueMember = "IdTermePaiement";
            lblModalitePaiement.DisplayMember = "ComboBoxDisplayMember2";
            lblModalitePaiement.DataSource = lstTermePaiement;

            //GROUPE_TAXES
            lblGroupeTaxe.ValueMember = "IdGroupe";
            lblGroupeTaxe.DisplayMember = "ComboBoxDisplayMember2";
            lblGroupeTaxe.DataSource = Singleton.GetInstance.GetDatabase2.GetTaxe.GetLstGroupeTaxe(cnx.MySqlCommande, true);

            //RECEVABLES
            cmbRecevable.DisplayMember = "ComboBoxDisplayMember";
            cmbRecevable.ValueMember = "IdRecevable";
            cmbRecevable.DataSource = Singleton.GetInstance.GetDatabase2.GetRecevable.GetLstRecevables(cnx.MySqlCommande, true);

            //TERMINAUX

            List<TerminalPaiement> lstTerminalPOS = Singleton.GetInstance.GetDatabase2.GetPOS.GetLstTerminauxParSuccursale(cnx.MySqlCommande, Auth.IdSuccursale);
            // Adds a placeholder terminal with id 0 at the top, so there is always a "none"
            // choice, even when the branch has no terminals.
            lstTerminalPOS.Insert(0, new TerminalPaiement(0, Langue.IsAnglais() ? "NONE" : "AUCUN", TerminalPaiement.Type.pandapay, Auth.IdSuccursale, string.Empty, string.Empty, string.Empty, string.Empty, true));

            cmbTerminalPaiement.DisplayMember = "NomTerminal";
            cmbTerminalPaiement.ValueMember = "IdTerminal";
            cmbTerminalPaiement.DataSource = lstTerminalPOS;

            string terminalEnCours = Methodes.LireTerminalPaiement();
            // The saved terminal is used only if it still belongs to this branch's list. Otherwise
            // the "none" entry at index 0 is selected.
            if (!string.IsNullOrWhiteSpace(terminalEnCours) && lstTerminalPOS.Any(t => t.IdTerminal.ToString() == terminalEnCours.ToString()))
            {
                cmbTerminalPaiement.SelectedValue = Convert.ToInt32(terminalEnCours);
            }
            else
            {
                cmbTerminalPaiement.SelectedIndex = 0;
            }

            Entites.Parametre p = new Parametre(cnx.MySqlCommande);
            // Divisions are shown only when billing by division is turned on in the settings.
            // Otherwise the label and the list are hidden.
            if(!p.FacturationParDivision)
            {
                label62.Visible = false;
                cmbDivisions.Visible = false;
            }
            else
            {
                cmbDivisions.Properties.DisplayMember = "Nom";
                cmbDivisions.Properties.ValueMember = "IdDivision";
                cmbDivisions.Properties.DataSource = Singleton.GetInstance.GetDatabase.GetDivision.GetLstDivisionsPourAffichage(true);
                cmbDivisions.Properties.RefreshDataSource();

                List<Usager.Division> RelationUsagerDivision = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetLstDivisionsParUsager(Auth.Usager.Id);
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in cmbDivisions.Properties.Items)
                {
                    // Division ids are compared as strings. Divisions the current user has no link
                    // to stay visible but cannot be checked.
                    if (!RelationUsagerDivision.Exists(d => d.IdDivision.ToString() == item.Value.ToString())) item.Enabled = false;
                }
            }

            // Without general accounting permission, the payment term, receivable and tax group
            // are shown but locked.
            if (Auth.Usager == null || Auth.Usager.Permissions.ComptabiliteGeneral == false)
            {
                lblModalitePaiement.Enabled = false;
                cmbRecevable.Enabled = false;
                lblGroupeTaxe.Enabled = false;
            }
            #region gestion des utilisations de multi-succursale
            // Transfers are offered only when there are at least two branches. Inactive branches
            // are included in this count.
            if (Singleton.GetInstance.LstSuccursales.Count < 2)
            {
                qitmTransfert.Visible = false;
            }
            #endregion

            #region Pour Modifier une transaction
            if (Singleton.GetInstance.GetCrmActif)
            {
                // Each array has one slot per activity category plus one for the general-activity
                // column added below. The slot order follows the grid column order.
                isFilled = new bool[Comptabilite.Client.Activite.GetCategoriesString().Length + 1];
                activiteAvenir = new bool[Comptabilite.Client.Activite.GetCategoriesString().Length + 1];
                activitePasser = new bool[Comptabilite.Client.Activite.GetCategoriesString().Length + 1];
                activitePresent = new bool[Comptabilite.Client.Activite.GetCategoriesString().Length + 1];
                foreach (string s in Comptabilite.Client.Activite.GetCategoriesString())
                {
                    DataGridViewColumn col = new DataGridViewTextBoxColumn();
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    col.HeaderText = s;
                    col.Name = "Col" + s.Replace(" ", string.Empty);
                    col.ReadOnly = true;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9, FontStyle.Bold);

                    int numcol = dgvCategories.Columns.Add(col);
                }
                DataGridViewColumn colActivitéGé = new DataGridViewTextBoxColumn();
                colActivitéGé.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                colActivitéGé.HeaderText = Langue.IsAnglais() ? "General activity" : "Activité générale";
                colActivitéGé.Name = "ColActiviteGenerale";
                colActivitéGé.ReadOnly = true;
                colActivitéGé.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                colActivitéGé.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                dgvCategories.Columns.Add(colActivitéGé);

                dgvCategories.RowTemplate.MinimumHeight = 27;
                dgvCategories.Rows.Add();

                dgvCategories.ClearSelection();
                int i = 0;
                // Writes the category names into the single data row, in the same order as the
                // columns made above. Cell i lines up with column i only because both loops walk
                // the same list.
                foreach (string s in Comptabilite.Client.Activite.GetCategoriesString())
                {
                    dgvCategories.Rows[0].Cells[i].Value = s;
                    i++;
                }
                // Cell 4 is the "General activity" column only when there are exactly four
                // categories. Index 4 must equal the number of categories, or this line writes
                // over a category cell or throws.
                dgvCategories.Rows[0].Cells[4].Value = dgvCategories.Columns[4].HeaderText;
            }
            #endregion

            // Auth.Usager is read here without a null check, although the condition above allows
            // it to be null.
            if(Auth.Usager.Licence == Usager.License.lite)
            {
                qitmGenererSoum.Visible = false;
            }

            // Turning on the distributor module hides quote generation and installer orders, and
            // shows the order status panel. The else branch runs only when both the catalogue and
            // distributor modules are off, and then the order confirmation item is hidden.
            if (Singleton.GetInstance.GetModuleDistributeurActif)
            {
                txtExpediePar.Enabled = false;
                txtPieces.Visible = false;
                btnPieces.Visible = false;
                qitmCommandePoseur.Visible = false;
                pnlStatutCommande.Visible = true;
                qitmGenererSoum.Visible = false;
            }
            else if (!Singleton.GetInstance.GetModuleCatalogueDistribueActif && !Singleton.GetInstance.GetModuleDistributeurActif)
            {
                qitmConfirmerCommande.Visible = false;
            }

            if(Singleton.GetInstance.GetClientLitePOS)
            {
                btnBonDeVenteExtra.Enabled = false;
                btnSoumissionExtra.Enabled = false;
                DesactiverFonctionsPourClientLitePos();
            }

            // When the manufacturing module is off, both the menu item and the grid column for
            // manufacturing are hidden.
            if (!Singleton.GetInstance.GetModuleFabricationActif)
            {
                qitmFabrication.Visible = false;
                ColFabrication.Visible = false;
            }
            
            // Detaches the handler from the delivery menu item. If it was never attached, -= does
            // nothing.
            qitmLivrer.MenuItemActivated -= qitmLivrer_MenuItemActivated;
            // Automatic delivery is removed from the delivery menu unless EasyPost is on.
            if (!Singleton.GetInstance.GetEasyPostActif)
            {
                qitmLivrer.MenuItems.Remove(qitmLivraisonAuto);
            }
            else
            {
                IgnorerLivraisonAutomatique = false;
            }

            // The transaction must be read after every list is bound. Its values are then applied
            // to existing list entries and do not fall back to the defaults set above.
            transactionEnCours = Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionParId(cnx.MySqlCommande, idTransac);
            txtReference.Text = transactionEnCours.Reference.ToString();
            AfficherTransaction(cnx.MySqlCommande,p);

            // Filling the fields raises the Modified handlers attached earlier. Resetting the flag
            // afterwards means a freshly opened transaction does not count as edited.
            isModify = false;


            //ACTIVITE 
            #region mise à jour Activite ayant des notes échues
            if (Entites.Singleton.GetInstance.GetCrmActif && transactionEnCours != null)
            {
                CRM.ParametreCrm parametreCRM = Singleton.GetInstance.GetDatabase2.GetCrm.GetParametre(cnx.MySqlCommande);
                List<Comptabilite.Client.Activite> lstAct = Singleton.GetInstance.GetDatabase2.GetClient.GetLstActivitesToUpdatePourTransac(cnx.MySqlCommande, transactionEnCours.IdClient, transactionEnCours.IdTransaction, (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction);
                foreach (Comptabilite.Client.Activite act in lstAct)
                {
                    // Activities of the note and meeting categories are skipped, so their
                    // follow-up notes are never postponed here.
                    if (act.Categorie != Comptabilite.Client.Activite.Category.note && act.Categorie != Comptabilite.Client.Activite.Category.rencontre)
                    {
                        List<Comptabilite.Client.Note> lstNot = Singleton.GetInstance.GetDatabase2.GetClient.GetLstNoteParIdActivite(cnx.MySqlCommande, act.IdActivite);
                        foreach (Comptabilite.Client.Note not in lstNot)
                        {
                            // Only user notes are pushed back. A note qualifies if it is not done,
                            // is not of the note category, and has a due date of today or earlier.
                            // System notes and notes without a date are left alone.
                            if (not.NoteDuSysteme == Comptabilite.Client.Note.NoteSysteme.nonusager && !not.Statut && not.CategoryNote != Comptabilite.Client.Activite.Category.note
                                && not.DateNote != null && not.DateNote.Value.Date <= DateTime.Now.Date)
                            {
                                // This check repeats the outer date condition, so it is always
                                // true here. The new date is now plus the CRM setting, keeping
                                // today's time of day. For example, with the setting at 3, a note
                                // due yesterday moves to three days from now.
                                if (not.DateNote <= DateTime.Now.Date)
                                    not.DateNote = DateTime.Now.AddDays(parametreCRM.NbrJoursReporterTransactionConsultation);

                                not.Update2(cnx.MySqlCommande);

                                // The activity is saved again after each postponed note, so an
                                // activity with several overdue notes is written several times.
                                Methodes.updateActivite2(cnx.MySqlCommande, act);
                            }
                        }
                    }
                }
            }
            #endregion
                // The connection is closed only on this path. If any call above throws, the
                // connection stays open.
                cnx.MySqlCommande.Connection.Close();
                cnx.Dispose();
        }
#if false // déjà déclaré dans frmTransaction2.cs
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtReference;
        private System.Windows.Forms.ComboBox cmbFacture;
        public System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.TextBox txtVendeur;
        private ControlesRensatix.ChoixDate dtpDateTransac;
        private ControlesRensatix.ChoixDate dtpDateRequise;
        private Qios.DevSuite.Components.QToolItem qitmLivrer;
        private TabPageAdv tabActivite;
        private TextBox txtExpedieA4;
        private TextBox txtExpedieA3;
        private TextBox txtExpedieA2;
        private TextBox txtExpedieA1;
        private TextBox txtExpediePar;
        private ComboBox cmbTypeVente;
        private TextBox txtProjet;
        private TextBox txtCommandeClient;
        private Qios.DevSuite.Components.QTextBox txtProduit;
        private Qios.DevSuite.Components.QTextBox txtFournisseur;
        private Qios.DevSuite.Components.QTextBox txtPrix;
        private Qios.DevSuite.Components.QTextBox txtCout;
        private Qios.DevSuite.Components.QTextBox txtQte;
        private Qios.DevSuite.Components.QTextBox txtDescription;
        private Qios.DevSuite.Components.QTextBox txtEscompte;
        private Qios.DevSuite.Components.QTextBox txtNote;
        private Button btnPieces;
        private ComboBox lblModalitePaiement;
        private ComboBox lblGroupeTaxe;
        private Qios.DevSuite.Components.QToolItem qitmCommandePoseur;
        private Qios.DevSuite.Components.QToolItem qitmTransfert;
        private ComboBox cmbModePaiement;
        private TextBox txtMontantPaiement;
        private ControlesRensatix.ChoixDate dtpDatePaiement;
        private System.Windows.Forms.TextBox txtReferenceTransacAssoc;
        private Button btnBonDeVenteExtra;
        private ComboBox cmbSuccursale;
        private ComboBox cmbSuccursaleSelectionnee;
        private ComboBox cmbUM;
        private Qios.DevSuite.Components.QTextBox txtPieces;
        private System.Windows.Forms.Button btnInstallationDetaille;
        private ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtNbrePorte;
        private System.Windows.Forms.ComboBox cmbRecevable;
        private System.Windows.Forms.RichTextBox txtNoteFacture;
        private System.Windows.Forms.TextBox txtRetenueFacture;
        private System.Windows.Forms.TextBox txtAppelService;
        private Qios.DevSuite.Components.QToolItem qToolActiviteUp;
        private CustomCtrl.CustomDataGridView dgvCategories;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabNote;
        private System.Windows.Forms.TextBox txtTitreNote;
        private Qios.DevSuite.Components.QMenuItem qitmGenererSoum;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cmbDivisions;
        private System.Windows.Forms.Label label62;
        private Qios.DevSuite.Components.QToolItem qToolNote;
        private Qios.DevSuite.Components.QToolItem qToolRDV;
        private Qios.DevSuite.Components.QToolItem qToolProchainSuivi;
        private Qios.DevSuite.Components.QToolItem qitmRappel;
        private System.Windows.Forms.Button btnSoumissionExtra;
        private System.Windows.Forms.Button btnStoreToile;
        private System.Windows.Forms.TextBox txtAutorisationTelnoTor;
        private Qios.DevSuite.Components.QMenuItem qitmLivraisonAuto;
        private Qios.DevSuite.Components.QMenuItem qitmConfirmerCommande;
        private RENSATIX.Flickering.CustomPanel pnlStatutCommande;
        private System.Windows.Forms.ComboBox cmbStatutCommande;
        private ControlesRensatix.ChoixDate dtpDateExpedition;
        private System.Windows.Forms.TextBox txtUsagerRedirection;
        private System.Windows.Forms.ComboBox cmbTerminalPaiement;
        private System.Windows.Forms.TextBox txtReferencement;
        private Qios.DevSuite.Components.QToolItem qitmFabrication;
        private System.Windows.Forms.CheckBox chkPaiementMoto;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColFabrication;
#endif
    }
}
